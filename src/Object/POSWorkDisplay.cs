/*
 * Holds one POS work-screen display entry: code, name, section, DisplayClass plus DisplayClass1 to
 * DisplayClass7, a user group with its name, and DisableUserEdit, IsScrollableMenu and HIDE, which
 * are strings rather than bools.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSWorkDisplay Value Object
    /// </summary>
    public class POSWorkDisplay
    {
        /// <summary>
        /// Unlike most sibling objects, CommandParameter is typed as
        /// Retail.DataAccess.CommandParameter instead of object, so only that type can be assigned.
        /// </summary>
        public Retail.DataAccess.CommandParameter CommandParameter { get; set; }
        public string DisableUserEdit { get; set; }
        public string DisplayClass { get; set; }
        public string DisplayClass1 { get; set; }
        public string DisplayClass2 { get; set; }
        public string DisplayClass3 { get; set; }
        public string DisplayClass4 { get; set; }
        public string DisplayClass5 { get; set; }
        public string DisplayClass6 { get; set; }
        public string DisplayClass7 { get; set; }
        public string DisplayCode { get; set; }
        public string DisplayName { get; set; }
        public string DisplaySection { get; set; }
        public string HIDE { get; set; }
        public string IsScrollableMenu { get; set; }
        public string Memo { get; set; }
        public E_RowState RowState { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
    }
}
