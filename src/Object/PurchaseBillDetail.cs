/*
 * Holds one line of a purchase bill, an entry in PurchaseBill.PurchaseBillDetailList, with item,
 * quantity, price, discount, tax, serial and batch or expiry data. The constructor creates Batches
 * and SerialItemTransactionList empty. SerialItemList is left null until assigned, so code reading
 * it must check for null first.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PurchaseBillDetail Value Object
    /// </summary>
    public class PurchaseBillDetail
    {
        public PurchaseBillDetail()
        {
            Batches = new List<BatchExpiry>();
            SerialItemTransactionList = new List<SerialItemTransaction>();
        }

        public string Amount { get; set; }
        public string Available { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// BatchNo is an int that reads 0 when unset. It is separate from the Batches list and the
        /// batchDetails string, and nothing here keeps the three consistent.
        /// </summary>
        public int BatchNo { get; set; }
        public List<BatchExpiry> Batches { get; set; }
        public string BillNumber { get; set; }
        public object CommandParameter { get; set; }
        public string Committed { get; set; }
        public string CostEach { get; set; }
        public string CustomerName { get; set; }
        public string DCGubun { get; set; }
        public string DCValue { get; set; }
        public bool ExpiryAddReceiving { get; set; }
        /// <summary>
        /// ExpiryDate and ProductionDate are nullable and stay null when not set. FORMAT_HDATE is a
        /// plain DateTime that reads DateTime.MinValue instead.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }
        public DateTime FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string INO { get; set; }
        public string InQty { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Item_CODE { get; set; }
        public string LastHDATE { get; set; }
        public string MemberQty { get; set; }
        public string NettAmount { get; set; }
        public string Note { get; set; }
        public string OrderInQty { get; set; }
        public string OrderQuantity { get; set; }
        public string OutPrice { get; set; }
        public string POINO { get; set; }
        public string Price { get; set; }
        public DateTime? ProductionDate { get; set; }
        public string Rate { get; set; }
        public E_RowState RowState { get; set; }
        public List<SerialItem> SerialItemList { get; set; }
        public List<SerialItemTransaction> SerialItemTransactionList { get; set; }
        public string SerialMultiSection { get; set; }
        public string Standard { get; set; }
        public string Status { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string TaxSalesH_CODE { get; set; }
        public string UnitCodeName { get; set; }
        public string Warehouse_CODE { get; set; }
        public string batchDetails { get; set; }
    }
}
