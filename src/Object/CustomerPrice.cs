/*
 * Holds a price set for one customer, store and item: the item's details, the customer price with
 * its rate and profit, vendor item code and name, and the minimum in-quantity and in unit.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CustomerPrice Value Object
    /// </summary>
    public class CustomerPrice
    {
        public string Barcode { get; set; }
        public string BasicVendorSection { get; set; }
        public object CommandParameter { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// HIDE is a string flag, as in the other value objects here.
        /// </summary>
        public string HIDE { get; set; }
        public string InUnit { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryName { get; set; }
        public string Memo { get; set; }
        public string MinInQty { get; set; }
        public string OutPrice { get; set; }
        public string OutRateBracket { get; set; }
        /// <summary>
        /// Price, OutPrice, Rate and Profit are strings, and none is computed from another here, so
        /// callers must keep them consistent.
        /// </summary>
        public string Price { get; set; }
        public string Profit { get; set; }
        public string Rate { get; set; }
        public string RateBracket { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
        public string VendorItemCode { get; set; }
        public string VendorItemName { get; set; }
        /// <summary>
        /// priceByLow is the only int field and defaults to 0.
        /// </summary>
        public int priceByLow { get; set; }
    }
}
