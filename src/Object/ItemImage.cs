/*
 * Holds one item's image bytes with its registration data; no constructor fills Image, so it stays
 * null until a caller assigns the byte array.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemImage Value Object
    /// </summary>
    public class ItemImage
    {
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public byte[] Image { get; set; }
        public string Item_CODE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
    }
}
