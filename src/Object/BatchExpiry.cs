/*
 * Holds one stock batch of an item in a store: batch number, production and expiry dates, document
 * keys, and sold, remaining and purchase-return values.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BatchExpiry Value Object
    /// </summary>
    public class BatchExpiry
    {
        /// <summary>
        /// BatchNo and the two dates are typed, while the quantities are kept as strings and must
        /// be parsed by their users.
        /// </summary>
        public int BatchNo { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string INO { get; set; }
        public string Item_CODE { get; set; }
        public string POINO { get; set; }
        public DateTime ProductionDate { get; set; }
        public string PurchReturn { get; set; }
        public string QuantitySold { get; set; }
        public string RemainingQuantity { get; set; }
        public string Store_CODE { get; set; }
        public string batchDetails { get; set; }
    }
}
