/*
 * Holds one device setting row as string properties plus an object CommandParameter and RowState,
 * with no logic. Switches such as DemoMode, ForceDup, LogSwitch and SignCapture are strings, not
 * bools, so tests on them compare text. Port, TCPPort and Timeout are strings too and must be
 * parsed before use as numbers, where null or non-numeric text fails a plain int.Parse.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSDevice Value Object
    /// </summary>
    public class POSDevice
    {
        /// <summary>기기 구분 (SettingType) 코드</summary>
        public struct UnitCodeSettingType
        {
        }

        public string CommType { get; set; }
        public object CommandParameter { get; set; }
        public string DemoMode { get; set; }
        public string DeviceName { get; set; }
        public string ForceDup { get; set; }
        public string HIDE { get; set; }
        public string IPAddr { get; set; }
        public string IsSupportMultiPage { get; set; }
        public string LogLevel { get; set; }
        public string LogSwitch { get; set; }
        public string MerchantID { get; set; }
        public string ModelCode { get; set; }
        public string ModelName { get; set; }
        public string POS_CODE { get; set; }
        public string Port { get; set; }
        public string PortProperty { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SettingType is plain text, and no code here checks it against a fixed set of codes.
        /// </summary>
        public string SettingType { get; set; }
        public string SignCapture { get; set; }
        public string Store_CODE { get; set; }
        /// <summary>
        /// String1 through String6 are six free text slots, and no format is fixed for them here.
        /// </summary>
        public string String1 { get; set; }
        public string String2 { get; set; }
        public string String3 { get; set; }
        public string String4 { get; set; }
        public string String5 { get; set; }
        public string String6 { get; set; }
        public string TCPPort { get; set; }
        public string TermID { get; set; }
        public string Timeout { get; set; }
    }
}
