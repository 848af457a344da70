/*
 * Aggregates a promotion header with four child lists: customers, time cycles, item prices and
 * stores. The constructor creates all four lists empty, so a new Promotion can be filled by adding
 * to them directly, but public setters still allow replacing any list, including with null. Each
 * child type carries its own PromotionCode, and nothing in this class copies the header's code
 * into them, so whatever builds the object must keep the codes consistent.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Promotion Value Object
    /// </summary>
    public class Promotion
    {
        public Promotion()
        {
            PromotionCustomerList = new List<PromotionApplyCustomer>();
            PromotionCycleList = new List<PromotionApplyCycle>();
            PromotionPriceList = new List<PromotionPrice>();
            PromotionStoreList = new List<PromotionApplyStore>();
        }

        public string AdminStore { get; set; }
        public string AdminStoreName { get; set; }
        public string ApplyFinishDate { get; set; }
        /// <summary>
        /// ApplyMaxQuantity, ApplyQuantity and Priority are ints that read 0 when unset. The
        /// same-named ApplyMaxQuantity on PromotionApplyStore is a string, so moving a value
        /// between them needs conversion.
        /// </summary>
        public int ApplyMaxQuantity { get; set; }
        public string ApplyOnLowesItemPrice { get; set; }
        public int ApplyQuantity { get; set; }
        public string ApplyStartDate { get; set; }
        public string AutoSection { get; set; }
        public string AutoSectionName { get; set; }
        public Retail.DataAccess.CommandParameter CommandParameter { get; set; }
        public string CustomerSection { get; set; }
        public string CycleTargetSection { get; set; }
        public string DuplicateSection { get; set; }
        public string DuplicateSectionName { get; set; }
        public string EachItemSection { get; set; }
        public string EmployeeName { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// IsFinished is a bool defaulting to false and is separate from the ApplyFinishDate and
        /// RegFinishDate strings; nothing here derives it from those dates.
        /// </summary>
        public bool IsFinished { get; set; }
        public string ItemSection { get; set; }
        public string ItemTargetSection { get; set; }
        public string ItemTargetSectionName { get; set; }
        public string Memo { get; set; }
        public string NotificationSection { get; set; }
        public int Priority { get; set; }
        public string PromotionCode { get; set; }
        public List<PromotionApplyCustomer> PromotionCustomerList { get; set; }
        public List<PromotionApplyCycle> PromotionCycleList { get; set; }
        public string PromotionName { get; set; }
        public List<PromotionPrice> PromotionPriceList { get; set; }
        public List<PromotionApplyStore> PromotionStoreList { get; set; }
        public string PromotionType { get; set; }
        public string PromotionTypeName { get; set; }
        public string RegFinishDate { get; set; }
        public string RegStartDate { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string StoreTargetSection { get; set; }
    }
}
