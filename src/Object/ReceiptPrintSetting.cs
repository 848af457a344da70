/*
 * Holds print settings for one store, POS and bill type: a DefaultPrintCount and the CaseMethod,
 * CaseValue and CasePrintCount strings, all as text. It also carries the receipt and report codes,
 * with optional format objects for each.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ReceiptPrintSetting Value Object
    /// </summary>
    public class ReceiptPrintSetting
    {
        public string BillType { get; set; }
        public string CaseMethod { get; set; }
        public string CasePrintCount { get; set; }
        public string CaseValue { get; set; }
        public object CommandParameter { get; set; }
        public string DefaultPrintCount { get; set; }
        public string HIDE { get; set; }
        public string INO { get; set; }
        public string Memo { get; set; }
        public string POS_CODE { get; set; }
        public string ReceiptCode { get; set; }
        /// <summary>
        /// ReceiptFormat and ReportFormat are null until assigned. Nothing here checks that their
        /// ReceiptCode matches the ReceiptCode or ReportCode strings on this object.
        /// </summary>
        public ReceiptFormat ReceiptFormat { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public string ReportCode { get; set; }
        public ReportFormat ReportFormat { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
