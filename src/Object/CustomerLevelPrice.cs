/*
 * Lists an item's prices for one store across ten customer levels, Level0 to Level9, beside its
 * cost, sale price and MSRP, with item details. SetLockerHDetails overwrites all ten levels from a
 * LockerH and leaves every other field as it was.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CustomerLevelPrice Value Object
    /// </summary>
    public class CustomerLevelPrice
    {
        public string Barcode { get; set; }
        public object CommandParameter { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string InPrice { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryName { get; set; }
        /// <summary>
        /// One string slot per level: level N is read from LevelN, so level 3 is Level3.
        /// </summary>
        public string Level0 { get; set; }
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public string Level3 { get; set; }
        public string Level4 { get; set; }
        public string Level5 { get; set; }
        public string Level6 { get; set; }
        public string Level7 { get; set; }
        public string Level8 { get; set; }
        public string Level9 { get; set; }
        public string MSRP { get; set; }
        public string OutPrice { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Standard { get; set; }
        public string Store_CODE { get; set; }
        public string UnitName { get; set; }

        /// <summary>
        /// 락커 상품이면 락커의 등급별 가격을 Level0 ~ Level9로 쓴다.
        /// </summary>
        public void SetLockerHDetails(LockerH lockerh)
        {
            // Copies levels 0 to 9 in order; InPrice, OutPrice and MSRP stay unchanged, and
            // lockerh must be non-null or this first read throws NullReferenceException.
            Level0 = lockerh.LockerH_PriceLevel0;
            Level1 = lockerh.LockerH_PriceLevel1;
            Level2 = lockerh.LockerH_PriceLevel2;
            Level3 = lockerh.LockerH_PriceLevel3;
            Level4 = lockerh.LockerH_PriceLevel4;
            Level5 = lockerh.LockerH_PriceLevel5;
            Level6 = lockerh.LockerH_PriceLevel6;
            Level7 = lockerh.LockerH_PriceLevel7;
            Level8 = lockerh.LockerH_PriceLevel8;
            Level9 = lockerh.LockerH_PriceLevel9;
        }
    }
}
