using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSD Value Object
    /// </summary>
    public class POSD
    {
        public POSD()
        {
            Item = new Item();
        }

        /// <summary>판매 줄의 종류: 일반 상품이 아닌 줄은 합계에 따로 모인다.</summary>
        public enum E_ItemKind { NORMAL, VOUCHER, STORECREDIT, ECREDIT }

        public string Amount { get; set; }
        public decimal AvgCost { get; set; }
        public string BillType { get; set; }
        public string Cost { get; set; }
        public string DefaultPrice { get; set; }
        public string DiscountAmount { get; set; }
        public string DiscountBeforeAmount { get; set; }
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
        public int POSD_SUB { get; set; }
        public string POS_CODE { get; set; }
        public string Quantity { get; set; }
        public E_RowState RowState { get; set; }
        public int SNO { get; set; }
        public string SalesFullPrice { get; set; }
        public string SalesPrice { get; set; }
        public decimal StandardCost { get; set; }
        public string Store_CODE { get; set; }
        public string StyleItemCode { get; set; }
        public string Tax { get; set; }
        public string TaxName { get; set; }
        public string TaxRate { get; set; }
        public string TaxSalesH_CODE { get; set; }
    }
}
