/*
 * Holds the values that POSAcount carries in its POSCheckAccount property, with no logic.
 * ExpirationDate, IssueDate and PaymentDate are non-nullable DateTime, so an unset date reads as
 * DateTime.MinValue and cannot be told apart from a stored minimum date. HDATE stays a string.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSCheckAccount Value Object
    /// </summary>
    public class POSCheckAccount
    {
        public string ACCOUNTName { get; set; }
        public string ACCOUNT_CODE { get; set; }
        public string Arguments { get; set; }
        public object CommandParameter { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string IssueBank { get; set; }
        public DateTime IssueDate { get; set; }
        public string IssueName { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public DateTime PaymentDate { get; set; }
        public string PaymentPlace { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
    }
}
