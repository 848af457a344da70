/*
 * Holds one item message record and nests two code types for its kind and option. Both nested
 * classes only inherit UnitCode with themselves as the type argument and add no members, so each
 * gets its own distinct closed generic base type.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemMessage Value Object
    /// </summary>
    public class ItemMessage
    {
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string MessageCode { get; set; }
        public string MessageContent { get; set; }
        /// <summary>
        /// MessageKind, Opt and OptValue are plain strings beside their name fields; nothing in
        /// this class ties them to the nested code classes.
        /// </summary>
        public string MessageKind { get; set; }
        public string MessageKindName { get; set; }
        public string MessageName { get; set; }
        public string Opt { get; set; }
        public string OptName { get; set; }
        public string OptValue { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }

        /// <summary>메시지 종류 코드</summary>
        public class UnitCodeMessageKind : UnitCode<UnitCodeMessageKind>
        {
        }

        /// <summary>메시지 옵션 코드</summary>
        public class UnitCodeOpt : UnitCode<UnitCodeOpt>
        {
        }
    }
}
