using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Subscription Value Object: 구독 상품과 허가된 직원
    /// </summary>
    public class Subscription
    {
        public Subscription()
        {
            AutharizedEmployees_List = new List<Employee>();
        }
        public string AdminStore { get; set; }
        public string AdminStoreName { get; set; }
        public List<Employee> AutharizedEmployees_List { get; set; }
        public string Barcode { get; set; }
        public bool CanBe_Paused { get; set; }
        public string CategoryCode { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string ConvertToPOSD_SUB { get; set; }
        public string HIDE { get; set; }
        public string ItemName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryCode { get; set; }
        public string Maximum_PauseCount { get; set; }
        public string Maximum_TotalPauseDays { get; set; }
        public string Memo { get; set; }
        public string OutPrice { get; set; }
        public string OutRateBracket { get; set; }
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
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
    }
}
