/*
 * Holds one inventory row with begin, order, customer and current quantities, all as strings, plus
 * item and store descriptions. It has no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Inventory Value Object
    /// </summary>
    public class Inventory
    {
        public string Barcode { get; set; }
        /// <summary>
        /// BeginAmount, BeginQty, CustomerQty, InventoryQty and OrderQty are text, so any
        /// comparison or total needs parsing. An unset value is null rather than zero.
        /// </summary>
        public string BeginAmount { get; set; }
        public string BeginQty { get; set; }
        public string CustomerQty { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string HIDE { get; set; }
        public string InventoryQty { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryName { get; set; }
        public string ManufactureName { get; set; }
        public string Note { get; set; }
        public string OrderQty { get; set; }
        public string Reg_Date { get; set; }
        /// <summary>
        /// Defaults to None, the first member.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
