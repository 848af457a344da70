/*
 * Holds one record as string properties plus RowState. CurrencyAmountSum and RemainingAmount are
 * strings here, while POSAcount types RemainingAmount as a decimal. Moving that value between the
 * two therefore needs a parse one way and a format the other way.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSAcountHeader Value Object
    /// </summary>
    public class POSAcountHeader
    {
        public string CommonMemo { get; set; }
        public string CurrencyAmountSum { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string POS_CODE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string RemainingAmount { get; set; }
        public E_RowState RowState { get; set; }
        public string Status { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
    }
}
