/*
 * Holds one zip-code row: ZIP, SEQ, the address parts SIDO, GUGUN, DONG, RI and BUNJI, delivery
 * fee and charge employee, registration data and HIDE, all as strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ZipCode Value Object
    /// </summary>
    public class ZipCode
    {
        public string BUNJI { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string DONG { get; set; }
        public string Delivery_EMPCharge { get; set; }
        public string Delivery_Fee { get; set; }
        public string GUGUN { get; set; }
        public string HIDE { get; set; }
        public string RI { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        /// <summary>
        /// RowState and the untyped CommandParameter are the only members that are not strings, and
        /// nothing in this class sets them.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string SEQ { get; set; }
        public string SIDO { get; set; }
        public string ZIP { get; set; }
    }
}
