/*
 * Builds stored-procedure command descriptors for customer price rows, maps their result tables
 * into CustomerPrice objects, and runs reads and saves through the base-class helpers GetProc and
 * ExecProc. Each read builds one CommandParameter, executes it, and converts only the first result
 * table into a list. Each save path turns only Added or Modified rows into calls to the insert
 * procedure, which serves both new and edited rows. Every insert builder also stores its command
 * on the value object, so SetSaveParam can later read the key parameter values back from it and
 * reset row states.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// GetProc and ExecProc are called unqualified here without being declared in this class, so
    /// they come from CDataLayerBase. Every try/catch in this class rethrows the original exception
    /// unchanged, so callers see the exception exactly as it was raised.
    /// </summary>
    public class DLCustomerPrice : CDataLayerBase
    {      
       
      
        /// <summary>
        /// Only builds the command and never executes it. GetData wraps it, and
        /// FillData(CommandParameter) recognises its procedure name.
        /// </summary>
        public CommandParameter sp_CustomerPrice_Get(string Store_CODE, string Customer_CODE , string item_Code)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_CustomerPrice_Get");
                commandParam.AddParameter("@Store_CODE", Store_CODE);
                commandParam.AddParameter("@Customer_CODE", Customer_CODE);
				commandParam.AddParameter("@item_Code", item_Code);
                return commandParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_CustomerPrice_Search(string Store_CODE, string Customer_CODE, string item_Code , string language)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_CustomerPrice_Search");
                commandParam.AddParameter("@Store_CODE", Store_CODE);
                commandParam.AddParameter("@Customer_CODE", Customer_CODE);
                commandParam.AddParameter("@item_Code", item_Code);
                commandParam.AddParameter("@LanguageField", language);
                return commandParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_CustomerPrice_SearchList(string Store_CODE, string Customer_CODE, string itemparam, string language)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_CustomerPrice_Search");
                commandParam.AddParameter("@Store_CODE", Store_CODE);
                commandParam.AddParameter("@Customer_CODE", Customer_CODE);
                commandParam.AddParameter("@LanguageField", language);
                commandParam.AddParameter("@ItemParam", itemparam);
                return commandParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// There is no GetData wrapper for this procedure, so callers execute it themselves and map
        /// the result with FillData(CommandParameter), which accepts this procedure name.
        /// </summary>
        public CommandParameter spView_CustomerPrice_ItemCodeParam(string store_code, string customer_code, string itemcodeparam)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("spView_PB_CustomerPrice_ItemCodeParam");
                commandParam.AddParameter("@Store_CODE", store_code);
                commandParam.AddParameter("@Customer_CODE", customer_code);
                commandParam.AddParameter("@ItemCodeParam", itemcodeparam);
                return commandParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_CustomerPrice_Insert(CustomerPrice valueobject)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_CustomerPrice_Insert");
                commandParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString ( valueobject.Store_CODE));
                commandParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString ( valueobject.Customer_CODE));
                commandParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString ( valueobject.Item_CODE));
				commandParam.AddParameter("@BasicVendorSection", ConvertUtil.Instance.ToString ( valueobject.BasicVendorSection));
				commandParam.AddParameter("@VendorItemCode", ConvertUtil.Instance.ToString ( valueobject.VendorItemCode));
				commandParam.AddParameter("@VendorItemName", ConvertUtil.Instance.ToString ( valueobject.VendorItemName));
				commandParam.AddParameter("@MinInQty", ConvertUtil.Instance.ToDecimal ( valueobject.MinInQty));
				commandParam.AddParameter("@InUnit", ConvertUtil.Instance.ToString ( valueobject.InUnit));
				commandParam.AddParameter("@Price", ConvertUtil.Instance.ToDecimal ( valueobject.Price));
				commandParam.AddParameter("@RateBracket", ConvertUtil.Instance.ToString ( valueobject.RateBracket));
				commandParam.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal ( valueobject.Rate));
				commandParam.AddParameter("@Memo", ConvertUtil.Instance.ToString ( valueobject.Memo));
				commandParam.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString ( LoginEmployee.Instance.Employee_CODE));
				commandParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString ( valueobject.HIDE));
                valueobject.CommandParameter = commandParam;
                return commandParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_CustomerPrice_Insert(CommandParameter itemparam, CustomerPrice valueobject)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_CustomerPrice_Insert");
                commandParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                commandParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                commandParam.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                commandParam.AddParameter("@BasicVendorSection", ConvertUtil.Instance.ToString(valueobject.BasicVendorSection));
                commandParam.AddParameter("@VendorItemCode", ConvertUtil.Instance.ToString(valueobject.VendorItemCode));
                commandParam.AddParameter("@VendorItemName", ConvertUtil.Instance.ToString(valueobject.VendorItemName));
                commandParam.AddParameter("@MinInQty", ConvertUtil.Instance.ToDecimal(valueobject.MinInQty));
                commandParam.AddParameter("@InUnit", ConvertUtil.Instance.ToString(valueobject.InUnit));
                commandParam.AddParameter("@Price", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                commandParam.AddParameter("@RateBracket", ConvertUtil.Instance.ToString(valueobject.RateBracket));
                commandParam.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(valueobject.Rate));
                commandParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                commandParam.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                commandParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                valueobject.CommandParameter = commandParam;
                return commandParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the same insert call, but the customer slot is filled from another command.
        /// </summary>
        public CommandParameter sp_CustomerPriceVendor_Insert(CommandParameter vendorparam, CustomerPrice valueobject)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_CustomerPrice_Insert");
                commandParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                // The @Vendor_CODE parameter of vendorparam is added under the name
                // @Customer_CODE, so the vendor code is passed as the customer code. SetSaveParam
                // later copies that value into Customer_CODE.
                commandParam.AddParameter(vendorparam.GetSqlParam("@Vendor_CODE"), "@Customer_CODE");
                commandParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                commandParam.AddParameter("@BasicVendorSection", ConvertUtil.Instance.ToString(valueobject.BasicVendorSection));
                commandParam.AddParameter("@VendorItemCode", ConvertUtil.Instance.ToString(valueobject.VendorItemCode));
                commandParam.AddParameter("@VendorItemName", ConvertUtil.Instance.ToString(valueobject.VendorItemName));
                commandParam.AddParameter("@MinInQty", ConvertUtil.Instance.ToDecimal(valueobject.MinInQty));
                commandParam.AddParameter("@InUnit", ConvertUtil.Instance.ToString(valueobject.InUnit));
                commandParam.AddParameter("@Price", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                commandParam.AddParameter("@RateBracket", ConvertUtil.Instance.ToString(valueobject.RateBracket));
                commandParam.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(valueobject.Rate));
                commandParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                commandParam.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                commandParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                valueobject.CommandParameter = commandParam;
                return commandParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one result row to a CustomerPrice and marks it Unchanged, so a freshly loaded row
        /// is ignored by every save path until its state is changed.
        /// </summary>
        public CustomerPrice FillData(DataRow dr)
        {
            try
            {
                // A null row yields null rather than an object. The DataTable overload would add
                // that null to its list.
                if (dr == null)
                    return null;
                // The first group of columns is read through the DataRow indexer, which throws if
                // the column is absent from the result; the rest go through DataRowFieldValue.
                // HIDE falls back to "0" via the second argument. priceByLow parses the Price text
                // as a decimal and converts it to an int. For example, "1500.00" becomes 1500m and
                // then 1500. Text that Decimal.Parse cannot read under the current culture throws
                // and aborts the whole mapping.
                CustomerPrice valueobject = new CustomerPrice()
                                         {
											Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
											Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
											Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),				
											BasicVendorSection = ConvertUtil.Instance.ToString(dr["BasicVendorSection"]),
											VendorItemCode = ConvertUtil.Instance.ToString(dr["VendorItemCode"]),
											VendorItemName = ConvertUtil.Instance.ToString(dr["VendorItemName"]),
											MinInQty = ConvertUtil.Instance.ToString(dr["MinInQty"]),
											InUnit = ConvertUtil.Instance.ToString(dr["InUnit"]),
											Price = ConvertUtil.Instance.ToString(dr["Price"]),
											RateBracket = ConvertUtil.Instance.ToString(dr["RateBracket"]),
											Rate = ConvertUtil.Instance.ToString(dr["Rate"]),
											Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
											Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
											Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
											HIDE = ConvertUtil.Instance.ToString(dr["HIDE"],"0"),
											ItemName = ConvertUtil.Instance.DataRowFieldValue(dr,"ItemName"),
											Barcode = ConvertUtil.Instance.DataRowFieldValue(dr,"Barcode"),
											Standard = ConvertUtil.Instance.DataRowFieldValue(dr,"Standard"),
											ItemType = ConvertUtil.Instance.DataRowFieldValue(dr,"ItemType"),
											UnitName = ConvertUtil.Instance.DataRowFieldValue(dr,"UnitName"),
											OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr,"OutPrice"),
											OutRateBracket = ConvertUtil.Instance.DataRowFieldValue(dr,"OutRateBracket"),
											Profit = ConvertUtil.Instance.DataRowFieldValue(dr,"Profit"),
											DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr,"DESC1"),
											DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr,"DESC2"),
											DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr,"DESC3"),
											LargeCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr,"LargeCategoryName"),
											ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr,"ItemTypeName"),
											StoreName = ConvertUtil.Instance.DataRowFieldValue(dr,"StoreName"),
											CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr,"CustomerName"),
											EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr,"EmployeeName"),
                                            priceByLow = ConvertUtil.Instance.ToInt32(Decimal.Parse(ConvertUtil.Instance.DataRowFieldValue(dr, "Price"))),
                                            RowState = E_RowState.Unchanged			
							             };
                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Keeps the table's row order. An empty table gives an empty list, and a null table fails
        /// on dt.Rows.
        /// </summary>
        public List<CustomerPrice> FillData(DataTable dt)
        {
            try
            {
                List<CustomerPrice> itemlist = new List<CustomerPrice>();
                foreach (DataRow dr in dt.Rows)
                {
                    itemlist.Add(FillData(dr));
                }
                return itemlist;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Dispatches on the procedure name of a command that has already been executed and whose
        /// DataSet is filled. All three accepted names map Tables[0] to a
        /// List&lt;CustomerPrice&gt;. The Search case also covers sp_CustomerPrice_SearchList,
        /// because that builder uses the same name.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string spName = commandparameter.CommandText;
                switch (spName)
                {
                    case "sp_PB_CustomerPrice_Get":
                    case "sp_PB_CustomerPrice_Search":
                    case "spView_PB_CustomerPrice_ItemCodeParam":
                        {
                            return FillData(commandparameter.DataSet.Tables[0]);
                        }
                }
                // Any other procedure name, including the insert procedure, ends here with a
                // JalvaNiaException.
                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Wraps one Get command in a list, because GetProc takes a list by reference. The result
        /// is a List&lt;CustomerPrice&gt; returned as object, so callers must cast it. Any tables
        /// after the first are ignored.
        /// </summary>
        public object GetData(string Store_CODE, string Customer_CODE, string item_Code)
        {
            try
            {
                List<CommandParameter> commandParameterList = new List<CommandParameter>();
				commandParameterList.Add(sp_CustomerPrice_Get(Store_CODE, Customer_CODE, item_Code));
				DataSet ds = GetProc(ref commandParameterList);
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same flow as the three-argument GetData, but through the Search procedure with a
        /// language value.
        /// </summary>
        public object GetData(string Store_CODE, string Customer_CODE, string item_Code, string language)
        {
            try
            {
                List<CommandParameter> commandParameterList = new List<CommandParameter>();
                commandParameterList.Add(sp_CustomerPrice_Search(Store_CODE, Customer_CODE, item_Code, language));
                DataSet ds = GetProc(ref commandParameterList);
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        public object GetDataList(string Store_CODE, string Customer_CODE, string itemParam, string language)
        {
            try
            {
                List<CommandParameter> commandParameterList = new List<CommandParameter>();
                commandParameterList.Add(sp_CustomerPrice_SearchList(Store_CODE, Customer_CODE, itemParam, language));
                DataSet ds = GetProc(ref commandParameterList);
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds insert commands for Added and Modified rows, runs them all in one ExecProc call,
        /// then marks the whole list Unchanged. Rows in any other state produce no command. An
        /// empty list, or one with no changed rows, still calls ExecProc with an empty command
        /// list.
        /// </summary>
        public object SaveData(List<CustomerPrice> customerpricelist)
        {
            try
            {
                List<CommandParameter> commandParamList = new List<CommandParameter>();
                CommandParameter commandParam;
                foreach (CustomerPrice valueObject in customerpricelist)
                {
                    E_RowState rowstate = valueObject.RowState;
                    switch (rowstate)
                    {
                        case E_RowState.Modified:
                        case E_RowState.Added:
                            commandParam = sp_CustomerPrice_Insert(valueObject);
                            commandParamList.Add(commandParam);
                            break;
                    }
                }
                // If ExecProc throws, the state reset below is never reached, so the rows keep
                // their Added or Modified state and can be saved again.
                ExecProc(ref commandParamList);
                // Resets every row, including rows that produced no command. The same list
                // instance is then returned.
                customerpricelist.ForEach(customerPrice => { customerPrice.RowState = E_RowState.Unchanged; });
                return customerpricelist;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Same row selection as SaveData, but it returns the commands without executing them and
        /// leaves row states untouched. The caller can batch these with other commands, and
        /// SetSaveParam is the matching step that reads keys back and resets states.
        /// </summary>
        public List<CommandParameter> GetSaveParam(List<CustomerPrice> valueObjectList)
        {
            try
            {
                List<CommandParameter> commandParamList = new List<CommandParameter>();
                foreach (CustomerPrice valueObject in valueObjectList)
                {
                    E_RowState rowstate = valueObject.RowState;
                    switch (rowstate)
                    {
                        case E_RowState.Modified:
                        case E_RowState.Added:
                            commandParamList.Add(sp_CustomerPrice_Insert(valueObject));
                            break;
                    }
                }
                return commandParamList;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveParam(CommandParameter itemparam, List<CustomerPrice> valueObjectList)
        {
            try
            {
                List<CommandParameter> commandParamList = new List<CommandParameter>();
                foreach (CustomerPrice valueObject in valueObjectList)
                {
                    E_RowState rowstate = valueObject.RowState;
                    switch (rowstate)
                    {
                        case E_RowState.Modified:
                        case E_RowState.Added:
                            commandParamList.Add(sp_CustomerPrice_Insert(itemparam, valueObject));
                            break;
                    }
                }
                return commandParamList;
            }
            catch
            {
                throw;
            }
        }
        public List<CommandParameter> GetSaveParamVendor(CommandParameter vendorParam, List<CustomerPrice> valueObjectList)
        {
            try
            {
                List<CommandParameter> commandParamList = new List<CommandParameter>();
                foreach (CustomerPrice valueObject in valueObjectList)
                {
                    E_RowState rowstate = valueObject.RowState;
                    switch (rowstate)
                    {
                        case E_RowState.Modified:
                        case E_RowState.Added:
                            commandParamList.Add(sp_CustomerPriceVendor_Insert(vendorParam, valueObject));
                            break;
                    }
                }
                return commandParamList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Runs after the commands built by the GetSaveParam variants have been executed. For each
        /// row that holds a command, it overwrites Store_CODE, Customer_CODE and Item_CODE with the
        /// values that command holds. Rows without a command keep their own values.
        /// </summary>
        public void SetSaveParam(List<CustomerPrice> valueObjectList)
        {
            try
            {
                valueObjectList.ForEach(p => { p.Store_CODE = p.CommandParameter == null ? p.Store_CODE : ((CommandParameter)(object)p.CommandParameter).GetParameterValue("@Store_CODE"); });
				valueObjectList.ForEach(p => { p.Customer_CODE = p.CommandParameter == null ? p.Customer_CODE : ((CommandParameter)(object)p.CommandParameter).GetParameterValue("@Customer_CODE"); });
				valueObjectList.ForEach(p => { p.Item_CODE = p.CommandParameter == null ? p.Item_CODE : ((CommandParameter)(object)p.CommandParameter).GetParameterValue("@Item_CODE"); });
				// Every row becomes Unchanged, including rows that never produced a command, so a
				// later save skips them until they are edited again.
				valueObjectList.ForEach(p => { p.RowState = E_RowState.Unchanged; });
            }
            catch
            {
                throw;
            }
        }
    }
}
