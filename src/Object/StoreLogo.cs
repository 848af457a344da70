/*
 * Holds a store's logo image as raw bytes, together with its store code and registration data.
 * Store refers to one of these through m_StoreLogo.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// StoreLogo Value Object
    /// </summary>
    public class StoreLogo
    {
        public object CommandParameter { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public byte[] StoreImage { get; set; }
        public string Store_CODE { get; set; }
    }
}
