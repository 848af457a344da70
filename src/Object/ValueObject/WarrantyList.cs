using System;
using System.Collections.Generic;

namespace Retail.Object.ValueObject
{
    /// <summary>
    /// WarrantyList Value Object (filters of the warranty list view)
    /// </summary>
    public class WarrantyList
    {
        public string CustomerName { get; set; }
        public string ReceiptNumber { get; set; }
        public string SeqNo { get; set; }
        public string SerialNo1 { get; set; }
        public string SerialNo2 { get; set; }
        public string SerialNo3 { get; set; }
        public string Status { get; set; }
    }
}
