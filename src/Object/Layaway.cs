/*
 * Holds one layaway line for a bill, keyed by store, POS, HDATE, HNO and SNO, with item, quantity,
 * deposit and warehouse as strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Layaway Value Object
    /// </summary>
    public class Layaway
    {
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string Customer_CODE { get; set; }
        public string Deposit { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string Item_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string Quantity { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SNO is an int, so it defaults to 0 when unset while the other key fields default to
        /// null.
        /// </summary>
        public int SNO { get; set; }
        public string Store_CODE { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
