/*
 * Holds a short item record of codes, names, type and descriptions, all strings, without RowState
 * or CommandParameter, so it carries no save state of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemSimple Value Object
    /// </summary>
    public class ItemSimple
    {
        public string Barcode { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string HIDE { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string ManufactureName { get; set; }
        /// <summary>
        /// ParentsItemCode is a plain string pointing at another item's code; nothing here checks
        /// that the item exists or differs from Item_CODE.
        /// </summary>
        public string ParentsItemCode { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_EmployeeName { get; set; }
        public string Standard { get; set; }
    }
}
