/*
 * Holds a POS shortcut entry: code, name, class, section, memo, registration strings, a HIDE
 * string and a RowState. There is no constructor or logic, so every string starts null.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSShortCut Value Object
    /// </summary>
    public class POSShortCut
    {
        public string HIDE { get; set; }
        public string Memo { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string ShortCutClass { get; set; }
        public string ShortCutCode { get; set; }
        public string ShortCutName { get; set; }
        public string ShortCutSection { get; set; }
    }
}
