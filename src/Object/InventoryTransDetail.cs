/*
 * Holds one line with item, quantity, cost and price fields, source and after locations, and that
 * line's serial-item transactions. It has no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryTransDetail Value Object
    /// </summary>
    public class InventoryTransDetail
    {
        /// <summary>
        /// Creates an empty serial list so callers can add entries at once. The setter still allows
        /// replacing it, including with null.
        /// </summary>
        public InventoryTransDetail()
        {
            SerialItemTransactionList = new List<SerialItemTransaction>();
        }

        public string AfterStoreName { get; set; }
        public string AfterStore_CODE { get; set; }
        public string AfterWareHouseName { get; set; }
        public string AfterWarehouse_CODE { get; set; }
        public string ApplyQty { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// An int, while the quantity and price fields around it are strings.
        /// </summary>
        public int BatchNo { get; set; }
        public string BillNumber { get; set; }
        public string BillSection { get; set; }
        public string CheckInventory { get; set; }
        public object CommandParameter { get; set; }
        public string Cost { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        /// <summary>
        /// Defaults to false. Item declares its own lowercase expiryAddReceiving; the two are
        /// separate properties on separate types.
        /// </summary>
        public bool ExpiryAddReceiving { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string IOType { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Item_CODE { get; set; }
        public string MemberQty { get; set; }
        public string Note { get; set; }
        public string OutPrice { get; set; }
        public string QtyCheck { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public List<SerialItemTransaction> SerialItemTransactionList { get; set; }
        public string SerialMultiSection { get; set; }
        public string Standard { get; set; }
        public string State { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string SystemInventory { get; set; }
        /// <summary>
        /// The one decimal money value here. It starts at 0 and is stored, not computed from
        /// TotalQTY, Cost or OutPrice.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public string TotalQTY { get; set; }
        public string UnitName { get; set; }
        public string WarehouseName { get; set; }
        public string Warehouse_CODE { get; set; }
        /// <summary>
        /// A lowercase name holding plain text; any structure inside it is up to the code that
        /// fills it.
        /// </summary>
        public string batchDetails { get; set; }
    }
}
