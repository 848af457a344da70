/*
 * Holds one hour's sales and payment totals for two sets to compare: each measure appears
 * unsuffixed and with suffix 1, all as strings. It covers the same payment methods as
 * CompareDaySales, plus deposit, shipping, voucher and store credit payment amounts. Hour and
 * Hour1 are separate fields, so each set carries its own hour label.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CompareSales Value Object
    /// </summary>
    public class CompareSales
    {
        public string DEPOSIT { get; set; }
        public string DEPOSIT1 { get; set; }
        /// <summary>
        /// Both hours are strings, and nothing here requires Hour and Hour1 to be equal.
        /// </summary>
        public string Hour { get; set; }
        public string Hour1 { get; set; }
        public string PaymentBank { get; set; }
        public string PaymentBank1 { get; set; }
        public string PaymentCard { get; set; }
        public string PaymentCard1 { get; set; }
        public string PaymentCardTotal { get; set; }
        public string PaymentCardTotal1 { get; set; }
        public string PaymentCash { get; set; }
        public string PaymentCash1 { get; set; }
        public string PaymentCheck { get; set; }
        public string PaymentCheck1 { get; set; }
        public string PaymentDebit { get; set; }
        public string PaymentDebit1 { get; set; }
        public string PaymentEBT { get; set; }
        public string PaymentEBT1 { get; set; }
        public string PaymentETC { get; set; }
        public string PaymentETC1 { get; set; }
        public string PaymentExtra { get; set; }
        public string PaymentExtra1 { get; set; }
        public string PaymentGift { get; set; }
        public string PaymentGift1 { get; set; }
        public string PaymentHouseAcct { get; set; }
        public string PaymentHouseAcct1 { get; set; }
        public string PaymentOfflineCard { get; set; }
        public string PaymentOfflineCard1 { get; set; }
        public string PaymentPoint { get; set; }
        public string PaymentPoint1 { get; set; }
        public string PaymentStoreCredit { get; set; }
        public string PaymentStoreCredit1 { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// Totals are strings, so an empty string and "0" are different values; parse them before
        /// adding.
        /// </summary>
        public string Sales { get; set; }
        public string Sales1 { get; set; }
        public string ShipAmount { get; set; }
        public string ShipAmount1 { get; set; }
        public string StoreCreditPayment { get; set; }
        public string StoreCreditPayment1 { get; set; }
        public string VoucherAmount { get; set; }
        public string VoucherAmount1 { get; set; }
    }
}
