/*
 * Holds one detail row of a WorkChange, keyed by store, POS, date and INO, for a BAS_CODE with its
 * name. It keeps a count and an amount beside an input count and an input amount, all as strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// WorkChangeD Value Object
    /// </summary>
    public class WorkChangeD
    {
        public string Amount { get; set; }
        public string BAS_CODE { get; set; }
        public string BasCodeName { get; set; }
        public object CommandParameter { get; set; }
        public string Count { get; set; }
        public string HDATE { get; set; }
        public string INO { get; set; }
        /// <summary>
        /// The input values are kept apart from Amount and Count, and nothing here compares them.
        /// </summary>
        public string InputAmount { get; set; }
        public string InputCount { get; set; }
        public string POS_CODE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
