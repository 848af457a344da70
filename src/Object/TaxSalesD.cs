/*
 * Holds one row of a TaxSalesH. It links a header code to a tax code and a tax location code, and
 * can carry the loaded Tax and TaxLocation objects, a string SNO and a BillPrint flag. The codes
 * and the objects are set separately, so nothing here keeps them matching.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TaxSalesD Value Object
    /// </summary>
    public class TaxSalesD
    {
        public bool BillPrint { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public Tax Tax { get; set; }
        public TaxLocation TaxLocation { get; set; }
        public string TaxLocation_CODE { get; set; }
        public string TaxSalesH_CODE { get; set; }
        public string Tax_Code { get; set; }
    }
}
