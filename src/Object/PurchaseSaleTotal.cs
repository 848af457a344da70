/*
 * Holds one customer's purchase and sale summary for a YYYYMM period. It carries in and out
 * amounts with their taxes, payments, collections, gift card and ship amounts, balances, last and
 * current month unpaid figures, and contact details.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PurchaseSaleTotal Value Object
    /// </summary>
    public class PurchaseSaleTotal
    {
        public string AccountNo { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Balance, the unpaid figures and every other amount are strings. No member computes them
        /// from the in, out and payment values, so whatever fills the object decides how they
        /// relate.
        /// </summary>
        public string Balance { get; set; }
        public string CollectAmount { get; set; }
        public object CommandParameter { get; set; }
        public string Customer_CODE { get; set; }
        public string Customer_NAME { get; set; }
        public string GiftCardOutAmount { get; set; }
        public string IDNO { get; set; }
        public string InAmount { get; set; }
        public string InTaxAmount { get; set; }
        public string LastMonth_InAmount { get; set; }
        public string LastMonth_PaymentAmount { get; set; }
        public string LastMonth_UnPaid { get; set; }
        public string Note { get; set; }
        public string NowMonth_UnPaid { get; set; }
        public string OutAmount { get; set; }
        public string OutTaxAmount { get; set; }
        public string PaymentAmount { get; set; }
        public string Phone { get; set; }
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }
        public string ShipAmount { get; set; }
        public string Store_CODE { get; set; }
        public string Type { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
        public string YYYYMM { get; set; }
    }
}
