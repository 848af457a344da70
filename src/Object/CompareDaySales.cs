/*
 * Holds one day's sales and payment totals for two sets to compare side by side: every measure
 * appears twice, with suffix 2 and suffix 3, as strings. Payments are split by method, such as
 * cash, card, debit, check, EBT, gift, points, store credit, house account and offline card, along
 * with deposit, shipping and voucher amounts. CompareSales holds the same measures per hour, with
 * no suffix and suffix 1.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CompareDaySales Value Object
    /// </summary>
    public class CompareDaySales
    {
        public string DEPOSIT2 { get; set; }
        public string DEPOSIT3 { get; set; }
        /// <summary>
        /// Day is a string, so if rows are sorted by it they sort as text, for example "10" before
        /// "9".
        /// </summary>
        public string Day { get; set; }
        public string PaymentBank2 { get; set; }
        public string PaymentBank3 { get; set; }
        public string PaymentCard2 { get; set; }
        public string PaymentCard3 { get; set; }
        public string PaymentCardTotal2 { get; set; }
        public string PaymentCardTotal3 { get; set; }
        public string PaymentCash2 { get; set; }
        public string PaymentCash3 { get; set; }
        public string PaymentCheck2 { get; set; }
        public string PaymentCheck3 { get; set; }
        public string PaymentDebit2 { get; set; }
        public string PaymentDebit3 { get; set; }
        public string PaymentEBT2 { get; set; }
        public string PaymentEBT3 { get; set; }
        public string PaymentETC2 { get; set; }
        public string PaymentETC3 { get; set; }
        public string PaymentExtra2 { get; set; }
        public string PaymentExtra3 { get; set; }
        public string PaymentGift2 { get; set; }
        public string PaymentGift3 { get; set; }
        public string PaymentHouseAcct2 { get; set; }
        public string PaymentHouseAcct3 { get; set; }
        public string PaymentOfflineCard2 { get; set; }
        public string PaymentOfflineCard3 { get; set; }
        public string PaymentPoint2 { get; set; }
        public string PaymentPoint3 { get; set; }
        public string PaymentStoreCredit2 { get; set; }
        public string PaymentStoreCredit3 { get; set; }
        /// <summary>
        /// RowState is the only member that is not a string.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string Sales2 { get; set; }
        public string Sales3 { get; set; }
        public string ShipAmount2 { get; set; }
        public string ShipAmount3 { get; set; }
        public string StoreCreditPayment2 { get; set; }
        public string StoreCreditPayment3 { get; set; }
        public string VoucherAmount2 { get; set; }
        public string VoucherAmount3 { get; set; }
    }
}
