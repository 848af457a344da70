/*
 * Holds one expense entry with account, amount, POS and registration fields. All are strings
 * except CommandParameter and RowState.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Expense Value Object
    /// </summary>
    public class Expense
    {
        public string ACCOUNT_CODE { get; set; }
        public string ACCOUNT_NAME { get; set; }
        /// <summary>
        /// Held as text, so summing expenses needs parsing first.
        /// </summary>
        public string Amount { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string Note { get; set; }
        public string POS_CODE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public string Store_CODE { get; set; }
        /// <summary>
        /// Stored apart from HDATE; nothing here keeps the two in step.
        /// </summary>
        public string YYYYMM { get; set; }
    }
}
