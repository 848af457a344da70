/*
 * Holds one counted currency entry for a cashier at a POS on a date: currency code and name, input
 * quantity, amount and set amount, and the rate used, all as strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CasherCash Value Object
    /// </summary>
    public class CasherCash
    {
        public string Amount { get; set; }
        public string ApplyCurrencyRate { get; set; }
        public object CommandParameter { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencyCodeName { get; set; }
        public string CurrencyNational { get; set; }
        public string CurrencyRateMethod { get; set; }
        public string HDATE { get; set; }
        public string INO { get; set; }
        public string InputQuantity { get; set; }
        public string POS_CODE { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SNO is the only numeric field here and defaults to 0.
        /// </summary>
        public int SNO { get; set; }
        public string SetAmount { get; set; }
        public string Store_CODE { get; set; }
    }
}
