/*
 * Holds one log row recording a price or quantity change for an item at a store and POS, keeping
 * original and modified values side by side.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// LOGMODIFY Value Object
    /// </summary>
    public class LOGMODIFY
    {
        public string BatchNumber { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>
        /// Original and modified price and quantity are all strings, so any difference must be
        /// computed by callers after conversion; nothing here compares them.
        /// </summary>
        public string ModifyPrice { get; set; }
        public string ModifyQuantity { get; set; }
        public string OriginalPrice { get; set; }
        public string OriginalQuantity { get; set; }
        public string POS_CODE { get; set; }
        public string ProcessType { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public string Store_CODE { get; set; }
    }
}
