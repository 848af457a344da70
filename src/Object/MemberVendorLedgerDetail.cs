/*
 * Holds one detail row as settable properties with no logic or constructor. Each value starts at
 * its type default until a caller assigns it: null for the strings and for FORMAT_HDATE, and zero
 * for the decimals.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// MemberVendorLedgerDetail Value Object
    /// </summary>
    public class MemberVendorLedgerDetail
    {
        public decimal Amount { get; set; }
        public string BillType { get; set; }
        public string Customer_CODE { get; set; }
        public DateTime? FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>
        /// Amount, Tax and TotalAmount are decimals, but NotPayAmount and PayAmount are strings.
        /// Any sum across them needs the strings parsed first, and a null or non-numeric value
        /// fails a plain parse.
        /// </summary>
        public string NotPayAmount { get; set; }
        public string POS_CODE { get; set; }
        public string PayAmount { get; set; }
        public E_RowState RowState { get; set; }
        public string Section { get; set; }
        public string SectionName { get; set; }
        public string Store_CODE { get; set; }
        public decimal Tax { get; set; }
        public decimal TotalAmount { get; set; }
        public string UnitCODE { get; set; }
        public string YYYYMM { get; set; }
    }
}
