/*
 * Holds one row of POS, employee and time-range fields plus a CheckRow flag and an int
 * BatchNumber, with no behaviour. Both time values are strings, so ordering or comparing them
 * needs parsing.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// EmployeeChangeTotal Value Object
    /// </summary>
    public class EmployeeChangeTotal
    {
        public int BatchNumber { get; set; }
        public bool CheckRow { get; set; }
        public string EmployeeName { get; set; }
        public string EndDateTime { get; set; }
        public string HDATE { get; set; }
        public string INO { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string ProcessType { get; set; }
        public string StartDateTime { get; set; }
        public string Store_CODE { get; set; }
    }
}
