using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Employee Value Object
    /// </summary>
    public class Employee : Customer
    {
        /// <summary>직원 상태 (Status) 코드 목록: 값은 기초 코드로 정해진다</summary>
        public class UnitCodeEmployeeStatus
        {
        }

        public string Birthday { get; set; }
        public string CmdParamID { get; set; }
        public string DiscountLimit { get; set; }
        public string DiscountPOS { get; set; }
        public string DiscountType { get; set; }
        public string DisplayCode { get; set; }
        public string DisplayName { get; set; }
        public string EmployeeLevel { get; set; }
        public string EmployeeLevelName { get; set; }
        public string Employee_CODE { get; set; }
        public string HolidayPayType { get; set; }
        public string HolidayPayTypeName { get; set; }
        public string JoinDate { get; set; }
        public EmployeeLogin Login { get; set; }
        public string MoonSolar { get; set; }
        public POSWorkDisplay POSWorkDisplay { get; set; }
        public string PayBasic { get; set; }
        public string PayType { get; set; }
        public string PayTypeName { get; set; }
        public string ResignDate { get; set; }
        public string RoleID { get; set; }
        public string RoleName { get; set; }
        public RolePolicy RolePolicy { get; set; }
        public string StatusName { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string UseLanguage { get; set; }
        public string UseLanguageField { get; set; }
        public string UseLanguageName { get; set; }
        public string WorkDisplayLocation { get; set; }
    }
}
