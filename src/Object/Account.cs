/*
 * A plain property bag for one account row: every value except CommandParameter and RowState is a
 * string. Nothing is initialized, so a new instance starts with nulls and the default RowState.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Account Value Object
    /// </summary>
    public class Account
    {
        public string ACCOUNT_CODE { get; set; }
        public string AccountName { get; set; }
        public string CmdParamID { get; set; }
        /// <summary>
        /// Typed object, so whatever is stored here has to be cast back by the code that reads it.
        /// </summary>
        public object CommandParameter { get; set; }
        public string CustomerType { get; set; }
        public string FIXMM { get; set; }
        public string HIDE { get; set; }
        public string IsExpense { get; set; }
        public string Name { get; set; }
        public string POSUse { get; set; }
        public string REMA { get; set; }
        public string REMB { get; set; }
        public string REMC { get; set; }
        public string REMD { get; set; }
        public string REME { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string USECHK { get; set; }
    }
}
