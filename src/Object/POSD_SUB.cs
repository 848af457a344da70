/*
 * The constructor creates an empty PausesList, so callers can add POSD_SUB_Pause rows without a
 * null check. Member stays null.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSD_SUB Value Object: 판매 줄의 구독 조건과 일시 정지
    /// </summary>
    public class POSD_SUB
    {
        public POSD_SUB()
        {
            PausesList = new List<POSD_SUB_Pause>();
        }

        public bool CanBe_Paused { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// IsCurrentlyPaused, PauseCounter and RemainingDays are stored values, not computed from
        /// PausesList, so the caller must keep them in step when it adds or ends a pause.
        /// Maximum_PauseCount and Maximum_TotalPauseDays are strings, and nothing here enforces
        /// them.
        /// </summary>
        public bool IsCurrentlyPaused { get; set; }
        public string Maximum_PauseCount { get; set; }
        public string Maximum_TotalPauseDays { get; set; }
        public Member Member { get; set; }
        public int PauseCounter { get; set; }
        public List<POSD_SUB_Pause> PausesList { get; set; }
        public string Period_ByDay { get; set; }
        public int RemainingDays { get; set; }
        public DateTime StartDate { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
    }
}
