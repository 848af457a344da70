/*
 * Holds an item's codes, names, categories, prices, tax brackets, inventory and promotion
 * settings, plus nested style, set, box, alias, commission, serial and batch data. The constructor
 * creates nine of its collection and child objects so they start empty rather than null.
 * SerialItemList, ItemMessage, LockerH, Reservation, StyleItem to StyleItem3 and Subscription stay
 * null until set. Several prices appear both as text and as decimal, and nothing here keeps the
 * two forms in step. Two nested code classes cover the discount-use and public-item codes.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Item Value Object
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Fills Batches, the three SetItem lists, ItemAliasList, ItemCommissionList,
        /// SubstitutesItemList, ItemImage and StoreItemPromotion, so code can add to them or read
        /// their members on a new Item at once. Every setter stays public, so any of them can later
        /// be set to null.
        /// </summary>
        public Item()
        {
            Batches = new List<BatchExpiry>();
            // BoxItemList, SetItemList and StyleItemList all hold SetItem but get separate list
            // instances, so adding to one never changes another.
            BoxItemList = new List<SetItem>();
            ItemAliasList = new List<ItemAlias>();
            ItemCommissionList = new List<ItemCommission>();
            ItemImage = new ItemImage();
            SetItemList = new List<SetItem>();
            StoreItemPromotion = new StoreItemPromotion();
            StyleItemList = new List<SetItem>();
            SubstitutesItemList = new List<SubstitutesItem>();
        }

        public string AdminStore { get; set; }
        public string AdminStoreName { get; set; }
        public string AliasCode { get; set; }
        /// <summary>
        /// Decimal cost figures such as AvgCost, LastBuyingPrice and StandardCost start at 0, which
        /// cannot be told apart from a real zero cost.
        /// </summary>
        public decimal AvgCost { get; set; }
        public string Barcode { get; set; }
        public string BarcodeType { get; set; }
        public string BarcodeTypeName { get; set; }
        public List<BatchExpiry> Batches { get; set; }
        public string BeginQty { get; set; }
        public List<SetItem> BoxItemList { get; set; }
        public string CategoryCode { get; set; }
        public string CheckBool { get; set; }
        public object CommandParameter { get; set; }
        public string CommissionProcessType { get; set; }
        public string CreateDate { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string DateCreated { get; set; }
        /// <summary>
        /// A plain flag defaulting to false; nothing in this class sets it.
        /// </summary>
        public bool DidSetInventoryQty { get; set; }
        public string DiscountUse { get; set; }
        public string DiscountUseName { get; set; }
        public string EBTSection { get; set; }
        public string EBTSectionName { get; set; }
        public string FixAmount { get; set; }
        public decimal FormatOutPrice { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// InPrice is text and InPricedecimal is a separate decimal. Setting one does not update
        /// the other; for example, InPrice "1.50" leaves InPricedecimal at 0.
        /// </summary>
        public string InPrice { get; set; }
        public decimal InPricedecimal { get; set; }
        public string InRateBracket { get; set; }
        public string InRateBracketName { get; set; }
        public string InventoryManage { get; set; }
        public string InventoryManageName { get; set; }
        public string InventoryMoveIn { get; set; }
        public string InventoryMoveOut { get; set; }
        public string InventoryQty { get; set; }
        public string InventoryState { get; set; }
        public string InventoryStateName { get; set; }
        public bool IsService { get; set; }
        public List<ItemAlias> ItemAliasList { get; set; }
        public List<ItemCommission> ItemCommissionList { get; set; }
        public string ItemGroup { get; set; }
        public string ItemGroupName { get; set; }
        public ItemImage ItemImage { get; set; }
        public ItemMessage ItemMessage { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryCode { get; set; }
        public string LargeCategoryName { get; set; }
        public decimal LastBuyingPrice { get; set; }
        public string LastReceived { get; set; }
        public string LastSold { get; set; }
        public string LastUpdated { get; set; }
        public LockerH LockerH { get; set; }
        /// <summary>
        /// Same text and decimal pairing as InPrice, with MSRPdecimal kept apart.
        /// </summary>
        public string MSRP { get; set; }
        public decimal MSRPdecimal { get; set; }
        public string Madein { get; set; }
        public string Manufacture { get; set; }
        public string ManufactureName { get; set; }
        public string MemberQty { get; set; }
        public string Memo { get; set; }
        public string MessageCode { get; set; }
        public string MessageCodeName { get; set; }
        public string MiddleCategoryCode { get; set; }
        public string MiddleCategoryName { get; set; }
        public decimal MinimumOutPrice { get; set; }
        public decimal MinimumStock { get; set; }
        public string MinimumStockRoal { get; set; }
        public bool NotRefund { get; set; }
        public string OnOrder { get; set; }
        public bool OpenPrice { get; set; }
        /// <summary>
        /// OutPrice, OutPricedecimal, FormatOutPrice and StoreOutPrice are independent values, and
        /// none is derived from another here.
        /// </summary>
        public string OutPrice { get; set; }
        public decimal OutPricedecimal { get; set; }
        public string OutRateBracket { get; set; }
        public string OutRateBracketName { get; set; }
        public string ParentItemName { get; set; }
        public string ParentItemType { get; set; }
        public string ParentsItemCode { get; set; }
        public string ParentsItemSection { get; set; }
        public string PeriodCircle { get; set; }
        public string PointRate { get; set; }
        public string PointUse { get; set; }
        public string ProfitRate { get; set; }
        public string PromotionCode { get; set; }
        public string PromotionName { get; set; }
        public string PromotionValue { get; set; }
        public string PublicItem { get; set; }
        public string PublicItemName { get; set; }
        public string ReceiveTotal { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string RentalSection { get; set; }
        public string RentalSectionName { get; set; }
        public string RentalType { get; set; }
        public Reservation Reservation { get; set; }
        public E_RowState RowState { get; set; }
        public string SaleInBackOfficeOnly { get; set; }
        public string SaleRate { get; set; }
        public string SaleTotal { get; set; }
        /// <summary>
        /// Not created by the constructor, unlike the other lists, so it is null on a new Item.
        /// </summary>
        public List<SerialItem> SerialItemList { get; set; }
        public string SerialMultiSection { get; set; }
        public List<SetItem> SetItemList { get; set; }
        public string SmallCategoryCode { get; set; }
        public string SmallCategoryName { get; set; }
        public string Standard { get; set; }
        public decimal StandardCost { get; set; }
        public string StoreInPrice { get; set; }
        public string StoreInRateBracket { get; set; }
        public StoreItemPromotion StoreItemPromotion { get; set; }
        public string StoreOutPrice { get; set; }
        public string StoreOutRateBracket { get; set; }
        public string StyleBarcodeString { get; set; }
        public string StyleCode { get; set; }
        public string StyleCode2 { get; set; }
        public string StyleCode3 { get; set; }
        public string StyleCodeName { get; set; }
        public string StyleCodeName2 { get; set; }
        public string StyleCodeName3 { get; set; }
        /// <summary>
        /// StyleItem, StyleItem2 and StyleItem3 sit beside StyleCode to StyleCode3 and their names.
        /// Nothing here links each object to its code, and all three start null.
        /// </summary>
        public StyleItem StyleItem { get; set; }
        public StyleItem StyleItem2 { get; set; }
        public StyleItem StyleItem3 { get; set; }
        public List<SetItem> StyleItemList { get; set; }
        public string StyleNameString { get; set; }
        public string StyleStandardString { get; set; }
        public Subscription Subscription { get; set; }
        public List<SubstitutesItem> SubstitutesItemList { get; set; }
        public string UnAvailable { get; set; }
        public string UnitCode { get; set; }
        public string UnitCodeName { get; set; }
        public string WarehouseCODE { get; set; }
        public string Warranty { get; set; }
        public string WeightCode { get; set; }
        public string WeightScale { get; set; }
        public string WeightType { get; set; }
        /// <summary>
        /// Both lowercase flags start false. InventoryTransDetail has its own ExpiryAddReceiving
        /// with a capital E.
        /// </summary>
        public bool expiryAddReceiving { get; set; }
        public bool expiryAddSall { get; set; }

        /// <summary>할인 사용 코드 (InventoryManage도 이 코드로 이름을 읽는다)</summary>
        public class UnitCodeDiscountUse : UnitCode<UnitCodeDiscountUse>
        {
        }

        /// <summary>공용 품목 코드</summary>
        public class UnitCodePublicItem : UnitCode<UnitCodePublicItem>
        {
            /// <summary>
            /// Shared static readonly instances, so the field cannot be pointed at another object.
            /// The code values come from the string literals "0" and "1".
            /// </summary>
            public static readonly UnitCodeValue NoUse = new UnitCodeValue { Value = "0" };
            public static readonly UnitCodeValue Use = new UnitCodeValue { Value = "1" };
        }
    }
}
