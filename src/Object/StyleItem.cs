/*
 * Holds a style with its code, name and memo, and the category brackets it is built from.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// StyleItem Value Object
    /// </summary>
    public class StyleItem
    {
        /// <summary>
        /// The constructor creates StyleCategoryBracketList so that brackets can be added right
        /// away. It does not check that each bracket's StyleCode matches this style.
        /// </summary>
        public StyleItem()
        {
            StyleCategoryBracketList = new List<StyleCategoryBracket>();
        }

        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Memo { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public List<StyleCategoryBracket> StyleCategoryBracketList { get; set; }
        public string StyleCode { get; set; }
        public string StyleName { get; set; }
    }
}
