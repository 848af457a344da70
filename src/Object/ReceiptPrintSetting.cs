using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ReceiptPrintSetting Value Object
    /// </summary>
    public class ReceiptPrintSetting
    {
        public string ReceiptCode { get; set; }
        public ReceiptFormat ReceiptFormat { get; set; }
        public string ReportCode { get; set; }
        public ReportFormat ReportFormat { get; set; }
    }
}
