/*
 * Describes one substitute for an item. Item_CODE is the item replaced, SubItem holds the
 * substitute's code as a string, and SubItemObject can carry the loaded Item. It also keeps a
 * quantity and a unit name.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SubstitutesItem Value Object
    /// </summary>
    public class SubstitutesItem
    {
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Item_CODE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SubItem { get; set; }
        public Item SubItemObject { get; set; }
        public string SubQty { get; set; }
        public string SubUnitCodeName { get; set; }
    }
}
