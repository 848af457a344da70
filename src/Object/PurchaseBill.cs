/*
 * Holds a purchase bill header with customer, warehouse, currency and totals, plus a list of
 * PurchaseBillDetail lines that the constructor creates empty. Several money values appear twice,
 * as a string and as a decimal: Amount, CurrencyAmt, ShipCost, Tax and TotalAmount. Each pair is
 * two independent auto-properties, so setting one never updates the other, and the code that fills
 * the object must set both. The decimals read 0 when left unset.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PurchaseBill Value Object
    /// </summary>
    public class PurchaseBill
    {
        /// <summary>
        /// UnitCodeStatus passes itself as the type argument to UnitCode. Status and StatusName
        /// remain ordinary string properties that this nested class does not touch.
        /// </summary>
        public class UnitCodeStatus : UnitCode<UnitCodeStatus> { }

        public PurchaseBill()
        {
            PurchaseBillDetailList = new List<PurchaseBillDetail>();
        }

        public string Amount { get; set; }
        public decimal Amountdecimal { get; set; }
        public string ApplyCurrencyRate { get; set; }
        public string Bill_Type { get; set; }
        public object CommandParameter { get; set; }
        public string CurrencyAmt { get; set; }
        public decimal CurrencyAmtdecimal { get; set; }
        public string CurrencyUnit { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerFax { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string Customer_CODE { get; set; }
        public string DeliveryDate { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// FORMAT_HDATE is a non-nullable DateTime beside the HDATE string, so when unset it reads
        /// DateTime.MinValue rather than null. That value cannot be told apart from a deliberate
        /// MinValue.
        /// </summary>
        public System.DateTime FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string InContractSection { get; set; }
        public string Inv_No { get; set; }
        public string Inv_date { get; set; }
        public string ItemCount { get; set; }
        public string ItemDescription { get; set; }
        public string ItemName { get; set; }
        public string Note { get; set; }
        public string PONumber { get; set; }
        public List<PurchaseBillDetail> PurchaseBillDetailList { get; set; }
        public string PurchaseOrderCustomerCODE { get; set; }
        public string PurchaseOrderStatus { get; set; }
        public string RefNo { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string ShipCost { get; set; }
        public decimal ShipCostdecimal { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public decimal Taxdecimal { get; set; }
        public string TotalAmount { get; set; }
        public decimal TotalAmountdecimal { get; set; }
        public string WarehouseName { get; set; }
        public string Warehouse_CODE { get; set; }
    }
}
