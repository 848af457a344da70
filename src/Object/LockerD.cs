/*
 * Holds one locker with its size, price and rental history as settable properties. The constructor
 * creates an empty RentalStartEndDates list so callers can add periods without a null check;
 * NumberOfRentals and IsCurrentlyRented are separate fields that nothing here derives from that
 * list.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// LockerD Value Object: 사물함 하나와 그 대여 기간
    /// </summary>
    public class LockerD
    {
        public LockerD()
        {
            RentalStartEndDates = new List<Tuple<DateTime, DateTime>>();
        }
        public string AdminStore { get; set; }
        public string AdminStoreName { get; set; }
        public string Barcode { get; set; }
        public string CategoryCode { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// Hight, Length and Width are strings with no unit or numeric check.
        /// </summary>
        public string Hight { get; set; }
        public bool IsCurrentlyRented { get; set; }
        public string ItemName { get; set; }
        public string Item_CODE { get; set; }
        public string LargeCategoryCode { get; set; }
        public string Length { get; set; }
        public string LockerH_Code { get; set; }
        public string Memo { get; set; }
        public int NumberOfRentals { get; set; }
        public string OutPrice { get; set; }
        public string OutRateBracket { get; set; }
        public string Reg_Date { get; set; }
        public List<Tuple<DateTime, DateTime>> RentalStartEndDates { get; set; }
        public E_RowState RowState { get; set; }
        public string Width { get; set; }
    }
}
