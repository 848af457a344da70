/*
 * Holds a quotation or order document: header strings, its PurchaseOrderDetail lines, a
 * PurchaseOrderExtend record, a Customer object and a list of POSD entries. The constructor
 * creates only PurchaseOrderExtend. PurchaseOrderDetailList, posdList and customer stay null until
 * assigned, so callers must check them before use.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// QuotationPurchaseOrder Value Object
    /// </summary>
    public class QuotationPurchaseOrder
    {
        public QuotationPurchaseOrder()
        {
            PurchaseOrderExtend = new PurchaseOrderExtend();
        }

        public string Amount { get; set; }
        public string ApplyCurrencyRate { get; set; }
        public string BillNumber { get; set; }
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string CurrencyAmt { get; set; }
        public string CurrencyUnit { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        /// <summary>
        /// DiscountAmount, NetAmount, Amount and TotalAmount are independent strings, and no member
        /// derives any one of them from the others.
        /// </summary>
        public string DiscountAmount { get; set; }
        public string EmployeeName { get; set; }
        public string FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string InvoiceNumber { get; set; }
        public string LINK_ID { get; set; }
        public string NetAmount { get; set; }
        public string Note { get; set; }
        public string OrderStatus { get; set; }
        public string PONumber { get; set; }
        public string PaymentReceiptNumber { get; set; }
        public string Pos_Code { get; set; }
        public string PurchaseDate { get; set; }
        public List<PurchaseOrderDetail> PurchaseOrderDetailList { get; set; }
        public PurchaseOrderExtend PurchaseOrderExtend { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SequenceNo { get; set; }
        public string ShipCost { get; set; }
        public string Status { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string TotalAmount { get; set; }
        /// <summary>
        /// customer is a full Customer object held apart from the Customer_CODE and CustomerName
        /// strings, and nothing here keeps them in step.
        /// </summary>
        public Customer customer { get; set; }
        public List<POSD> posdList { get; set; }
    }
}
