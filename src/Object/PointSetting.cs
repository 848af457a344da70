/*
 * Holds one point setting for a member level and payment type, each with a display name. PointRate
 * and PointLevel are strings, so any numeric use needs parsing by the caller.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PointSetting Value Object
    /// </summary>
    public class PointSetting
    {
        public object CommandParameter { get; set; }
        public string EmployeeName { get; set; }
        public string HIDE { get; set; }
        public string MemberLevel { get; set; }
        public string MemberLevelName { get; set; }
        public string PaymentType { get; set; }
        public string PaymentTypeName { get; set; }
        public string PointLevel { get; set; }
        public string PointRate { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
    }
}
