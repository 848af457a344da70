/*
 * Holds one entry of a voucher's activity. It keeps a process type with its display name, the
 * process, use and issue amounts and a Balance, the voucher and customer, the store and POS with
 * their names, and the document date and number. ExpiryDate1 and HDATE1 sit beside ExpiryDate and
 * HDATE as second strings, and this class fixes the format of neither.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// VoucherEntry Value Object
    /// </summary>
    public class VoucherEntry
    {
        /// <summary>처리 구분 (UnitCode&lt;UnitCodeProcessType&gt;.Name으로 이름을 얻는다)</summary>
        public class UnitCodeProcessType : UnitCode<UnitCodeProcessType> { }

        public string Balance { get; set; }
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string EmployeeName { get; set; }
        public string ExpiryDate { get; set; }
        public string ExpiryDate1 { get; set; }
        public string GiftCardType { get; set; }
        public string HDATE { get; set; }
        public string HDATE1 { get; set; }
        public string HNO { get; set; }
        public string IssueAmount { get; set; }
        public string LINK_ID { get; set; }
        public string Note { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string ProcessAmount { get; set; }
        /// <summary>
        /// ProcessType holds the stored code and ProcessTypeName the display text. This class never
        /// fills ProcessTypeName itself, so whoever builds the entry must set both.
        /// </summary>
        public string ProcessType { get; set; }
        public string ProcessTypeName { get; set; }
        public string Quantity { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string ReturnCHK { get; set; }
        public string ReturnCHKName { get; set; }
        public E_RowState RowState { get; set; }
        public string SerialNo { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string UseAmount { get; set; }
        public string VoucherType { get; set; }
        public string Voucher_CODE { get; set; }
    }
}
