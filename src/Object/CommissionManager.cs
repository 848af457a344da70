/*
 * Holds commission settings for one customer in one store: fixed amount, maximum, profit rate and
 * sale rate as strings, with names, a manage section, HIDE flag and registration data.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CommissionManager Value Object
    /// </summary>
    public class CommissionManager
    {
        public object CommandParameter { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// Amounts and rates are text, so callers must parse them before any calculation.
        /// </summary>
        public string FixAmount { get; set; }
        public string HIDE { get; set; }
        public string ManageSection { get; set; }
        public string MaxAmount { get; set; }
        public string ProfitRate { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SaleRate { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
    }
}
