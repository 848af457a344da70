/*
 * Wraps a list of EmployeeChangeTotal rows under one POS with its own time range and count.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// EmployeeChangeTotalGroup Value Object
    /// </summary>
    public class EmployeeChangeTotalGroup
    {
        public bool CheckRow { get; set; }
        /// <summary>
        /// Not initialized, so it is null until assigned. POSCount is separate and is not kept
        /// equal to the list's Count.
        /// </summary>
        public List<EmployeeChangeTotal> EmployeeChangeTotalList { get; set; }
        public string EndDateTime { get; set; }
        public int POSCount { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string StartDateTime { get; set; }
        public string Store_CODE { get; set; }
    }
}
