/*
 * Records one break or holiday interval as both recorded and applied times, with no behaviour of
 * its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// EmployeeTimeBreak Value Object
    /// </summary>
    public class EmployeeTimeBreak
    {
        public DateTime ApplyHolidayEndtime { get; set; }
        public DateTime ApplyHolidayStartTime { get; set; }
        /// <summary>
        /// Stored rather than computed from ApplyHolidayStartTime and ApplyHolidayEndtime, and it
        /// starts at TimeSpan.Zero. Unset DateTime values here start at DateTime.MinValue.
        /// </summary>
        public TimeSpan ApplyHolidayTime { get; set; }
        public string BillSerialNo { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public DateTime HolidayEndTime { get; set; }
        public string HolidayReason { get; set; }
        public string HolidayReasonName { get; set; }
        public DateTime HolidayStartTime { get; set; }
        public TimeSpan HolidayTime { get; set; }
        public string Memo { get; set; }
        public string ModifyEmployee { get; set; }
        public string ModifyEmployeeName { get; set; }
        public string ModifyReason { get; set; }
        /// <summary>
        /// Defaults to None.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string SerialNo { get; set; }
    }
}
