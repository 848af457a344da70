/*
 * Holds one item's inventory quantity, price and Sum, all as strings, with no behaviour of its
 * own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryByDay Value Object
    /// </summary>
    public class InventoryByDay
    {
        public string Barcode { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string InventoryQty { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Item_CODE { get; set; }
        public string Price { get; set; }
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        /// <summary>
        /// Stored text. Nothing here computes it from InventoryQty and Price, so the three can
        /// disagree.
        /// </summary>
        public string Sum { get; set; }
        public string UnitName { get; set; }
    }
}
