/*
 * Holds one item commission setting per item and store as plain properties. ExtraAmount,
 * FixAmount, MaxAmount, ProfitRate and SaleRate are strings, so callers must convert them before
 * any arithmetic; no conversion, range check or comparison against MaxAmount happens here.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemCommission Value Object
    /// </summary>
    public class ItemCommission
    {
        public object CommandParameter { get; set; }
        public string EmployeeName { get; set; }
        public string ExtraAmount { get; set; }
        public string FixAmount { get; set; }
        public string HIDE { get; set; }
        public string ItemName { get; set; }
        public string Item_CODE { get; set; }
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
