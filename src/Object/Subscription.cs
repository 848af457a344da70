/*
 * Holds a subscription item on top of Item: pause rules, a period in days, a user group, ten price
 * levels and a list of employees, mostly as strings. ConvertToPOSD_SUB copies the pause rules,
 * period and user group into the sale line's subscription terms and dates them from today. The
 * employee list, the price levels and CmdParamID are not carried over.
 */
using System;
using System.Collections.Generic;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// Subscription Value Object: 구독 상품 (상품 ItemType I0109)
    /// </summary>
    public class Subscription : Item
    {
        public Subscription()
        {
            // Created empty so employees can be added without a null check.
            AutharizedEmployees_List = new List<Employee>();
        }

        public List<Employee> AutharizedEmployees_List { get; set; }
        public bool CanBe_Paused { get; set; }
        public string CmdParamID { get; set; }
        public string Maximum_PauseCount { get; set; }
        public string Maximum_TotalPauseDays { get; set; }
        public string Period_ByDay { get; set; }
        public string PriceLevel1 { get; set; }
        public string PriceLevel10 { get; set; }
        public string PriceLevel2 { get; set; }
        public string PriceLevel3 { get; set; }
        public string PriceLevel4 { get; set; }
        public string PriceLevel5 { get; set; }
        public string PriceLevel6 { get; set; }
        public string PriceLevel7 { get; set; }
        public string PriceLevel8 { get; set; }
        public string PriceLevel9 { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }

        /// <summary>판매 줄의 구독 조건: 오늘 시작해 Period_ByDay 일째 끝난다</summary>
        public POSD_SUB ConvertToPOSD_SUB()
        {
            // Today is local midnight. For Period_ByDay "30" the end is start plus 30 days minus
            // one second, which is 23:59:59 on the 30th day when today counts as day one.
            DateTime start = DateTime.Today;
            return new POSD_SUB
            {
                CanBe_Paused = CanBe_Paused,
                EndDate = start.AddDays(ConvertUtil.Instance.ToInt32(Period_ByDay)).AddSeconds(-1),
                Maximum_PauseCount = Maximum_PauseCount,
                Maximum_TotalPauseDays = Maximum_TotalPauseDays,
                Period_ByDay = Period_ByDay,
                StartDate = start,
                UserGroup = UserGroup,
                UserGroupName = UserGroupName
            };
        }
    }
}
