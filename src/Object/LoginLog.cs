/*
 * Holds one login record for an employee with the client machine's IP, MAC and PC name, program
 * type, start and end times and a state, as settable properties.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// LoginLog Value Object
    /// </summary>
    public class LoginLog
    {
        public object CommandParameter { get; set; }
        /// <summary>
        /// DiffCount is an int defaulting to 0; the times are strings, so any comparison needs
        /// parsing.
        /// </summary>
        public int DiffCount { get; set; }
        public string Employee_CODE { get; set; }
        public string EndTime { get; set; }
        public string IPAddress { get; set; }
        public string MacAddress { get; set; }
        public string NowDateTime { get; set; }
        public string PCName { get; set; }
        public string ProgramType { get; set; }
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }
        public string SerialNo { get; set; }
        public string StartTime { get; set; }
        public string State { get; set; }
    }
}
