/*
 * Reads items with their large, middle and small category and item group, and writes new
 * assignments back. GetData checks the search arguments first, then runs one select. It maps the
 * first result table through FillData(DataTable), which calls FillData(DataRow) for each row and
 * marks the object unchanged. SaveData queues one update per item and executes them all in a
 * single ExecProc call. A further FillData overload maps a table into VendorLedger objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Util;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLItemCategoryMove :CDataLayerBase
    {
        #region Methods
        public CommandParameter sp_ItemCategoryMove_Get(string LargeCategory, string MiddleCategory, string SmallCategory, string itemgroup, string Language_CODE)
        {
            // Refuses an unrestricted search: the large category is "%" after trimming, the
            // IsItemAllSearch setting is on and the item group is "%". It throws a
            // JalvaNiaException carrying the localized text for the key shown. A null
            // LargeCategory or itemgroup throws NullReferenceException from Trim.
            if (LargeCategory.Trim().Equals("%") && LoginSystem.Instance.IsItemAllSearch && itemgroup.Trim().Equals("%"))
            {
                throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
            }
            CommandParameter cmdParam = new CommandParameter("sp_PB_ItemCategoryMove_Get");
            cmdParam.AddParameter("@LargeCategory", LargeCategory);
            cmdParam.AddParameter("@MiddleCategory", MiddleCategory);
            cmdParam.AddParameter("@SmallCategory", SmallCategory);
            cmdParam.AddParameter("@ItemGroup", itemgroup);
            cmdParam.AddParameter("@Language_CODE", Language_CODE);
            return cmdParam;
        }

        /// <summary>
        /// Unlike the select, the update takes no language code.
        /// </summary>
        public CommandParameter sp_ItemCategoryMove_Update(string Item_CODE, string LargeCategory, string MiddleCategory, string SmallCategory, string itemgroup)
        {
            CommandParameter cmdParam = new CommandParameter("sp_PB_ItemCategoryMove_Update");
            cmdParam.AddParameter("@Item_CODE", Item_CODE);
            cmdParam.AddParameter("@LargeCategory", LargeCategory);
            cmdParam.AddParameter("@MiddleCategory", MiddleCategory);
            cmdParam.AddParameter("@SmallCategory", SmallCategory);
            cmdParam.AddParameter("@ItemGroup", itemgroup);
            return cmdParam;
        }

        public List<ItemCategoryMove> GetData(string LargeCategory, string MiddleCategory, string SmallCategory, string itemgroup, string Language_CODE)
        {
            try
            {
                // This check tests for an empty item group, and the builder below tests for "%". A
                // call through GetData is therefore refused for either value. Example: ("%", "%",
                // "%", "", "EN") with IsItemAllSearch on throws here, and ("%", "%", "%", "%",
                // "EN") throws inside sp_ItemCategoryMove_Get.
                if (LargeCategory.Trim().Equals("%") && LoginSystem.Instance.IsItemAllSearch && itemgroup.Trim().Equals(""))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_ItemCategoryMove_Get(LargeCategory, MiddleCategory, SmallCategory, itemgroup, Language_CODE));
                var dataset = GetProc(ref cmdParamList);
                // Only the first result table is read.
                return FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(List<ItemCategoryMove> valueobjectList)
        {
            // A null list returns without touching the database. An empty list still reaches
            // ExecProc, with no commands in it.
            if (valueobjectList == null)
                return;
            List<CommandParameter> cmdParamList = new List<CommandParameter>();
            valueobjectList.ForEach
                (
                    valueobject =>
                    {
                        // One update per item, added in list order. All of them are then sent in
                        // the single ExecProc call below.
                        cmdParamList.Add(sp_ItemCategoryMove_Update(
                        valueobject.Item_CODE,
                        valueobject.LargeCategory,
                        valueobject.MiddleCategory,
                        valueobject.SmallCategory, valueobject.ItemGroup));
                    });
            ExecProc(ref cmdParamList);
        }

        /// <summary>
        /// Reading a column the row lacks throws ArgumentException from the DataRow indexer. The
        /// Desc1 to Desc3 columns are mapped onto the upper-case DESC1 to DESC3 properties.
        /// </summary>
        public ItemCategoryMove FillData(DataRow dr)
        {
            try
            {
                ItemCategoryMove ItemCategoryMove = new ItemCategoryMove()
                {
                    ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    Standard = ConvertUtil.Instance.ToString(dr["Standard"]),
                    Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]),
                    DESC1 = ConvertUtil.Instance.ToString(dr["Desc1"]),
                    DESC2 = ConvertUtil.Instance.ToString(dr["Desc2"]),
                    DESC3 = ConvertUtil.Instance.ToString(dr["Desc3"]),
                    UnitName = ConvertUtil.Instance.ToString(dr["UnitName"]),
                    LargeCategory = ConvertUtil.Instance.ToString(dr["LargeCategory"]),
                    MiddleCategory = ConvertUtil.Instance.ToString(dr["MiddleCategory"]),
                    SmallCategory = ConvertUtil.Instance.ToString(dr["SmallCategory"]),
                    LargeCategoryName = ConvertUtil.Instance.ToString(dr["LargeCategoryName"]),
                    MiddleCategoryName = ConvertUtil.Instance.ToString(dr["MiddleCategoryName"]),
                    SmallCategoryName = ConvertUtil.Instance.ToString(dr["SmallCategoryName"]),
                    ItemGroup = ConvertUtil.Instance.ToString(dr["ItemGroup"]),
                    ItemGroupName = ConvertUtil.Instance.ToString(dr["ItemGroupName"])
                };
                return ItemCategoryMove;
            }
            catch
            {
                throw;
            }
        }

        public List<ItemCategoryMove> FillData(DataTable dt)
        {
            try
            {
                List<ItemCategoryMove> itemCategoryMoveList = new List<ItemCategoryMove>();
                foreach (DataRow dr in dt.Rows)
                {
                    ItemCategoryMove itemCategoryMove = FillData(dr);
                    // RowState is set here, not in FillData(DataRow), so objects built by that
                    // overload on its own keep the type's default state.
                    itemCategoryMove.RowState = E_RowState.None;
                    itemCategoryMoveList.Add(itemCategoryMove);
                }
                return itemCategoryMoveList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both arguments are cast to DataTable, which throws InvalidCastException for any other
        /// type. One VendorLedger is built for each row of the second table.
        /// </summary>
        public object FillData(object objBalance, object objVendorLedger)
        {
            try
            {
                DataTable vdLeger = (DataTable)objVendorLedger;
                DataTable dtBalance = (DataTable)objBalance;

                List<VendorLedger> valueobjectlist = new List<VendorLedger>();
                foreach (DataRow dr in vdLeger.Rows)
                {
                    // Both YYYYMM and HDATE are filled from the HDATE column. SalesTotal comes
                    // from SalesPay and PurchaseTotal from PurchaseHarp. Every value is stored as
                    // a string through ConvertUtil.
                    VendorLedger vendorLedger = new VendorLedger()
                    {
                        YYYYMM = ConvertUtil.Instance.ToString(dr["HDATE"]),
                        Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                        Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                        HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                        HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                        AccountName = ConvertUtil.Instance.ToString(dr["AccountName"]),
                        Gubun = ConvertUtil.Instance.ToString(dr["Gubun"]),
                        Standard = ConvertUtil.Instance.ToString(dr["Standard"]),
                        Quantity = ConvertUtil.Instance.ToString(dr["Quantity"]),
                        Price = ConvertUtil.Instance.ToString(dr["Price"]),
                        Amount = ConvertUtil.Instance.ToString(dr["Amount"]),
                        Tax = ConvertUtil.Instance.ToString(dr["Tax"]),
                        SalesTotal = ConvertUtil.Instance.ToString(dr["SalesPay"]),
                        PurchaseTotal = ConvertUtil.Instance.ToString(dr["PurchaseHarp"]),
                        NOTE = ConvertUtil.Instance.ToString(dr["NOTE"]),
                        UnitCode = ConvertUtil.Instance.ToString(dr["UnitCode"]),
                        Desc1 = ConvertUtil.Instance.ToString(dr["Desc1"]),
                        Desc2 = ConvertUtil.Instance.ToString(dr["Desc2"]),
                        Desc3 = ConvertUtil.Instance.ToString(dr["Desc3"])
                    };
                    vendorLedger.RowState = E_RowState.None;
                    valueobjectlist.Add(vendorLedger);
                }

                // The list is returned as object, so callers must cast it to List<VendorLedger>.
                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
