/*
 * Builds the stored-procedure commands for account records and turns result tables back into
 * Account objects. The Param_ and sp_ methods only fill a CommandParameter with a procedure name
 * and its arguments. GetData, SeachData and SaveData execute commands through the base class's
 * GetProc and ExecProc. Loading runs builder → GetProc → FillData(DataTable) → FillData(DataRow),
 * which marks each object SELECT. SaveData picks Param_Insert, Param_Update or Param_Delete from
 * each object's RowState, runs the batch in one ExecProc call, then resets every object to SELECT.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Resource;
    using Retail.Util;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Every catch block in this class only rethrows, so exceptions reach the caller unchanged.
    /// </summary>
    public class DLAccount : CDataLayerBase
    {
        public DLAccount()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the given access layer in the
        /// inherited AccessLayer property.
        /// </summary>
        public DLAccount(IAccessLayer iaccesslayer)
            : this()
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
        /// Builds the same command as Param_Select(string): the account code plus the current
        /// employee's UseLanguageField. The cast throws if LoginEmployee.Instance is not an
        /// Employee.
        /// </summary>
        public CommandParameter sp_Account_Get(string accountcode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Account_Get");
                param.AddParameter("@ACCOUNT_CODE", accountcode);
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Like sp_Account_Get but also passes posuse; FillData(CommandParameter) maps its first
        /// result table the same way.
        /// </summary>
        public CommandParameter sp_Account_GetList(string accountcode, string posuse)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Account_GetList");
                param.AddParameter("@ACCOUNT_CODE", accountcode);
                param.AddParameter("@POSUse", posuse);
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_Account_Insert(Account account)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Account_Insert");
                param.AddParameter("@ACCOUNT_CODE", ConvertUtil.Instance.ToString(account.ACCOUNT_CODE));
                param.AddParameter("@AccountName", ConvertUtil.Instance.ToString(account.AccountName));
                param.AddParameter("@Name", ConvertUtil.Instance.ToString(account.Name));
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(account.HIDE));
                param.AddParameter("@USECHK", ConvertUtil.Instance.ToString(account.USECHK));
                param.AddParameter("@CustomerType", ConvertUtil.Instance.ToString(account.CustomerType));
                param.AddParameter("@FIXMM", ConvertUtil.Instance.ToString(account.FIXMM));
                param.AddParameter("@POSUse", ConvertUtil.Instance.ToString(account.POSUse));
                param.AddParameter("@REMA", ConvertUtil.Instance.ToString(account.REMA));
                param.AddParameter("@REMB", ConvertUtil.Instance.ToString(account.REMB));
                param.AddParameter("@REMC", ConvertUtil.Instance.ToString(account.REMC));
                param.AddParameter("@REMD", ConvertUtil.Instance.ToString(account.REMD));
                param.AddParameter("@REME", ConvertUtil.Instance.ToString(account.REME));
                param.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(account.Reg_Employee));
                param.AddParameter("@LanguageField", ConvertUtil.Instance.ToString(((Employee)LoginEmployee.Instance).UseLanguageField));
                // The system-language flag is sent as the string "1" or "0", not as a boolean.
                param.AddParameter("@IsSystemLanguage", LoginSystem.Instance.IsSystemLanguage ? "1" : "0");
                account.CommandParameter = param;
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one result row to an Account, and a null row yields null. Each column is read by
        /// name, so a result set without one of them makes the DataRow indexer throw. Name is read
        /// from the TitleName column through DataRowFieldValue instead of the indexer.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }
                // Reg_Employee receives what g_EmployeeInfo.GetEmployeeName returns for the stored
                // value, so a loaded account holds that lookup result rather than the raw column.
                Account account = new Account
                {
                    ACCOUNT_CODE = ConvertUtil.Instance.ToString(dr["ACCOUNT_CODE"]),
                    AccountName = ConvertUtil.Instance.ToString(dr["AccountName"]),
                    USECHK = ConvertUtil.Instance.ToString(dr["USECHK"]),
                    CustomerType = ConvertUtil.Instance.ToString(dr["CustomerType"]),
                    FIXMM = ConvertUtil.Instance.ToString(dr["FIXMM"]),
                    IsExpense = ConvertUtil.Instance.ToString(dr["IsExpense"]),
                    POSUse = ConvertUtil.Instance.ToString(dr["POSUse"]),
                    REMA = ConvertUtil.Instance.ToString(dr["REMA"]),
                    REMB = ConvertUtil.Instance.ToString(dr["REMB"]),
                    REMC = ConvertUtil.Instance.ToString(dr["REMC"]),
                    REMD = ConvertUtil.Instance.ToString(dr["REMD"]),
                    REME = ConvertUtil.Instance.ToString(dr["REME"]),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    Name = ConvertUtil.Instance.DataRowFieldValue(dr, "TitleName")
                };
                // SELECT makes SaveData skip this object until its RowState is set to INSERT,
                // UPDATE or DELETE.
                account.RowState = E_RowState.SELECT;
                return account;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a List&lt;Account&gt; typed as object, one entry per row in table order. An
        /// empty table gives an empty list, and a null table throws when Rows is read.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<Account> lstAccount = new List<Account>();
                foreach (DataRow dr in dt.Rows)
                {
                    lstAccount.Add((Account)this.FillData(dr));
                }
                return lstAccount;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only sp_PB_Account_Get and sp_PB_Account_GetList are accepted, and both are read from
        /// the first table of commandparameter.DataSet. Any other name, for example
        /// sp_PB_Account_Search, or a null CommandText ends in the JalvaNiaException below.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string commandText = commandparameter.CommandText;
                if (commandText != null)
                {
                    if (commandText == "sp_PB_Account_Get")
                    {
                        return this.FillData(commandparameter.DataSet.Tables[0]);
                    }
                    if (commandText == "sp_PB_Account_GetList")
                    {
                        return this.FillData(commandparameter.DataSet.Tables[0]);
                    }
                }
                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the literal "%" as the account code; GetData loads its list with this overload.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return this.Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string accountcode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Account_Get");
                param.AddParameter("@ACCOUNT_CODE", accountcode);
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the command SeachData runs. FillData(CommandParameter) does not accept this
        /// procedure name, so its results go through FillData(DataTable) instead.
        /// </summary>
        public CommandParameter Param_Search(string searchtext)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Account_Search");
                param.AddParameter("@SearchText", searchtext);
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                Account account = (Account)obj;
                CommandParameter param = new CommandParameter("sp_PB_Account_Insert");
                param.AddParameter("@ACCOUNT_CODE", account.ACCOUNT_CODE);
                param.AddParameter("@AccountName", account.AccountName);
                param.AddParameter("@Name", account.Name);
                param.AddParameter("@HIDE", account.HIDE);
                param.AddParameter("@USECHK", account.USECHK);
                param.AddParameter("@CustomerType", account.CustomerType);
                param.AddParameter("@FIXMM", account.FIXMM);
                param.AddParameter("@IsExpense", account.IsExpense);
                param.AddParameter("@POSUse", account.POSUse);
                param.AddParameter("@REMA", account.REMA);
                param.AddParameter("@REMB", account.REMB);
                param.AddParameter("@REMC", account.REMC);
                param.AddParameter("@REMD", account.REMD);
                param.AddParameter("@REME", account.REME);
                param.AddParameter("@Reg_Employee", account.Reg_Employee);
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                param.AddParameter("@IsSystemLanguage", LoginSystem.Instance.IsSystemLanguage ? "1" : "0");
                account.CommandParameter = param;
                // SaveData finds this command in the executed batch by this ID, so the ID must be
                // recorded before ExecProc runs.
                account.CmdParamID = param.UniqueID;
                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(object obj)
        {
            try
            {
                Account account = (Account)obj;
                CommandParameter param = new CommandParameter("sp_PB_Account_Update");
                param.AddParameter("@ACCOUNT_CODE", account.ACCOUNT_CODE);
                param.AddParameter("@AccountName", account.AccountName);
                param.AddParameter("@Name", account.Name);
                param.AddParameter("@HIDE", account.HIDE);
                param.AddParameter("@USECHK", account.USECHK);
                param.AddParameter("@CustomerType", account.CustomerType);
                param.AddParameter("@FIXMM", account.FIXMM);
                param.AddParameter("@IsExpense", account.IsExpense);
                param.AddParameter("@POSUse", account.POSUse);
                param.AddParameter("@REMA", account.REMA);
                param.AddParameter("@REMB", account.REMB);
                param.AddParameter("@REMC", account.REMC);
                param.AddParameter("@REMD", account.REMD);
                param.AddParameter("@REME", account.REME);
                param.AddParameter("@Reg_Employee", account.Reg_Employee);
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                account.CommandParameter = param;
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only the account code is sent to the delete procedure.
        /// </summary>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                Account account = (Account)obj;
                CommandParameter param = new CommandParameter("sp_PB_Account_Delete");
                param.AddParameter("@ACCOUNT_CODE", account.ACCOUNT_CODE);
                account.CommandParameter = param;
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Expects a List&lt;Account&gt;, and any other type makes the cast throw. Accounts in
        /// SELECT get no command. Example: a list with one INSERT, one SELECT and one DELETE
        /// account sends two commands in one ExecProc call.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                List<Account> lstvo = (List<Account>)obj;
                List<CommandParameter> lstCmdParam = new List<CommandParameter>();
                foreach (Account account in lstvo)
                {
                    switch (account.RowState)
                    {
                        case E_RowState.INSERT:
                            lstCmdParam.Add(this.Param_Insert(account));
                            break;

                        case E_RowState.UPDATE:
                            lstCmdParam.Add(this.Param_Update(account));
                            break;

                        case E_RowState.DELETE:
                            lstCmdParam.Add(this.Param_Delete(account));
                            break;
                    }
                }
                // All commands run in one call after every one is built. lstCmdParam is passed by
                // ref, and the loop below reads parameter values from it after execution.
                this.ExecProc(ref lstCmdParam);
                foreach (Account account2 in lstvo)
                {
                    // Only inserted accounts carry a CmdParamID from Param_Insert, so only they
                    // get @AccountName copied back from their executed command.
                    if (account2.RowState == E_RowState.INSERT)
                    {
                        account2.AccountName = this.GetParameterValue(lstCmdParam, account2.CmdParamID, "@AccountName");
                    }
                }
                // Every account, deleted ones included, is reset to SELECT, so saving the same
                // list again sends nothing.
                lstvo.ForEach(delegate(Account account)
                {
                    account.RowState = E_RowState.SELECT;
                });
                return lstvo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads every account the "%" select returns, mapping the first table of the DataSet.
        /// </summary>
        public object GetData()
        {
            try
            {
                CommandParameter param = this.Param_Select();
                DataSet ds = base.GetProc(ref param);
                return (List<Account>)this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the first result table directly, bypassing the procedure-name check in
        /// FillData(CommandParameter).
        /// </summary>
        public List<Account> SeachData(string searchtext)
        {
            try
            {
                CommandParameter param = this.Param_Search(searchtext);
                DataSet ds = base.GetProc(ref param);
                return (List<Account>)this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
    }
}
