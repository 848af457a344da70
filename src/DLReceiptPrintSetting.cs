/*
 * Loads and saves receipt print settings for a store and POS through stored procedures. GetData
 * builds a select command, runs it, and maps each returned row into a ReceiptPrintSetting, with
 * every field kept as a string. SaveData turns each added row into an insert command and each
 * modified row into an update command, then runs them all in one ExecProc call. It then reads back
 * the output @INO for added rows through the command object each row keeps. Last, it marks every
 * row as loaded again.
 */
using System;
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;
using System.Data;
using Retail.Util;



namespace Retail.DataLayer
{
    public class DLReceiptPrintSetting : CDataLayerBase
    {
        public DLReceiptPrintSetting() { }
        /// <summary>
        /// Lets the caller supply the access layer; the parameterless constructor leaves it to the
        /// base class.
        /// </summary>
        public DLReceiptPrintSetting(IAccessLayer iaccesslayer) : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region IDataLayer 메서드
        /// <summary>
        /// Falls back to fixed store and POS codes with a bill type of "%".
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return this.Param_Select("1000", "00", "%");
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Builds the select command; the bill type is passed exactly as given, which may be "%" or
        /// an empty string depending on the caller.
        /// </summary>
        public CommandParameter Param_Select(string storecode, string poscode, string billtype)
        {
            try
            {
                CommandParameter cmd = new CommandParameter("sp_PB_ReceiptPrintSetting_Get");
                cmd.AddParameter("@Store_CODE", storecode);
                cmd.AddParameter("@POS_CODE", poscode);
                cmd.AddParameter("@BillType", billtype);
                return cmd;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds an insert command from a ReceiptPrintSetting; the cast throws if another type is
        /// passed.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                ReceiptPrintSetting m = (ReceiptPrintSetting)obj;
                CommandParameter cmd = new CommandParameter("sp_PB_ReceiptPrintSetting_Insert");
                cmd.AddParameter("@Store_CODE", m.Store_CODE);
                cmd.AddParameter("@POS_CODE", m.POS_CODE);
                cmd.AddParameter("@BillType", m.BillType);
                // @INO is an output parameter: the value sent is the row's current INO, and the
                // value the procedure returns is read back in SaveData after execution.
                cmd.AddParameter("@INO", m.INO, ParameterDirection.Output);
                cmd.AddParameter("@ReceiptCode", m.ReceiptCode);
                // The counts are held as strings on the object, so they are converted to int here.
                cmd.AddParameter("@DefaultPrintCount", ConvertUtil.Instance.ToInt32(m.DefaultPrintCount));
                cmd.AddParameter("@CaseMethod", m.CaseMethod);
                cmd.AddParameter("@CaseValue", m.CaseValue);
                cmd.AddParameter("@CasePrintCount", ConvertUtil.Instance.ToInt32(m.CasePrintCount));
                cmd.AddParameter("@Memo", m.Memo);
                // The registering employee comes from the current login, not from the row, so
                // saving stamps whoever is logged in.
                cmd.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmd.AddParameter("@HIDE", m.HIDE);
                cmd.AddParameter("@ReportCode", m.ReportCode);
                // Stores the command on the row so that SaveData can find this row's @INO output
                // after the batch runs.
                m.CommandParameter = cmd;
                return cmd;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CommandParameter Param_Update(object obj)
        {
            try
            {
                ReceiptPrintSetting m = (ReceiptPrintSetting)obj;
                CommandParameter cmd = new CommandParameter("sp_PB_ReceiptPrintSetting_Update");
                cmd.AddParameter("@Store_CODE", m.Store_CODE);
                cmd.AddParameter("@POS_CODE", m.POS_CODE);
                cmd.AddParameter("@BillType", m.BillType);
                // INO comes back from FillData as text, so it is converted to int before it is
                // sent.
                cmd.AddParameter("@INO", ConvertUtil.Instance.ToInt32(m.INO));
                cmd.AddParameter("@ReceiptCode", m.ReceiptCode);
                cmd.AddParameter("@DefaultPrintCount", ConvertUtil.Instance.ToInt32(m.DefaultPrintCount));
                cmd.AddParameter("@CaseMethod", m.CaseMethod);
                cmd.AddParameter("@CaseValue", m.CaseValue);
                cmd.AddParameter("@CasePrintCount", ConvertUtil.Instance.ToInt32(m.CasePrintCount));
                cmd.AddParameter("@Memo", m.Memo);
                cmd.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmd.AddParameter("@HIDE", m.HIDE);
                cmd.AddParameter("@ReportCode", m.ReportCode);
                m.CommandParameter = cmd;
                return cmd;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same fixed store and POS codes as the parameterless Param_Select.
        /// </summary>
        public object GetData()
        {
            try
            {
                return this.GetData("1000","00");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public object GetData(string storecode, string poscode)
        {
            try
            {
                List<ReceiptPrintSetting> list = new List<ReceiptPrintSetting>();
                List<CommandParameter> paramList = new List<CommandParameter>();
                
                // Passes an empty string as the bill type, unlike the "%" used by the
                // parameterless Param_Select.
                paramList.Add(this.Param_Select(storecode,poscode,""));

                DataSet ds = this.GetProc(ref paramList);
                // FillData(object) returns its list typed as object, so it is cast back here.
                list = (List<ReceiptPrintSetting>)this.FillData(ds.Tables[0]);
                return list;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Expects a List&lt;ReceiptPrintSetting&gt;; any other type fails at the cast. Only rows
        /// marked Add or Modify produce commands, and rows in any other state are passed over.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                List<ReceiptPrintSetting> objlist = (List<ReceiptPrintSetting>)obj;
                List<CommandParameter> paramList = new List<CommandParameter>();
                foreach (ReceiptPrintSetting m in objlist)
                {
                    switch (m.RowState)
                    {
                        case E_RowState.Add:
                            paramList.Add(this.Param_Insert(m));
                            break;
                        case E_RowState.Modify:
                            paramList.Add(this.Param_Update(m));
                            break;
                        default:
                            break;
                    }
                }
                // Every insert and update runs in this single ExecProc call, and ExecProc is
                // reached even when no row needs saving.
                this.ExecProc(ref paramList);

                // This must run before the RowState reset below, because it picks out the added
                // rows by their Add state; each new INO is read from the command that Param_Insert
                // stored on the row.
                foreach (ReceiptPrintSetting m in objlist)
                {
                    if (m.RowState == E_RowState.Add)
                    {
                        m.INO = ((CommandParameter)m.CommandParameter).GetParameterValue("@INO");
                    }
                }

                // Marks every row as loaded, so saving the same list again sends no commands for
                // these rows.
                objlist.ForEach(item => { item.RowState = E_RowState.Query; });
                return objlist;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one row, with every column stored as a string, including the counts and the
        /// registration date.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                ReceiptPrintSetting m = new ReceiptPrintSetting();
                m.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                m.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                m.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
                m.INO = ConvertUtil.Instance.ToString(dr["INO"]);
                m.ReceiptCode = ConvertUtil.Instance.ToString(dr["ReceiptCode"]);
                m.DefaultPrintCount = ConvertUtil.Instance.ToString(dr["DefaultPrintCount"]);
                m.CaseMethod = ConvertUtil.Instance.ToString(dr["CaseMethod"]);
                m.CaseValue = ConvertUtil.Instance.ToString(dr["CaseValue"]);
                m.CasePrintCount = ConvertUtil.Instance.ToString(dr["CasePrintCount"]);
                m.Memo = ConvertUtil.Instance.ToString(dr["Memo"]);
                m.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                m.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                m.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                m.ReportCode = ConvertUtil.Instance.ToString(dr["ReportCode"]);
                // Unlike the other fields, Reg_EmployeeName is read through ConvertUtil's
                // DataRowFieldValue helper rather than the DataRow indexer.
                m.Reg_EmployeeName=ConvertUtil.Instance.DataRowFieldValue(dr,"Reg_EmployeeName");
                m.RowState = E_RowState.Query;
                return m;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes a DataTable typed as object, maps each row in table order, and returns the list
        /// typed as object.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<ReceiptPrintSetting> list = new List<ReceiptPrintSetting>();

                foreach (DataRow dr in dt.Rows)
                {
                    ReceiptPrintSetting m = (ReceiptPrintSetting)this.FillData(dr);
                    list.Add(m);
                }
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
