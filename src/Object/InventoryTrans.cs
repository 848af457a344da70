/*
 * Holds a header with current, after and target store and warehouse fields and a list of
 * InventoryTransDetail lines. It has no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryTrans Value Object
    /// </summary>
    public class InventoryTrans
    {
        /// <summary>
        /// The After, Current and Target names sit beside Store_CODE and Warehouse_CODE; nothing
        /// here checks whether they differ or match.
        /// </summary>
        public string AfterStoreName { get; set; }
        public string AfterStore_CODE { get; set; }
        public string AfterWareHouseName { get; set; }
        public string AfterWarehouse_CODE { get; set; }
        public string ApplyQty { get; set; }
        public string BarcodePrint { get; set; }
        public string BillSection { get; set; }
        public object CommandParameter { get; set; }
        public string CurrentStoreCode { get; set; }
        public string CurrentStoreName { get; set; }
        public string DeliveryDate { get; set; }
        public string Dispose { get; set; }
        public string EmployeeName { get; set; }
        public string FormatHDATE { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        /// <summary>
        /// There is no constructor, so this list is null on a new instance, unlike the serial list
        /// that InventoryTransDetail creates. Callers must assign it before adding lines.
        /// </summary>
        public List<InventoryTransDetail> InventoryTransDetailList { get; set; }
        /// <summary>
        /// Text kept apart from the list, so it does not follow InventoryTransDetailList.Count.
        /// </summary>
        public string ItemCount { get; set; }
        public string ItemDescription { get; set; }
        public string ItemName { get; set; }
        public string Note { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonName { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string State { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string TargetStoreName { get; set; }
        public string TargetWareHouseName { get; set; }
        public string WareHouseName { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
