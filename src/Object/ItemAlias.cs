/*
 * Holds one item alias record as settable properties with no behaviour; every field except
 * CommandParameter and RowState is a string, so nothing is parsed or checked here.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemAlias Value Object
    /// </summary>
    public class ItemAlias
    {
        public string AliasCode { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Item_CODE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SerialNo { get; set; }
    }
}
