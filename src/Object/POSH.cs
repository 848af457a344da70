using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSH Value Object
    /// </summary>
    public class POSH
    {
        public POSH()
        {
            POSACList = new List<POSAC>();
            POSDList = new List<POSD>();
            POSTAXList = new List<POSTAX>();
        }

        public string AccountName { get; set; }
        public string Amount { get; set; }
        public string AmountTax { get; set; }
        public decimal AvgCost { get; set; }
        public string BackOfficePayment { get; set; }
        public string BatchNumber { get; set; }
        public string BillNumber { get; set; }
        public string BillType { get; set; }
        public string BillTypeName { get; set; }
        public string CashCHK { get; set; }
        public string ChangeAmount { get; set; }
        public string CheckBool { get; set; }
        public object CommandParameter { get; set; }
        public string CommissionAmount { get; set; }
        public string CreatePoint { get; set; }
        public string CreditAmount { get; set; }
        public Customer Customer { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string Deposit { get; set; }
        public string DiscountAmount { get; set; }
        public string FORMAT_HDATE { get; set; }
        public DateTime FormatHDATE { get; set; }
        public string Group_CODE { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string ItemAmount { get; set; }
        public string ItemCost { get; set; }
        public string LINK_ID { get; set; }
        public decimal LastBuyingPrice { get; set; }
        public List<object> LayawayList { get; set; }
        public string Mail { get; set; }
        public string MailChk { get; set; }
        public string MemberName { get; set; }
        public string Mobile { get; set; }
        public string NetSales { get; set; }
        public string Note { get; set; }
        public string OrderStatus { get; set; }
        public List<POSAC> POSACList { get; set; }
        public List<POSD> POSDList { get; set; }
        public List<POSH> POSHList { get; set; }
        public POSH_EINVOICE POSH_EINVOICE { get; set; }
        public string POSName { get; set; }
        public List<POSTAX> POSTAXList { get; set; }
        public string POS_CODE { get; set; }
        public string PaymentBank { get; set; }
        public string PaymentCard { get; set; }
        public string PaymentCardTotal { get; set; }
        public string PaymentCash { get; set; }
        public string PaymentCheck { get; set; }
        public string PaymentDebit { get; set; }
        public string PaymentEBT { get; set; }
        public string PaymentETC { get; set; }
        public string PaymentExtra { get; set; }
        public string PaymentGift { get; set; }
        public string PaymentHouseAcct { get; set; }
        public string PaymentOfflineCard { get; set; }
        public string PaymentPoint { get; set; }
        public string PaymentStoreCredit { get; set; }
        public string PhoneNumber { get; set; }
        public List<object> ReasonCodeTransactionList { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public string ReturnCHK { get; set; }
        public E_RowState RowState { get; set; }
        public SHIPINFOMATION SHIPINFOMATION { get; set; }
        public string SaleDate { get; set; }
        public string SaleDueDate { get; set; }
        public string SequenceNo { get; set; }
        public string ShipAmount { get; set; }
        public string ShipTax { get; set; }
        public decimal StandardCost { get; set; }
        public string Status { get; set; }
        public string StoreCreditPayment { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string StupidTerminalIdSeperatedByDash { get; set; }
        public string TMStatus { get; set; }
        public string Tax { get; set; }
        public string TaxCHK { get; set; }
        public string TaxLocationName { get; set; }
        public string TaxLocation_CODE { get; set; }
        public string TenderAmount { get; set; }
        public string Total { get; set; }
        public string TotalSales { get; set; }
        public string TotalShipAmount { get; set; }
        public string UnitCodeBillType { get; set; }
        public string VoucherAmount { get; set; }
        public DLVoucherEntry VoucherEntryList { get; set; }
    }
}
