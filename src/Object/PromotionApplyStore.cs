/*
 * Links one target to a promotion as an entry in Promotion.PromotionStoreList. ApplyMaxQuantity
 * and ApplySaleQuantity are strings that must be parsed before they are compared.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PromotionApplyStore Value Object
    /// </summary>
    public class PromotionApplyStore
    {
        public string ApplyMaxQuantity { get; set; }
        public string ApplySaleQuantity { get; set; }
        public object CommandParameter { get; set; }
        public string Memo { get; set; }
        public string PromotionCode { get; set; }
        public E_RowState RowState { get; set; }
        public string TargetCode { get; set; }
        public string TargetName { get; set; }
    }
}
