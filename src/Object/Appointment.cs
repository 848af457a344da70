/*
 * Holds one appointment as a property bag and can turn itself into the POSD_RESERV attached to a
 * sale line. Apart from StartTime and EndTime (DateTime), IsNoReceipt (bool), RowState and the
 * object-typed CommandParameter, every value is a string. Times, prices and flags therefore arrive
 * as text and are not checked here.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Appointment Value Object
    /// </summary>
    public class Appointment
    {
        public string A_IsCanceled { get; set; }
        public string A_Price { get; set; }
        public string AllDay { get; set; }
        public string AppointmentID { get; set; }
        public string CanChangeDefultTime { get; set; }
        public string CanOverLap { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string D_Item_CODE { get; set; }
        public string D_Memo { get; set; }
        public string DefultTimeUnitDay { get; set; }
        public string DefultTimeUnitHoure { get; set; }
        public string DefultTimeUnitMinut { get; set; }
        /// <summary>
        /// When unset, this stays DateTime.MinValue rather than null, and that value is what
        /// ConvertToPOSD_Reserv passes on.
        /// </summary>
        public DateTime EndTime { get; set; }
        public string EndTimeRecurrence { get; set; }
        public string FreeTimeUnitDay { get; set; }
        public string FreeTimeUnitHoure { get; set; }
        public string FreeTimeUnitMinut { get; set; }
        public string H_Customer_CODE { get; set; }
        public string H_Mail { get; set; }
        public string H_MailCHK { get; set; }
        public string H_MemberName { get; set; }
        public string H_Mobile { get; set; }
        public string H_PhoneNumber { get; set; }
        public string IsCalcPriceBsedOnTime { get; set; }
        public bool IsNoReceipt { get; set; }
        public string MaxOverLap { get; set; }
        public string POS_Code { get; set; }
        public string ReccoranceBillMode { get; set; }
        public string ReccoranceFirstLink_ID { get; set; }
        public string RecurrenceInfo { get; set; }
        public string ReminderInfo { get; set; }
        public string ResourceIDs { get; set; }
        public E_RowState RowState { get; set; }
        public DateTime StartTime { get; set; }
        public string StartTimeRecurrence { get; set; }
        public string Store_Code { get; set; }
        public string TagIndex { get; set; }
        public string TimeUnitAmount { get; set; }
        public string TimeUnitDay { get; set; }
        public string TimeUnitHoure { get; set; }
        public string TimeUnitMinut { get; set; }
        public string Type { get; set; }
        public string UniqueID { get; set; }

        /// <summary>판매 줄의 예약: 같은 이름의 예약 값을 옮긴다</summary>
        public POSD_RESERV ConvertToPOSD_Reserv()
        {
            // Builds a new POSD_RESERV on each call from 26 scheduling values: the time units,
            // recurrence, reminder, resources, overlap rules, tag and type. The H_ customer
            // fields, D_ detail fields, A_ price and cancel fields, AppointmentID, UniqueID, store
            // and POS codes, IsNoReceipt, RowState and the command fields are not carried over.
            // Strings are shared references and DateTimes are copied, so later changes to this
            // appointment do not alter the result.
            return new POSD_RESERV
            {
                AllDay = AllDay,
                CanChangeDefultTime = CanChangeDefultTime,
                CanOverLap = CanOverLap,
                DefultTimeUnitDay = DefultTimeUnitDay,
                DefultTimeUnitHoure = DefultTimeUnitHoure,
                DefultTimeUnitMinut = DefultTimeUnitMinut,
                EndTime = EndTime,
                EndTimeRecurrence = EndTimeRecurrence,
                FreeTimeUnitDay = FreeTimeUnitDay,
                FreeTimeUnitHoure = FreeTimeUnitHoure,
                FreeTimeUnitMinut = FreeTimeUnitMinut,
                IsCalcPriceBsedOnTime = IsCalcPriceBsedOnTime,
                MaxOverLap = MaxOverLap,
                ReccoranceBillMode = ReccoranceBillMode,
                ReccoranceFirstLink_ID = ReccoranceFirstLink_ID,
                RecurrenceInfo = RecurrenceInfo,
                ReminderInfo = ReminderInfo,
                ResourceIDs = ResourceIDs,
                StartTime = StartTime,
                StartTimeRecurrence = StartTimeRecurrence,
                TagIndex = TagIndex,
                TimeUnitAmount = TimeUnitAmount,
                TimeUnitDay = TimeUnitDay,
                TimeUnitHoure = TimeUnitHoure,
                TimeUnitMinut = TimeUnitMinut,
                Type = Type
            };
        }
    }
}
