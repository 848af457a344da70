/*
 * Holds one detail row of a base code table: a two-part code, a display name, twenty free-text
 * field slots and registration data, with no behaviour of its own. BasInfo keeps these rows in a
 * list and looks them up by the joined code.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BASD Value Object
    /// </summary>
    public class BASD
    {
        /// <summary>
        /// BasInfo matches rows on BASH_CODE + BASD_CODE joined as text, so the split point is not
        /// checked: "A02" with "07" gives the same key as "A0" with "207".
        /// </summary>
        public string BASD_CODE { get; set; }
        public string BASH_CODE { get; set; }
        public string BAS_CODE { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string Field1 { get; set; }
        public string Field10 { get; set; }
        public string Field11 { get; set; }
        public string Field12 { get; set; }
        public string Field13 { get; set; }
        public string Field14 { get; set; }
        public string Field15 { get; set; }
        public string Field16 { get; set; }
        public string Field17 { get; set; }
        public string Field18 { get; set; }
        public string Field19 { get; set; }
        public string Field2 { get; set; }
        public string Field20 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// The BasInfo indexer returns this value, or an empty string when it is null or no row
        /// matches.
        /// </summary>
        public string Name { get; set; }
        public string Name_basd { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
    }
}
