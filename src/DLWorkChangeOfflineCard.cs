/*
 * Turns rows of a query result into WorkChangeOfflineCard objects. The table overload walks each
 * row and passes it to the row overload, which copies each column into a string property and sets
 * the object's RowState to Original.
 */
using System.Data;
using System.Collections.Generic;
using Retail.Util;
using Retail.Object;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLWorkChangeOfflineCard : CDataLayerBase
    {
        public WorkChangeOfflineCard FillData(DataRow dr)
        {
            try
            {
                // Each column read through the DataRow indexer must exist in the row's table,
                // because the indexer throws ArgumentException otherwise. Counts, amounts and
                // dates are kept as strings too. KeyName alone is read through DataRowFieldValue
                // instead of the indexer.
                WorkChangeOfflineCard obj = new WorkChangeOfflineCard()
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    INO = ConvertUtil.Instance.ToString(dr["INO"]),
                    BAS_CODE = ConvertUtil.Instance.ToString(dr["BAS_CODE"]),
                    Count = ConvertUtil.Instance.ToString(dr["Count"]),
                    Amount = ConvertUtil.Instance.ToString(dr["Amount"]),
                    InputCount = ConvertUtil.Instance.ToString(dr["InputCount"]),
                    InputAmount = ConvertUtil.Instance.ToString(dr["InputAmount"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    BasCodeName = ConvertUtil.Instance.ToString(dr["BasCodeName"]),
                    CardName = ConvertUtil.Instance.ToString(dr["CardName"]),
                    AppType = ConvertUtil.Instance.ToString(dr["AppType"]),
                    PaymentType = ConvertUtil.Instance.ToString(dr["PaymentType"]),
                    PaymentTypeName = ConvertUtil.Instance.ToString(dr["PaymentTypeName"]),
                    PayAmount = ConvertUtil.Instance.ToString(dr["PayAmount"]),
                    Cnt = ConvertUtil.Instance.ToString(dr["Cnt"]),
                    KeyName = ConvertUtil.Instance.DataRowFieldValue(dr, "KeyName")
                };
                // Objects built from a row start in the Original row state.
                obj.RowState = E_RowState.Original;
                return obj;
            }
            catch
            {
                // A bare throw rethrows with the original stack trace, so this catch adds no
                // handling of its own.
                throw;
            }
        }

        public List<WorkChangeOfflineCard> FillData(DataTable dt)
        {
            try
            {
                List<WorkChangeOfflineCard> wccList = new List<WorkChangeOfflineCard>();
                // Rows are added in table order, so list index i matches dt.Rows[i]. An empty
                // table gives an empty list.
                foreach (DataRow row in dt.Rows)
                {
                    // If any row fails to map, the exception escapes and no partial list is
                    // returned.
                    wccList.Add(FillData(row));
                }
                return wccList;
            }
            catch
            {
                throw;
            }
        }
    }
}
