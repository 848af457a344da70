/*
 * Holds one row kept in POSD.POSDSETList. Quantity, Cost and SalesPrice are strings, so a product
 * such as Quantity "2" times SalesPrice "3.50" giving 7.00 needs both parsed first.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSDSET Value Object
    /// </summary>
    public class POSDSET
    {
        public string BillType { get; set; }
        public string Cost { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string Item_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string Quantity { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public string SalesPrice { get; set; }
        public string Store_CODE { get; set; }
    }
}
