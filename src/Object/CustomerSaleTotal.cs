/*
 * Holds totals for one customer: points and store credit (basic, accumulated, used, remaining),
 * deposit, credit amount, total amount and visit count as decimals, with contact and group data.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CustomerSaleTotal Value Object
    /// </summary>
    public class CustomerSaleTotal
    {
        public decimal AccumulatePoint { get; set; }
        public decimal AccumulateStoreCredit { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// BalanceStoreCredit is a string, unlike the decimal store credit fields around it.
        /// </summary>
        public string BalanceStoreCredit { get; set; }
        public decimal BasicPoint { get; set; }
        public decimal BasicStoreCredit { get; set; }
        public object CommandParameter { get; set; }
        public decimal CreditAmount { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public decimal Deposit { get; set; }
        public string LastVisitDate { get; set; }
        public string Phone { get; set; }
        public string Reg_Date { get; set; }
        /// <summary>
        /// Nothing here derives the remaining values from the basic, accumulated and used ones;
        /// callers set each one.
        /// </summary>
        public decimal RemainPoint { get; set; }
        public decimal RemainStoreCredit { get; set; }
        public E_RowState RowState { get; set; }
        public decimal TotalAmount { get; set; }
        public string Type { get; set; }
        public decimal UsePoint { get; set; }
        public decimal UseStoreCredit { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
        public decimal VisitCount { get; set; }
    }
}
