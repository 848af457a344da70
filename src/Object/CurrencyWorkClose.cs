/*
 * Holds one currency line of a POS work close for a store and date: the basic and currency
 * amounts, the amounts entered for each, and the rate applied, all as strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CurrencyWorkClose Value Object
    /// </summary>
    public class CurrencyWorkClose
    {
        public string ApplyCurrencyRate { get; set; }
        public string BasicAmount { get; set; }
        public object CommandParameter { get; set; }
        public string CurrencyAmount { get; set; }
        public string CurrencyBAS { get; set; }
        public string CurrencyBASName { get; set; }
        public string HDATE { get; set; }
        public string INO { get; set; }
        public string InputBasicAmount { get; set; }
        public string InputCurrencyAmount { get; set; }
        public string POS_CODE { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
