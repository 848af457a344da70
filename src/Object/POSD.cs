/*
 * Holds one sale line, which POSH keeps in POSDList, together with the child data that line can
 * carry. The constructor fills Item, the three lists, POSD_LOCK, POSD_Reserv, POSD_SUB, Rental and
 * serialItemTransaction with empty instances, so callers can read them or add to them without null
 * checks. VoucherEntry is not created and stays null. Quantities, prices and amounts are strings,
 * while SNO and BatchNoS are ints.
 */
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
        public enum E_ItemKind { Item, Voucher, ReceiveCredit, AccountRec, StoreCreditPayment, STORECREDIT, ECREDIT, NORMAL = Item, VOUCHER = Voucher }

        /// <summary>
        /// Removing any of these assignments would make code that reads through that member throw
        /// NullReferenceException on a new line. For example, new POSD().POSD_SUB.PausesList works
        /// only because this constructor creates POSD_SUB and POSD_SUB's own constructor creates
        /// PausesList.
        /// </summary>
        public POSD()
        {
            Item = new Item();
            POSDCommissionList = new List<POSDCommission>();
            POSDSETList = new List<POSDSET>();
            POSDiscountList = new List<POSDiscount>();
            POSD_LOCK = new POSD_LOCK();
            POSD_Reserv = new POSD_RESERV();
            POSD_SUB = new POSD_SUB();
            Rental = new Rental();
            serialItemTransaction = new SerialItemTransaction();
        }

        public string Amount { get; set; }
        public string AvgCost { get; set; }
        public int BatchNoS { get; set; }
        public string BillNumberoo { get; set; }
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string Cost { get; set; }
        public string DefaultPrice { get; set; }
        public string DiscountAmount { get; set; }
        public string DiscountBeforeAmount { get; set; }
        public string HDATE { get; set; }
        public string HDATE1 { get; set; }
        public string HNO { get; set; }
        public Item Item { get; set; }
        /// <summary>
        /// ItemKind defaults to the first enum member, Item (0), so a new line counts as an
        /// ordinary item until it is set. NORMAL and VOUCHER share the values of Item and Voucher,
        /// so they compare equal. A switch cannot list both names of a pair as separate cases, and
        /// ToString on such a value may return either name.
        /// </summary>
        public E_ItemKind ItemKind { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LINK_ID { get; set; }
        public string LastBuyingPrice { get; set; }
        public string ManufactureName { get; set; }
        public string Memo { get; set; }
        public string NoTAX { get; set; }
        public string NoTAXReasonCode { get; set; }
        public List<POSDCommission> POSDCommissionList { get; set; }
        public List<POSDSET> POSDSETList { get; set; }
        public List<POSDiscount> POSDiscountList { get; set; }
        public POSD_LOCK POSD_LOCK { get; set; }
        public POSD_RESERV POSD_Reserv { get; set; }
        public POSD_SUB POSD_SUB { get; set; }
        public string POSD_TMID { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string Quantity { get; set; }
        public Rental Rental { get; set; }
        public string ReturnCHK { get; set; }
        public string ReturnQuantity { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SNO is an int here, but POSDSET and POSDiscount keep SNO as a string, so comparing this
        /// line's SNO with theirs needs a conversion.
        /// </summary>
        public int SNO { get; set; }
        public string SalesCost { get; set; }
        public string SalesFullPrice { get; set; }
        public string SalesPrice { get; set; }
        public string SerialNo1 { get; set; }
        public string SerialNo2 { get; set; }
        public string SerialNo3 { get; set; }
        public string ShippingStatus { get; set; }
        public string StandardCost { get; set; }
        public string Status { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string StyleItemCode { get; set; }
        public string Tax { get; set; }
        public string TaxAdd { get; set; }
        /// <summary>
        /// TaxInclusiveCHK is a bool that defaults to false, unlike string flags such as ReturnCHK
        /// and NoTAX, which compare as text.
        /// </summary>
        public bool TaxInclusiveCHK { get; set; }
        public string TaxName { get; set; }
        public string TaxRate { get; set; }
        public string TaxSalesH_CODE { get; set; }
        public string TotalAmount { get; set; }
        public string UnitName { get; set; }
        /// <summary>
        /// The only child object the constructor leaves null, so check it before use.
        /// </summary>
        public VoucherEntry VoucherEntry { get; set; }
        public string WarehouseName { get; set; }
        public string Warehouse_CODE { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so a line without a warranty date reads as DateTime.MinValue.
        /// </summary>
        public DateTime WarrantExpires { get; set; }
        public string batchDetails { get; set; }
        public SerialItemTransaction serialItemTransaction { get; set; }
    }
}
