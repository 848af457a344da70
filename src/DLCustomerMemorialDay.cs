/*
 * Builds stored-procedure commands for a customer's three memorial-day values and maps result rows
 * back to CustomerMemorialDay objects. Each builder creates a CommandParameter for one procedure
 * and fills it from the object. The overloads that take a second command instead take the member
 * code from that command. The insert, update and delete builders also store the finished command
 * on the object. GetData and SaveData run the commands through the inherited GetProc and ExecProc,
 * while GetSaveParam and SetSaveParam split a save into building the command list and, once the
 * caller has executed it, copying values back and resetting row states.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Declares no fields, so each method works only on its arguments and on GetProc and ExecProc
    /// inherited from CDataLayerBase.
    /// </summary>
    public class DLCustomerMemorialDay : CDataLayerBase
    {
        public CommandParameter sp_CustomerMemorialDay_Get(string customer_CODE)
        {
            // Every try in this class ends in a bare throw;, which rethrows the same exception
            // with its original stack trace, so these blocks add no handling.
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_CustomerMemorialDay_Get");
                commandparameter.AddParameter("@MEMBERCODE", (object)customer_CODE);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerMemorialDay_Insert(CustomerMemorialDay customerMemorialDay)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_CustomerMemorialDay_Insert");
                commandparameter.AddParameter("@MEMBERCODE", (object)customerMemorialDay.Customer_CODE);
                // MakeBillDate decides each date value: when it returns an empty string the raw
                // MemorialDay text is sent, otherwise its result is sent. Example: a value for
                // which MakeBillDate yields "" reaches the procedure unchanged. A non-empty result
                // costs two calls, one to test and one to use, so both calls must give the same
                // answer.
                commandparameter.AddParameter("@MEMORIALDAY1", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1) == "") ? ((object)customerMemorialDay.MemorialDay1) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1)));
                commandparameter.AddParameter("@MEMORIALDAY2", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2) == "") ? ((object)customerMemorialDay.MemorialDay2) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2)));
                commandparameter.AddParameter("@MEMORIALDAY3", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3) == "") ? ((object)customerMemorialDay.MemorialDay3) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3)));
                // Keeping the command on the object is what lets SetSaveParam read @MEMBERCODE
                // back from it for Insert rows.
                customerMemorialDay.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same three date parameters and the same empty-string rule as the insert builder, with
        /// only the procedure name different, so a change to the date handling belongs in both.
        /// </summary>
        public CommandParameter sp_CustomerMemorialDay_Update(CustomerMemorialDay customerMemorialDay)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_CustomerMemorialDay_Update");
                commandparameter.AddParameter("@MEMBERCODE", (object)customerMemorialDay.Customer_CODE);
                commandparameter.AddParameter("@MEMORIALDAY1", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1) == "") ? ((object)customerMemorialDay.MemorialDay1) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1)));
                commandparameter.AddParameter("@MEMORIALDAY2", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2) == "") ? ((object)customerMemorialDay.MemorialDay2) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2)));
                commandparameter.AddParameter("@MEMORIALDAY3", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3) == "") ? ((object)customerMemorialDay.MemorialDay3) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3)));
                customerMemorialDay.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerMemorialDay_Delete(CustomerMemorialDay customerMemorialDay)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_CustomerMemorialDay_Delete");
                commandparameter.AddParameter("@MEMBERCODE", (object)customerMemorialDay.Customer_CODE);
                customerMemorialDay.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Variant for batches that chain commands: the member code comes from another command
        /// rather than from customerMemorialDay.Customer_CODE, which this overload never reads.
        /// </summary>
        public CommandParameter sp_CustomerMemorialDay_Insert(CommandParameter param, CustomerMemorialDay customerMemorialDay)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_CustomerMemorialDay_Insert");
                // GetSqlParam looks up "@MEMBERCODE" on param, so param is expected to carry a
                // parameter of that name.
                commandparameter.AddParameter(param.GetSqlParam("@MEMBERCODE"));
                commandparameter.AddParameter("@MEMORIALDAY1", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1) == "") ? ((object)customerMemorialDay.MemorialDay1) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1)));
                commandparameter.AddParameter("@MEMORIALDAY2", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2) == "") ? ((object)customerMemorialDay.MemorialDay2) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2)));
                commandparameter.AddParameter("@MEMORIALDAY3", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3) == "") ? ((object)customerMemorialDay.MemorialDay3) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3)));
                customerMemorialDay.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerMemorialDay_Update(CommandParameter param, CustomerMemorialDay customerMemorialDay)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_CustomerMemorialDay_Update");
                commandparameter.AddParameter(param.GetSqlParam("@MEMBERCODE1"), "@MEMBERCODE");
                commandparameter.AddParameter("@MEMORIALDAY1", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1) == "") ? ((object)customerMemorialDay.MemorialDay1) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay1)));
                commandparameter.AddParameter("@MEMORIALDAY2", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2) == "") ? ((object)customerMemorialDay.MemorialDay2) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay2)));
                commandparameter.AddParameter("@MEMORIALDAY3", (BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3) == "") ? ((object)customerMemorialDay.MemorialDay3) : ((object)BizUtil.Instance.MakeBillDate(customerMemorialDay.MemorialDay3)));
                customerMemorialDay.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerMemorialDay_Delete(CommandParameter param, CustomerMemorialDay customerMemorialDay)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_CustomerMemorialDay_Delete");
                commandparameter.AddParameter(param.GetSqlParam("@MEMBERCODE"));
                customerMemorialDay.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one result row. All four named columns must exist, because the DataRow indexer
        /// throws on an unknown column name.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row yields null, which FillData(DataTable) would add to its list as is;
                // rows taken from dt.Rows are never null.
                if (dr == null)
                {
                    return null;
                }
                // Each value passes through ConvertUtil.Instance.ToString. RowState None marks the
                // object unchanged, so SaveData and GetSaveParam build no command for it until the
                // caller sets another state.
                return new CustomerMemorialDay
                {
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    MemorialDay1 = ConvertUtil.Instance.ToString(dr["MemorialDay1"]),
                    MemorialDay2 = ConvertUtil.Instance.ToString(dr["MemorialDay2"]),
                    MemorialDay3 = ConvertUtil.Instance.ToString(dr["MemorialDay3"]),
                    RowState = E_RowState.None
                };
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One object per row, in table order, and an empty table gives an empty list. The result
        /// is returned as object, so callers cast it to List&lt;CustomerMemorialDay&gt;.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<CustomerMemorialDay> list = new List<CustomerMemorialDay>();
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add((CustomerMemorialDay)this.FillData(dr));
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the results of a command that has already run. Only the Get procedure is accepted;
        /// any other CommandText, including the insert, update and delete commands built here,
        /// throws JalvaNiaException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_CustomerMemorialDay_Get")
                {
                    // Reads only the first table of the command's DataSet.
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a one-command list, runs it through GetProc and maps the first table of the
        /// returned DataSet; any further tables are ignored.
        /// </summary>
        public object GetData(string customerCode)
        {
            try
            {
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                commandparameterlist.Add(this.sp_CustomerMemorialDay_Get(customerCode));
                DataSet dataSet = this.GetProc(ref commandparameterlist);
                return this.FillData(dataSet.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only Insert, Update and Delete rows produce commands. None rows are skipped, and an
        /// empty list still reaches ExecProc.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                // The cast throws InvalidCastException unless obj is a List<CustomerMemorialDay>.
                List<CustomerMemorialDay> customerMemorialDayList = (List<CustomerMemorialDay>)obj;
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (CustomerMemorialDay customerMemorialDay in customerMemorialDayList)
                {
                    switch (customerMemorialDay.RowState)
                    {
                        case E_RowState.Insert:
                            CommandParameter commandparameter1 = this.sp_CustomerMemorialDay_Insert(customerMemorialDay);
                            commandparameterlist.Add(commandparameter1);
                            break;
                        case E_RowState.Update:
                            CommandParameter commandparameter2 = this.sp_CustomerMemorialDay_Update(customerMemorialDay);
                            commandparameterlist.Add(commandparameter2);
                            break;
                        case E_RowState.Delete:
                            commandparameterlist.Add(this.sp_CustomerMemorialDay_Delete(customerMemorialDay));
                            break;
                    }
                }
                // If ExecProc throws, the rethrow skips the reset below and every row keeps its
                // state, so a later call builds the same commands again.
                this.ExecProc(ref commandparameterlist);
                // Every row, Delete rows included, stays in the returned list and is set to None
                // once the batch has succeeded.
                customerMemorialDayList.ForEach(customerMemorialDay => customerMemorialDay.RowState = E_RowState.None);
                return customerMemorialDayList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same commands as SaveData without running them, so a caller can execute them
        /// together with other commands. Each builder also stores its command on the row, which
        /// SetSaveParam reads once that batch has run.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<CustomerMemorialDay> customerMemorialDayList = (List<CustomerMemorialDay>)objlist;
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (CustomerMemorialDay customerMemorialDay in customerMemorialDayList)
                {
                    switch (customerMemorialDay.RowState)
                    {
                        case E_RowState.Insert:
                            commandparameterlist.Add(this.sp_CustomerMemorialDay_Insert(customerMemorialDay));
                            break;
                        case E_RowState.Update:
                            commandparameterlist.Add(this.sp_CustomerMemorialDay_Update(customerMemorialDay));
                            break;
                        case E_RowState.Delete:
                            commandparameterlist.Add(this.sp_CustomerMemorialDay_Delete(customerMemorialDay));
                            break;
                    }
                }
                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Finishes a save built by GetSaveParam after the caller has executed its commands.
        /// </summary>
        public void SetSaveParam(object objlist)
        {
            try
            {
                List<CustomerMemorialDay> customerMemorialDayList = (List<CustomerMemorialDay>)objlist;
                customerMemorialDayList.ForEach(p =>
                {
                    // Only Insert rows read back a value. This test has to run before the reset on
                    // the last line, which would leave no row marked Insert.
                    if (p.RowState != E_RowState.Insert)
                        return;
                    // Copies @MEMBERCODE from the command stored on the row into Customer_CODE, so
                    // an Insert row must have passed through a builder first for its
                    // CommandParameter to be set.
                    p.Customer_CODE = ((CommandParameter)((ValueObjectBase)p).CommandParameter).GetParameterValue("@MEMBERCODE");
                });
                customerMemorialDayList.ForEach(p => p.RowState = E_RowState.None);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes "%" as the member code to the one-argument builder.
        /// </summary>
        public CommandParameter sp_CustomerMemorialDay_Get()
        {
            try
            {
                return this.sp_CustomerMemorialDay_Get("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Matches by Member_CODE against Customer_CODE in a nested scan, costing members × records
        /// comparisons. When codes repeat, the last matching record wins.
        /// </summary>
        public void Merge(List<Member> memberlist, List<CustomerMemorialDay> customermemorialdaylist)
        {
            try
            {
                // Members with no matching record keep whatever CustomerMemorialDay they already
                // had; nothing is cleared.
                foreach (Member member1 in memberlist)
                {
                    foreach (CustomerMemorialDay customermemorialday in customermemorialdaylist)
                    {
                        // The cast to Customer happens only on a match. A member that is not a
                        // Customer and has no matching record never reaches it, while a matching
                        // one throws InvalidCastException.
                        if (member1.Member_CODE == customermemorialday.Customer_CODE)
                        {
                            ((Customer)member1).CustomerMemorialDay = customermemorialday;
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
        /// The same matching rule as the member overload, keyed on Vendor_CODE.
        /// </summary>
        public void Merge(List<Vendor> vendorlist, List<CustomerMemorialDay> customermemorialdaylist)
        {
            try
            {
                foreach (Vendor vendor in vendorlist)
                {
                    foreach (CustomerMemorialDay customermemorialday in customermemorialdaylist)
                    {
                        // Vendor codes are compared with Customer_CODE, and as above the cast to
                        // Customer runs only when the codes match.
                        if (vendor.Vendor_CODE == customermemorialday.Customer_CODE)
                        {
                            ((Customer)vendor).CustomerMemorialDay = customermemorialday;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
