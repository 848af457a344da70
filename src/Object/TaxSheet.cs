/*
 * Holds one row of a tax's sheet, keyed by Tax_Code, pairing an UpperBracket value with a SalesTax
 * value, both as strings. Tax.TaxSheetList gathers these rows.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TaxSheet Value Object
    /// </summary>
    public class TaxSheet
    {
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SalesTax { get; set; }
        public string Tax_Code { get; set; }
        public string UpperBracket { get; set; }
    }
}
