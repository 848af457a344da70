/*
 * POSD creates one empty instance for each line. Until set, Member and the string sizes are null,
 * and StartDate and EndDate read as DateTime.MinValue. Nothing here checks that EndDate falls
 * after StartDate.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSD_LOCK Value Object: 판매 줄의 사물함 대여
    /// </summary>
    public class POSD_LOCK
    {
        public DateTime EndDate { get; set; }
        public string Hight { get; set; }
        public string Length { get; set; }
        public string LockerH_Code { get; set; }
        public string LockerH_Name { get; set; }
        public Member Member { get; set; }
        public string Period_ByDay { get; set; }
        public DateTime StartDate { get; set; }
        public string Width { get; set; }
    }
}
