/*
 * Describes one field definition under a BASH header code: its name, language id, data type and
 * length, all held as strings, plus registration data and a row state.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BASF Value Object
    /// </summary>
    public class BASF
    {
        public string BASF_NO { get; set; }
        public string BASH_CODE { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string DataLength { get; set; }
        public string DataType { get; set; }
        public string Field_LangID { get; set; }
        public string Field_Name { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
    }
}
