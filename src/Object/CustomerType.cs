/*
 * Holds four consumer group codes for one customer as strings, with a row state; Customer links
 * one of these through its CustomerType property.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CustomerType Value Object
    /// </summary>
    public class CustomerType
    {
        public object CommandParameter { get; set; }
        public string ConsumerGroup1 { get; set; }
        public string ConsumerGroup2 { get; set; }
        public string ConsumerGroup3 { get; set; }
        public string ConsumerGroup4 { get; set; }
        public string Customer_CODE { get; set; }
        public E_RowState RowState { get; set; }
    }
}
