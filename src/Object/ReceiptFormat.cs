/*
 * Describes one receipt layout entry by code, name, class and type for a store, with a CmdParamID
 * string beside the CommandParameter object. ReceiptPrintSetting holds a ReceiptCode string and
 * can also hold an instance of this class.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ReceiptFormat Value Object
    /// </summary>
    public class ReceiptFormat
    {
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string EmployeeName { get; set; }
        public string HIDE { get; set; }
        public string Memo { get; set; }
        public string ReceiptClass { get; set; }
        public string ReceiptCode { get; set; }
        public string ReceiptName { get; set; }
        public string ReceiptType { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
    }
}
