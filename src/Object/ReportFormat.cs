/*
 * Describes one printable report layout: code, name, type, title and file path, with a
 * ReceiptEngine number and TopMargin and BottomMargin as doubles that read 0 when unset.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ReportFormat Value Object
    /// </summary>
    public class ReportFormat
    {
        public double BottomMargin { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// PrintBarcode, PrintHeader, PrintTaxSummary, UseCustomReceiptNo and UseSequenceNo are
        /// ints rather than bools. Each of them reads 0 when not set.
        /// </summary>
        public int PrintBarcode { get; set; }
        public int PrintHeader { get; set; }
        public int PrintTaxSummary { get; set; }
        public string ReceiptCode { get; set; }
        public int ReceiptEngine { get; set; }
        public string ReceiptName { get; set; }
        public string ReceiptPath { get; set; }
        public string ReceiptType { get; set; }
        public string ReciptTitle { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public double TopMargin { get; set; }
        public int UseCustomReceiptNo { get; set; }
        public int UseSequenceNo { get; set; }
    }
}
