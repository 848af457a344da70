/*
 * Holds one pause kept in POSD_SUB.PausesList, and its IsCurrentlyPaused flag is separate from the
 * one on POSD_SUB. Pause_StartDate and Pause_EndDate are non-nullable DateTime, so an unset end
 * reads as DateTime.MinValue. Nothing here checks their order.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSD_SUB_Pause Value Object
    /// </summary>
    public class POSD_SUB_Pause
    {
        public string BillType { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public bool IsCurrentlyPaused { get; set; }
        public string POS_CODE { get; set; }
        public string Pause_Code { get; set; }
        public DateTime Pause_EndDate { get; set; }
        public DateTime Pause_StartDate { get; set; }
        public E_RowState RowState { get; set; }
        public int SNO { get; set; }
        public string Store_CODE { get; set; }
    }
}
