/*
 * Builds stored-procedure commands for point settings and maps result rows back into PointSetting
 * objects. GetData builds the Get command, runs it through GetProc and turns the first result
 * table into a list; FillData(DataTable) does this by calling FillData(DataRow) for each row.
 * Saving always starts the command list with a delete command that takes no parameters, then adds
 * one insert for every row that is not Deleted. SaveData runs that list itself. GetSaveParam only
 * returns it so a caller can run it, and the caller should then call SetSaveParam to read values
 * back and reset row states.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System.Collections.Generic;
    using System.Data;

    public class DLPointSetting : CDataLayerBase
    {
        /// <summary>
        /// LoadData 
        /// </summary>
        /// <param name="memberlevel"></param>
        /// <param name="paymenttype"></param>
        /// <returns></returns>
        public CommandParameter sp_PointSetting_Get(string memberlevel, string paymenttype)
        {
            // Each method in this class wraps its body in a catch that rethrows unchanged, so any
            // exception reaches the caller with its original stack trace and is not handled here.
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_PointSetting_Get");
                cp.AddParameter("@MemberLevel", memberlevel);
                cp.AddParameter("@PaymentType", paymenttype);
                // The language field is taken from the logged-in employee rather than from an
                // argument. If LoginEmployee.Instance is not an Employee, the cast throws
                // InvalidCastException before the command is returned.
                cp.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return cp;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PointSetting_Insert(PointSetting valueObject)
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_PointSetting_Insert");
                // Every value, PointRate and HIDE included, passes through ConvertUtil's ToString,
                // so all five insert parameters are sent as strings.
                cp.AddParameter("@MemberLevel", ConvertUtil.Instance.ToString(valueObject.MemberLevel));
                cp.AddParameter("@PaymentType", ConvertUtil.Instance.ToString(valueObject.PaymentType));
                cp.AddParameter("@PointRate", ConvertUtil.Instance.ToString(valueObject.PointRate));
                cp.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(valueObject.Reg_Employee));
                cp.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                // The command is kept on the value object so that SetSaveParam can later read
                // parameter values back from it for this row.
                valueObject.CommandParameter = cp;

                return cp;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PointSetting_Delete()
        {
            try
            {
                // With no parameters, this command's effect does not depend on any row; SaveData
                // and GetSaveParam put it first so the inserts that follow run after it.
                CommandParameter cp = new CommandParameter("sp_PB_PointSetting_Delete");
                return cp;
            }
            catch
            {
                throw;
            }
        }

        #region FillData 변환
        /// <summary>
        /// Row Data Binding
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row gives a null result rather than an exception.
                if (dr == null)
                {
                    return null;
                }

                // Direct indexer lookups such as dr["MemberLevel"] throw if the column is missing
                // from the result. The four name fields are read through DataRowFieldValue
                // instead, and HIDE passes "0" as a second argument to ToString.
                PointSetting vo = new PointSetting
                {
                    MemberLevel = ConvertUtil.Instance.ToString(dr["MemberLevel"]),
                    PaymentType = ConvertUtil.Instance.ToString(dr["PaymentType"]),
                    PointRate = ConvertUtil.Instance.ToString(dr["PointRate"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"], "0"),
                    MemberLevelName = ConvertUtil.Instance.DataRowFieldValue(dr, "MemberLevelName"),
                    PaymentTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentTypeName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"),
                    PointLevel = ConvertUtil.Instance.DataRowFieldValue(dr, "PointLevel")
                };
                // Loaded rows start as Unchanged. In this class Unchanged rows are still written
                // again on save, because the save methods insert Unchanged rows too.
                vo.RowState = E_RowState.Unchanged;

                return vo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Table Data Binding
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public object FillData(DataTable dt)
        {
            try
            {
                List<PointSetting> list = new List<PointSetting>();
                foreach (DataRow dr in dt.Rows)
                {
                    // The cast is needed because FillData(DataRow) returns object.
                    list.Add((PointSetting)this.FillData(dr));
                }

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameter Result Data Binding
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        { 
            try
            {
                // Only a Get command is accepted; any other command text throws UTongException.
                if (commandparameter.CommandText == "sp_PB_PointSetting_Get")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                throw new UTongException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Data Load / Save

        public object GetData(string memberlevel, string paymenttype)
        {
            try
            {
                List<CommandParameter> proclist = new List<CommandParameter>();

                CommandParameter cp = this.sp_PointSetting_Get(memberlevel, paymenttype);
                proclist.Add(cp);

                // GetProc takes the list by reference, and only the first table of the returned
                // DataSet is mapped.
                DataSet ds = this.GetProc(ref proclist);

                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
		/// complex transaction save data
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public object SaveData(object obj)
        {
            try
            {
                // The argument must be a List<PointSetting>; anything else throws
                // InvalidCastException here, before any command is built.
                List<PointSetting> valueObjectList = (List<PointSetting>)obj;

                List<CommandParameter> proclist = new List<CommandParameter>();

                // The delete goes first so the inserts run after it. For example, three rows where
                // one is Deleted produce three commands: the delete plus two inserts.
                proclist.Add(this.sp_PointSetting_Delete());
                foreach (PointSetting item in valueObjectList)
                {
                    // Inserted, Modified and Unchanged rows are written back after the delete;
                    // Deleted rows are not.
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                        case E_RowState.Unchanged:

                            //Pointsetting  INSERT
                            CommandParameter pointSettingParam = this.sp_PointSetting_Insert(item);
                            proclist.Add(pointSettingParam);
                            break;
                    }
                }

                // If ExecProc throws, the row states below are not reset, so the list keeps its
                // pending states.
                this.ExecProc(ref proclist);

                valueObjectList.ForEach(delegate (PointSetting storeItem)
                {
                    storeItem.RowState = E_RowState.Unchanged;
                });

                return valueObjectList;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<PointSetting> list = (List<PointSetting>)objlist;

                List<CommandParameter> proclist = new List<CommandParameter>();

                // Builds the same delete-then-insert list as SaveData but does not execute it; the
                // caller runs it, usually together with other commands.
                proclist.Add(this.sp_PointSetting_Delete());
                foreach (PointSetting item in list)
                {
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                        case E_RowState.Unchanged:

                            //Pointsetting  INSERT
                            proclist.Add(this.sp_PointSetting_Insert(item));
                            break;
                    }
                }

                return proclist;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(object objlist)
        {
            try
            {
                List<PointSetting> list = (List<PointSetting>)objlist;

                list.ForEach(delegate (PointSetting p)
                {
                    // Only Inserted rows read @MemberLevel back from the command attached by
                    // sp_PointSetting_Insert. A row without an attached command would throw
                    // NullReferenceException here, so GetSaveParam must have been called for these
                    // rows first.
                    if (p.RowState == E_RowState.Inserted)
                    {
                        p.MemberLevel = ((CommandParameter)p.CommandParameter).GetParameterValue("@MemberLevel");

                    }
                });

                // This second pass runs only after the first pass has finished, so the first pass
                // still sees which rows were Inserted.
                list.ForEach(delegate (PointSetting p)
                {
                    p.RowState = E_RowState.Unchanged;
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
