/*
 * Converts result rows into POSDSET objects for reading only: every field is kept as a string,
 * each object is marked ReadOnly, and no save command is built for this type. Both FillData
 * overloads return object, so the table version casts each row result back to POSDSET before
 * collecting it.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLPOSDSET : CDataLayerBase
    {
        #region FillData
        /// <summary>
        /// A null row yields null, while a row missing any of the indexed columns throws
        /// ArgumentException from the DataRow indexer.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                    return null;

                POSDSET entity = new POSDSET
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    SNO = ConvertUtil.Instance.ToString(dr["SNO"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    Quantity = ConvertUtil.Instance.ToString(dr["Quantity"]),
                    Cost = ConvertUtil.Instance.ToString(dr["Cost"]),
                    SalesPrice = ConvertUtil.Instance.ToString(dr["SalesPrice"])
                };
                entity.RowState = E_RowState.ReadOnly;

                return entity;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(DataTable dt)
        {
            try
            {
                List<POSDSET> list = new List<POSDSET>();
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add((POSDSET)FillData(dr));
                }

                // The list is returned typed as object, so callers must cast it to List<POSDSET>
                // to use it.
                return list;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
