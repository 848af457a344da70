/*
 * Reads, saves and maps subscription records through stored procedures, together with the
 * employees authorized for each subscription. The Param_* methods only build CommandParameter
 * objects. GetData and SaveData run those commands through GetProc and ExecProc, and use FillData
 * to turn the first result table into Subscription objects. Reading expects a second result table
 * of subscription/employee link rows and attaches cloned Employee objects to each subscription.
 * Saving runs in two batches: first the insert, update or delete of the subscription, then a
 * delete-and-reinsert of its authorized employees, which needs the code that an insert has just
 * written back.
 */
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using Retail.Util.Extensions;
using System.Collections.Generic;

namespace Retail.DataLayer
{
    public class DLSubscription : CDataLayerBase, IDataLayer
    {
        public DLSubscription()
        {
        }

        /// <summary>
        /// Lets a caller supply the IAccessLayer stored in AccessLayer. The parameterless
        /// constructor does not set it.
        /// </summary>
        public DLSubscription(IAccessLayer iaccesslayer) : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each overload fills an omitted filter with "%", so Param_Select() equals
        /// Param_Select("%", "%").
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

        /// <summary>
        /// GetData expects this procedure to return subscriptions in its first result table and
        /// subscription/employee link rows in its second.
        /// </summary>
        public CommandParameter Param_Select(string storecode, string subscriptioncode)
        {
            try
            {
                var cmd = new CommandParameter("sp_PB_Subscription_GetAll");
                cmd.AddParameter("@Store_CODE", storecode);
                cmd.AddParameter("@Subscription_CODE", subscriptioncode);

                return cmd;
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
                // An argument that is not a Subscription throws InvalidCastException here.
                var item = (Subscription)obj;

                var cmd = new CommandParameter("sp_PB_Subscription_Insert");
                // @Subscription_CODE is InputOutput, varchar 32, so the procedure can return the
                // code for the new row. SaveData reads it back after execution.
                cmd.AddParameter("@Subscription_CODE", item.Item_CODE, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                cmd.AddParameter("@Store_CODE", item.AdminStore);
                cmd.AddParameter("@CategoryCode", item.CategoryCode);
                cmd.AddParameter("@Name", item.ItemName);
                cmd.AddParameter("@Barcode", item.Barcode);
                // Properties are renamed on the way out: AdminStore becomes @Store_CODE,
                // OutRateBracket becomes @SalesTax, OutPrice becomes @Price and Memo becomes
                // @Note.
                cmd.AddParameter("@SalesTax", item.OutRateBracket);
                cmd.AddParameter("@Period_ByDay", item.Period_ByDay);
                cmd.AddParameter("@Price", item.OutPrice);
                cmd.AddParameter("@PriceLevel1", item.PriceLevel1);
                cmd.AddParameter("@PriceLevel2", item.PriceLevel2);
                cmd.AddParameter("@PriceLevel3", item.PriceLevel3);
                cmd.AddParameter("@PriceLevel4", item.PriceLevel4);
                cmd.AddParameter("@PriceLevel5", item.PriceLevel5);
                cmd.AddParameter("@PriceLevel6", item.PriceLevel6);
                cmd.AddParameter("@PriceLevel7", item.PriceLevel7);
                cmd.AddParameter("@PriceLevel8", item.PriceLevel8);
                cmd.AddParameter("@PriceLevel9", item.PriceLevel9);
                cmd.AddParameter("@PriceLevel10", item.PriceLevel10);
                cmd.AddParameter("@CanBe_Paused", item.CanBe_Paused);
                cmd.AddParameter("@Maximum_PauseCount", item.Maximum_PauseCount);
                cmd.AddParameter("@Maximum_TotalPauseDays", item.Maximum_TotalPauseDays);
                cmd.AddParameter("@Note", item.Memo);
                cmd.AddParameter("@HIDE", item.HIDE);
                // @Reg_Employee reflects the current session's employee, not any field of the
                // item.
                cmd.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                cmd.AddParameter("@UserGroup", item.UserGroup);

                // Storing the command's UniqueID on the item lets SaveData find this exact command
                // in the executed list when it reads the output code.
                item.CommandParameter = cmd;
                item.CmdParamID = cmd.UniqueID;

                return cmd;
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
                var item = (Subscription)obj;

                var cmd = new CommandParameter("sp_PB_Subscription_Update");
                cmd.AddParameter("@Subscription_CODE", item.Item_CODE);
                cmd.AddParameter("@Store_CODE", item.AdminStore);
                cmd.AddParameter("@CategoryCode", item.CategoryCode);
                cmd.AddParameter("@Name", item.ItemName);
                cmd.AddParameter("@Barcode", item.Barcode);
                cmd.AddParameter("@SalesTax", item.OutRateBracket);
                cmd.AddParameter("@Period_ByDay", item.Period_ByDay);
                cmd.AddParameter("@Price", item.OutPrice);
                cmd.AddParameter("@PriceLevel1", item.PriceLevel1);
                cmd.AddParameter("@PriceLevel2", item.PriceLevel2);
                cmd.AddParameter("@PriceLevel3", item.PriceLevel3);
                cmd.AddParameter("@PriceLevel4", item.PriceLevel4);
                cmd.AddParameter("@PriceLevel5", item.PriceLevel5);
                cmd.AddParameter("@PriceLevel6", item.PriceLevel6);
                cmd.AddParameter("@PriceLevel7", item.PriceLevel7);
                cmd.AddParameter("@PriceLevel8", item.PriceLevel8);
                cmd.AddParameter("@PriceLevel9", item.PriceLevel9);
                cmd.AddParameter("@PriceLevel10", item.PriceLevel10);
                cmd.AddParameter("@CanBe_Paused", item.CanBe_Paused);
                cmd.AddParameter("@Maximum_PauseCount", item.Maximum_PauseCount);
                cmd.AddParameter("@Maximum_TotalPauseDays", item.Maximum_TotalPauseDays);
                cmd.AddParameter("@Note", item.Memo);
                cmd.AddParameter("@HIDE", item.HIDE);
                cmd.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                cmd.AddParameter("@UserGroup", item.UserGroup);

                item.CommandParameter = cmd;

                return cmd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends only the code. The authorized-employee links are cleared separately by SaveData's
        /// second batch.
        /// </summary>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                var item = (Subscription)obj;

                var cmd = new CommandParameter("sp_PB_Subscription_Delete");
                cmd.AddParameter("@Subscription_CODE", item.Item_CODE);

                item.CommandParameter = cmd;

                return cmd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the methods above, these two have no try/catch, which changes nothing because
        /// those blocks only rethrow. Each call overwrites item.CommandParameter, so after SaveData
        /// the item holds the last authorization command built.
        /// </summary>
        public CommandParameter Param_AuthEmployee_Delete(object obj)
        {
            var item = (Subscription)obj;

            var cmd = new CommandParameter("sp_PB_SubscriptionAutharedEmployees_Delete");
            cmd.AddParameter("@Subscription_CODE", item.Item_CODE);

            item.CommandParameter = cmd;

            return cmd;
        }

        /// <summary>
        /// Builds one link command per employee. SaveData calls it once for each entry in
        /// AutharizedEmployees_List.
        /// </summary>
        public CommandParameter Param_AuthEmployee_Insert(object obj, string Employee_CODE)
        {
            var item = (Subscription)obj;

            var cmd = new CommandParameter("sp_PB_SubscriptionAutharedEmployees_Insert");
            cmd.AddParameter("@Subscription_CODE", item.Item_CODE);
            cmd.AddParameter("@Employee_CODE", Employee_CODE);

            item.CommandParameter = cmd;
            return cmd;
        }

        /// <summary>
        /// Covers all stores and subscriptions, with employees resolved from the in-memory cache
        /// because isFromPOS is false.
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData("%", false);
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storecode, bool isFromPOS = false)
        {
            try
            {
                return GetData(storecode, "%", isFromPOS);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the select, maps table 0 through FillData, and then fills each subscription's
        /// AutharizedEmployees_List from the link rows in table 1.
        /// </summary>
        public object GetData(string storecode, string subscriptioncode, bool isFromPOS = false)
        {
            try
            {
                var list = new List<CommandParameter>();
                list.Add(Param_Select(storecode, subscriptioncode));
                
                var ds = GetProc(ref list);

                var result = (List<Subscription>)FillData(ds.Tables[0]);

                // Outside the POS, employees come from the global employee cache; from the POS
                // they are loaded through DLEmployee. In both cases an employee is attached only
                // if it is in that source and a table 1 row pairs its code with the subscription's
                // code, so a link to an unknown employee is dropped. Duplicate link rows add
                // nothing, and the order follows the source list.
                if(!isFromPOS)
                {
                    // DeepClone gives each subscription its own copies, so editing one list does
                    // not touch the cache or other subscriptions. The cost is subscriptions ×
                    // employees × link rows: for example, 3 × 50 × 100 is up to 15,000 row checks.
                    // ds.Tables[1] is only touched inside the lambdas, so with no subscriptions or
                    // no employees it is never read.
                    result.ForEach(sub => sub.AutharizedEmployees_List = VarObject.g_EmployeeInfo.m_EmployeeList.OfType<Employee>().Where(emp => ds.Tables[1].Rows.OfType<DataRow>().Any(row => row["Subscription_CODE"]?.ToString() == sub.Item_CODE && row["Employee_CODE"]?.ToString() == emp.Employee_CODE)).Select(employee => employee.DeepClone()).ToList());
                }
                else
                {
                    var dl_emp = new DLEmployee();
                    var emplist = (List<Employee>)dl_emp.GetData();
                    result.ForEach(sub => sub.AutharizedEmployees_List = emplist.Where(emp => ds.Tables[1].Rows.OfType<DataRow>().Any(row => row["Subscription_CODE"]?.ToString() == sub.Item_CODE && row["Employee_CODE"]?.ToString() == emp.Employee_CODE)).Select(employee => employee.DeepClone()).ToList());
                }
                

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one subscription in two ExecProc batches and returns the same instance.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                var item = (Subscription)obj;

                var list = new List<CommandParameter>();
                CommandParameter cmd;

                // A RowState other than Inserted, Modified or Deleted adds no command, so the
                // first ExecProc gets an empty list, yet the authorization rewrite below still
                // runs.
                switch (item.RowState)
                {
                    case E_RowState.Inserted:
                        cmd = Param_Insert(item);
                        list.Add(cmd);

                        break;

                    case E_RowState.Modified:
                        list.Add(Param_Update(item));
                        break;

                    case E_RowState.Deleted:
                        list.Add(Param_Delete(item));
                        break;
                }

                ExecProc(ref list);

                // The generated code must reach Item_CODE before the second batch is built. The
                // authorization commands take @Subscription_CODE from Item_CODE, so without this
                // step they would carry the pre-insert value.
                if (item.RowState == E_RowState.Inserted)
                {
                    item.Item_CODE = GetParameterValue(list, item.CmdParamID, "@Subscription_CODE");
                }

                list = new List<CommandParameter>();

                // Delete first, then insert, so the stored set matches AutharizedEmployees_List
                // exactly. An empty list, or a deleted subscription, clears all authorizations; a
                // null list throws here.
                list.Add(Param_AuthEmployee_Delete(item));

                // RowState still holds its original value here. It is reset only after both
                // batches have run.
                if (item.RowState != E_RowState.Deleted)
                {
                    foreach (var emp in item.AutharizedEmployees_List)
                    {
                        list.Add(Param_AuthEmployee_Insert(item, emp.Employee_CODE));
                    }
                }

                ExecProc(ref list);

                // This is set even after a delete, so a deleted item also comes back Unchanged.
                item.RowState = E_RowState.Unchanged;

                return item;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Expects a DataTable: null throws NullReferenceException at dt.Rows, and any other type
        /// throws InvalidCastException. The result is a List&lt;Subscription&gt; typed as object,
        /// which GetData casts back.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                var dt = (DataTable)obj;

                var result = new List<Subscription>();

                foreach (DataRow dr in dt.Rows)
                {
                    var vo = new Subscription();

                    vo.Item_CODE = ConvertUtil.Instance.ToString(dr["Subscription_CODE"]);
                    vo.AdminStore = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                    // StoreName is read through DataRowFieldValue instead of the column indexer
                    // used for every other column.
                    vo.AdminStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                    vo.CategoryCode = ConvertUtil.Instance.ToString(dr["CategoryCode"]);
                    vo.LargeCategoryCode = ConvertUtil.Instance.ToString(dr["LargeCategory"]);
                    // The display name comes from looking up the UserGroup code in the global
                    // VarObject.g_BasInfo, and the raw code is kept in UserGroup below.
                    vo.UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["UserGroup"])];
                    vo.ItemName = ConvertUtil.Instance.ToString(dr["Name"]);
                    vo.Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]);
                    // Column names differ from the save parameters: SalesTaxCode fills
                    // OutRateBracket, Price fills OutPrice and Memo fills Memo, which the Param
                    // methods send as @SalesTax, @Price and @Note.
                    vo.OutRateBracket = ConvertUtil.Instance.ToString(dr["SalesTaxCode"]);
                    vo.Period_ByDay = ConvertUtil.Instance.ToString(dr["Period_ByDay"]);
                    vo.OutPrice = ConvertUtil.Instance.ToString(dr["Price"]);
                    vo.PriceLevel1 = ConvertUtil.Instance.ToString(dr["PriceLevel1"]);
                    vo.PriceLevel2 = ConvertUtil.Instance.ToString(dr["PriceLevel2"]);
                    vo.PriceLevel3 = ConvertUtil.Instance.ToString(dr["PriceLevel3"]);
                    vo.PriceLevel4 = ConvertUtil.Instance.ToString(dr["PriceLevel4"]);
                    vo.PriceLevel5 = ConvertUtil.Instance.ToString(dr["PriceLevel5"]);
                    vo.PriceLevel6 = ConvertUtil.Instance.ToString(dr["PriceLevel6"]);
                    vo.PriceLevel7 = ConvertUtil.Instance.ToString(dr["PriceLevel7"]);
                    vo.PriceLevel8 = ConvertUtil.Instance.ToString(dr["PriceLevel8"]);
                    vo.PriceLevel9 = ConvertUtil.Instance.ToString(dr["PriceLevel9"]);
                    vo.PriceLevel10 = ConvertUtil.Instance.ToString(dr["PriceLevel10"]);
                    // CanBe_Paused is the only column converted to bool. Prices, counts and day
                    // values all stay strings.
                    vo.CanBe_Paused = ConvertUtil.Instance.ToBoolean(dr["CanBe_Paused"]);
                    vo.Maximum_PauseCount = ConvertUtil.Instance.ToString(dr["Maximum_PauseCount"]);
                    vo.Maximum_TotalPauseDays = ConvertUtil.Instance.ToString(dr["Maximum_TotalPauseDays"]);
                    vo.Memo = ConvertUtil.Instance.ToString(dr["Memo"]);
                    vo.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                    vo.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                    vo.UserGroup = ConvertUtil.Instance.ToString(dr["UserGroup"]);

                    // Rows loaded here are Unchanged, so passing one to SaveData sends no
                    // subscription command but still rewrites its authorized employees.
                    vo.RowState = E_RowState.Unchanged;

                    result.Add(vo);
                }

                return result;
            }
            catch
            {
                throw;
            }
        }
    }
}
