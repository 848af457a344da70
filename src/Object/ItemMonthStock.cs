using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemMonthStock Value Object
    /// </summary>
    public class ItemMonthStock : ValueObjectBase
    {
        public string HIDE { get; set; }
        public string InventoryMonth { get; set; }
        public string InventoryQty { get; set; }
        public string Item_CODE { get; set; }
        public string ReorderQty { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
