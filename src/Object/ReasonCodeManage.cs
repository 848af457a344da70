/*
 * Holds one reason code entry inside a code group, with a name for each, a CodeSerialNo string and
 * a HIDE string. The nested UnitCodeCodeGroup struct declares no members.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ReasonCodeManage Value Object
    /// </summary>
    public class ReasonCodeManage
    {
        /// <summary>사유 그룹 (CodeGroup) 코드</summary>
        public struct UnitCodeCodeGroup
        {
        }

        public string CodeGroup { get; set; }
        public string CodeGroupName { get; set; }
        public string CodeName { get; set; }
        public string CodeSerialNo { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string ReasonCode { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
    }
}
