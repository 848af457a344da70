/*
 * Holds one tax line of a work close, for a store, POS, date and INO. It keeps the tax code and
 * name with a count and an amount, all as strings. WorkChange collects these rows in its
 * TAXWorkCloseList.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TAXWorkClose Value Object
    /// </summary>
    public class TAXWorkClose
    {
        public string Amount { get; set; }
        public string BillSection { get; set; }
        public object CommandParameter { get; set; }
        public string Count { get; set; }
        public string HDATE { get; set; }
        public string INO { get; set; }
        public string POS_CODE { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
        public string TaxName { get; set; }
        public string Tax_Code { get; set; }
    }
}
