/*
 * Describes a display location by store, warehouse and four location parts plus a combined string,
 * with no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DisplayLocation Value Object
    /// </summary>
    public class DisplayLocation
    {
        /// <summary>
        /// Typed as the data-access CommandParameter, where several sibling classes use plain
        /// object for the same property.
        /// </summary>
        public Retail.DataAccess.CommandParameter CommandParameter { get; set; }
        public string DisplayLocationCode { get; set; }
        public string HIDE { get; set; }
        public string Location1 { get; set; }
        public string Location2 { get; set; }
        public string Location3 { get; set; }
        public string Location4 { get; set; }
        /// <summary>
        /// Stored on its own; nothing here builds it from Location1 to Location4.
        /// </summary>
        public string LocationString { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string WarehouseName { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
