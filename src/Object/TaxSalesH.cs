/*
 * Names a group of tax rows. TaxSalesDList holds TaxSalesD entries that carry this TaxSalesH_CODE,
 * each pointing to a tax and a tax location.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TaxSalesH Value Object
    /// </summary>
    public class TaxSalesH
    {
        public TaxSalesH()
        {
            // Starts empty so the header can be filled row by row.
            TaxSalesDList = new List<TaxSalesD>();
        }

        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string TaxAdd { get; set; }
        public List<TaxSalesD> TaxSalesDList { get; set; }
        public string TaxSalesHName { get; set; }
        public string TaxSalesH_CODE { get; set; }
    }
}
