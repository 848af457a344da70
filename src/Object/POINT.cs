/*
 * Holds one point record as string properties plus an object-typed CommandParameter and an
 * E_RowState. It has no logic, and nothing gets a default beyond null.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POINT Value Object
    /// </summary>
    public class POINT
    {
        public string Address { get; set; }
        public string BillSection { get; set; }
        public object CommandParameter { get; set; }
        public string CreateCHK { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        /// <summary>
        /// UpPoint and DownPoint are strings, so any sum or difference of them must parse them
        /// first. A null or non-numeric value would make a plain parse fail.
        /// </summary>
        public string DownPoint { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// FormatHDATE is kept as a string next to HDATE, not as a DateTime, so date arithmetic
        /// needs it parsed.
        /// </summary>
        public string FormatHDATE { get; set; }
        public string HDATE { get; set; }
        public string LINK_ID { get; set; }
        public string Note { get; set; }
        public string Phone { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string StoreName { get; set; }
        public string UpPoint { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
    }
}
