/*
 * Holds one serial-numbered item: its item code, store, last warehouse, quantity and up to three
 * serial numbers. It has no CommandParameter.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SerialItem Value Object
    /// </summary>
    public class SerialItem
    {
        public string Item_CODE { get; set; }
        public string LastWareHouse { get; set; }
        /// <summary>
        /// Quantity is a string here, while SerialItemTransaction's constructor sets its own
        /// Quantity to an empty string.
        /// </summary>
        public string Quantity { get; set; }
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }
        public string SerialNo1 { get; set; }
        public string SerialNo2 { get; set; }
        public string SerialNo3 { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string WareHouseName { get; set; }
    }
}
