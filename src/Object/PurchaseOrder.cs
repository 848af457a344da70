/*
 * Holds a purchase order header with customer, store, currency and total strings, a list of
 * PurchaseOrderDetail lines and a PurchaseOrderExtend record. It derives from ValueObjectBase, so
 * that base class's members come with every instance.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PurchaseOrder Value Object
    /// </summary>
    public class PurchaseOrder : ValueObjectBase
    {
        public PurchaseOrder()
        {
            // The constructor creates PurchaseOrderExtend, so it is never null on a new order.
            // PurchaseOrderDetailList is not created here and stays null until assigned.
            PurchaseOrderExtend = new PurchaseOrderExtend();
        }

        public string Amount { get; set; }
        public string ApplyCurrencyRate { get; set; }
        public string CurrencyAmt { get; set; }
        public string CurrencyUnit { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string EmployeeName { get; set; }
        public string FORMATE_PurchaseDate { get; set; }
        /// <summary>
        /// FORMAT_HDATE and FORMATE_PurchaseDate are strings here, unlike the DateTime FORMAT_HDATE
        /// on PurchaseBill, so moving values between the two needs conversion.
        /// </summary>
        public string FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string InContractSection { get; set; }
        public string ItemCount { get; set; }
        public string ItemDescription { get; set; }
        public string ItemName { get; set; }
        public string Note { get; set; }
        public string PONumber { get; set; }
        public string PurchaseDate { get; set; }
        public List<PurchaseOrderDetail> PurchaseOrderDetailList { get; set; }
        public PurchaseOrderExtend PurchaseOrderExtend { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string ShipCost { get; set; }
        public string Status { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string TotalAmount { get; set; }
    }
}
