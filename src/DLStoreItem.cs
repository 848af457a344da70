/*
 * Builds stored-procedure commands for store item lookups, stock status, saves and change logs,
 * and maps their result rows into StoreItem objects. The lookup builders check the search terms
 * against login settings before building the command. GetData executes the get command and turns
 * its first table into a StoreItem list. Saving treats Insert and Update rows alike and sends both
 * through the insert procedure. SaveData does this in one call, while GetSaveParam and
 * SetSaveParam split it: first the commands are built, then, after they have run, item codes are
 * copied back and row states reset using the command stored on each StoreItem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLStoreItem : CDataLayerBase
    {
        #region sp_StoreItem_Get
        public CommandParameter sp_StoreItem_Get(string storeCode, string itemcode, string itemgroup, string largecategory, string middlecategory, string smallcategory, string manufacture, string quicksearchfield, string quicksearchtext)
        {
            try
            {
                // Every filter except the store code and the search field goes into the check.
                // When IsItemAllSearch is set and the check returns an empty string, a localized
                // error is thrown before any command exists, so GetData fails without reaching the
                // database.
                string temps = LoginSystem.Instance.CheckSearchString(new String[] { itemcode, itemgroup, largecategory, middlecategory, smallcategory, manufacture, quicksearchtext });
                if (LoginSystem.Instance.IsItemAllSearch && temps.Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                // This procedure name is also the CommandText that FillData(CommandParameter)
                // switches on, so renaming it here means changing that case label too.
                CommandParameter commandparameter = new CommandParameter("sp_PB_StoreItem_Get");
                commandparameter.AddParameter("@Store_CODE", storeCode);
                commandparameter.AddParameter("@Item_CODE", itemcode);
                commandparameter.AddParameter("@ItemGroup", itemgroup);
                commandparameter.AddParameter("@LargeCategory", largecategory);
                commandparameter.AddParameter("@MiddleCategory", middlecategory);
                commandparameter.AddParameter("@SmallCategory", smallcategory);
                commandparameter.AddParameter("@Manufacture", manufacture);
                commandparameter.AddParameter("@SearchField", quicksearchfield);
                commandparameter.AddParameter("@SearchText", quicksearchtext);
                // The language field comes from the logged-in employee, not from the caller, so no
                // parameter of this method can change it.
                commandparameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);//语言栏位

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region sp_StoreItemStocksStatus_Get
        public CommandParameter sp_StoreItemStocksStatus_Get(string storeCode, string itemcode, string itemgroup, string largecategory, string middlecategory, string smallcategory, string manufacture, string quicksearchfield, string quicksearchtext)
        {
            try
            {
                // Same check and parameter set as sp_StoreItem_Get. Only the procedure name
                // differs, and it is the other name FillData(CommandParameter) accepts.
                string temps = LoginSystem.Instance.CheckSearchString(new String[] { itemcode, itemgroup, largecategory, middlecategory, smallcategory, manufacture, quicksearchtext });
                if (LoginSystem.Instance.IsItemAllSearch && temps.Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter commandparameter = new CommandParameter("sp_PB_StoreItemStocksStatus_Get");
                commandparameter.AddParameter("@Store_CODE", storeCode);
                commandparameter.AddParameter("@Item_CODE", itemcode);
                commandparameter.AddParameter("@ItemGroup", itemgroup);
                commandparameter.AddParameter("@LargeCategory", largecategory);
                commandparameter.AddParameter("@MiddleCategory", middlecategory);
                commandparameter.AddParameter("@SmallCategory", smallcategory);
                commandparameter.AddParameter("@Manufacture", manufacture);
                commandparameter.AddParameter("@SearchField", quicksearchfield);
                commandparameter.AddParameter("@SearchText", quicksearchtext);
                commandparameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);//语言栏位

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the stock-status procedure for the logged-in employee's store with every filter
        /// null and the search field "0". It skips the search-term check done by
        /// sp_StoreItemStocksStatus_Get, so it still works when IsItemAllSearch is set. The raw
        /// DataSet is returned unmapped; a caller that wants StoreItem objects must pass its first
        /// table to FillData(DataTable).
        /// </summary>
        public DataSet GetMinimumStock()
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StoreItemStocksStatus_Get");
                commandparameter.AddParameter("@Store_CODE", LoginEmployee.Instance.Store_CODE);
                commandparameter.AddParameter("@Item_CODE", null);
                commandparameter.AddParameter("@ItemGroup", null);
                commandparameter.AddParameter("@LargeCategory", null);
                commandparameter.AddParameter("@MiddleCategory", null);
                commandparameter.AddParameter("@SmallCategory", null);
                commandparameter.AddParameter("@Manufacture", null);
                commandparameter.AddParameter("@SearchField", "0");
                commandparameter.AddParameter("@SearchText", null);
                commandparameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);//语言栏位

                return this.GetProc(ref commandparameter);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region sp_StoreItem_Insert,Update
        public CommandParameter sp_StoreItem_Insert(StoreItem valueObject)
        {
            try
            {
                // Serves both new and changed rows in SaveData and GetSaveParam. OutPrice and
                // InPrice are sent as decimals, while the other fields, including MinimumStock,
                // are sent as strings. The registering employee is always the logged-in one, not a
                // value carried on the item.
                CommandParameter commandparameter = new CommandParameter("sp_PB_StoreItem_Insert");
                commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                commandparameter.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                commandparameter.AddParameter("@Manufacture", ConvertUtil.Instance.ToString(valueObject.Manufacture));
                commandparameter.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(valueObject.OutPrice));
                commandparameter.AddParameter("@OutRateBracket", ConvertUtil.Instance.ToString(valueObject.OutRateBracket));
                commandparameter.AddParameter("@InPrice", ConvertUtil.Instance.ToDecimal(valueObject.InPrice));
                commandparameter.AddParameter("@InRateBracket", ConvertUtil.Instance.ToString(valueObject.InRateBracket));
                commandparameter.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));

                commandparameter.AddParameter("@MinimumStock", ConvertUtil.Instance.ToString(valueObject.MinimumStock));
                commandparameter.AddParameter("@MinimumStockRoal", ConvertUtil.Instance.ToString(valueObject.MinimumStockRoal));

                // SetSaveParam reads @Item_CODE through this stored command for every inserted
                // item, so this assignment must happen before SetSaveParam runs.
                valueObject.CommandParameter = commandparameter;

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 单品修改记录存入
        /// </summary>
        public CommandParameter sp_PB_StoreItemChangeLog_InsertUpdate(string storeCode, string itemCode, string type, string lindId, string quantity, string price, string regEmployee, string regDate)
        {
            try
            {
                // Only builds the command; executing it is up to the caller. Type and Quantity
                // pass through ToDecimal, while Price and Reg_Date are sent as strings.
                Retail.DataAccess.CommandParameter commandparameter = new Retail.DataAccess.CommandParameter("sp_PB_StoreItemChangeLog_InsertUpdate");
                commandparameter.AddParameter("@Store_CODE", Retail.Util.ConvertUtil.Instance.ToString(storeCode));
                commandparameter.AddParameter("@Item_CODE", Retail.Util.ConvertUtil.Instance.ToString(itemCode));
                commandparameter.AddParameter("@Type", Retail.Util.ConvertUtil.Instance.ToDecimal(type));
                commandparameter.AddParameter("@LINK_ID", Retail.Util.ConvertUtil.Instance.ToString(lindId));
                commandparameter.AddParameter("@Quantity", Retail.Util.ConvertUtil.Instance.ToDecimal(quantity));
                commandparameter.AddParameter("@Price", Retail.Util.ConvertUtil.Instance.ToString(price));
                // The employee code comes from the logged-in employee.
                commandparameter.AddParameter("@REG_EMPLOYEE", Retail.Util.ConvertUtil.Instance.ToString(Retail.Object.LoginEmployee.Instance.Employee_CODE));
                commandparameter.AddParameter("@Reg_Date", Retail.Util.ConvertUtil.Instance.ToString(regDate));

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region FillData

        /// <summary>
        /// Maps one result row to a StoreItem, and a null row yields null. Columns read through the
        /// DataRow indexer must exist in the result, because the indexer throws for an unknown
        /// column name; the descriptive fields go through DataRowFieldValue instead. Reg_Employee
        /// is filled from the EmployeeName column. HIDE is the only field converted with an extra
        /// argument, "0".
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }
                StoreItem valueObject = new StoreItem()
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    Manufacture = ConvertUtil.Instance.ToString(dr["Manufacture"]),
                    OutPrice = ConvertUtil.Instance.ToString(dr["OutPrice"]),
                    OutRateBracket = ConvertUtil.Instance.ToString(dr["OutRateBracket"]),
                    InPrice = ConvertUtil.Instance.ToString(dr["InPrice"]),
                    InRateBracket = ConvertUtil.Instance.ToString(dr["InRateBracket"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["EmployeeName"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"], "0"),

                    ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"),
                    Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode"),
                    Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard"),
                    ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType"),
                    UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitName"),
                    DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1"),
                    DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2"),
                    DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3"),
                    LargeCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr, "LargeCategoryName"),
                    ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTypeName"),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"),
                    ManufactureName = ConvertUtil.Instance.DataRowFieldValue(dr, "ManufactureName"),

                    MinimumStock = ConvertUtil.Instance.ToDecimal(dr["MinimumStock"]),//安全库存
                    MinimumStockRoal = ConvertUtil.Instance.ToString(dr["MinimumStockRoal"]),
                    InventoryQty = ConvertUtil.Instance.ToString(dr["InventoryQty"])
                };

                // Marking the item Original means SaveData and GetSaveParam send no command for it
                // until its state becomes Insert or Update.
                valueObject.RowState = E_RowState.Original;
                return valueObject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a List&lt;StoreItem&gt; typed as object, and an empty table gives an empty list.
        /// Every row shares the table's columns, so a column the row mapping needs but the table
        /// lacks aborts the whole conversion on the first row.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<StoreItem> valueObjectList = new List<StoreItem>();

                foreach (DataRow dr in dt.Rows)
                {
                    valueObjectList.Add((StoreItem)this.FillData(dr));
                }

                return valueObjectList;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Expects a command that has already been executed, so that its DataSet is filled.
                // Both accepted procedures map table 0 the same way, and any other CommandText
                // throws.
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_StoreItemStocksStatus_Get":
                        return this.FillData(commandparameter.DataSet.Tables[0]);

                    case "sp_PB_StoreItem_Get":
                        return this.FillData(commandparameter.DataSet.Tables[0]);

                    default:
                        throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 销售修改库存价格 
        /// </summary>
        public object FillData(POSD posd, string value)
        {
            try
            {
                // Copies the sale line's item details but replaces OutPrice with value. The store
                // comes from the POS login and the employee from the employee login.
                StoreItem valueObject = new StoreItem()
                {
                    Store_CODE = LoginPOS.Instance.StoreCode,
                    Item_CODE = posd.Item_CODE,
                    Manufacture = posd.Item.Manufacture,
                    OutPrice = value,
                    OutRateBracket = posd.Item.OutRateBracket,
                    InPrice = posd.Item.InPrice,
                    InRateBracket = posd.Item.InRateBracket,
                    Reg_Employee = LoginEmployee.Instance.Employee_CODE
                };

                // Insert state makes SaveData or GetSaveParam send this item through
                // sp_PB_StoreItem_Insert.
                valueObject.RowState = E_RowState.Insert;
                return valueObject;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Get Data
        public object GetData(String storecode, String itemcode, String itemgroup, String largecategory, String middlecategory, String smallcategory, String manufacture, String quicksearchfield, String quicksearchtext)
        {
            try
            {
                // The single command is wrapped in a list for GetProc. If the search check in
                // sp_StoreItem_Get throws, no query runs, and only table 0 of the result is
                // mapped.
                List<CommandParameter> CommandParameterList = new List<CommandParameter>();
                CommandParameterList.Add(sp_StoreItem_Get(storecode, itemcode, itemgroup, largecategory, middlecategory, smallcategory, manufacture, quicksearchfield, quicksearchtext));

                DataSet dataset = this.GetProc(ref CommandParameterList);

                return FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Save Data
        public object SaveData(object obj)
        {
            try
            {
                // The argument must be a List<StoreItem>; any other type fails this cast before
                // anything is executed.
                List<StoreItem> valueobjectlist = (List<StoreItem>)obj;

                List<CommandParameter> CommandParameterList = new List<CommandParameter>();

                foreach (StoreItem valueobject in valueobjectlist)
                {
                    // Insert and Update are handled identically, both through sp_StoreItem_Insert.
                    // Rows in any other state get no command.
                    switch (valueobject.RowState)
                    {
                        case E_RowState.Insert:
                            CommandParameter CommandParameter_InsertStoreItem = this.sp_StoreItem_Insert(valueobject);
                            CommandParameterList.Add(CommandParameter_InsertStoreItem);
                            break;

                        case E_RowState.Update:
                            CommandParameter CommandParameter_UpdateStoreItem = this.sp_StoreItem_Insert(valueobject);
                            CommandParameterList.Add(CommandParameter_UpdateStoreItem);
                            break;
                    }
                }

                // If execution throws, the exception leaves before the reset below, so the items
                // keep their Insert or Update state and can be saved again.
                ExecProc(ref CommandParameterList);

                // Every item ends as Original, including items that got no command. Unlike
                // SetSaveParam, no item code is read back here.
                valueobjectlist.ForEach(storeItem => { storeItem.RowState = E_RowState.Original; });
                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }

        // 增删改数据操作
        public List<CommandParameter> GetSaveParam(List<StoreItem> valueobjectlist)
        {
            try
            {
                // Makes the same selection as SaveData but does not execute. The caller can run
                // these commands together with others and then call SetSaveParam.
                List<CommandParameter> CommandParameterList = new List<CommandParameter>();
                foreach (StoreItem valueobject in valueobjectlist)
                {
                    E_RowState tempstate = valueobject.RowState;
                    if (tempstate == E_RowState.Insert || tempstate == E_RowState.Update)
                    {
                        CommandParameterList.Add(sp_StoreItem_Insert(valueobject));
                    }
                }
                return CommandParameterList;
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
                List<StoreItem> valueobjectlist = (List<StoreItem>)objlist;
                // Must run after the commands have executed. Codes are copied back before states
                // are reset, because after the reset no item is still Insert. Update rows keep the
                // code they already have.
                valueobjectlist.ForEach(new Action<StoreItem>(p =>
                {
                    if (p.RowState == E_RowState.Insert)
                    {
                        p.Item_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Item_CODE");
                    }
                }));
                valueobjectlist.ForEach(new Action<StoreItem>(p => { p.RowState = E_RowState.Original; }));
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
