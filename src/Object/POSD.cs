using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSD Value Object
    /// </summary>
    public class POSD
    {
        public decimal AvgCost { get; set; }
        public string BillType { get; set; }
        public decimal Cost { get; set; }
        public decimal DefaultPrice { get; set; }
        public string E_ItemKind { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public Item Item { get; set; }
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
        public decimal SalesFullPrice { get; set; }
        public decimal SalesPrice { get; set; }
        public string ShippingStatus { get; set; }
        public decimal StandardCost { get; set; }
        public string Store_CODE { get; set; }
        public string StyleItemCode { get; set; }
        public string TaxName { get; set; }
        public string TaxRate { get; set; }
        public string TaxSalesH_CODE { get; set; }
    }
}
