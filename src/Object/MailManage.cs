/*
 * Holds one mail record with recipient, title, body, attachment, fail count and store and POS
 * codes, all strings except CommandParameter and RowState.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// MailManage Value Object
    /// </summary>
    public class MailManage
    {
        public string AddFile { get; set; }
        public string Body { get; set; }
        public object CommandParameter { get; set; }
        /// <summary>
        /// FailCount is a string, so any counting or retry limit needs conversion outside this
        /// class.
        /// </summary>
        public string FailCount { get; set; }
        public string InsertDate { get; set; }
        public string LINK_ID { get; set; }
        public string Mail { get; set; }
        public string MemberName { get; set; }
        public string POS_CODE { get; set; }
        public string ProcessType { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SerialNo { get; set; }
        public string Store_CODE { get; set; }
        public string Title { get; set; }
    }
}
