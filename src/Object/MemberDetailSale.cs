/*
 * Holds a member's sale totals split by payment kind, plus deposit, credit, shipping and voucher
 * amounts. Every amount is a string, so sums across the Payment fields need conversion by callers;
 * nothing here adds them up or checks them against SalePrice.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// MemberDetailSale Value Object
    /// </summary>
    public class MemberDetailSale
    {
        public string CreditAmount { get; set; }
        public string DEPOSIT { get; set; }
        public string PaymentBank { get; set; }
        public string PaymentCard { get; set; }
        /// <summary>
        /// PaymentCardTotal stands beside PaymentCard as its own field; this class derives neither
        /// from the other.
        /// </summary>
        public string PaymentCardTotal { get; set; }
        public string PaymentCash { get; set; }
        public string PaymentCheck { get; set; }
        public string PaymentDebit { get; set; }
        public string PaymentEBT { get; set; }
        public string PaymentETC { get; set; }
        public string PaymentExtra { get; set; }
        public string PaymentGift { get; set; }
        public string PaymentHouseAcct { get; set; }
        public string PaymentOfflineCredit { get; set; }
        public string PaymentPoint { get; set; }
        public string PaymentStoreCredit { get; set; }
        public E_RowState RowState { get; set; }
        public string SalePrice { get; set; }
        public string ShipAmount { get; set; }
        public string StoreCreditPayment { get; set; }
        public string VoucherAmount { get; set; }
    }
}
