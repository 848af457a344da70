/*
 * Describes one time window of a promotion as an entry in Promotion.PromotionCycleList: cycle code
 * and value with StartHourMin and FinishHourMin strings. SerialNo is also a string, so numeric
 * ordering needs parsing.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PromotionApplyCycle Value Object
    /// </summary>
    public class PromotionApplyCycle
    {
        public object CommandParameter { get; set; }
        public string CycleCode { get; set; }
        public string CycleValue { get; set; }
        public string FinishHourMin { get; set; }
        public string PromotionCode { get; set; }
        public E_RowState RowState { get; set; }
        public string SerialNo { get; set; }
        public string StartHourMin { get; set; }
    }
}
