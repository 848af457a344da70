/*
 * Builds stored-procedure commands to read and insert per-item customer level prices (Level0 to
 * Level9), maps result rows onto CustomerLevelPrice objects, and works out the price to charge a
 * customer for an item. Saving takes two steps. GetSaveParam builds an insert command for each
 * added object and stores it on that object. After those commands run, SetSaveParam copies
 * @Item_CODE back and marks every object Original. The two pricing methods load the level rows for
 * store "1000", use a code from base settings or a customer policy to pick one level column, and
 * fall back in a finally block to the locker or item price when the result is not above zero.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

#endregion

namespace Retail.DataLayer
{
    /// <summary>
    /// The pricing methods create more data-layer objects over this object's AccessLayer. The
    /// customer lookup is the one exception: it runs on VarDataLayer.AccessPOS.
    /// </summary>
    public class DLCustomerLevelPrice : CDataLayerBase
    {

        public DLCustomerLevelPrice()
        {

        }
        /// <summary>
        /// Runs the parameterless constructor first, then sets the access layer. Every nested
        /// data-layer object that the pricing methods build is passed this same layer.
        /// </summary>
        public DLCustomerLevelPrice(IAccessLayer iaccesslayer)
            : this()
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

        #region CommandParameter
        /// <summary>
        /// Builds the search command, sending each filter string as given, so empty strings reach
        /// the procedure as empty values. The store code and the quick-search field name are left
        /// out of the emptiness check below. A search that sets only those two therefore counts as
        /// empty.
        /// </summary>
        public CommandParameter sp_CustomerLevelPrice_Get(string storeCode,string itemcode, string itemgroup, string largecategory, string middlecategory, string smallcategory, string manufacture,string quicksearchfield, string quicksearchtext)
        {
            try
            {
                // CheckSearchString receives the seven filter values, and this method uses only
                // the length of its result.
                string searchStr = LoginSystem.Instance.CheckSearchString(new string[] { itemcode, itemgroup, largecategory, middlecategory, smallcategory, manufacture, quicksearchtext });
                // If the login requires a filter for item searches and the check gives an empty
                // string, no command is built. A UTongException with a localized message is thrown
                // instead.
                if (LoginSystem.Instance.IsItemAllSearch && searchStr.Length == 0)
                {
                    throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                }

                // This command text must match the name that FillData(CommandParameter) checks, or
                // reading the result throws.
                CommandParameter commandparam = new CommandParameter("sp_PB_CustomerLevelPrice_Get");
                commandparam.AddParameter("@Store_CODE", storeCode);
                commandparam.AddParameter("@Item_CODE", itemcode);
                commandparam.AddParameter("@ItemGroup", itemgroup);
                commandparam.AddParameter("@LargeCategory", largecategory);
                commandparam.AddParameter("@MiddleCategory", middlecategory);
                commandparam.AddParameter("@SmallCategory", smallcategory);
                commandparam.AddParameter("@Manufacture", manufacture);
                commandparam.AddParameter("@SearchField", quicksearchfield);
                commandparam.AddParameter("@SearchText", quicksearchtext);
                // The language comes from the logged-in employee, not from a parameter, so the
                // same search can give different output for different users.
                commandparam.AddParameter("@Language", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return commandparam;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CommandParameter sp_CustomerLevelPrice_Insert(CustomerLevelPrice valueObject)
        {
            try
            {
                CommandParameter commandparam = new CommandParameter("sp_PB_CustomerLevelPrice_Insert");
                commandparam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                commandparam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                commandparam.AddParameter("@Level0", ConvertUtil.Instance.ToDecimal(valueObject.Level0));
                commandparam.AddParameter("@Level1", ConvertUtil.Instance.ToDecimal(valueObject.Level1));
                commandparam.AddParameter("@Level2", ConvertUtil.Instance.ToDecimal(valueObject.Level2));
                commandparam.AddParameter("@Level3", ConvertUtil.Instance.ToDecimal(valueObject.Level3));
                commandparam.AddParameter("@Level4", ConvertUtil.Instance.ToDecimal(valueObject.Level4));
                commandparam.AddParameter("@Level5", ConvertUtil.Instance.ToDecimal(valueObject.Level5));
                commandparam.AddParameter("@Level6", ConvertUtil.Instance.ToDecimal(valueObject.Level6));
                commandparam.AddParameter("@Level7", ConvertUtil.Instance.ToDecimal(valueObject.Level7));
                commandparam.AddParameter("@Level8", ConvertUtil.Instance.ToDecimal(valueObject.Level8));
                commandparam.AddParameter("@Level9", ConvertUtil.Instance.ToDecimal(valueObject.Level9));
                commandparam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(((Employee)LoginEmployee.Instance).Employee_CODE));
                // Keeping the command on the object lets SetSaveParam read @Item_CODE back after
                // the command has run. GetSaveParam calls this overload.
                valueObject.CommandParameter = commandparam;

                return commandparam;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CommandParameter sp_CustomerLevelPrice_Insert(CommandParameter itemparam, CustomerLevelPrice valueObject)
        {
            try
            {
                CommandParameter commandparam = new CommandParameter("sp_PB_CustomerLevelPrice_Insert");
                commandparam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                commandparam.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                commandparam.AddParameter("@Level0", ConvertUtil.Instance.ToDecimal(valueObject.Level0));
                commandparam.AddParameter("@Level1", ConvertUtil.Instance.ToDecimal(valueObject.Level1));
                commandparam.AddParameter("@Level2", ConvertUtil.Instance.ToDecimal(valueObject.Level2));
                commandparam.AddParameter("@Level3", ConvertUtil.Instance.ToDecimal(valueObject.Level3));
                commandparam.AddParameter("@Level4", ConvertUtil.Instance.ToDecimal(valueObject.Level4));
                commandparam.AddParameter("@Level5", ConvertUtil.Instance.ToDecimal(valueObject.Level5));
                commandparam.AddParameter("@Level6", ConvertUtil.Instance.ToDecimal(valueObject.Level6));
                commandparam.AddParameter("@Level7", ConvertUtil.Instance.ToDecimal(valueObject.Level7));
                commandparam.AddParameter("@Level8", ConvertUtil.Instance.ToDecimal(valueObject.Level8));
                commandparam.AddParameter("@Level9", ConvertUtil.Instance.ToDecimal(valueObject.Level9));
                commandparam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(((Employee)LoginEmployee.Instance).Employee_CODE));
                // Stored on the object as in the other overload, so SetSaveParam can reach it.
                valueObject.CommandParameter = commandparam;

                return commandparam;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion CommandParameter

        #region FillData
        /// <summary>
        /// Maps one result row to a new object and returns null for a null row.
        /// </summary>
        public CustomerLevelPrice FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }

                CustomerLevelPrice valueObject = new CustomerLevelPrice();
                // These fourteen columns are read through the DataRow indexer, which throws
                // ArgumentException when the table lacks a column. The get procedure's result must
                // therefore contain each of them.
                valueObject.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                valueObject.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                // Levels stay strings here. The insert commands and the pricing methods convert
                // them with ToDecimal when they need numbers.
                valueObject.Level0 = ConvertUtil.Instance.ToString(dr["Level0"]);
                valueObject.Level1 = ConvertUtil.Instance.ToString(dr["Level1"]);
                valueObject.Level2 = ConvertUtil.Instance.ToString(dr["Level2"]);
                valueObject.Level3 = ConvertUtil.Instance.ToString(dr["Level3"]);
                valueObject.Level4 = ConvertUtil.Instance.ToString(dr["Level4"]);
                valueObject.Level5 = ConvertUtil.Instance.ToString(dr["Level5"]);
                valueObject.Level6 = ConvertUtil.Instance.ToString(dr["Level6"]);
                valueObject.Level7 = ConvertUtil.Instance.ToString(dr["Level7"]);
                valueObject.Level8 = ConvertUtil.Instance.ToString(dr["Level8"]);
                valueObject.Level9 = ConvertUtil.Instance.ToString(dr["Level9"]);
                valueObject.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                valueObject.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                // The descriptive item columns go through DataRowFieldValue rather than the
                // indexer.
                valueObject.ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName");
                valueObject.Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode");
                valueObject.Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard");
                valueObject.ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType");
                valueObject.UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitName");
                valueObject.DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1");
                valueObject.DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2");
                valueObject.DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3");
                valueObject.MSRP = ConvertUtil.Instance.DataRowFieldValue(dr, "MSRP");
                valueObject.OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "OutPrice");
                valueObject.InPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "InPrice");
                valueObject.LargeCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr, "LargeCategoryName");
                valueObject.ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTypeName");
                // Marking a loaded object Original keeps it out of GetSaveParam, which only picks
                // Added and AddedModified objects.
                valueObject.RowState = E_RowState.Original;
                return valueObject;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Maps every row in table order, so an empty table gives an empty list.
        /// </summary>
        public List<CustomerLevelPrice> FillData(DataTable dt)
        {
            try
            {
                List<CustomerLevelPrice> datalist = new List<CustomerLevelPrice>();
                foreach (DataRow dr in dt.Rows)
                {
                    datalist.Add(this.FillData(dr));
                }

                return datalist;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Accepts only an executed command built by sp_CustomerLevelPrice_Get and reads its first
        /// result table. Any other procedure name throws. The return type is object, so callers
        /// cast it to List&lt;CustomerLevelPrice&gt;, as both pricing methods do.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_CustomerLevelPrice_Get")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new UTongException("Procedure Name different");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion FillData

        #region Save
        /// <summary>
        /// Builds one insert command per object in state Added or AddedModified, in list order.
        /// Objects in any other state, including Original, produce nothing, so this method never
        /// updates or deletes. An empty list gives an empty command list.
        /// </summary>
        public List<CommandParameter> GetSaveParam(List<CustomerLevelPrice> valueObjectList)
        {
            try
            {
                List<CommandParameter> paramlist = new List<CommandParameter>();
                foreach (CustomerLevelPrice valueObject in valueObjectList)
                {
                    E_RowState RowState = valueObject.RowState;

                    if (RowState == E_RowState.Added || RowState == E_RowState.AddedModified)
                    {
                        paramlist.Add(this.sp_CustomerLevelPrice_Insert(valueObject));
                    }
                }
                return paramlist;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void SetSaveParam(List<CustomerLevelPrice> valueObjectList)
        {
            try
            {
                valueObjectList.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Added)
                    {
                        p.Item_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Item_CODE");
                    }
                });

                // Every object is then reset to Original, whatever its state, so calling
                // GetSaveParam again on the same list returns no commands.
                valueObjectList.ForEach(p => p.RowState = E_RowState.Original);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Save

        /// <summary>
        /// Returns the price for one customer and item as a string. It returns the matching level
        /// price when it is above zero, otherwise the locker or item price, and throws only when
        /// that fallback fails. A non-empty Type overrides the stored customer type.
        /// </summary>
        public string CustomerLevelPrice(string Customer_CODE, string Item_CODE, string Type, Item Item = null, LockerH lockerH = null)
        {
            // Assigned in both branches of the Type check below, and read only inside the level
            // loop.
            string CustomerType;
            // Starts at "0". If no level applies or the lookup throws, the finally block sees a
            // value not above zero and falls back.
            string LevelPrice = "0";

            try
            {
                // Filled from base-settings entry 127 of list A0, which holds one option code per
                // customer type.
                string BASD_Store_Option = string.Empty;
                string BASD_Vendor_Option = string.Empty;
                string BASD_Employee_Option = string.Empty;
                string BASD_Member_Option = string.Empty;

                // Filled from entry 128, which holds one level code per customer type. Each is
                // read only when the matching option is A5102.
                string BASD_Store_Value = string.Empty;
                string BASD_Vendor_Value = string.Empty;
                string BASD_Employee_Value = string.Empty;
                string BASD_Member_Value = string.Empty;

                // When the caller passed neither an Item nor a locker, the item is loaded by code.
                // If no row matches, Item ends up as an empty Item rather than null.
                if (Item == null && lockerH == null)
                {
                    DLItem dItem = new DLItem(AccessLayer);
                    CommandParameter param = dItem.sp_Item_Get(Item_CODE);
                    // Runs the command through a new CDataLayerBase over the same AccessLayer,
                    // after which FillData reads the result from param.
                    new CDataLayerBase(AccessLayer).GetDataSetProc(ref param);
                    List<Item> itemlist = (List<Item>)dItem.FillData(param);
                    Item = new Item();
                    // Each row with an equal code replaces Item, so with several matches the last
                    // one wins.
                    itemlist.ForEach(p =>
                    {
                        if (p.Item_CODE == Item_CODE)
                        {
                            Item = p;
                        }
                    });
                }

                // An I0110 item without locker data is not priced by the level rows. The exception
                // is swallowed by the catch below, and the finally block then returns
                // Item.OutPrice, because lockerH is still null.
                if (Item != null && lockerH == null && Item.ItemType == "I0110" && Item.LockerH == null)
                {
                    throw new UTongException("Not implemented for lockers");
                }

                // A locker passed by the caller takes precedence; otherwise the item's own locker
                // is used, which may be null.
                if (lockerH == null && Item != null)
                {
                    lockerH = Item.LockerH;
                }

                // A null or empty Type triggers a lookup of the customer's stored type. Any other
                // value is used as is; for example, "M" prices the code as a member whatever the
                // stored type is.
                if (string.IsNullOrEmpty(Type))
                {
                    // This lookup runs on VarDataLayer.AccessPOS through a CDataLayerBase built
                    // without an access layer, unlike the other queries here. It searches with "%"
                    // and keeps the customer whose code is equal, the last one if several match.
                    DLCustomer dcus = new DLCustomer(VarDataLayer.AccessPOS);
                    CommandParameter cuscommandparam = dcus.sp_Customer_Get("%", Customer_CODE);
                    new CDataLayerBase().GetDataSetProc(ref cuscommandparam);
                    List<Customer> customerlist = (List<Customer>)dcus.FillData(cuscommandparam.DataSet.Tables[0]);
                    Customer Customer = new Customer();
                    customerlist.ForEach(p =>
                    {
                        if (p.Customer_CODE == Customer_CODE)
                        {
                            Customer = p;
                        }
                    });

                    // If Type is null, ToString throws. The catch swallows it, and the finally
                    // block returns the locker or item price.
                    CustomerType = Customer.Type.ToString();



                }
                else
                {
                    CustomerType = Type;
                }

                DLCustomerLevelPrice dlCustomerLevelPrice = new DLCustomerLevelPrice(AccessLayer);
                // Level rows are always read for store "1000" and this item code, with every other
                // filter empty. An empty Item_CODE can trip the search check, which throws into
                // the swallowing catch.
                CommandParameter commandparam = dlCustomerLevelPrice.sp_CustomerLevelPrice_Get("1000",Item_CODE, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                new CDataLayerBase(AccessLayer).GetDataSetProc(ref commandparam);
                List<CustomerLevelPrice> customerLevelPricelist = (List<CustomerLevelPrice>)dlCustomerLevelPrice.FillData(commandparam);

                // The customer's policy supplies ContractType and ContractLevel, and only the
                // member branch reads them. An unmatched code leaves a new, empty policy.
                DLCustomerPolicy dlcpol = new DLCustomerPolicy(AccessLayer);
                CommandParameter cpolcommandparam = dlcpol.sp_CustomerPolicy_Get(Customer_CODE);
                new CDataLayerBase(AccessLayer).GetDataSetProc(ref cpolcommandparam);
                List<CustomerPolicy> customerpolicylist = (List<CustomerPolicy>)dlcpol.FillData(cpolcommandparam);
                CustomerPolicy CustomerPolicy = new CustomerPolicy();
                customerpolicylist.ForEach(p =>
                {
                    if (p.Customer_CODE == Customer_CODE)
                    {
                        CustomerPolicy = p;

                    }
                });

                // Each entry of list A0 is checked. If entries 127 and 128 are missing, the option
                // strings stay empty and no branch below sets a price.
                VarObject.g_BasInfo.GetBASDList("A0").ForEach(p =>
                {
                    if (p.BASD_CODE == "127")
                    {
                        // Field1 to Field4 map to store, vendor, employee and member in that
                        // order, and entry 128 uses the same order.
                        BASD_Store_Option = p.Field1;
                        BASD_Vendor_Option = p.Field2;
                        BASD_Employee_Option = p.Field3;
                        BASD_Member_Option = p.Field4;
                    }

                    if (p.BASD_CODE == "128")
                    {
                        BASD_Store_Value = p.Field1;
                        BASD_Vendor_Value = p.Field2;
                        BASD_Employee_Value = p.Field3;
                        BASD_Member_Value = p.Field4;
                    }

                });
                
                // Each level row is visited. A return inside this lambda ends only the current
                // row, so a later row can overwrite LevelPrice: the last row that sets it decides
                // the result.
                customerLevelPricelist.ForEach(p =>
                {

                    // Locker details are applied to the row before any of its level fields are
                    // read.
                    if (lockerH != null)
                    {
                        p.SetLockerHDetails(lockerH);
                    }

                    // Types S, E and C each pair an option code with a level code from base
                    // settings, while M takes its level from the customer policy. Any other type
                    // leaves LevelPrice untouched.
                    if (CustomerType == "S")//store
                    {
                        // Option A5100 or A5101 forces "0", which the finally block replaces with
                        // the locker or item price.
                        if (BASD_Store_Option == "A5100" || BASD_Store_Option == "A5101")
                        {
                            LevelPrice = "0";
                            return;
                        }
                        else if (BASD_Store_Option == "A5102")
                        {

                            // The value code picks one column: A6100 reads Level0, A6101 reads
                            // Level1, and so on up to A6109 for Level9. Example: value A6103 with
                            // Level3 "1200" gives "1200". If Level3 is "0", LevelPrice is left
                            // unchanged, and an unknown code selects no column.
                            switch (BASD_Store_Value)
                            {
                                case "A6100":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level0) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level0); return; }
                                    break;
                                case "A6101":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level1) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level1); return; }
                                    break;
                                case "A6102":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level2) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level2); return; }
                                    break;
                                case "A6103":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level3) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level3); return; }
                                    break;
                                case "A6104":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level4) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level4); return; }
                                    break;
                                case "A6105":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level5) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level5); return; }
                                    break;
                                case "A6106":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level6) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level6); return; }
                                    break;
                                case "A6107":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level7) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level7); return; }
                                    break;
                                case "A6108":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level8) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level8); return; }
                                    break;
                                case "A6109":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level9) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level9); return; }
                                    break;

                            }
                        }
                    }
                    else if (CustomerType == "E")//Employee
                    {
                        // Same rules as the store branch, driven by the employee option and value
                        // codes.
                        if (BASD_Employee_Option == "A5100" || BASD_Employee_Option == "A5101")
                        {
                            LevelPrice = "0";
                            return;
                        }
                        else if (BASD_Employee_Option == "A5102")
                        {

                            switch (BASD_Employee_Value)
                            {
                                case "A6100":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level0) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level0); return; }
                                    break;
                                case "A6101":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level1) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level1); return; }
                                    break;
                                case "A6102":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level2) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level2); return; }
                                    break;
                                case "A6103":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level3) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level3); return; }
                                    break;
                                case "A6104":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level4) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level4); return; }
                                    break;
                                case "A6105":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level5) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level5); return; }
                                    break;
                                case "A6106":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level6) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level6); return; }
                                    break;
                                case "A6107":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level7) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level7); return; }
                                    break;
                                case "A6108":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level8) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level8); return; }
                                    break;
                                case "A6109":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level9) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level9); return; }
                                    break;

                            }
                        }
                    }
                    else if (CustomerType == "C")//vendor
                    {
                        // Type "C" selects this branch, which applies the store branch's rules to
                        // the vendor option and value codes.
                        if (BASD_Vendor_Option == "A5100" || BASD_Vendor_Option == "A5101") { LevelPrice = "0"; return; }
                        else if (BASD_Vendor_Option == "A5102")
                        {
                            switch (BASD_Vendor_Value)
                            {
                                case "A6100":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level0) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level0); return; }
                                    break;
                                case "A6101":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level1) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level1); return; }
                                    break;
                                case "A6102":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level2) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level2); return; }
                                    break;
                                case "A6103":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level3) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level3); return; }
                                    break;
                                case "A6104":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level4) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level4); return; }
                                    break;
                                case "A6105":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level5) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level5); return; }
                                    break;
                                case "A6106":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level6) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level6); return; }
                                    break;
                                case "A6107":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level7) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level7); return; }
                                    break;
                                case "A6108":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level8) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level8); return; }
                                    break;
                                case "A6109":
                                    if (ConvertUtil.Instance.ToDecimal(p.Level9) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level9); return; }
                                    break;

                            }
                        }
                    }
                    else if (CustomerType == "M")//member
                    {
                        // For members the option must be A5102. The customer policy then decides:
                        // its ContractType repeats the A5100/A5101/A5102 test, and its
                        // ContractLevel, not entry 128, picks the column.
                        if (BASD_Member_Option == "A5100" || BASD_Member_Option == "A5101") { LevelPrice = "0"; return; }
                        else if (BASD_Member_Option == "A5102")
                        {
                            if (CustomerPolicy.ContractType == "A5100" || CustomerPolicy.ContractType == "A5101") { LevelPrice = "0"; return; }
                            else if (CustomerPolicy.ContractType == "A5102")
                            {
                                // Same mapping as the other branches, from A6100 for Level0 up to
                                // A6109 for Level9.
                                switch (CustomerPolicy.ContractLevel)
                                {
                                    case "A6100":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level0) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level0); return; }
                                        break;
                                    case "A6101":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level1) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level1); return; }
                                        break;
                                    case "A6102":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level2) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level2); return; }
                                        break;
                                    case "A6103":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level3) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level3); return; }
                                        break;
                                    case "A6104":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level4) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level4); return; }
                                        break;
                                    case "A6105":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level5) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level5); return; }
                                        break;
                                    case "A6106":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level6) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level6); return; }
                                        break;
                                    case "A6107":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level7) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level7); return; }
                                        break;
                                    case "A6108":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level8) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level8); return; }
                                        break;
                                    case "A6109":
                                        if (ConvertUtil.Instance.ToDecimal(p.Level9) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level9); return; }
                                        break;
                                }
                            }//CustomerPolicy.ContractType == "A5102"
                        }//BASD_Member_Option == "A5102"
                    }//member
                });
            }
            catch
            {

            }
            finally
            {
                // The fallback runs in finally, so it still applies when the lookup above threw
                // and its exception was swallowed. A failure here is thrown, so an item is never
                // priced at "0" because its own lookup failed.
                try
                {
                    // Negative levels end up here as well. A row value of "-5" passes the non-zero
                    // test in the loop, but since -5 <= 0 it is replaced here.
                    if (ConvertUtil.Instance.ToDecimal(LevelPrice) <= 0)
                    {
                        // Item can be null here only if the caller passed neither Item nor locker
                        // and the first load threw before assigning Item. The load is repeated
                        // with the same last-match rule.
                        if (Item == null && lockerH == null)
                        {
                            DLItem dItem = new DLItem(AccessLayer);
                            CommandParameter param = dItem.sp_Item_Get(Item_CODE);
                            new CDataLayerBase(AccessLayer).GetDataSetProc(ref param);
                            List<Item> itemlist = (List<Item>)dItem.FillData(param);
                            Item = new Item();
                            itemlist.ForEach(p =>
                            {
                                if (p.Item_CODE == Item_CODE)
                                {
                                    Item = p;
                                }
                            });
                        }

                        // A locker price wins over the item's OutPrice, and either one is returned
                        // as its string without ToDecimal.
                        LevelPrice = lockerH != null ? lockerH.LockerH_Price : Item.OutPrice;
                    }
                }
                catch { throw; }

            }

            // Returns the level string as the row held it when a level applied, otherwise the
            // fallback string.
            return LevelPrice;
        }

        /// <summary>
        /// Prices an item from a policy the caller supplies rather than from a customer lookup.
        /// customerPolicy.ContractLevel picks the level column directly, with no base-settings
        /// option or ContractType check. Errors are swallowed, and any result not above zero falls
        /// back to the item's OutPricedecimal. A null customerPolicy therefore also ends with that
        /// fallback.
        /// </summary>
        public string LevelPrice(string Item_CODE, CustomerPolicy customerPolicy, Item Item = null)
        {
            string LevelPrice = "0";
            try
            {
                // Loads the item when the caller passed none. An unmatched code leaves an empty
                // Item, and the last equal code wins.
                if (Item == null)
                {
                    DLItem dItem = new DLItem(AccessLayer);
                    CommandParameter param = dItem.sp_Item_Get(Item_CODE);
                    new CDataLayerBase(AccessLayer).GetDataSetProc(ref param);
                    List<Item> itemlist = (List<Item>)dItem.FillData(param);
                    Item = new Item();
                    itemlist.ForEach(p =>
                    {
                        if (p.Item_CODE == Item_CODE)
                        {
                            Item = p;
                        }
                    });
                }

                // An I0110 item without locker data throws here. The catch swallows it, and the
                // finally block returns the item's OutPricedecimal.
                if (Item != null && Item.ItemType == "I0110" && Item.LockerH == null)
                {
                    throw new UTongException("Not implemented for lockers");
                }

                DLCustomerLevelPrice dlCustomerLevelPrice = new DLCustomerLevelPrice(AccessLayer);
                // Same fixed store "1000" query as in CustomerLevelPrice.
                CommandParameter commandparam = dlCustomerLevelPrice.sp_CustomerLevelPrice_Get("1000",Item_CODE, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                new CDataLayerBase(AccessLayer).GetDataSetProc(ref commandparam);
                List<CustomerLevelPrice> customerLevelPricelist = (List<CustomerLevelPrice>)dlCustomerLevelPrice.FillData(commandparam);


                // As before, return ends only the current row, so the last row with a non-zero
                // selected level decides.
                customerLevelPricelist.ForEach(p =>
                {
                    // Only the item's own locker is applied, since this method takes no separate
                    // locker argument.
                    if (Item?.LockerH != null)
                    {
                        p.SetLockerHDetails(Item.LockerH);
                    }
                    // A6100 through A6109 select Level0 through Level9. Any other ContractLevel,
                    // including null, matches no case and leaves LevelPrice at "0".
                    switch (customerPolicy.ContractLevel)
                    {
                        case "A6100":
                            if (ConvertUtil.Instance.ToDecimal(p.Level0) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level0); return; }
                            break;
                        case "A6101":
                            if (ConvertUtil.Instance.ToDecimal(p.Level1) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level1); return; }
                            break;
                        case "A6102":
                            if (ConvertUtil.Instance.ToDecimal(p.Level2) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level2); return; }
                            break;
                        case "A6103":
                            if (ConvertUtil.Instance.ToDecimal(p.Level3) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level3); return; }
                            break;
                        case "A6104":
                            if (ConvertUtil.Instance.ToDecimal(p.Level4) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level4); return; }
                            break;
                        case "A6105":
                            if (ConvertUtil.Instance.ToDecimal(p.Level5) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level5); return; }
                            break;
                        case "A6106":
                            if (ConvertUtil.Instance.ToDecimal(p.Level6) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level6); return; }
                            break;
                        case "A6107":
                            if (ConvertUtil.Instance.ToDecimal(p.Level7) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level7); return; }
                            break;
                        case "A6108":
                            if (ConvertUtil.Instance.ToDecimal(p.Level8) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level8); return; }
                            break;
                        case "A6109":
                            if (ConvertUtil.Instance.ToDecimal(p.Level9) != 0) { LevelPrice = ConvertUtil.Instance.ToString(p.Level9); return; }
                            break;
                    }
                });
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // Unlike CustomerLevelPrice there is no locker price here: a result not above
                    // zero always becomes the item's OutPricedecimal, even for an item with locker
                    // data.
                    if (ConvertUtil.Instance.ToDecimal(LevelPrice) <= 0)
                    {
                        // Reached only if the caller passed no Item and the first load threw
                        // before assigning it.
                        if (Item == null)
                        {
                            DLItem dItem = new DLItem(AccessLayer);
                            CommandParameter param = dItem.sp_Item_Get(Item_CODE);
                            new CDataLayerBase(AccessLayer).GetDataSetProc(ref param);
                            List<Item> itemlist = (List<Item>)dItem.FillData(param);
                            Item = new Item();
                            itemlist.ForEach(p =>
                            {
                                if (p.Item_CODE == Item_CODE)
                                {
                                    Item = p;
                                }
                            });
                        }

                        // Uses OutPricedecimal converted with ToString, not the string OutPrice
                        // that CustomerLevelPrice returns.
                        LevelPrice = Item.OutPricedecimal.ToString();
                    }
                }
                catch { throw; }
            }

            // Returns the selected level string or the fallback price.
            return LevelPrice;
        }
    }
}
