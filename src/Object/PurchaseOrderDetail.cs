/*
 * Holds one purchase order line, the element type of the detail lists in PurchaseOrder and
 * QuotationPurchaseOrder. It derives from ValueObjectBase, so that base class's members apply to
 * each line.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PurchaseOrderDetail Value Object
    /// </summary>
    public class PurchaseOrderDetail : ValueObjectBase
    {
        public string Amount { get; set; }
        public string Barcode { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        /// <summary>
        /// DiscountAmount, Amount and TotalAmt are stored independently, and nothing here computes
        /// one from the others.
        /// </summary>
        public string DiscountAmount { get; set; }
        public bool ExpiryAddReceiving { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string INO { get; set; }
        public string InQty { get; set; }
        public string InUnit { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Item_CODE { get; set; }
        public string MinInQty { get; set; }
        public string MinimumOutPrice { get; set; }
        public string Note { get; set; }
        public string OrderQuantity { get; set; }
        public string OutPrice { get; set; }
        public string Price { get; set; }
        public string Rate { get; set; }
        /// <summary>
        /// SNO is an int that reads 0 when unset, and ExpiryAddReceiving is a bool that defaults to
        /// false. Every quantity, price and tax value is a string that callers must parse before
        /// arithmetic.
        /// </summary>
        public int SNO { get; set; }
        public string SerialMultiSection { get; set; }
        public string Standard { get; set; }
        public string Status { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string TaxSalesH_CODE { get; set; }
        public string TotalAmt { get; set; }
        public string UnitCodeName { get; set; }
        public string VendorItemName { get; set; }
    }
}
