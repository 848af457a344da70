/*
 * Carries one e-invoice row: identifying strings (Store_CODE, POS_CODE, HDATE, HNO, BillType), the
 * IRN, QR, status and error text, and a RowState. All members are plain settable auto-properties
 * with no validation or behaviour.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSH_EINVOICE Value Object
    /// </summary>
    public class POSH_EINVOICE
    {
        public string BillType { get; set; }
        public string COUNTRY_CODE { get; set; }
        public object CommandParameter { get; set; }
        public string Errors { get; set; }
        /// <summary>
        /// HDATE, Reg_Date and StatusChangedAt are strings, not DateTime, so the caller must do any
        /// parsing or ordering of them.
        /// </summary>
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string IRN { get; set; }
        public string POS_CODE { get; set; }
        public string POS_Counter { get; set; }
        public string PreviousInvoiceData { get; set; }
        public string QR { get; set; }
        public string Reg_Date { get; set; }
        public string ReportStatus { get; set; }
        public E_RowState RowState { get; set; }
        public string Status { get; set; }
        public string StatusChangedAt { get; set; }
        public string Store_CODE { get; set; }
    }
}
