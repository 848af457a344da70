/*
 * Describes one tax code: its name, rate, fixed, minimum and maximum amounts, a memo and several
 * CHK flags, all as strings. TaxSheetList holds TaxSheet rows that carry the same Tax_Code, each
 * with an UpperBracket and a SalesTax value.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Tax Value Object
    /// </summary>
    public class Tax
    {
        public Tax()
        {
            // Starts empty, so a tax without sheet rows has an empty list rather than null.
            TaxSheetList = new List<TaxSheet>();
        }

        public object CommandParameter { get; set; }
        public string DollarSheetCHK { get; set; }
        public string FixAmount { get; set; }
        public string HIDE { get; set; }
        public string MRATaxType { get; set; }
        public string MaxAmount { get; set; }
        public string Memo { get; set; }
        public string MinAmount { get; set; }
        public string MinOverNoTaxCHK { get; set; }
        public string Name { get; set; }
        public string Rate { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string TaxIncludeTaxCHK { get; set; }
        public List<TaxSheet> TaxSheetList { get; set; }
        public string Tax_Code { get; set; }
    }
}
