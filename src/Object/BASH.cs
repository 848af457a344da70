/*
 * Holds the header of a base code group: code, type, title and description with their language
 * ids, and lists of its detail rows (BASD) and field definitions (BASF).
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BASH Value Object
    /// </summary>
    public class BASH
    {
        public string AddSection { get; set; }
        public string BASH_CODE { get; set; }
        public string CmdParamID { get; set; }
        public string CodeType { get; set; }
        public object CommandParameter { get; set; }
        public string Description_LangID { get; set; }
        public string Description_Name { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Title_LangID { get; set; }
        public string Title_Name { get; set; }
        /// <summary>
        /// Neither list is created here, so both are null until a caller assigns them.
        /// </summary>
        public List<BASD> m_ListBasD { get; set; }
        public List<BASF> m_ListBasF { get; set; }
    }
}
