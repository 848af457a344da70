/*
 * Holds a quantity and an amount for one item, store and HDATE, both as strings, with no
 * behaviour. RowState starts at None.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryAsset Value Object
    /// </summary>
    public class InventoryAsset
    {
        public string AMT { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string Item_CODE { get; set; }
        public string QTY { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
