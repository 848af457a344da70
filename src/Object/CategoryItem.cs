/*
 * Holds one category item: its code and name, a HIDE flag and registration employee and date, all
 * strings, plus a row state and an untyped command parameter.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CategoryItem Value Object
    /// </summary>
    public class CategoryItem
    {
        public string CategoryItemName { get; set; }
        public string CategoryItem_CODE { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
    }
}
