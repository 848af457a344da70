/*
 * Builds stored-procedure commands for locker detail records, runs them through the base class's
 * GetProc and ExecProc, and maps result rows to LockerD objects. The shorter Param_Select and
 * GetData overloads fill omitted arguments with "%", and SaveData(object) wraps its single object;
 * each then forwards to the fullest overload. A read takes two result tables. The first becomes
 * LockerD objects, and the second adds rental periods through Merge, which also sets each locker's
 * current-rental flag and count. A save builds commands by RowState and executes them together. It
 * then reads each inserted locker's new code back through the command's UniqueID before marking
 * the locker Saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using System.Data;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Implements IDataLayer on top of CDataLayerBase and has no fields of its own; the access
    /// layer given to the second constructor is stored in the inherited AccessLayer member.
    /// </summary>
    public class DLLockerD : CDataLayerBase, IDataLayer
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DLLockerD() : base() { }

        /// <summary>
        /// DL Constructor
        /// </summary>
        /// <param name="iaccesslayer">Access Layer</param>
        public DLLockerD(IAccessLayer iaccesslayer) : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 조회 Param 생성
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                // Each shorter overload passes "%" for the arguments it lacks, so Param_Select()
                // ends up as Param_Select("%", "%", "%").
                return this.Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조회 Param 생성
        /// </summary>
        public CommandParameter Param_Select(string storecode)
        {
            try
            {
                return this.Param_Select(storecode, "%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string storecode, string lockercode)
        {
            try
            {
                return this.Param_Select(storecode, lockercode, "%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조회 Param 생성
        /// </summary>
        public CommandParameter Param_Select(string storecode, string lockercode, string searchTxt)
        {
            try
            {
                // Only builds the command; the three values go to the procedure unchanged.
                CommandParameter cp = new CommandParameter("sp_PB_LockerD_GetAll");

                cp.AddParameter("@Store_CODE", storecode);
                cp.AddParameter("@LockerD_CODE", lockercode);
                cp.AddParameter("@SEARCHTEXT", searchTxt);

                return cp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 입력 Param 생성
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                LockerD valueObject = (LockerD)obj;

                CommandParameter cp = new CommandParameter("sp_PB_LockerD_Insert");
                // @LockerD_CODE is InputOutput, VarChar with size 32. It takes Item_CODE in and
                // lets the procedure return the new locker's code, which SaveData reads back after
                // execution.
                cp.AddParameter("@LockerD_CODE", valueObject.Item_CODE, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                // Object properties map to differently named parameters: AdminStore to
                // @Store_CODE, ItemName to @Name, OutRateBracket to @SalesTax and OutPrice to
                // @Price.
                cp.AddParameter("@Store_CODE", valueObject.AdminStore);
                cp.AddParameter("@Name", valueObject.ItemName);
                cp.AddParameter("@Barcode", valueObject.Barcode);
                cp.AddParameter("@SalesTax", valueObject.OutRateBracket);
                cp.AddParameter("@Price", valueObject.OutPrice);
                cp.AddParameter("@Length", valueObject.Length);
                cp.AddParameter("@Width", valueObject.Width);
                cp.AddParameter("@Hight", valueObject.Hight);
                cp.AddParameter("@HIDE", valueObject.HIDE);
                // The registering employee comes from the logged-in session, not from the object.
                cp.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                valueObject.CommandParameter = cp;
                // SaveData finds this command again among the executed ones by this UniqueID, so
                // it must be recorded for every insert.
                valueObject.CmdParamID = cp.UniqueID;

                return cp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 수정 Param 생성
        /// </summary>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                LockerD valueObject = (LockerD)obj;

                CommandParameter cp = new CommandParameter("sp_PB_LockerD_Update");
                // Unlike the insert, the code is a plain input that identifies the row. No
                // CmdParamID is recorded because updates read nothing back.
                cp.AddParameter("@LockerD_CODE", valueObject.Item_CODE);
                cp.AddParameter("@Store_CODE", valueObject.AdminStore);
                cp.AddParameter("@Name", valueObject.ItemName);
                cp.AddParameter("@Barcode", valueObject.Barcode);
                cp.AddParameter("@SalesTax", valueObject.OutRateBracket);
                cp.AddParameter("@Price", valueObject.OutPrice);
                cp.AddParameter("@Length", valueObject.Length);
                cp.AddParameter("@Width", valueObject.Width);
                cp.AddParameter("@Hight", valueObject.Hight);
                cp.AddParameter("@HIDE", valueObject.HIDE);
                cp.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                valueObject.CommandParameter = cp;

                return cp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 삭제 Param 생성
        /// </summary>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                throw new UTongException(LoginLanguage.Instance.GetValue("5593"));
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveParam(List<LockerD> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParams = new List<CommandParameter>();

                foreach (LockerD v in valueObjectList)
                {
                    // Only Inserted and Modified objects produce commands. Nothing runs here, and
                    // RowState is left unchanged for the caller to reset after executing.
                    switch (v.RowState)
                    {
                        case E_RowState.Inserted: cmdParams.Add(this.Param_Insert(v)); break;
                        case E_RowState.Modified: cmdParams.Add(this.Param_Update(v)); break;
                    }
                }

                return cmdParams;
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            try
            {
                // GetData() resolves to GetData("%", "%"), which in turn selects with "%" as the
                // search text.
                return this.GetData("%");
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storecode)
        {
            try
            {
                return this.GetData(storecode, "%");
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storecode, string lockercode)
        {
            try
            {
                List<CommandParameter> cmdParams = new List<CommandParameter>();

                cmdParams.Add(Param_Select(storecode, lockercode));

                // The procedure must return at least two tables: Tables[0] with locker rows and
                // Tables[1] with rental periods keyed by Item_CODE. If the second table is
                // missing, the indexer throws.
                DataSet ds = this.GetProc(ref cmdParams);

                var lockerDs = (List<LockerD>)this.FillData(ds.Tables[0]);

                Merge(lockerDs, ds.Tables[1]);

                return lockerDs;
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            // Wraps the single object so that both overloads share one path; the object itself
            // must be a LockerD.
            return this.SaveData(new object[] { obj });
        }

        public object SaveData(params object[] objs)
        {
            try
            {
                List<CommandParameter> cmdParams = new List<CommandParameter>();

                // Each element is cast to LockerD as the loop runs, so an element of any other
                // type throws before ExecProc is reached.
                foreach (LockerD v in objs)
                {
                    switch (v.RowState)
                    {
                        case E_RowState.Inserted: cmdParams.Add(this.Param_Insert(v)); break;
                        case E_RowState.Modified: cmdParams.Add(this.Param_Update(v)); break;
                        case E_RowState.Deleted: cmdParams.Add(this.Param_Update(v)); break;
                    }
                }

                // All commands execute together; an exception here propagates before any RowState
                // changes.
                this.ExecProc(ref cmdParams);

                foreach (LockerD v in objs)
                {
                    // The Inserted check must come before the reset to Saved below. The new code
                    // is looked up in the executed list by the CmdParamID set in Param_Insert.
                    if (v.RowState == E_RowState.Inserted)
                    {
                        v.Item_CODE = this.GetParameterValue(cmdParams, v.CmdParamID, "@LockerD_CODE");
                    }

                    v.RowState = E_RowState.Saved;
                }

                // Returns the same array, with its objects updated in place.
                return objs;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DataTable값을 객체(ValueObject)로 복사.
        /// </summary>
        /// <param name="obj">DataTable객체.</param>
        public object FillData(object obj)
        {
            try
            {
                // The argument must be a DataTable. Each row becomes one LockerD marked Saved, and
                // an empty table gives an empty list.
                DataTable dt = (DataTable)obj;

                var lockerDs = new List<LockerD>();

                foreach (DataRow dataRow in dt.Rows)
                {
                    var lockerD = new LockerD();

                    // LockerD_CODE fills Item_CODE, the same property that Param_Insert and
                    // Param_Update send back as @LockerD_CODE; Merge later matches rental rows
                    // against it.
                    lockerD.Item_CODE = ConvertUtil.Instance.ToString(dataRow["LockerD_CODE"]);
                    lockerD.AdminStore = ConvertUtil.Instance.ToString(dataRow["Store_CODE"]);
                    // StoreName and LockerH_Code are read with DataRowFieldValue, while the other
                    // columns use the DataRow indexer, which throws if the column is absent.
                    lockerD.AdminStoreName = ConvertUtil.Instance.DataRowFieldValue(dataRow, "StoreName");
                    lockerD.CategoryCode = ConvertUtil.Instance.ToString(dataRow["CategoryCode"]);
                    lockerD.LargeCategoryCode = ConvertUtil.Instance.ToString(dataRow["LargeCategory"]);
                    lockerD.ItemName = ConvertUtil.Instance.ToString(dataRow["Name"]);
                    lockerD.Barcode = ConvertUtil.Instance.ToString(dataRow["Barcode"]);
                    lockerD.OutRateBracket = ConvertUtil.Instance.ToString(dataRow["SalesTaxCode"]);
                    lockerD.OutPrice = ConvertUtil.Instance.ToString(dataRow["Price"]);
                    lockerD.Memo = ConvertUtil.Instance.ToString(dataRow["Memo"]);
                    lockerD.Length = ConvertUtil.Instance.ToString(dataRow["Length"]);
                    lockerD.Width = ConvertUtil.Instance.ToString(dataRow["Width"]);
                    lockerD.Hight = ConvertUtil.Instance.ToString(dataRow["Hight"]);
                    lockerD.HIDE = ConvertUtil.Instance.ToString(dataRow["HIDE"]);
                    lockerD.Reg_Date = ConvertUtil.Instance.ToString(dataRow["Reg_Date"]);
                    lockerD.LockerH_Code = ConvertUtil.Instance.DataRowFieldValue(dataRow, "LockerH_Code");

                    lockerD.RowState = E_RowState.Saved;
                    
                    lockerDs.Add(lockerD);
                }

                return lockerDs;
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<LockerH> lockerHs, List<LockerD> lockerDs)
        {
            try
            {
                // Each header gets a new list of the details whose LockerH_Code equals its own. A
                // header with no match gets an empty list, and a detail that matches no header
                // ends up in no list.
                lockerHs.ForEach(H => H.LockerDs = lockerDs.FindAll(D => D.LockerH_Code == H.LockerH_Code));
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<LockerD> lockerDs, DataTable dt)
        {
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each rental row adds one start-end pair to every locker with the same
                    // Item_CODE, and several rows for one locker accumulate. Pairs are appended
                    // rather than replaced, so merging the same table twice counts each period
                    // twice.
                    var item_code = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                    var lockerStartDate = DateUtil.Instance.ToDateTime(dr["LockerH_StartDate"]);
                    var lockerEndDate = DateUtil.Instance.ToDateTime(dr["LockerH_EndDate"]);

                    foreach (var LD in lockerDs.Where(LD => LD.Item_CODE == item_code).ToList())
                    {
                        LD.RentalStartEndDates.Add(new Tuple<DateTime, DateTime>(lockerStartDate, lockerEndDate));
                    }
                }

                lockerDs.ForEach(ld =>
                {
                    // A locker counts as rented when any period covers the current time, with both
                    // ends inclusive. For example, one period from last month and one from
                    // yesterday to tomorrow give IsCurrentlyRented true and NumberOfRentals 2,
                    // while a locker with no rental rows gets false and 0.
                    ld.IsCurrentlyRented = ld.RentalStartEndDates.Any(d => d.Item1 <= DateTime.Now && d.Item2 >= DateTime.Now);
                    ld.NumberOfRentals = ld.RentalStartEndDates.Count;
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
