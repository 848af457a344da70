/*
 * Holds one log row for a cash draw keyed by store, POS, HDATE, batch and SNO, with a reason code
 * and reason text as plain strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// LOGCashDraw Value Object
    /// </summary>
    public class LOGCashDraw
    {
        public string BatchNumber { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string POS_CODE { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonString { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SNO is a string here, unlike Layaway where it is an int, so any numeric ordering needs
        /// conversion by the caller.
        /// </summary>
        public string SNO { get; set; }
        public string Store_CODE { get; set; }
    }
}
