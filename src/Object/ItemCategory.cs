/*
 * Holds one item category record as plain settable properties with no logic; the large, middle and
 * small levels each pair a text field with a matching SNO field, all strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemCategory Value Object
    /// </summary>
    public class ItemCategory
    {
        public string CategoryCode { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string LargeCategory { get; set; }
        public string LargeCategorySNO { get; set; }
        public string MiddleCategory { get; set; }
        public string MiddleCategorySNO { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        /// <summary>
        /// RowState is the only enum field and nothing here assigns it, so a new instance starts at
        /// the default value of E_RowState.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string SmallCategory { get; set; }
        public string SmallCategorySNO { get; set; }
        public string ViewSection { get; set; }
    }
}
