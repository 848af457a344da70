/*
 * Holds one item's promotion price setting for a store: the applied price and kind, the price
 * type, the store's sale price and the item's descriptive fields.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// StoreItemPromotion Value Object
    /// </summary>
    public class StoreItemPromotion
    {
        /// <summary>
        /// The constructor sets only Store_CODE, to an empty string, so it is never null on a new
        /// object while every other string is null.
        /// </summary>
        public StoreItemPromotion()
        {
            Store_CODE = string.Empty;
        }

        public string ApplyKB { get; set; }
        /// <summary>
        /// ApplyPrice and StoreOutPrice are both strings, and this class does not work out one from
        /// the other.
        /// </summary>
        public string ApplyPrice { get; set; }
        public string Barcode { get; set; }
        public object CommandParameter { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Item_CODE { get; set; }
        public string PriceType { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string StoreOutPrice { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
    }
}
