/*
 * Holds one item row with its large, middle and small category codes and their names, as plain
 * string properties without logic; unlike most neighbouring objects it has no CommandParameter,
 * HIDE or registration fields.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemCategoryMove Value Object
    /// </summary>
    public class ItemCategoryMove
    {
        public string Barcode { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string ItemGroup { get; set; }
        public string ItemGroupName { get; set; }
        public string ItemName { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>
        /// Each category level pairs a code with a Name property; the two are set separately and
        /// nothing keeps them consistent.
        /// </summary>
        public string LargeCategory { get; set; }
        public string LargeCategoryName { get; set; }
        public string MiddleCategory { get; set; }
        public string MiddleCategoryName { get; set; }
        public E_RowState RowState { get; set; }
        public string SmallCategory { get; set; }
        public string SmallCategoryName { get; set; }
        public string Standard { get; set; }
        public string UnitName { get; set; }
    }
}
