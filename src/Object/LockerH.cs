/*
 * Holds one locker group: code, name, store, rental period in days, a base price and ten price
 * levels, its lockers and permitted employees. The constructor creates both lists empty.
 * ConvertToPOSD_SUB builds a POSD_LOCK rental that starts today and copies the group's code, name
 * and period.
 */
using System;
using System.Collections.Generic;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// LockerH Value Object: 사물함 그룹, 허가된 직원과 사물함 목록
    /// </summary>
    public class LockerH
    {
        public LockerH()
        {
            LockerDs = new List<LockerD>();
            LockerH_AutharizedEmployees_List = new List<Employee>();
        }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public List<LockerD> LockerDs { get; set; }
        public List<Employee> LockerH_AutharizedEmployees_List { get; set; }
        public string LockerH_Code { get; set; }
        public string LockerH_Memo { get; set; }
        public string LockerH_Name { get; set; }
        public string LockerH_OutRateBracket { get; set; }
        /// <summary>
        /// A string; ConvertToPOSD_SUB converts it with ConvertUtil to compute EndDate and also
        /// copies the raw text into Period_ByDay.
        /// </summary>
        public string LockerH_Period_ByDay { get; set; }
        public string LockerH_Price { get; set; }
        public string LockerH_PriceLevel0 { get; set; }
        public string LockerH_PriceLevel1 { get; set; }
        public string LockerH_PriceLevel2 { get; set; }
        public string LockerH_PriceLevel3 { get; set; }
        public string LockerH_PriceLevel4 { get; set; }
        public string LockerH_PriceLevel5 { get; set; }
        public string LockerH_PriceLevel6 { get; set; }
        public string LockerH_PriceLevel7 { get; set; }
        public string LockerH_PriceLevel8 { get; set; }
        public string LockerH_PriceLevel9 { get; set; }
        public string LockerH_Store_CODE { get; set; }
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }

        /// <summary>판매 줄의 사물함 대여: 오늘 시작해 LockerH_Period_ByDay 일째 끝난다</summary>
        public POSD_LOCK ConvertToPOSD_SUB()
        {
            // DateTime.Today has no time part, so the rental starts at midnight and the end lands
            // on a day boundary minus one second.
            DateTime start = DateTime.Today;
            // Example: period "30" and today at 00:00 gives today plus 30 days at midnight, minus
            // one second, so 23:59:59 on the 29th day after today, covering exactly 30 whole days;
            // a period of "0" gives an end one second before the start.
            return new POSD_LOCK
            {
                EndDate = start.AddDays(ConvertUtil.Instance.ToInt32(LockerH_Period_ByDay)).AddSeconds(-1),
                LockerH_Code = LockerH_Code,
                LockerH_Name = LockerH_Name,
                Period_ByDay = LockerH_Period_ByDay,
                StartDate = start
            };
        }
    }
}
