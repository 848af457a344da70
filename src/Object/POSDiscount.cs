/*
 * Holds one discount row kept in POSD.POSDiscountList. Every value is a string except the object
 * CommandParameter, the DateTime FormatHATE and RowState. DiscountBeforeAmount,
 * DiscountTargetAmount, DiscountValue and DiscountApplyAmount are stored as text, and nothing here
 * derives one from another. The code that fills them decides how the applied amount follows from
 * the value.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSDiscount Value Object
    /// </summary>
    public class POSDiscount
    {
        public string AutoSection { get; set; }
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string CountNo { get; set; }
        public string Customer_CODE { get; set; }
        public string DefaultPrice { get; set; }
        public string DiscountApplyAmount { get; set; }
        public string DiscountBeforeAmount { get; set; }
        public string DiscountSection { get; set; }
        public string DiscountTargetAmount { get; set; }
        public string DiscountValue { get; set; }
        /// <summary>
        /// Non-nullable DateTime beside the string HDATE, so an unset value reads as
        /// DateTime.MinValue. The FormatHATE spelling is part of the public name.
        /// </summary>
        public DateTime FormatHATE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string INO { get; set; }
        public string LINK_ID { get; set; }
        public string Note { get; set; }
        public string POSName { get; set; }
        public string POS_CODE { get; set; }
        public string PromotionCode { get; set; }
        public string PromotionName { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonName { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public string SerialNo { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
    }
}
