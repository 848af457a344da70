/*
 * Holds one row of a vendor ledger. It carries customer and account details, a document date and
 * number, the item standard and unit, quantity, price, amount, tax and total, and purchase and
 * sales totals. Gubun, Desc1 to Desc3 and YYYYMM are plain strings whose content this class never
 * checks.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// VendorLedger Value Object
    /// </summary>
    public class VendorLedger
    {
        public string AccountName { get; set; }
        public string AccountNo { get; set; }
        public string Address { get; set; }
        public string Amount { get; set; }
        public string CEOName { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string Desc1 { get; set; }
        public string Desc2 { get; set; }
        public string Desc3 { get; set; }
        /// <summary>
        /// A DateTime copy of HDATE that is set separately. It stays DateTime.MinValue when nothing
        /// assigns it.
        /// </summary>
        public System.DateTime FORMAT_HDATE { get; set; }
        public string Fax { get; set; }
        public string Gubun { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string NOTE { get; set; }
        public string Phone { get; set; }
        public string Price { get; set; }
        public string PurchaseTotal { get; set; }
        public string Quantity { get; set; }
        public E_RowState RowState { get; set; }
        public string SalesTotal { get; set; }
        public string Standard { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string Total { get; set; }
        public string UnitCode { get; set; }
        public string YYYYMM { get; set; }
    }
}
