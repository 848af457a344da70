/*
 * Links a voucher code to one target it applies to, naming that target by code and name. It also
 * carries item details such as barcode, descriptions, type, manufacturer, unit and standard, plus
 * the apply basis, apply price and registration data.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CouponApplyItem Value Object
    /// </summary>
    public class CouponApplyItem
    {
        public string ApplyBasic { get; set; }
        /// <summary>
        /// Each Name field sits beside its code and is filled separately; nothing here derives one
        /// from the other.
        /// </summary>
        public string ApplyBasicName { get; set; }
        public string ApplyPrice { get; set; }
        public string Barcode { get; set; }
        public object CommandParameter { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string EmployeeName { get; set; }
        public string ItemName { get; set; }
        public string ItemTargetSection { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Manufacture { get; set; }
        public string ManufactureName { get; set; }
        public string PriceType { get; set; }
        public string PriceTypeName { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string TargetCode { get; set; }
        public string TargetName { get; set; }
        public string UnitName { get; set; }
        public string Voucher_CODE { get; set; }
    }
}
