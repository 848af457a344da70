/*
 * Holds one member of a set item. It pairs the set's Item_CODE with a MemberItem code, the
 * member's quantity, price and unit name, and up to three dimension codes, each with a name.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SetItem Value Object
    /// </summary>
    public class SetItem
    {
        public object CommandParameter { get; set; }
        public string DimensionCode1 { get; set; }
        public string DimensionCode1Name { get; set; }
        public string DimensionCode2 { get; set; }
        public string DimensionCode2Name { get; set; }
        public string DimensionCode3 { get; set; }
        public string DimensionCode3Name { get; set; }
        public string HIDE { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>
        /// MemberItem holds a code and MemberItemObject holds an Item. This class does not link the
        /// two, so a caller that changes one must update the other.
        /// </summary>
        public string MemberItem { get; set; }
        public Item MemberItemObject { get; set; }
        /// <summary>
        /// MemberPrice and MemberQty are strings, so working out a member's total needs a
        /// conversion.
        /// </summary>
        public string MemberPrice { get; set; }
        public string MemberQty { get; set; }
        public string MemberUnitCodeName { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
    }
}
