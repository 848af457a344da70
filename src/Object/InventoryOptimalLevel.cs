/*
 * Holds an item's category, store and reorder fields with a separate stock figure for each of
 * thirteen months, with no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryOptimalLevel Value Object
    /// </summary>
    public class InventoryOptimalLevel
    {
        public string AdminStore { get; set; }
        public string Barcode { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// Thirteen month fields, InventoryMonth0 through InventoryMonth12, are declared in text
        /// order, so 10, 11 and 12 come before 2. There is no list or indexer, so reaching month n
        /// means naming its property, for example InventoryMonth7 for n = 7.
        /// </summary>
        public string InventoryMonth0 { get; set; }
        public string InventoryMonth1 { get; set; }
        public string InventoryMonth10 { get; set; }
        public string InventoryMonth11 { get; set; }
        public string InventoryMonth12 { get; set; }
        public string InventoryMonth2 { get; set; }
        public string InventoryMonth3 { get; set; }
        public string InventoryMonth4 { get; set; }
        public string InventoryMonth5 { get; set; }
        public string InventoryMonth6 { get; set; }
        public string InventoryMonth7 { get; set; }
        public string InventoryMonth8 { get; set; }
        public string InventoryMonth9 { get; set; }
        public string ItemName { get; set; }
        public string ItemStandard { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategory { get; set; }
        public string LargeCategoryName { get; set; }
        public string MiddleCategory { get; set; }
        public string MiddleCategoryName { get; set; }
        public string PublicItem { get; set; }
        /// <summary>
        /// Text like every figure here, so comparing it with a month's stock needs parsing.
        /// </summary>
        public string ReorderQty { get; set; }
        /// <summary>
        /// Defaults to None.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string SmallCategory { get; set; }
        public string SmallCategoryName { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
    }
}
