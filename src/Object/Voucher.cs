/*
 * Holds a voucher record: issue, add, use and balance amounts, dates kept both as strings and as
 * DateTime FORMAT_ copies, customer and store details, a status, and coupon settings. Several
 * values come as a code plus a Name field, such as Status, CouponApplySection,
 * CouponItemTargetSection and CouponDuplicateSection. The nested UnitCode classes are named after
 * those same codes. CouponApplyItemList holds CouponApplyItem rows, and VoucherEntryList holds
 * VoucherEntry rows, each with a process type and amount.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Voucher Value Object
    /// </summary>
    public class Voucher
    {
        public Voucher()
        {
            // Only the coupon item list is created here. VoucherEntryList stays null until
            // something assigns it, so callers must check it or set it before use.
            CouponApplyItemList = new List<CouponApplyItem>();
        }

        /// <summary>상태</summary>
        public class UnitCodeStatus : UnitCode<UnitCodeStatus> { }

        /// <summary>쿠폰 적용 구분</summary>
        public class UnitCodeCouponApplySection : UnitCode<UnitCodeCouponApplySection> { }

        /// <summary>쿠폰 대상 상품 구분</summary>
        public class UnitCodeCouponItemTargetSection : UnitCode<UnitCodeCouponItemTargetSection> { }

        /// <summary>쿠폰 중복 구분</summary>
        public class UnitCodeCouponDuplicateSection : UnitCode<UnitCodeCouponDuplicateSection> { }

        public string AddAmount { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// BalanceAmount is its own string. This class never computes it from IssueAmount,
        /// AddAmount and UseAmount.
        /// </summary>
        public string BalanceAmount { get; set; }
        public object CommandParameter { get; set; }
        public List<CouponApplyItem> CouponApplyItemList { get; set; }
        public string CouponApplySection { get; set; }
        public string CouponApplySectionName { get; set; }
        public string CouponBackQty { get; set; }
        public string CouponDuplicateSection { get; set; }
        public string CouponDuplicateSectionName { get; set; }
        public string CouponIssueQty { get; set; }
        public string CouponItemTargetSection { get; set; }
        public string CouponItemTargetSectionName { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string ExpiryDate { get; set; }
        /// <summary>
        /// FORMAT_ExpiryDate and FORMAT_IssueDate are DateTime copies of the string dates. They are
        /// set separately and stay DateTime.MinValue when not assigned.
        /// </summary>
        public DateTime FORMAT_ExpiryDate { get; set; }
        public DateTime FORMAT_IssueDate { get; set; }
        public DateTime FirstDate { get; set; }
        public string FirstEmployee { get; set; }
        public string FirstEmployeeName { get; set; }
        public string GiftCardType { get; set; }
        public string IssueAmount { get; set; }
        public string IssueDate { get; set; }
        public DateTime LastDate { get; set; }
        public string LastEmployee { get; set; }
        public string Memo { get; set; }
        public string Phone { get; set; }
        public E_RowState RowState { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string UseAmount { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }
        public List<VoucherEntry> VoucherEntryList { get; set; }
        public string VoucherType { get; set; }
        public string Voucher_CODE { get; set; }
        public string Withdraw { get; set; }
    }
}
