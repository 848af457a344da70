/*
 * Maps customer policy records between stored procedures and CustomerPolicy objects. Builder
 * methods turn a policy into a CommandParameter for the get, insert, update or delete procedure
 * and also attach that command to the policy. The FillData overloads turn returned rows into
 * policies marked Unchanged. SaveData and GetSaveParam pick a builder from each policy's RowState,
 * so the caller sets Added, Modified or Deleted before saving. When the caller runs the batch
 * itself, it calls GetSaveParam, executes the list, then calls SetSaveParam. The Merge overloads
 * attach loaded policies to members or vendors by matching codes.
 */
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Every method wraps its body in a catch that only rethrows, so exceptions reach the caller
    /// unchanged, exactly as if there were no try block.
    /// </summary>
    public class DLCustomerPolicy : CDataLayerBase
    {
        /// <summary>
        /// Leaves AccessLayer as the base class initialises it; use the other constructor when
        /// GetData or SaveData will run procedures through an access layer.
        /// </summary>
        public DLCustomerPolicy()
        { }

        public DLCustomerPolicy(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch { throw; }
        }

        #region StoredProc

        public CommandParameter sp_CustomerPolicy_Get(string customer_CODE)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_CustomerPolicy_Get");

                commandParameter.AddParameter("@MEMBERCODE", customer_CODE);

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All five editable fields are sent as they stand on the policy. OrderMinAmount and the
        /// two name fields are not sent. Storing the command on the policy is what SetSaveParam
        /// later reads back.
        /// </summary>
        public CommandParameter sp_CustomerPolicy_Insert(CustomerPolicy customerPolicy)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_CustomerPolicy_Insert");

                commandParameter.AddParameter("@MEMBERCODE", customerPolicy.Customer_CODE);
                commandParameter.AddParameter("@CREDITLIMIT", customerPolicy.CreditLimit);
                commandParameter.AddParameter("@GUARANTEEAMOUNT", customerPolicy.GuaranteeAmount);
                commandParameter.AddParameter("@CONTRACTTYPE", customerPolicy.ContractType);
                commandParameter.AddParameter("@CONTRACTLEVEL", customerPolicy.ContractLevel);

                customerPolicy.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerPolicy_Update(CustomerPolicy customerPolicy)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_CustomerPolicy_Update");

                commandParameter.AddParameter("@MEMBERCODE", customerPolicy.Customer_CODE);
                commandParameter.AddParameter("@CREDITLIMIT", customerPolicy.CreditLimit);
                commandParameter.AddParameter("@GUARANTEEAMOUNT", customerPolicy.GuaranteeAmount);
                commandParameter.AddParameter("@CONTRACTTYPE", customerPolicy.ContractType);
                commandParameter.AddParameter("@CONTRACTLEVEL", customerPolicy.ContractLevel);

                customerPolicy.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only the code is needed to identify the row. The command is still stored on the policy,
        /// as the insert and update builders do.
        /// </summary>
        public CommandParameter sp_CustomerPolicy_Delete(CustomerPolicy customerPolicy)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_CustomerPolicy_Delete");

                commandParameter.AddParameter("@MEMBERCODE", customerPolicy.Customer_CODE);

                customerPolicy.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the one-argument insert, the code parameter is taken from another command, param,
        /// rather than from customerPolicy.Customer_CODE. So the value comes from that command. The
        /// remaining four fields still come from the policy.
        /// </summary>
        public CommandParameter sp_CustomerPolicy_Insert(
                                    CommandParameter param, 
                                    CustomerPolicy customerPolicy)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_CustomerPolicy_Insert");

                commandParameter.AddParameter(param.GetSqlParam("@MEMBERCODE"));
                commandParameter.AddParameter("@CREDITLIMIT", customerPolicy.CreditLimit);
                commandParameter.AddParameter("@GUARANTEEAMOUNT", customerPolicy.GuaranteeAmount);
                commandParameter.AddParameter("@CONTRACTTYPE", customerPolicy.ContractType);
                commandParameter.AddParameter("@CONTRACTLEVEL", customerPolicy.ContractLevel);

                customerPolicy.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerPolicy_Update(
                                    CommandParameter param, 
                                    CustomerPolicy customerPolicy)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_CustomerPolicy_Update");

                commandParameter.AddParameter(param.GetSqlParam("@MEMBERCODE1"), "@MEMBERCODE");
                commandParameter.AddParameter("@CREDITLIMIT", customerPolicy.CreditLimit);
                commandParameter.AddParameter("@GUARANTEEAMOUNT", customerPolicy.GuaranteeAmount);
                commandParameter.AddParameter("@CONTRACTTYPE", customerPolicy.ContractType);
                commandParameter.AddParameter("@CONTRACTLEVEL", customerPolicy.ContractLevel);

                customerPolicy.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerPolicy_Delete(CommandParameter param, CustomerPolicy customerPolicy)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_CustomerPolicy_Delete");

                commandParameter.AddParameter(param.GetSqlParam("@MEMBERCODE"));

                customerPolicy.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }
        #endregion StoredProc

        #region IDataLayerBase 成员

        /// <summary>
        /// The row must contain the columns Customer_CODE, CreditLimit, GuaranteeAmount,
        /// ContractType, ContractLevel and OrderMinAmount, because a missing column makes the
        /// DataRow indexer throw. Every value is kept as a string.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }

                // ContractType and ContractLevel are read twice: once as raw codes, and once as
                // keys into VarObject.g_BasInfo to fill the matching name fields.
                CustomerPolicy customerPolicy = new CustomerPolicy
                {
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    CreditLimit = ConvertUtil.Instance.ToString(dr["CreditLimit"]),
                    GuaranteeAmount = ConvertUtil.Instance.ToString(dr["GuaranteeAmount"]),
                    ContractType = ConvertUtil.Instance.ToString(dr["ContractType"]),
                    ContractLevel = ConvertUtil.Instance.ToString(dr["ContractLevel"]),
                    ContractTypeName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["ContractType"])],
                    ContractLevelName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["ContractLevel"])],
                    OrderMinAmount = ConvertUtil.Instance.ToString(dr["OrderMinAmount"])
                };

                // Marked Unchanged so that SaveData and GetSaveParam skip freshly loaded policies
                // until the caller edits them and changes the state.
                customerPolicy.RowState = E_RowState.Unchanged;

                return customerPolicy;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one policy per row in table order. An empty table gives an empty list, not null.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<CustomerPolicy> customerPolicylist = new List<CustomerPolicy>();
                foreach (DataRow dr in dt.Rows)
                {
                    customerPolicylist.Add((CustomerPolicy)FillData(dr));
                }
                return customerPolicylist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Accepts only the command built by sp_CustomerPolicy_Get, compared by exact procedure
        /// name. Any other command throws. The policies are read from the first table of the
        /// command's DataSet.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_CustomerPolicy_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wraps the single get command in a list because GetProc takes a list by reference. Only
        /// the first table of the returned DataSet is turned into policies.
        /// </summary>
        public object GetData(string customerCode)
        {
            try
            {
                List<CommandParameter> commandParameterList = new List<CommandParameter>();

                commandParameterList.Add(this.sp_CustomerPolicy_Get(customerCode));
                DataSet ds = this.GetProc(ref commandParameterList);
                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The argument must be a List&lt;CustomerPolicy&gt;, otherwise the cast throws. Commands
        /// are added in list order, so a list holding an Added, an Unchanged and a Modified policy
        /// yields two commands: insert first, then update.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                List<CustomerPolicy> customerPolicylist = (List<CustomerPolicy>)obj;

                List<CommandParameter> commandParameterList = new List<CommandParameter>();

                foreach (CustomerPolicy customerPolicy in customerPolicylist)
                {
                    switch (customerPolicy.RowState)
                    {
                        case E_RowState.Added:
                            {
                                CommandParameter commandParameter = this.sp_CustomerPolicy_Insert(customerPolicy);
                                commandParameterList.Add(commandParameter);
                                break;
                            }
                        case E_RowState.Modified:
                            {
                                CommandParameter commandParameter = this.sp_CustomerPolicy_Update(customerPolicy);
                                commandParameterList.Add(commandParameter);
                                break;
                            }
                        case E_RowState.Deleted:
                            {
                                commandParameterList.Add(this.sp_CustomerPolicy_Delete(customerPolicy));
                                break;
                            }
                        // Unchanged rows are skipped.
                        default:
                            break;
                    }
                }

                // All commands go out as one call; if it throws, the row states below
                // are never reset and the list keeps its pending changes.
                this.ExecProc(ref commandParameterList);

                // Every policy, including ones just deleted, is reset to Unchanged and stays in
                // the returned list, which is the same list instance that was passed in. Callers
                // that should not show deleted rows must remove them themselves.
                customerPolicylist.ForEach(delegate(CustomerPolicy customerPolicy)
                {
                    customerPolicy.RowState = E_RowState.Unchanged;
                });

                return customerPolicylist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same RowState mapping as SaveData but neither executes the commands nor resets
        /// any state. This lets the caller add the commands to a larger batch and run them before
        /// calling SetSaveParam.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<CustomerPolicy> customerPolicylist = (List<CustomerPolicy>)objlist;
                List<CommandParameter> commandParameterList = new List<CommandParameter>();

                foreach (CustomerPolicy customerPolicy in customerPolicylist)
                {
                    switch (customerPolicy.RowState)
                    {
                        case E_RowState.Added:
                            {
                                commandParameterList.Add(this.sp_CustomerPolicy_Insert(customerPolicy));
                                break;
                            }
                        case E_RowState.Modified:
                            {
                                commandParameterList.Add(this.sp_CustomerPolicy_Update(customerPolicy));
                                break;
                            }
                        case E_RowState.Deleted:
                            {
                                commandParameterList.Add(this.sp_CustomerPolicy_Delete(customerPolicy));
                                break;
                            }
                        default:
                            break;
                    }
                }

                return commandParameterList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The two passes must stay in this order. Resetting RowState first would make the Added
        /// check below always fail, and no codes would be read back.
        /// </summary>
        public void SetSaveParam(object objlist)
        {
            try
            {
                List<CustomerPolicy> customerPolicylist = (List<CustomerPolicy>)objlist;

                customerPolicylist.ForEach(delegate(CustomerPolicy p)
                {
                    if (p.RowState == E_RowState.Added)
                    {
                        // Added policies read their code back from "@MEMBERCODE" on the command
                        // attached during GetSaveParam, so this must run after that batch has
                        // executed.
                        p.Customer_CODE = ((CommandParameter)(p.CommandParameter)).GetParameterValue("@MEMBERCODE");
                    }
                });

                // After the read-back, every policy is marked Unchanged, matching what SaveData
                // does after a successful execute.
                customerPolicylist.ForEach(delegate(CustomerPolicy p)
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
        /// Sends the literal "%" as the member code instead of a specific customer's code.
        /// </summary>
        public CommandParameter sp_CustomerPolicy_Get()
        {
            try
            {
                return this.sp_CustomerPolicy_Get("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Does the same as FillData(DataTable), but takes an object and casts it, so a value that
        /// is not a DataTable throws InvalidCastException.
        /// </summary>
        public object FillDataTable(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;

                List<CustomerPolicy> customerPolicyList = new List<CustomerPolicy>();

                foreach (DataRow dr in dt.Rows)
                {
                    customerPolicyList.Add((CustomerPolicy)this.FillData(dr));
                }

                return customerPolicyList;

            }
            catch { throw; }
        }

        /// <summary>
        /// Compares every member with every policy. When several policies share a code, the last
        /// one in the list wins. Members with no match keep whatever CustomerPolicy they already
        /// had.
        /// </summary>
        public void Merge(
            List<Member> memberlist,
            List<CustomerPolicy> customerpolicylist)
        {
            try
            {
                foreach (Member member in memberlist)
                {
                    foreach (CustomerPolicy customerpolicy in customerpolicylist)
                    {
                        if (member.Member_CODE == customerpolicy.Customer_CODE)
                        {
                            member.CustomerPolicy = customerpolicy;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same matching as the member overload, but keyed on Vendor_CODE. Unmatched vendors keep
        /// their existing policy.
        /// </summary>
        public void Merge(
            List<Vendor> vendorlist,
            List<CustomerPolicy> customerpolicylist)
        {
            try
            {
                foreach (Vendor vendor in vendorlist)
                {
                    foreach (CustomerPolicy customerpolicy in customerpolicylist)
                    {
                        if (vendor.Vendor_CODE == customerpolicy.Customer_CODE)
                        {
                            vendor.CustomerPolicy = customerpolicy;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion IDataLayerBase 成员
    }
}
