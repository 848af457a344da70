/*
 * Holds one item's display location in a store and warehouse, together with descriptive item
 * fields for showing it, as plain settable string properties with no logic.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemLocation Value Object
    /// </summary>
    public class ItemLocation
    {
        public string Barcode { get; set; }
        public object CommandParameter { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        /// <summary>
        /// DisplayLocationCode is a free string; nothing here checks it against Store_CODE or
        /// Warehouse_CODE.
        /// </summary>
        public string DisplayLocationCode { get; set; }
        public string HIDE { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryName { get; set; }
        public string ProcessType { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string StoreName { get; set; }
        /// <summary>
        /// Store_CODE, Warehouse_CODE and ItemType each have a companion name field that is set
        /// independently, so a code and its name can disagree.
        /// </summary>
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
        public string WareHouseName { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
