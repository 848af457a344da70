/*
 * Groups the customer, item, quantity and amount fields of one row, mostly as strings, with no
 * behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DayReceivingTotal Value Object
    /// </summary>
    public class DayReceivingTotal
    {
        public string Address { get; set; }
        public string Amount { get; set; }
        public string Barcode { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        /// <summary>
        /// The only non-string value besides RowState. It starts at DateTime.MinValue and is not
        /// derived from HDATE, so both must be set separately.
        /// </summary>
        public System.DateTime FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string InQty { get; set; }
        public string ItemName { get; set; }
        public string Item_CODE { get; set; }
        public string Phone { get; set; }
        public string Price { get; set; }
        /// <summary>
        /// Defaults to None, the first member of the enum.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string Total { get; set; }
        public string UnitName { get; set; }
    }
}
