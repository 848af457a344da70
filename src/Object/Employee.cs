using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Employee Value Object
    /// </summary>
    public class Employee
    {
        public string AccountNo { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string AdminEmployee { get; set; }
        public string AdminStore { get; set; }
        public string BankName { get; set; }
        public string BankNo { get; set; }
        public string Birthday { get; set; }
        public string CashBillNumber { get; set; }
        public string City { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public CommissionManager CommissionManager { get; set; }
        public CustomerPolicy CustomerPolicy { get; set; }
        public string Customer_CODE { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string DMCHK { get; set; }
        public string DiscountLimit { get; set; }
        public string DiscountPOS { get; set; }
        public string DiscountType { get; set; }
        public string DisplayCode { get; set; }
        public string DisplayName { get; set; }
        public string EmployeeLevel { get; set; }
        public string EmployeeLevelName { get; set; }
        public string Employee_CODE { get; set; }
        public string Fax { get; set; }
        public string FirstName { get; set; }
        public string HIDE { get; set; }
        public string HolidayPayType { get; set; }
        public string HolidayPayTypeName { get; set; }
        public string IDNO { get; set; }
        public string JoinDate { get; set; }
        public string LastName { get; set; }
        public string LinkCode { get; set; }
        public EmployeeLogin Login { get; set; }
        public string MAILCHK { get; set; }
        public string Mail { get; set; }
        public string MiddleName { get; set; }
        public string Mobile { get; set; }
        public string MoonSolar { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public POSWorkDisplay POSWorkDisplay { get; set; }
        public string PayBasic { get; set; }
        public string PayType { get; set; }
        public string PayTypeName { get; set; }
        public string Phone { get; set; }
        public string PublicCHK { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string ResignDate { get; set; }
        public string RoleID { get; set; }
        public string RoleName { get; set; }
        public RolePolicy RolePolicy { get; set; }
        public E_RowState RowState { get; set; }
        public string SMSCHK { get; set; }
        public string SNO { get; set; }
        public string State { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string TaxApply { get; set; }
        public string TaxID { get; set; }
        public string Type { get; set; }
        public string UseLanguage { get; set; }
        public string UseLanguageField { get; set; }
        public string UseLanguageName { get; set; }
        public string UserGroup { get; set; }
        public string WorkDisplayLocation { get; set; }
        public string ZIP { get; set; }
    }
}
