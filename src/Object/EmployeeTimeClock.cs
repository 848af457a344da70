/*
 * Records one employee's working day: recorded and applied start and end times, stored totals and
 * overtime, and the breaks taken that day as a list of EmployeeTimeBreak.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// EmployeeTimeClock Value Object
    /// </summary>
    public class EmployeeTimeClock
    {
        /// <summary>
        /// Creates an empty break list so callers can add to it at once. The property stays
        /// settable, so it can still be replaced with null.
        /// </summary>
        public EmployeeTimeClock()
        {
            EmployeeTimeBreakList = new List<EmployeeTimeBreak>();
        }

        public DateTime ApplyWorkingEndTime { get; set; }
        public DateTime ApplyWorkingStartTime { get; set; }
        public string BillSerialNo { get; set; }
        public object CommandParameter { get; set; }
        public TimeSpan DayOverTime { get; set; }
        public List<EmployeeTimeBreak> EmployeeTimeBreakList { get; set; }
        public string Employee_CODE { get; set; }
        public string Employee_Name { get; set; }
        public string FORMATHDATE { get; set; }
        public string HDATE { get; set; }
        public string MODIFYEMPLOYEENAME { get; set; }
        public string ModifyEmployee { get; set; }
        public string ModifyReason { get; set; }
        public E_RowState RowState { get; set; }
        public TimeSpan StandardWorkingTime { get; set; }
        public string StoreName { get; set; }
        public TimeSpan TotalDoubleTime { get; set; }
        public TimeSpan TotalHolidayTime { get; set; }
        /// <summary>
        /// TotalWorkingTime, TotalHolidayTime, TotalDoubleTime and the overtime values are stored,
        /// not computed from the times or the break list. Each starts at TimeSpan.Zero.
        /// </summary>
        public TimeSpan TotalWorkingTime { get; set; }
        public TimeSpan WeekOverTime { get; set; }
        public string WorkClose { get; set; }
        public DateTime WorkingEndTime { get; set; }
        public DateTime WorkingStartTime { get; set; }
    }
}
