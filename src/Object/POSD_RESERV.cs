/*
 * POSD creates one empty instance for each line as POSD_Reserv. Every string is null and StartTime
 * and EndTime read as DateTime.MinValue until assigned. Flags such as AllDay, CanOverLap and
 * IsCalcPriceBsedOnTime are strings rather than bools, so tests on them compare text. Time units
 * are split into separate day, hour and minute strings, and nothing here combines them or checks
 * EndTime against StartTime.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSD_RESERV Value Object: 판매 줄의 예약
    /// </summary>
    public class POSD_RESERV
    {
        public string AllDay { get; set; }
        public string AppointmentToBeDeleted_POS_Code { get; set; }
        public string AppointmentToBeDeleted_Store_Code { get; set; }
        public string AppointmentToBeDeleted_UniqueID { get; set; }
        public string CanChangeDefultTime { get; set; }
        public string CanOverLap { get; set; }
        /// <summary>
        /// Spellings such as Defult, Houre, Minut, Bsed and Reccorance are part of the public
        /// names, so any rename must change every caller too.
        /// </summary>
        public string DefultTimeUnitDay { get; set; }
        public string DefultTimeUnitHoure { get; set; }
        public string DefultTimeUnitMinut { get; set; }
        public DateTime EndTime { get; set; }
        public string EndTimeRecurrence { get; set; }
        public string FreeTimeUnitDay { get; set; }
        public string FreeTimeUnitHoure { get; set; }
        public string FreeTimeUnitMinut { get; set; }
        public string IsCalcPriceBsedOnTime { get; set; }
        public string MaxOverLap { get; set; }
        public string Pattern_POS_Code { get; set; }
        public string Pattern_Store_Code { get; set; }
        public string Pattern_UniqueID { get; set; }
        public string ReccoranceBillMode { get; set; }
        public string ReccoranceFirstLink_ID { get; set; }
        public string RecurrenceInfo { get; set; }
        public string ReminderInfo { get; set; }
        public string ResourceIDs { get; set; }
        public DateTime StartTime { get; set; }
        public string StartTimeRecurrence { get; set; }
        public string TagIndex { get; set; }
        public string TimeUnitAmount { get; set; }
        public string TimeUnitDay { get; set; }
        public string TimeUnitHoure { get; set; }
        public string TimeUnitMinut { get; set; }
        public string Type { get; set; }
    }
}
