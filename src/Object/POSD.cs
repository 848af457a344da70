using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSD Value Object
    /// </summary>
    public class POSD
    {
        /// <summary>판매 줄의 종류: 상품, 상품권, 외상 입금, 예수금 입금, 예수금 사용</summary>
        public enum E_ItemKind { Item, Voucher, ReceiveCredit, AccountRec, StoreCreditPayment }

        public POSD()
        {
            POSD_SUB = new POSD_SUB();
        }

        public decimal AvgCost { get; set; }
        public string BillType { get; set; }
        public decimal Cost { get; set; }
        public decimal DefaultPrice { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public Item Item { get; set; }
        public E_ItemKind ItemKind { get; set; }
        public string ItemType { get; set; }
        public string Item_CODE { get; set; }
        public decimal LastBuyingPrice { get; set; }
        public string Memo { get; set; }
        public string POSD_LOCK { get; set; }
        public string POSD_Reserv { get; set; }
        public POSD_SUB POSD_SUB { get; set; }
        public string POS_CODE { get; set; }
        public string Quantity { get; set; }
        public E_RowState RowState { get; set; }
        public int SNO { get; set; }
        public decimal SalesFullPrice { get; set; }
        public decimal SalesPrice { get; set; }
        public decimal StandardCost { get; set; }
        public string Store_CODE { get; set; }
        public string StyleItemCode { get; set; }
        public string TaxName { get; set; }
        public string TaxRate { get; set; }
        public string TaxSalesH_CODE { get; set; }
    }
}
