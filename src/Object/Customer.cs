using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Customer Value Object
    /// </summary>
    public class Customer
    {
        /// <summary>고객 구분</summary>
        public class UnitCodeType : UnitCode<UnitCodeType> { }

        public string AccountNo { get; set; }
        public string Address { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string AdminEmployee { get; set; }
        public string AdminEmployeeName { get; set; }
        public string AdminStore { get; set; }
        public string AdminStoreName { get; set; }
        public decimal BalanceIn { get; set; }
        public decimal BalanceOut { get; set; }
        public decimal BalanceOutIn { get; set; }
        public string BankName { get; set; }
        public string BankNo { get; set; }
        public string CashBillNumber { get; set; }
        public string CheckBool { get; set; }
        public string City { get; set; }
        public object CommandParameter { get; set; }
        public CommissionManager CommissionManager { get; set; }
        public CustomerPolicy CustomerPolicy { get; set; }
        public List<CustomerPolicy> CustomerPolicyList { get; set; }
        public CustomerSaleTotal CustomerSaleTotal { get; set; }
        public string Customer_CODE { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string DMCHK { get; set; }
        public string EmployeeName { get; set; }
        public string Fax { get; set; }
        public string FirstName { get; set; }
        public string HIDE { get; set; }
        public string IDNO { get; set; }
        public string InContractSection { get; set; }
        public string LastName { get; set; }
        public string LinkCode { get; set; }
        public string MAILCHK { get; set; }
        public string Mail { get; set; }
        public string MiddleName { get; set; }
        public string Mobile { get; set; }
        public string Name { get; set; }
        public string Name2 { get; set; }
        public string NameAlias { get; set; }
        public string Note { get; set; }
        public List<POSAcount> POSAcountList { get; set; }
        public string Phone { get; set; }
        public string PublicCHK { get; set; }
        public string PublicCHKName { get; set; }
        public PurchaseSaleTotal PurchaseSaleTotal { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SMSCHK { get; set; }
        public string SNO { get; set; }
        public ShippingAddress ShippingAddress { get; set; }
        public string State { get; set; }
        public string Status { get; set; }
        public string TaxApply { get; set; }
        public string TaxID { get; set; }
        public string Type { get; set; }
        public string TypeName { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
        public string ZIP { get; set; }
    }
}
