/*
 * Holds one item's current stock, optimal level and shortage, all as strings, with no behaviour of
 * its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryShortage Value Object
    /// </summary>
    public class InventoryShortage
    {
        public string Barcode { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string HIDE { get; set; }
        public string InventoryQty { get; set; }
        public string ItemName { get; set; }
        public string ItemStandard { get; set; }
        public string Item_CODE { get; set; }
        public string OptimalLevel { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// Stored, not computed. For example, OptimalLevel "10" and InventoryQty "4" do not set
        /// this to "6"; whoever fills the row must.
        /// </summary>
        public string Shortage { get; set; }
        public string UnitName { get; set; }
    }
}
