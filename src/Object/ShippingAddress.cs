/*
 * Holds one shipping address of a customer, keyed in part by Customer_CODE and INO. It has contact
 * fields and a flag for the default entry.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ShippingAddress Value Object
    /// </summary>
    public class ShippingAddress
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CITY { get; set; }
        public string COUNTRY { get; set; }
        public string COUNTY { get; set; }
        public object CommandParameter { get; set; }
        public string Company { get; set; }
        public string Customer_CODE { get; set; }
        public string HIDE { get; set; }
        public string INO { get; set; }
        public string Mobile { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string STATE { get; set; }
        /// <summary>
        /// Every address part is a string. Nothing here checks STATE, ZIP or COUNTRY against each
        /// other.
        /// </summary>
        public string ZIP { get; set; }
        /// <summary>
        /// A plain bool, so it is false unless set. This class does not make sure that only one
        /// address of a customer has it set.
        /// </summary>
        public bool _DefaultValue { get; set; }
    }
}
