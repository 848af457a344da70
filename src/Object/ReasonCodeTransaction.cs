/*
 * Records one use of a reason code against a document given by Store_CODE, POS_CODE, HDATE and HNO
 * strings. ReasonGroup and ReasonCode name the reason, and LINK_ID, a memo and a RowState complete
 * the row.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ReasonCodeTransaction Value Object
    /// </summary>
    public class ReasonCodeTransaction
    {
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string LINK_ID { get; set; }
        public string Memo { get; set; }
        public string POS_CODE { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonGroup { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
