/*
 * Builds stored-procedure commands for locker header records (LockerH) and turns their result
 * tables into LockerH objects with their authorized employees and locker details attached. GetData
 * runs one select procedure whose result holds four tables: headers, header-to-employee links,
 * detail rows, and a fourth table that DLLockerD.Merge combines with the detail list before the
 * details go onto the headers. SaveData writes the header according to its row state and reads
 * back the generated code on insert. It then replaces the employee and detail link rows in a
 * second batch that uses that code. Every Param_ method that takes a LockerH stores the command it
 * builds on that object, so each call overwrites the previous one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using Retail.DataLayer;
using Retail.Util.Extensions;

namespace Retail.DataLayer
{
    /// <summary>
    /// Data layer for LockerH, built on CDataLayerBase, which supplies GetProc, ExecProc and
    /// GetParameterValue.
    /// </summary>
    public class DLLockerH : CDataLayerBase, IDataLayer
    {
        #region [ Construct ]
        public DLLockerH()
        {
        }

        /// <summary>
        /// Stores the given access layer so that GetProc and ExecProc in the base class run through
        /// it.
        /// </summary>
        public DLLockerH(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region [ LockerH Param ]
        /// <summary>
        /// Sends "%" for each filter that is left out, so this form passes "%" for store, header
        /// code and detail code alike.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter Param_Select(string storecode)
        {
            try
            {
                return Param_Select(storecode, "%");
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter Param_Select(string storecode, string lockerH_code)
        {
            try
            {
                return Param_Select(storecode, lockerH_code, "%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the select command that GetData runs; all three filters are passed as they are,
        /// with no checks for null or empty values.
        /// </summary>
        public CommandParameter Param_Select(string storecode, string lockerH_code, string lockerD_Code)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_LockerH_GetAll");

                param.AddParameter("@Store_CODE", storecode);
                param.AddParameter("@LockerH_Code", lockerH_code);
                param.AddParameter("@lockerD_Code", lockerD_Code);
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if obj is not a LockerH. The code goes in as
        /// InputOutput VarChar(32) so the procedure can hand back the code it generates, and
        /// CmdParamID is recorded so that SaveData can find this command again with
        /// GetParameterValue after the batch runs.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                LockerH lockerh = (LockerH)obj;
                CommandParameter param = new CommandParameter("sp_PB_LockerH_Insert");
                param.AddParameter("@LockerH_Code", lockerh.LockerH_Code, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                param.AddParameter("@LockerH_Store_CODE", lockerh.LockerH_Store_CODE);
                param.AddParameter("@LockerH_Name", lockerh.LockerH_Name);
                param.AddParameter("@LockerH_Price", lockerh.LockerH_Price);
                param.AddParameter("@LockerH_OutRateBracket", lockerh.LockerH_OutRateBracket);
                param.AddParameter("@LockerH_Period_ByDay", lockerh.LockerH_Period_ByDay);
                param.AddParameter("@LockerH_Memo", lockerh.LockerH_Memo);
                param.AddParameter("@LockerH_PriceLevel0", lockerh.LockerH_PriceLevel0);
                param.AddParameter("@LockerH_PriceLevel1", lockerh.LockerH_PriceLevel1);
                param.AddParameter("@LockerH_PriceLevel2", lockerh.LockerH_PriceLevel2);
                param.AddParameter("@LockerH_PriceLevel3", lockerh.LockerH_PriceLevel3);
                param.AddParameter("@LockerH_PriceLevel4", lockerh.LockerH_PriceLevel4);
                param.AddParameter("@LockerH_PriceLevel5", lockerh.LockerH_PriceLevel5);
                param.AddParameter("@LockerH_PriceLevel6", lockerh.LockerH_PriceLevel6);
                param.AddParameter("@LockerH_PriceLevel7", lockerh.LockerH_PriceLevel7);
                param.AddParameter("@LockerH_PriceLevel8", lockerh.LockerH_PriceLevel8);
                param.AddParameter("@LockerH_PriceLevel9", lockerh.LockerH_PriceLevel9);

                lockerh.CommandParameter = param;
                lockerh.CmdParamID = param.UniqueID;
                return param;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same field list as the insert, plus HIDE. The code is plain input here, and no
        /// CmdParamID is set, because nothing is read back after an update.
        /// </summary>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                LockerH lockerh = (LockerH)obj;
                CommandParameter param = new CommandParameter("sp_PB_LockerH_Update");
                param.AddParameter("@LockerH_Code", lockerh.LockerH_Code);
                param.AddParameter("@LockerH_Store_CODE", lockerh.LockerH_Store_CODE);
                param.AddParameter("@LockerH_Name", lockerh.LockerH_Name);
                param.AddParameter("@LockerH_Price", lockerh.LockerH_Price);
                param.AddParameter("@LockerH_OutRateBracket", lockerh.LockerH_OutRateBracket);
                param.AddParameter("@LockerH_Period_ByDay", lockerh.LockerH_Period_ByDay);
                param.AddParameter("@LockerH_Memo", lockerh.LockerH_Memo);
                param.AddParameter("@LockerH_PriceLevel0", lockerh.LockerH_PriceLevel0);
                param.AddParameter("@LockerH_PriceLevel1", lockerh.LockerH_PriceLevel1);
                param.AddParameter("@LockerH_PriceLevel2", lockerh.LockerH_PriceLevel2);
                param.AddParameter("@LockerH_PriceLevel3", lockerh.LockerH_PriceLevel3);
                param.AddParameter("@LockerH_PriceLevel4", lockerh.LockerH_PriceLevel4);
                param.AddParameter("@LockerH_PriceLevel5", lockerh.LockerH_PriceLevel5);
                param.AddParameter("@LockerH_PriceLevel6", lockerh.LockerH_PriceLevel6);
                param.AddParameter("@LockerH_PriceLevel7", lockerh.LockerH_PriceLevel7);
                param.AddParameter("@LockerH_PriceLevel8", lockerh.LockerH_PriceLevel8);
                param.AddParameter("@LockerH_PriceLevel9", lockerh.LockerH_PriceLevel9);
                // SaveData also sends this update for rows marked Deleted, so the HIDE value on
                // the object is what the stored record receives.
                param.AddParameter("@HIDE", lockerh.HIDE);

                lockerh.CommandParameter = param;
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Always throws a JalvaNiaException carrying a localized message, so no delete command can
        /// be built for a header; SaveData never calls this method.
        /// </summary>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5593"));
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Passes only the header code; SaveData runs this ahead of the employee inserts so the
        /// stored set is rebuilt rather than added to.
        /// </summary>
        public CommandParameter Param_AuthEmployee_Delete(object obj)
        {
            LockerH lockerh = (LockerH)obj;
            CommandParameter param = new CommandParameter("sp_PB_LockerHAutharedEmployees_Delete");
            param.AddParameter("@LockerH_Code", lockerh.LockerH_Code);

            lockerh.CommandParameter = param;
            return param;
        }
        /// <summary>
        /// One command per employee; the employee code comes from the caller, not from the LockerH
        /// object.
        /// </summary>
        public CommandParameter Param_AuthEmployee_Insert(object obj, string Employee_CODE)
        {
            LockerH lockerh = (LockerH)obj;
            CommandParameter param = new CommandParameter("sp_PB_LockerHAutharedEmployees_Insert");
            param.AddParameter("@LockerH_Code", lockerh.LockerH_Code);
            param.AddParameter("@Employee_CODE", Employee_CODE);

            lockerh.CommandParameter = param;
            return param;
        }

        /// <summary>
        /// Partner of Param_LockerDs_Insert, used the same way: clear first, then insert each
        /// detail.
        /// </summary>
        public CommandParameter Param_LockerDs_Delete(object obj)
        {
            LockerH lockerh = (LockerH)obj;
            CommandParameter param = new CommandParameter("sp_PB_LockerHsLockerDs_Delete");
            param.AddParameter("@LockerH_Code", lockerh.LockerH_Code);

            lockerh.CommandParameter = param;
            return param;
        }
        /// <summary>
        /// SaveData passes each detail's Item_CODE as the LockerD_Code value.
        /// </summary>
        public CommandParameter Param_LockerDs_Insert(object obj, string LockerD_Code)
        {
            LockerH lockerh = (LockerH)obj;
            CommandParameter param = new CommandParameter("sp_PB_LockerHsLockerDs_Insert");
            param.AddParameter("@LockerH_Code", lockerh.LockerH_Code);
            param.AddParameter("@LockerD_Code", LockerD_Code);

            lockerh.CommandParameter = param;
            return param;
        }


        #endregion

        #region [ GetData ]
        /// <summary>
        /// Same as GetData(false), so the authorized employees come from the in-memory employee
        /// list.
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData(false);
            }
            catch
            {
                throw;
            }
        }
        public object GetData(bool isFromPOS)
        {
            try
            {
                // Uses "%" for both store and header code, together with the chosen employee
                // source.
                return GetData("%", "%", isFromPOS);
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storecode, string lockerH_Code, bool isFromPOS)
        {
            try
            {
                return GetData(storecode, lockerH_Code, "%", isFromPOS);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Runs one select and expects at least four tables back: [0] headers, [1] links with
        /// LockerH_Code and Employee_CODE columns, [2] detail rows, and [3] extra detail data. If a
        /// table is missing, indexing throws.
        /// </summary>
        public object GetData(string storecode, string lockerH_Code, string lockerD_Code, bool isFromPOS)
        {
            try
            {
                List<CommandParameter> il = new List<CommandParameter>();
                il.Add(Param_Select(storecode, lockerH_Code, lockerD_Code));
                DataSet ds = GetProc(ref il);

                // FillData gives every header the Original row state, so a header loaded here and
                // saved unchanged sends no header command.
                List<LockerH> H_list = (List<LockerH>)FillData(ds.Tables[0]);
                
                // isFromPOS only changes where the employee list comes from; the matching against
                // table 1 is the same in both branches.
                if (!isFromPOS)
                {
                    // For each header, keeps the Employee items in
                    // VarObject.g_EmployeeInfo.m_EmployeeList that have a link row in table 1 with
                    // equal code strings, and deep-clones each match, so every header holds its
                    // own copies. Each employee check scans all link rows, so the work grows with
                    // headers × employees × links.
                    H_list.ForEach(LockerH => LockerH.LockerH_AutharizedEmployees_List = VarObject.g_EmployeeInfo.m_EmployeeList
                                                                                            .OfType<Employee>()
                                                                                            .Where(emp => ds.Tables[1].Rows
                                                                                                            .OfType<DataRow>()
                                                                                                            .Any(row => row["LockerH_Code"]?.ToString() == LockerH.LockerH_Code &&
                                                                                                                        row["Employee_CODE"]?.ToString() == emp.Employee_CODE))
                                                                                            .Select(employee => employee.DeepClone())
                                                                                            .ToList());
                }
                else
                {
                    // In the POS branch, employees are loaded fresh through a new DLEmployee that
                    // is built with its default constructor, so no access layer is handed to it.
                    DLEmployee dLEmployee = new DLEmployee();
                    List<Employee> employeelist = (List<Employee>)dLEmployee.GetData();

                    H_list.ForEach(LockerH => LockerH.LockerH_AutharizedEmployees_List = employeelist
                                                                                            .Where(emp => ds.Tables[1].Rows
                                                                                                            .OfType<DataRow>()
                                                                                                            .Any(row => row["LockerH_Code"]?.ToString() == LockerH.LockerH_Code &&
                                                                                                                        row["Employee_CODE"]?.ToString() == emp.Employee_CODE))
                                                                                            .Select(employee => employee.DeepClone())
                                                                                            .ToList());
                }

                // Details are filled from table 2 and merged with table 3 first; only that
                // completed list is then handed to Merge, which places the details on the headers.
                List<LockerD> D_list = new List<LockerD>();
                DLLockerD DL = new DLLockerD();

                D_list = (List<LockerD>)DL.FillData(ds.Tables[2]);
                DL.Merge(D_list, ds.Tables[3]);
                DL.Merge(H_list, D_list);
                return H_list;
            }
            catch
            {
                throw;
            }

        }

        #endregion

        #region [ SaveData ]
        /// <summary>
        /// Writes the header first, then rebuilds its employee and detail links in a second
        /// ExecProc call. Only the Inserted, Modified and Deleted states add a header command. For
        /// any other state, the first ExecProc gets an empty list, but the links are still
        /// rewritten.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                LockerH lockerh = (LockerH)obj;
                List<CommandParameter> il = new List<CommandParameter>();

                switch (lockerh.RowState)
                {
                    case E_RowState.Inserted:
                        il.Add(Param_Insert(lockerh));
                        break;
                    case E_RowState.Modified:
                        il.Add(Param_Update(lockerh));
                        break;
                    // Deleted rows are sent as an update rather than a delete; Param_Delete always
                    // throws.
                    case E_RowState.Deleted:
                        il.Add(Param_Update(lockerh));
                        break;
                }

                ExecProc(ref il);

                // The new code has to be read before the link commands are built, because each of
                // them takes lockerh.LockerH_Code.
                if (lockerh.RowState == E_RowState.Inserted)
                {
                    lockerh.LockerH_Code = GetParameterValue(il, lockerh.CmdParamID, "@LockerH_Code");
                }

                #region [ Locker Points Autharized Employees ]

                // Starts with a delete of all employee links for this header, then inserts one row
                // per listed employee, so the stored set ends up equal to the list. An empty list
                // leaves no links; a null list throws NullReferenceException in the foreach.
                List<CommandParameter> ilEmployee = new List<CommandParameter>();
                ilEmployee.Add(Param_AuthEmployee_Delete(lockerh));

                foreach (Employee employee in lockerh.LockerH_AutharizedEmployees_List)
                {
                    ilEmployee.Add(Param_AuthEmployee_Insert(lockerh, employee.Employee_CODE));
                }
                #endregion [ Locker Points Autharized Employees ]
                #region [ Autharized Lockers ]

                // Details are rebuilt the same way, after the employee links and in the same
                // batch.
                ilEmployee.Add(Param_LockerDs_Delete(lockerh));

                foreach (LockerD lockerd in lockerh.LockerDs)
                {
                    ilEmployee.Add(Param_LockerDs_Insert(lockerh, lockerd.Item_CODE));
                }
                // After this call, lockerh.CommandParameter holds the last command built, which is
                // either the final detail insert or the detail delete.
                ExecProc(ref ilEmployee);
                #endregion [ Autharized Lockers ]
                // Reset to Original so that a second SaveData call sends no header command.
                lockerh.RowState = E_RowState.Original;
                return lockerh;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ FillData ]
        /// <summary>
        /// Expects a DataTable with every column named below; reading a missing column through the
        /// DataRow indexer throws ArgumentException. An empty table gives an empty list.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable dtbl;
                dtbl = (DataTable)obj;

                List<LockerH> LockerH_List = new List<LockerH>();

                foreach (DataRow dtrow in dtbl.Rows)
                {
                    LockerH H = new LockerH();
                    H.LockerH_Code = ConvertUtil.Instance.ToString(dtrow["LockerH_Code"]);
                    H.LockerH_Store_CODE = ConvertUtil.Instance.ToString(dtrow["LockerH_Store_CODE"]);
                    // Name and OutRateBracket are read through DataRowFieldValue, while the other
                    // fields read the column directly through the indexer.
                    H.LockerH_Name = ConvertUtil.Instance.DataRowFieldValue(dtrow, "LockerH_Name");
                    H.LockerH_Price = ConvertUtil.Instance.ToString(dtrow["LockerH_Price"]);
                    H.LockerH_OutRateBracket = ConvertUtil.Instance.DataRowFieldValue(dtrow, "LockerH_OutRateBracket");
                    H.LockerH_Period_ByDay = ConvertUtil.Instance.ToString(dtrow["LockerH_Period_ByDay"]);
                    H.LockerH_Memo = ConvertUtil.Instance.ToString(dtrow["LockerH_Memo"]);
                    H.LockerH_PriceLevel0 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel0"]);
                    H.LockerH_PriceLevel1 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel1"]);
                    H.LockerH_PriceLevel2 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel2"]);
                    H.LockerH_PriceLevel3 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel3"]);
                    H.LockerH_PriceLevel4 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel4"]);
                    H.LockerH_PriceLevel5 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel5"]);
                    H.LockerH_PriceLevel6 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel6"]);
                    H.LockerH_PriceLevel7 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel7"]);
                    H.LockerH_PriceLevel8 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel8"]);
                    H.LockerH_PriceLevel9 = ConvertUtil.Instance.ToString(dtrow["LockerH_PriceLevel9"]);
                    H.HIDE = ConvertUtil.Instance.ToString(dtrow["HIDE"]);
                    // Reg_Date is loaded here, but neither Param_Insert nor Param_Update sends it.
                    H.Reg_Date = ConvertUtil.Instance.ToString(dtrow["Reg_Date"]);

                    H.RowState = E_RowState.Original;
                    LockerH_List.Add(H);

                }
                return LockerH_List;
            }
            catch
            {
                throw;
            }
        }
        #endregion

    }
}
