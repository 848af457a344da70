// datalayer template 사용 표시
using System.Data;
using Retail.Object;
using Retail.Util;
using Retail.DataAccess;
using System.Collections.Generic;

namespace  Retail.DataLayer
{
    /// <summary>
    /// Builds commands for monthly expense entries, loads them through GetProc into Expense
    /// objects, and saves inserted or updated entries through ExecProc, both inherited from
    /// CDataLayerBase.
    /// </summary>
    public class DLExpense : CDataLayerBase
    {
        /// <summary>
        /// Replaced with a new DLAccount at the start of each GetData call.
        /// </summary>
        DLAccount m_DLAccount;
        #region CommandParameter

        /// <summary>
        /// 데이터 조회 (전체)
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                // Delegates to the month overload with "%" as @YYYYMM, so both overloads send the
                // same two parameters.
                return Param_Select("%");
            }
            catch { throw; }
        }

        /// <summary>
        /// 데이터 조회 (월)
        /// </summary>
        public CommandParameter Param_Select(string yyyymm)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_EXPENSE_Get");
                param.AddParameter("@YYYYMM", yyyymm);
                // The language field comes from the LoginEmployee singleton, so the command
                // depends on the logged-in user's setting as well as on the month.
                param.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return param;
            }
            catch { throw; }
        }

        /// <summary>
        /// 지출항목 INSERT
        /// </summary>
        /// <param name="obj">Expense ValueObject(Not Null)</param>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                // The as cast yields null for anything that is not an Expense, and the first
                // property read then throws NullReferenceException, hence the Not Null
                // requirement; Param_Update behaves the same way.
                Expense valueobject = obj as Expense;

                CommandParameter cp = new CommandParameter("sp_PB_EXPENSE_Insert");
                cp.AddParameter("@YYYYMM", valueobject.YYYYMM);
                cp.AddParameter("@ACCOUNT_CODE", valueobject.ACCOUNT_CODE);
                cp.AddParameter("@Amount", valueobject.Amount);
                cp.AddParameter("@Note", valueobject.Note);
                cp.AddParameter("@Reg_Employee", valueobject.Reg_Employee);
                cp.AddParameter("@HIDE", valueobject.HIDE);
                cp.AddParameter("@Store_CODE", valueobject.Store_CODE);
                cp.AddParameter("@POS_CODE", valueobject.POS_CODE);
                cp.AddParameter("@HDATE", valueobject.HDATE);
                cp.AddParameter("@SNO", valueobject.SNO);
                cp.AddParameter("@HNO", valueobject.HNO);
                // The command stays on the object; SaveData here resets RowState but copies no
                // output values back from it.
                valueobject.CommandParameter = cp;

                return cp;
            }
            catch { throw; }
        }

        /// <summary>
        /// 지출항목 UPDATE
        /// </summary>
        /// <param name="obj">Expense ValueObject(Not Null)</param>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                Expense valueobject = obj as Expense;

                CommandParameter cp = new CommandParameter("sp_PB_EXPENSE_Update");

                // Sends only the six fields from YYYYMM to HIDE; store, POS, HDATE, SNO and HNO go
                // out only on insert.
                cp.AddParameter("@YYYYMM", valueobject.YYYYMM);
                cp.AddParameter("@ACCOUNT_CODE", valueobject.ACCOUNT_CODE);
                cp.AddParameter("@Amount", valueobject.Amount);
                cp.AddParameter("@Note", valueobject.Note);
                cp.AddParameter("@Reg_Employee", valueobject.Reg_Employee);
                cp.AddParameter("@HIDE", valueobject.HIDE);
                valueobject.CommandParameter = cp;
                return cp;
            }
            catch { throw; }
        }


        #endregion

        #region IDataLayer 멤버

        /// <summary>
        /// Returns a List&lt;Expense&gt; typed as object, so callers cast the result; the
        /// parameterless overload selects with "%".
        /// </summary>
        public object GetData()
        {
            try
            {
                m_DLAccount = new DLAccount();

                CommandParameter param = Param_Select();

                DataSet ds = GetProc(ref param);
                return FillData(ds);
            }
            catch { throw; }
        }

        public object GetData(string yyyymm)
        {
            try
            {
                m_DLAccount = new DLAccount();

                CommandParameter param = Param_Select(yyyymm);

                DataSet ds = GetProc(ref param);
                return FillData(ds);
            }
            catch { throw; }
        }

        /// <summary>
        /// obj must be a List&lt;Expense&gt;; the direct cast throws InvalidCastException
        /// otherwise. The same list instance is returned after the save.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                List<Expense> vo = (List<Expense>)obj;
                List<CommandParameter> list = new List<CommandParameter>();
                foreach (Expense valueobject in vo)
                {
                    // Only Insert and Update rows produce a command; rows in any other state add
                    // nothing to the list.
                    switch (valueobject.RowState)
                    {
                        case E_RowState.Insert:
                            list.Add(Param_Insert(valueobject));
                            break;
                        case E_RowState.Update:
                            list.Add(Param_Update(valueobject));
                            break;
                    }
                }
                // All collected commands run in one ExecProc call after the loop, in the order of
                // the input list.
                ExecProc(ref list);

                // The RowState is reset only after ExecProc returns, so a failed save keeps the
                // pending changes.
                vo.ForEach(valueobject => valueobject.RowState = E_RowState.Unchanged);

                return vo;

            }
            catch { throw; }
        }

        public object FillData(object obj)
        {
            try
            {
                DataSet ds = obj as DataSet;
                List<Expense> expense = new List<Expense>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    // Only Tables[0] is read. Amount stays a string, and Store_CODE, POS_CODE,
                    // HDATE, SNO and HNO are not filled from the row.
                    Expense valueobject = new Expense()
                    {
                        YYYYMM =ConvertUtil.Instance.ToString(dr["YYYYMM"]),
                        ACCOUNT_CODE =ConvertUtil.Instance.ToString(dr["ACCOUNT_CODE"]),
                        ACCOUNT_NAME =ConvertUtil.Instance.ToString(dr["ACCOUNT_NAME"]),
                        Amount =ConvertUtil.Instance.ToString(dr["Amount"]),
                        Note =ConvertUtil.Instance.ToString(dr["Note"]),
                        Reg_Date =ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                        Reg_Employee =ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                        Reg_EmployeeName =ConvertUtil.Instance.ToString(dr["Reg_EmployeeName"]),
                        HIDE =ConvertUtil.Instance.ToString(dr["HIDE"]),
                    };

                    expense.Add(valueobject);
                }


                return expense;
            }
            catch { throw; }
        }


        #endregion
    }
}
