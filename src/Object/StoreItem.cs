/*
 * Holds one item as stocked in one store: its barcode, descriptions, type, manufacturer, purchase
 * and sale prices and rate brackets, inventory and minimum stock.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// StoreItem Value Object
    /// </summary>
    public class StoreItem
    {
        public string Barcode { get; set; }
        public object CommandParameter { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string EmployeeName { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// InPrice, OutPrice and InventoryQty are strings, so callers convert them before any
        /// pricing or stock calculation.
        /// </summary>
        public string InPrice { get; set; }
        public string InRateBracket { get; set; }
        public string InventoryQty { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryName { get; set; }
        public string Manufacture { get; set; }
        public string ManufactureName { get; set; }
        /// <summary>
        /// MinimumStock is a decimal while InventoryQty is a string, so comparing stock with its
        /// minimum first needs a conversion.
        /// </summary>
        public decimal MinimumStock { get; set; }
        public string MinimumStockRoal { get; set; }
        public string OutPrice { get; set; }
        public string OutRateBracket { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
    }
}
