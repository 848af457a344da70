/*
 * Builds insert and update commands for reason-code transactions, loads them through a Get
 * command, and writes them either on their own through SaveData or as part of a caller's larger
 * command list through GetSaveParam and SetSaveParam. Inserted rows get an insert where @HNO is an
 * output parameter. Modified rows get an update where @HNO is an ordinary input. Rows in any other
 * state produce no command. After execution, SetSaveParam copies the @HNO output into each
 * Inserted row and then sets every row to Unchanged. The copy must happen first, because the reset
 * erases the Inserted marks it relies on.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class DLReasonCodeTransaction : CDataLayerBase
    {
        /// <summary>
        /// LoadData 
        /// </summary>
        /// <param name="storeCode"></param>
        /// <param name="poscode"></param>
        /// <param name="ReasonCode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public CommandParameter sp_ReasonCodeTransaction_Get(string storeCode, string poscode, string ReasonCode, string startdate, string enddate, string language)
        {
            try
            {
                // Unlike the point-setting Get, the language comes from the caller. Each argument,
                // including null, passes through ConvertUtil's ToString before it is added.
                CommandParameter cp = new CommandParameter("sp_PB_ReasonCodeTransaction_Get");
                cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storeCode));
                cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
                cp.AddParameter("@ReasonCode", ConvertUtil.Instance.ToString(ReasonCode));
                cp.AddParameter("@STARTDATE", ConvertUtil.Instance.ToString(startdate));
                cp.AddParameter("@ENDDATE", ConvertUtil.Instance.ToString(enddate));
                cp.AddParameter("@LanguageField", ConvertUtil.Instance.ToString(language));

                return cp;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ReasonCodeTransaction_Insert(ReasonCodeTransaction valueObject)
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_ReasonCodeTransaction_Insert");
                cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
                cp.AddParameter("@ReasonGroup", ConvertUtil.Instance.ToString(valueObject.ReasonGroup));
                // @HNO is declared as an NVarChar(6) output parameter; the row's current HNO is
                // sent, and SetSaveParam later reads the returned value back into the row.
                cp.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueObject.HNO), ParameterDirection.Output,
                    SqlDbType.NVarChar, 6);
                cp.AddParameter("@ReasonCode", ConvertUtil.Instance.ToString(valueObject.ReasonCode));
                cp.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(valueObject.LINK_ID));
                cp.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));
                // The registering employee is the logged-in Employee's Employee_CODE, not a value
                // from the row. The header overload and the update use EmployeeSelectCode instead.
                cp.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString(((Employee)LoginEmployee.Instance).Employee_CODE));
                cp.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                // The command is attached to the row so SetSaveParam can read @HNO from it after
                // execution.
                valueObject.CommandParameter = cp;

                return cp;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ReasonCodeTransaction_Insert(CommandParameter param, ReasonCodeTransaction valueObject)
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_ReasonCodeTransaction_Insert");
                cp.AddParameter(param.GetSqlParam("@Store_CODE"));
                cp.AddParameter(param.GetSqlParam("@POS_CODE"));
                cp.AddParameter(param.GetSqlParam("@HDATE"));

                cp.AddParameter("@ReasonGroup", ConvertUtil.Instance.ToString(valueObject.ReasonGroup));
                cp.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueObject.HNO), ParameterDirection.Output,
                    SqlDbType.NVarChar, 6);
                cp.AddParameter("@ReasonCode", ConvertUtil.Instance.ToString(valueObject.ReasonCode));
                cp.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(valueObject.LINK_ID));
                cp.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));
                cp.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.EmployeeSelectCode);
                cp.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                valueObject.CommandParameter = cp;

                return cp;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ReasonCodeTransaction_Update(ReasonCodeTransaction valueObject)
        {
            try
            {
                // The update sends @HNO as a plain input holding the row's current value, so
                // nothing is read back for Modified rows.
                CommandParameter cp = new CommandParameter("sp_PB_ReasonCodeTransaction_Update");
                cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
                cp.AddParameter("@ReasonGroup", ConvertUtil.Instance.ToString(valueObject.ReasonGroup));
                cp.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueObject.HNO));
                cp.AddParameter("@ReasonCode", ConvertUtil.Instance.ToString(valueObject.ReasonCode));
                cp.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(valueObject.LINK_ID));
                cp.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));
                cp.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.EmployeeSelectCode);
                cp.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                valueObject.CommandParameter = cp;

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
        public ReasonCodeTransaction FillData(DataRow dr)
        {
            try
            {
                // A null row gives null rather than an exception.
                if (dr == null)
                {
                    return null;
                }

                // Every column is read through the DataRow indexer, so the result must contain all
                // eleven columns or the lookup throws.
                ReasonCodeTransaction vo = new ReasonCodeTransaction();
                vo.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                vo.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                vo.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                vo.ReasonGroup = ConvertUtil.Instance.ToString(dr["ReasonGroup"]);
                vo.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
                vo.ReasonCode = ConvertUtil.Instance.ToString(dr["ReasonCode"]);
                vo.LINK_ID = ConvertUtil.Instance.ToString(dr["LINK_ID"]);
                vo.Memo = ConvertUtil.Instance.ToString(dr["Memo"]);
                vo.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                vo.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                vo.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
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
        public List<ReasonCodeTransaction> FillData(DataTable dt)
        {
            try
            {
                List<ReasonCodeTransaction> list = new List<ReasonCodeTransaction>();
                // Produces one object per row; an empty table gives an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(this.FillData(dr));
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
        public List<ReasonCodeTransaction> FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only results of the Get command are mapped; any other command text throws
                // UTongException.
                if (commandparameter.CommandText == "sp_PB_ReasonCodeTransaction_Get")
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

        /// <summary>
		/// Value Object List 단위의 Data Save
		/// </summary>
		/// <param name="headerparam"></param>
		/// <param name="reasoncodelist"></param>
		/// <returns></returns>
		public List<CommandParameter> GetSaveParam(CommandParameter headerparam, List<ReasonCodeTransaction> reasoncodelist)
        {
            try
            {
                List<CommandParameter> proclist = new List<CommandParameter>();

                // Only Inserted and Modified rows produce commands. For example, a list holding
                // one Inserted, one Modified and one Unchanged row gives two commands. The
                // returned list is not executed here.
                foreach (ReasonCodeTransaction item in reasoncodelist)
                {
                    CommandParameter cp;
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                            /** Reason Code Transaction Insert Parameter 변환 **/
                            cp = this.sp_ReasonCodeTransaction_Insert(headerparam, item);
                            proclist.Add(cp);
                            break;

                        case E_RowState.Modified:
                            /** Reason Code Transaction Update Parameter 변환 **/
                            cp = this.sp_ReasonCodeTransaction_Update(item);
                            proclist.Add(cp);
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

        /// <summary>
        /// PK 값절 설정
        /// </summary>
        /// <param name="reasoncodelist"></param>
        public void SetSaveParam(List<ReasonCodeTransaction> reasoncodelist)
        {
            try
            {
                // Call this only after the commands from GetSaveParam or SaveData have run. Each
                // Inserted row must carry the command built for it, or the cast and lookup below
                // fail.
                reasoncodelist.ForEach(delegate (ReasonCodeTransaction p)
                {
                    if (p.RowState == E_RowState.Inserted)
                    {
                        // The value the insert returned through the @HNO output replaces the row's
                        // HNO.
                        p.HNO = ((CommandParameter)p.CommandParameter).GetParameterValue("@HNO");
                    }
                });

                reasoncodelist.ForEach(delegate (ReasonCodeTransaction p)
                {
                    p.RowState = E_RowState.Unchanged;
                });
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
                // The argument must be a List<ReasonCodeTransaction>, or the cast throws before
                // any command is built.
                List<ReasonCodeTransaction> reasonCodeTransactions = (List<ReasonCodeTransaction>)obj;

                /** Reason Code Transaction 저장을 위한 Procedure Parameter 설정 **/
                List<CommandParameter> proclist = new List<CommandParameter>();

                foreach (ReasonCodeTransaction item in reasonCodeTransactions)
                {
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                            //Reason Code Transaction INSERT
                            CommandParameter reasonCodeTransactionHeaderParam = this.sp_ReasonCodeTransaction_Insert(item);
                            proclist.Add(reasonCodeTransactionHeaderParam);
                            break;

                        case E_RowState.Modified:
                            //Reason Code Transaction UPDATE
                            CommandParameter reasonCodeTransactionParam = this.sp_ReasonCodeTransaction_Update(item);
                            proclist.Add(reasonCodeTransactionParam);
                            break;
                    }
                }

                /** 실행 **/
                this.ExecProc(ref proclist);
                // Runs only after ExecProc has returned, so the @HNO outputs already hold their
                // returned values. It also resets every row to Unchanged, so all rows are
                // Unchanged before the loop below.
                this.SetSaveParam(reasonCodeTransactions);

                /** value object rowstate reset **/
                reasonCodeTransactions.ForEach(delegate (ReasonCodeTransaction reasonCodeTransaction)
                {
                    reasonCodeTransaction.RowState = E_RowState.Unchanged;
                });

                // The same list instance is returned, with its rows updated in place.
                return reasonCodeTransactions;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
