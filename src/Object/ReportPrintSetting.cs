/*
 * Holds one report print setting row with no logic of its own. Every value except CommandParameter
 * and RowState is a string, so any arithmetic on PrintCount or any date handling of Reg_Date needs
 * a conversion first.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ReportPrintSetting Value Object
    /// </summary>
    public class ReportPrintSetting
    {
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string INO { get; set; }
        public string PrintCount { get; set; }
        public string ReceiptCode { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
