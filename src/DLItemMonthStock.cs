/*
 * Turns the rows of a stock query result into ItemMonthStock objects, one per row and in row
 * order. Each object is marked Unchanged so it counts as freshly loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Maps an item's monthly stock rows (InventoryMonth, InventoryQty, ReorderQty) to
    /// ItemMonthStock objects; DLInventoryMonthStock saves them.
    /// </summary>
    public class DLItemMonthStock : CDataLayerBase
    {
        /// <summary>
        /// Returns a List&lt;ItemMonthStock&gt; typed as object, so callers cast it. An empty table
        /// gives an empty list, and a null table throws at dt.Rows. A table lacking any of the five
        /// columns read by indexer makes that indexer throw ArgumentException.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<ItemMonthStock> valueObjectList = new List<ItemMonthStock>();
                foreach (DataRow dr in dt.Rows)
                {
                    valueObjectList.Add(new ItemMonthStock
                    {
                        Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                        Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                        InventoryMonth = ConvertUtil.Instance.ToString(dr["InventoryMonth"]),
                        InventoryQty = ConvertUtil.Instance.ToString(dr["InventoryQty"]),
                        ReorderQty = ConvertUtil.Instance.ToString(dr["ReorderQty"]),
                        HIDE = ConvertUtil.Instance.DataRowFieldValue(dr, "HIDE"),
                        RowState = E_RowState.Unchanged
                    });
                }
                return valueObjectList;
            }
            catch
            {
                throw;
            }
        }
    }
}
