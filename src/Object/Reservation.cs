/*
 * Holds a reservable item. It carries its price and time-unit settings, the employees allowed to
 * use it, the periods in which it can't be booked, and the appointment currently chosen. The
 * constructor creates both lists, so a new object can be looped over at once. Callers fill and
 * read everything else, and no method here checks any value.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Reservation Value Object: 예약 품목, 허가된 직원과 예약할 수 없는 기간
    /// </summary>
    public class Reservation
    {
        /// <summary>
        /// Both lists are created here so that callers can Add to them right away. The setters
        /// still accept null, so code that receives a Reservation from elsewhere can't count on a
        /// list being present.
        /// </summary>
        public Reservation()
        {
            AutharizedEmployees_List = new List<Employee>();
            UnAvilableDates = new List<SartEndDateTime>();
        }
        public string AdminStore { get; set; }
        public string AdminStoreName { get; set; }
        public string AutharizationType { get; set; }
        public List<Employee> AutharizedEmployees_List { get; set; }
        public string Barcode { get; set; }
        public string CanChangeDefultTime { get; set; }
        public string CanOverLap { get; set; }
        public string CategoryCode { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        /// <summary>
        /// Each of the DefultTimeUnit, FreeTimeUnit and TimeUnit groups splits one span into
        /// separate day, hour and minute strings, and nothing here combines them into a single
        /// duration.
        /// </summary>
        public string DefultTimeUnitDay { get; set; }
        public string DefultTimeUnitHoure { get; set; }
        public string DefultTimeUnitMinut { get; set; }
        public string DiscountUse { get; set; }
        public string FreeTimeUnitDay { get; set; }
        public string FreeTimeUnitHoure { get; set; }
        public string FreeTimeUnitMinut { get; set; }
        public string HIDE { get; set; }
        public string IsCalcPriceBsedOnTime { get; set; }
        public string ItemName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryCode { get; set; }
        public string MaxOverLap { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// MinimumOutPrice is a decimal, but OutPrice on the same object is a string, so comparing
        /// the two first needs a conversion.
        /// </summary>
        public decimal MinimumOutPrice { get; set; }
        public bool NotRefund { get; set; }
        public string OutPrice { get; set; }
        public string OutRateBracket { get; set; }
        public string PublicItem { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// Nothing here sets this property, so it stays null until a caller assigns an appointment.
        /// </summary>
        public Appointment SelectedAppointment { get; set; }
        public string TimeUnitAmount { get; set; }
        public string TimeUnitDay { get; set; }
        public string TimeUnitHoure { get; set; }
        public string TimeUnitMinut { get; set; }
        /// <summary>
        /// Each entry holds its start and end as strings, so checking a date against these periods
        /// means parsing both ends.
        /// </summary>
        public List<SartEndDateTime> UnAvilableDates { get; set; }

        /// <summary>예약(Appointment.Type)의 종류</summary>
        public enum enReserveType
        {
            /// <summary>
            /// Normal is the only member, so every value of this type compares equal to Normal.
            /// </summary>
            Normal
        }
    }
}
