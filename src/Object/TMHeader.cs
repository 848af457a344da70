/*
 * Holds a header record made of dates, numbers, state codes and two party blocks, plus two detail
 * lists. The P-prefixed and R-prefixed fields form parallel blocks with name, address, CEO name,
 * account number, business status and item, and three M fields; only the R block has a customer
 * code. POSDList holds POSD rows, and TMItemList holds TMItem rows, which carry their own HNumber.
 * Amount, Tax and Total are strings, so any arithmetic on them needs a conversion first.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TMHeader Value Object
    /// </summary>
    public class TMHeader
    {
        public TMHeader()
        {
            // Both lists start empty so a new header can take lines at once. The setters can still
            // replace them, including with null.
            POSDList = new List<POSD>();
            TMItemList = new List<TMItem>();
        }

        public string Amount { get; set; }
        public object CommandParameter { get; set; }
        public string DMCK { get; set; }
        public string EDI_Code { get; set; }
        public string EDI_Date { get; set; }
        public string EDI_Employee { get; set; }
        public string EDI_EmployeeName { get; set; }
        public string EDI_State { get; set; }
        /// <summary>
        /// Several fields come in code and Name pairs, such as EDI_YN, HType, EDI_Employee and
        /// Reg_Employee. The Name field holds display text that this class never derives from the
        /// code.
        /// </summary>
        public string EDI_YN { get; set; }
        public string EDI_YNName { get; set; }
        /// <summary>
        /// HDate and HDateFormat are separate strings, and nothing here keeps them in step.
        /// </summary>
        public string HDate { get; set; }
        public string HDateFormat { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string HNumber { get; set; }
        public string HType { get; set; }
        public string HTypeName { get; set; }
        public string PAccountNo { get; set; }
        public string PAddress { get; set; }
        public string PBusinessItem { get; set; }
        public string PBusinessStatus { get; set; }
        public string PCEOName { get; set; }
        public string PM1 { get; set; }
        public string PM2 { get; set; }
        public string PM3 { get; set; }
        public string PName { get; set; }
        public List<POSD> POSDList { get; set; }
        public string ProcessType { get; set; }
        public string RAccountNo { get; set; }
        public string RAddress { get; set; }
        public string RBusinessItem { get; set; }
        public string RBusinessStatus { get; set; }
        public string RCEOName { get; set; }
        public string RCustomer_CODE { get; set; }
        public string RM1 { get; set; }
        public string RM2 { get; set; }
        public string RM3 { get; set; }
        public string RName { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public string SC { get; set; }
        public string SINGO_Q { get; set; }
        public string SINGO_Y { get; set; }
        public string SaleDate { get; set; }
        public string Store_Code { get; set; }
        public List<TMItem> TMItemList { get; set; }
        public string Tax { get; set; }
        public string TaxCHK { get; set; }
        public string Total { get; set; }
    }
}
