/*
 * Plain data carrier for one record with a batch number, POS name and code, process type, start
 * and end times, a difference amount, a memo and three employee names. Every value, the amount and
 * times included, is a string.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// WorkChangeZZ Value Object
    /// </summary>
    public class WorkChangeZZ
    {
        public string BatchNumber { get; set; }
        public string Confirm_EmployeeName { get; set; }
        public string DiffAmount { get; set; }
        public string EndTime { get; set; }
        public string Memo { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string ProcessType { get; set; }
        public string Reg_EmployeeName { get; set; }
        public string SaveEmployeeName { get; set; }
        public string StartTime { get; set; }
    }
}
