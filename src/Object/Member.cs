using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Member Value Object
    /// </summary>
    public class Member
    {
        public string AccountNo { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public CommissionManager CommissionManager { get; set; }
        public CustomerPolicy CustomerPolicy { get; set; }
        public CustomerSaleTotal CustomerSaleTotal { get; set; }
        public CustomerType CustomerType { get; set; }
        public string Customer_CODE { get; set; }
        public string Fax { get; set; }
        public string HIDE { get; set; }
        public string IDNO { get; set; }
        public string Member_CODE { get; set; }
        public string Mobile { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public string Phone { get; set; }
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }
        public List<ShippingAddress> ShippingAddressList { get; set; }
        public string UserGroup { get; set; }
        public string ZIP { get; set; }
    }
}
