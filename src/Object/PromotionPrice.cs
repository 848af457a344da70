/*
 * Holds one item price rule inside Promotion.PromotionPriceList. It carries the target item
 * details, its InPrice and OutPrice, the promotional ApplyPrice and ApplyInPrice, present quantity
 * and section, stock section, and the ApplyBasic and PriceType codes.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PromotionPrice Value Object
    /// </summary>
    public class PromotionPrice
    {
        /// <summary>적용 기준</summary>
        public class UnitCodeApplyBasic : UnitCode<UnitCodeApplyBasic> { }

        /// <summary>가격 구분</summary>
        public class UnitCodePriceType : UnitCode<UnitCodePriceType> { }

        /// <summary>
        /// ApplyBasic and PriceType are plain strings. The nested UnitCodeApplyBasic and
        /// UnitCodePriceType classes each pass themselves as the type argument to UnitCode, but
        /// nothing in this class ties them to these properties.
        /// </summary>
        public string ApplyBasic { get; set; }
        public string ApplyInPrice { get; set; }
        public string ApplyPrice { get; set; }
        public string Barcode { get; set; }
        public object CommandParameter { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string InPrice { get; set; }
        public string ItemName { get; set; }
        public string ItemTargetSection { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public string Manufacture { get; set; }
        public string ManufactureName { get; set; }
        public string OutPrice { get; set; }
        public string PresentQuantity { get; set; }
        public string PresentSection { get; set; }
        public string PriceType { get; set; }
        public string PromotionCode { get; set; }
        public E_RowState RowState { get; set; }
        /// <summary>
        /// SaleQuantity is the only numeric-typed member and reads 0 when unset. The prices and
        /// PresentQuantity stay strings.
        /// </summary>
        public int SaleQuantity { get; set; }
        public string Standard { get; set; }
        public string StockSection { get; set; }
        public string TargetCode { get; set; }
        public string TargetName { get; set; }
        public string UnitName { get; set; }
    }
}
