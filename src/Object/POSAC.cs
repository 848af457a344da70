/*
 * Holds one POSAC row as settable properties with no logic, and POSH keeps these rows in
 * POSACList, which its constructor creates empty. Nearly every value is a string, including
 * Amount, PayAmount, Tax, TipAmount and CashBackAmout, so they must be parsed before arithmetic.
 * SNO is an int and RowState an E_RowState.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSAC Value Object
    /// </summary>
    public class POSAC
    {
        public string ACCOUNT_CODE { get; set; }
        public string AID { get; set; }
        public string ARC { get; set; }
        public string Amount { get; set; }
        public string AppAmount { get; set; }
        public string AppDate { get; set; }
        public string AppType { get; set; }
        public string ApplicationLabel { get; set; }
        public string ApplyCurrencyRate { get; set; }
        public string Appno { get; set; }
        public string AvsResponse { get; set; }
        public string BillType { get; set; }
        public string CVM { get; set; }
        /// <summary>
        /// CancelCHK and Cancel_SNO are stored as separate strings. Nothing here ties Cancel_SNO to
        /// any SNO, so keeping them consistent is up to the caller.
        /// </summary>
        public string CancelCHK { get; set; }
        public string Cancel_SNO { get; set; }
        public string CardCompanyCode { get; set; }
        public string CardCompanyName { get; set; }
        public string CardCompanyNo { get; set; }
        public string CardCustomerName { get; set; }
        public string CardName { get; set; }
        public string CardSwipeMethod { get; set; }
        public string CardTransactionID { get; set; }
        /// <summary>
        /// CashBackAmout keeps this spelling as its public name, so a rename changes the member
        /// every caller refers to.
        /// </summary>
        public string CashBackAmout { get; set; }
        /// <summary>
        /// CommandParameter is object here but a CommandParameter type in POSAcount, so a value
        /// cannot move from this property to that one without a cast.
        /// </summary>
        public object CommandParameter { get; set; }
        public string CurrencyAmount { get; set; }
        public string CurrencyBAS { get; set; }
        public string EmployeeName { get; set; }
        public string ExpDate { get; set; }
        public string HDATE { get; set; }
        public string HDATE1 { get; set; }
        public string HNO { get; set; }
        public string IAD { get; set; }
        public string IDNo { get; set; }
        public string IDType { get; set; }
        public string IN_CODE { get; set; }
        public string IN_Name { get; set; }
        public string IPAddress { get; set; }
        public string InMM { get; set; }
        public string IsPaid { get; set; }
        public string Memo { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string PayAmount { get; set; }
        public string PaymentType { get; set; }
        public string ProcessorCode { get; set; }
        public string Recall_End { get; set; }
        public string RefNum { get; set; }
        /// <summary>
        /// ReqXML and RespXML are plain strings. Nothing here parses or validates them, so they
        /// hold whatever text the caller stored, null included.
        /// </summary>
        public string ReqXML { get; set; }
        public string RespTimestamp { get; set; }
        public string RespXML { get; set; }
        public string ResultCode { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SNO is an int here, but POSDiscount and POSDSET keep SNO as a string, so comparing them
        /// needs a conversion such as SNO.ToString().
        /// </summary>
        public int SNO { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string TSI { get; set; }
        public string TVR { get; set; }
        public string Tax { get; set; }
        public string TenderType { get; set; }
        public string TerminalID { get; set; }
        public string TipAmount { get; set; }
        public string TipEmployee { get; set; }
        public string TranType { get; set; }
    }
}
