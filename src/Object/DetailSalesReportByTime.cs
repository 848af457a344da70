/*
 * Holds one row of a report keyed by the string Hour. Counts and money are decimals rather than
 * text, so callers can sum rows directly. Every decimal starts at 0, and the class computes
 * nothing.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DetailSalesReportByTime Value Object
    /// </summary>
    public class DetailSalesReportByTime
    {
        public decimal Amount { get; set; }
        /// <summary>
        /// A plain int count, stored alongside Amount and not derived from it.
        /// </summary>
        public int Cnt { get; set; }
        public decimal CreditAmount { get; set; }
        public decimal DiscountAmount { get; set; }
        public string Hour { get; set; }
        public decimal NetSales { get; set; }
        /// <summary>
        /// Unlike the other figures this one is a string, so it cannot be summed with them without
        /// parsing.
        /// </summary>
        public string OccupancyRate { get; set; }
        public decimal PaymentBank { get; set; }
        public decimal PaymentCard { get; set; }
        public decimal PaymentCardTotal { get; set; }
        public decimal PaymentCash { get; set; }
        public decimal PaymentCheck { get; set; }
        public decimal PaymentDebit { get; set; }
        public decimal PaymentEBT { get; set; }
        public decimal PaymentETC { get; set; }
        public decimal PaymentExtra { get; set; }
        public decimal PaymentGift { get; set; }
        public decimal PaymentOfflineCredit { get; set; }
        public decimal PaymentPoint { get; set; }
        public decimal PaymentStoreCredit { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SalesTotal, Total and TotalSales are three independent values, and nothing here ties one
        /// to another.
        /// </summary>
        public decimal SalesTotal { get; set; }
        public decimal ShipAmount { get; set; }
        public decimal StoreCreditPayment { get; set; }
        public decimal Tax { get; set; }
        public decimal TenderAmount { get; set; }
        public decimal Total { get; set; }
        public decimal TotalSales { get; set; }
        public decimal VoucherAmount { get; set; }
    }
}
