/*
 * Holds one level of a style's category bracket. Its integer Level and SNO sit next to a dimension
 * code and name and three section strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// StyleCategoryBracket Value Object
    /// </summary>
    public class StyleCategoryBracket
    {
        public string BarcodeSection { get; set; }
        public object CommandParameter { get; set; }
        public string DimensionCode { get; set; }
        public string DimensionName { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// Level and SNO are int, so a new bracket starts at 0 for both, and nothing here checks
        /// that they are unique.
        /// </summary>
        public int Level { get; set; }
        public string NameSection { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public int SNO { get; set; }
        public string StandardSection { get; set; }
        /// <summary>
        /// StyleCode is the same field that StyleItem declares, and StyleItem keeps its brackets in
        /// StyleCategoryBracketList.
        /// </summary>
        public string StyleCode { get; set; }
    }
}
