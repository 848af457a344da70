/*
 * Describes one POS unit with its store, warehouse and network identity, a list of attached
 * POSDevice entries, search strings and generic spare fields. The constructor creates an empty
 * POSDeviceList so callers can add devices without a null check, but the public setter still
 * allows replacing it, including with null.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSUnit Value Object
    /// </summary>
    public class POSUnit
    {
        public POSUnit()
        {
            POSDeviceList = new List<POSDevice>();
        }

        public bool Bool1 { get; set; }
        public bool ClearInfo { get; set; }
        public object CommandParameter { get; set; }
        public string CustomerSearch { get; set; }
        /// <summary>
        /// DateTime1 and DateTime2 are strings, not DateTime values; Bool1 and ClearInfo are the
        /// only bools and default to false.
        /// </summary>
        public string DateTime1 { get; set; }
        public string DateTime2 { get; set; }
        public string ExtraFieldsContent { get; set; }
        public string HIDE { get; set; }
        public string IPAddress { get; set; }
        public string MacAddress { get; set; }
        public string MacAddressChange { get; set; }
        public List<POSDevice> POSDeviceList { get; set; }
        public string POSName { get; set; }
        public string POSSearch { get; set; }
        public string POSUseCheck { get; set; }
        public string POS_CODE { get; set; }
        public string ProductKey { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string String1_250 { get; set; }
        public string String1_4000 { get; set; }
        public string String2_250 { get; set; }
        public string String2_4000 { get; set; }
        public string String3_250 { get; set; }
        public string String3_4000 { get; set; }
        /// <summary>
        /// WareHouse is an object held apart from the WareHouseName and Warehouse_CODE strings, and
        /// nothing here keeps them in step. WareHouse is null until assigned.
        /// </summary>
        public WareHouse WareHouse { get; set; }
        public string WareHouseName { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
