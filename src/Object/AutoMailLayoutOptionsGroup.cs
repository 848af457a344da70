/*
 * A property bag for one layout options group, with its codes, display texts, day counts and retry
 * values all held as strings, plus a list of MenuManager entries.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// AutoMailLayoutOptionsGroup Value Object
    /// </summary>
    public class AutoMailLayoutOptionsGroup
    {
        /// <summary>
        /// Only MenuManagers is initialized, to an empty list, so callers can add to it on a new
        /// instance. Its setter is public, so it can still be replaced with null later, and every
        /// string starts as null.
        /// </summary>
        public AutoMailLayoutOptionsGroup()
        {
            MenuManagers = new List<MenuManager>();
        }

        public string AfterFaileTimes { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string Customer_CODE { get; set; }
        public string Customer_Text { get; set; }
        public string DaysAfter { get; set; }
        public string DaysBefore { get; set; }
        public string Employee_Code { get; set; }
        public string Employee_Text { get; set; }
        public string GName { get; set; }
        public string Group_Code { get; set; }
        public string HIDE { get; set; }
        public string LastSendedTime { get; set; }
        public List<MenuManager> MenuManagers { get; set; }
        public string OptionsGroup_Code { get; set; }
        public string POS_CODE { get; set; }
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_Code { get; set; }
        public string Store_Text { get; set; }
        public string Vendor_Code { get; set; }
        public string Vendor_Text { get; set; }
        public string WaiteHoursAfterFaileTimes { get; set; }
    }
}
