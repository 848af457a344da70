/*
 * Links one target, given by TargetCode and TargetName, to a promotion through PromotionCode as an
 * entry of Promotion.PromotionCustomerList. A memo and a RowState complete the row.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PromotionApplyCustomer Value Object
    /// </summary>
    public class PromotionApplyCustomer
    {
        public object CommandParameter { get; set; }
        public string Memo { get; set; }
        public string PromotionCode { get; set; }
        public E_RowState RowState { get; set; }
        public string TargetCode { get; set; }
        public string TargetName { get; set; }
    }
}
