/*
 * Carries one tax line of a POS bill: identifying strings, tax code and MRATaxType, rate, target
 * amount, item amount sum and tax value, all as plain auto-properties.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSTAX Value Object
    /// </summary>
    public class POSTAX
    {
        public string BillType { get; set; }
        public string FullTax { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string INO { get; set; }
        public string ItemAmountSum { get; set; }
        public string MRATaxType { get; set; }
        public string POS_CODE { get; set; }
        public string Rate { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SNO is the only int here and reads 0 when unset. Rate, Tax, FullTax and the amounts are
        /// strings that callers must parse before any arithmetic.
        /// </summary>
        public int SNO { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string TaxTargetAmount { get; set; }
        public string Tax_Code { get; set; }
    }
}
