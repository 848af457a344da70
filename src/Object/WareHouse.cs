/*
 * Describes one warehouse of a store: its code, name, status, a BasicWareHouse value and
 * registration data. Every member is a string except RowState and CommandParameter.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// WareHouse Value Object
    /// </summary>
    public class WareHouse
    {
        public string BasicWareHouse { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Status { get; set; }
        public string Store_CODE { get; set; }
        public string WareHouseName { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
