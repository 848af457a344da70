/*
 * Holds one basket entry: an item code and an order quantity string for a store, with a RowState.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// PurchaseOrderBasket Value Object
    /// </summary>
    public class PurchaseOrderBasket
    {
        public object CommandParameter { get; set; }
        public string Item_CODE { get; set; }
        public string OrderQuantity { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
