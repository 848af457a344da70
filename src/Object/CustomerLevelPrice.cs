using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CustomerLevelPrice Value Object
    /// </summary>
    public class CustomerLevelPrice
    {
        public string Barcode { get; set; }
        public object CommandParameter { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string InPrice { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryName { get; set; }
        public string Level0 { get; set; }
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public string Level3 { get; set; }
        public string Level4 { get; set; }
        public string Level5 { get; set; }
        public string Level6 { get; set; }
        public string Level7 { get; set; }
        public string Level8 { get; set; }
        public string Level9 { get; set; }
        public string MSRP { get; set; }
        public string OutPrice { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SetLockerHDetails { get; set; }
        public string Standard { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }
    }
}
