/*
 * Holds one account entry as settable properties with no constructor, so the nested
 * POSCheckAccount and CommandParameter stay null until assigned. The money fields are mixed.
 * ApplyCurrencyRate, CurrencyAmount, CurrencyAmt, RemainingAmount, TaxAmount and TotalAmount are
 * decimals, while AmountBeforeTax and InvoiceAmount are strings. colFORMAT_HDATE is a non-nullable
 * DateTime, so an unset value reads as DateTime.MinValue rather than null.
 */
using System;
using System.Collections.Generic;
using Retail.DataAccess;

namespace Retail.Object
{
    /// <summary>
    /// POSAcount Value Object
    /// </summary>
    public class POSAcount
    {
        public string ACCOUNTName { get; set; }
        public string ACCOUNT_CODE { get; set; }
        public string AmountBeforeTax { get; set; }
        public decimal ApplyCurrencyRate { get; set; }
        public string BatchNumber { get; set; }
        public string BillNumber { get; set; }
        public string BillType { get; set; }
        public string CmdParamID { get; set; }
        /// <summary>
        /// Typed as CommandParameter, unlike the object-typed CommandParameter of the other value
        /// objects, so assigning one of their values here needs a cast.
        /// </summary>
        public CommandParameter CommandParameter { get; set; }
        public string CommonMemo { get; set; }
        public decimal CurrencyAmount { get; set; }
        public decimal CurrencyAmt { get; set; }
        public string CurrencyUnit { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string DCSection { get; set; }
        public string EmployeeName { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string InvoiceAmount { get; set; }
        public string InvoiceDate { get; set; }
        public string InvoiceNo { get; set; }
        public string InvoiceNumber { get; set; }
        public string PONumber { get; set; }
        /// <summary>
        /// Null unless the caller assigns an instance, so code reading its fields must check first.
        /// </summary>
        public POSCheckAccount POSCheckAccount { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string PurchaseBillNumber { get; set; }
        /// <summary>
        /// REMA through REME are five free string slots, and the class fixes no format for them.
        /// </summary>
        public string REMA { get; set; }
        public string REMB { get; set; }
        public string REMC { get; set; }
        public string REMD { get; set; }
        public string REME { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public decimal RemainingAmount { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public string Status { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public decimal TaxAmount { get; set; }
        public string TaxSalesH_CODE { get; set; }
        public decimal TotalAmount { get; set; }
        public DateTime colFORMAT_HDATE { get; set; }
        public string isExpense { get; set; }
    }
}
