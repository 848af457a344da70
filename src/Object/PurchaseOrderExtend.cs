/*
 * Carries supplementary details for one order: shipping dates, ship-to and ship-via, terms,
 * freight, FOB point, and ordering and confirmation fields. PurchaseOrder and
 * QuotationPurchaseOrder each create one in their constructors.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PurchaseOrderExtend Value Object
    /// </summary>
    public class PurchaseOrderExtend
    {
        public object CommandParameter { get; set; }
        public string ConfirmWith { get; set; }
        public string DataPlaced { get; set; }
        public string FOBPoint { get; set; }
        public string Freight { get; set; }
        /// <summary>
        /// Store_CODE, HDATE and HNO are repeated here as separate strings. The owning constructors
        /// leave them null, so they must be set to match the owning order.
        /// </summary>
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string OrderFrom { get; set; }
        public string OrderedBy { get; set; }
        public string PlacementStatus { get; set; }
        public string ReferenceNumber { get; set; }
        public E_RowState RowState { get; set; }
        public string ShipEndDate { get; set; }
        public string ShipStartDate { get; set; }
        public string ShipTo { get; set; }
        public string Shipvia { get; set; }
        public string Store_CODE { get; set; }
        public string Terms { get; set; }
        public string Title { get; set; }
        public string TransferDate { get; set; }
    }
}
