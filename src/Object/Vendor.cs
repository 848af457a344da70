using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Vendor Value Object
    /// </summary>
    public class Vendor
    {
        public string AccountNo { get; set; }
        public string Address { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string AdminEmployee { get; set; }
        public string AdminStore { get; set; }
        public string BankName { get; set; }
        public string BankNo { get; set; }
        public string BusinessItem { get; set; }
        public string BusinessStatus { get; set; }
        public string CEOFirstName { get; set; }
        public string CEOLastName { get; set; }
        public string CEOMiddleName { get; set; }
        public string CEOName { get; set; }
        public string CashBillNumber { get; set; }
        public string City { get; set; }
        public object CommandParameter { get; set; }
        public CommissionManager CommissionManager { get; set; }
        public CustomerPolicy CustomerPolicy { get; set; }
        public CustomerSaleTotal CustomerSaleTotal { get; set; }
        public CustomerType CustomerType { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string DMCHK { get; set; }
        public string DeliveryCode { get; set; }
        public string DeliveryName { get; set; }
        public string DeliverySerialNo { get; set; }
        public string Fax { get; set; }
        public string HIDE { get; set; }
        public string IDNO { get; set; }
        public string InAmount { get; set; }
        public string InContractSection { get; set; }
        public string InContractSectionName { get; set; }
        public string LinkCode { get; set; }
        public string MAILCHK { get; set; }
        public string Mail { get; set; }
        public string Mobile { get; set; }
        public string Name { get; set; }
        public string NameAlias { get; set; }
        public string Note { get; set; }
        public string OutAmount { get; set; }
        public string Phone { get; set; }
        public string PublicCHK { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SMSCHK { get; set; }
        public string SNO { get; set; }
        public string State { get; set; }
        public string Status { get; set; }
        public string TaxApply { get; set; }
        public string TaxID { get; set; }
        public string Type { get; set; }
        public string UserGroup { get; set; }
        public string VendorManager { get; set; }
        public string VendorSection { get; set; }
        public string VendorSectionName { get; set; }
        public string Vendor_CODE { get; set; }
        public string ZIP { get; set; }
    }
}
