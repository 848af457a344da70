/*
 * Holds one role-to-menu entry, which pairs RoleID with MenuID and a UseLevel string. RolePolicy
 * gathers these entries in its RoleMenuControlList.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// RoleMenuControl Value Object
    /// </summary>
    public class RoleMenuControl
    {
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string MenuID { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string RoleID { get; set; }
        public E_RowState RowState { get; set; }
        public string UseLevel { get; set; }
    }
}
