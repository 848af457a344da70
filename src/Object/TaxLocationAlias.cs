/*
 * Holds one alternative name, Arias, for a tax location, keyed by TaxLocation_CODE and INO. It
 * also keeps registration data, a row state and a command parameter.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TaxLocationAlias Value Object
    /// </summary>
    public class TaxLocationAlias
    {
        public string Arias { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string INO { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string TaxLocation_CODE { get; set; }
    }
}
