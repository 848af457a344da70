/*
 * Holds one ledger line for an item: in and out quantities, prices and amounts, adjustment
 * quantities and InventoryQty, all as strings. Unlike most sibling classes it has no RowState, so
 * it cannot carry an add, change or delete mark.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryLedger Value Object
    /// </summary>
    public class InventoryLedger
    {
        public string Barcode { get; set; }
        /// <summary>
        /// BillNO and BillNumber are two separate properties, and nothing here links them.
        /// </summary>
        public string BillNO { get; set; }
        public string BillNumber { get; set; }
        public string BillType { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        /// <summary>
        /// A string here, while DayReceivingTotal declares the same name as DateTime, so values
        /// cannot be copied across without conversion.
        /// </summary>
        public string FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string InAdjustQty { get; set; }
        public string InAmount { get; set; }
        public string InPrice { get; set; }
        public string InQty { get; set; }
        /// <summary>
        /// Stored, not computed from the in, out and adjustment quantities.
        /// </summary>
        public string InventoryQty { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Note { get; set; }
        public string OutAdjustQty { get; set; }
        public string OutAmount { get; set; }
        public string OutPrice { get; set; }
        public string OutQty { get; set; }
        public string ReasonName { get; set; }
        public string Reg_Date { get; set; }
        public string SNO { get; set; }
        public string SerialMultiSection { get; set; }
        public string Standard { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
        public string WarehouseName { get; set; }
        public string Warehouse_CODE { get; set; }
        public string YearMonth { get; set; }
    }
}
