/*
 * Turns login query results into EmployeeLogin value objects. The DataRow overload maps one row's
 * columns, converting the two dates to YYYYMMDD strings through DateUtil and the iris size to an
 * int. The DataTable overload sends every row through it in order. Both overloads return object,
 * so callers must cast; the table overload's result is a List of EmployeeLogin. A missing column
 * or failed conversion passes out unchanged through the catch-and-rethrow blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    /// <summary>
    /// 직원 로그인 데이터레이어
    /// </summary>
    public class DLEmployeeLogin : CDataLayerBase
    {
		#region FillData()
        /// <summary>
        /// 1개의 record를 VO와  mapping하여 Fill
        /// </summary>
        /// <param name="dr">datarow</param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // LoginPassword is always set to null and no password column is read. Every other
                // field comes from the column of the same name, so the row must contain all of
                // them or the indexer throws.
                Retail.Object.EmployeeLogin valueobject = new Retail.Object.EmployeeLogin()
                {
                    Employee_CODE = ConvertUtil.Instance.ToString(dr["Employee_CODE"]),
                    LoginID = ConvertUtil.Instance.ToString(dr["LoginID"]),
                    LoginPassword = null,
                    PasswordChanageDate = DateUtil.Instance.GetFormatString(dr["PasswordChanageDate"], DateUtil.DateTimeFormat.YYYYMMDD),
                    LoginUseSection = ConvertUtil.Instance.ToString(dr["LoginUseSection"]),
                    LoginIP = ConvertUtil.Instance.ToString(dr["LoginIP"]),
                    LoginDate = DateUtil.Instance.GetFormatString(dr["LoginDate"], DateUtil.DateTimeFormat.YYYYMMDD),
                    InfomationMessage = ConvertUtil.Instance.ToString(dr["InfomationMessage"]),
                    InfomationMessageOK = ConvertUtil.Instance.ToString(dr["InfomationMessageOK"]),
                    IrisDataSize = ConvertUtil.Instance.ToInt32(dr["IrisDataSize"]),
                    ShowExpiryDate = ConvertUtil.Instance.ToString(dr["ShowExpiryDate"])
                };

                valueobject.RowState = Retail.Object.E_RowState.Unchanged;

                // DBNull.ToString gives an empty string, so a null IrisData column leaves IrisData
                // unassigned. Any other value must be a byte array or the cast throws.
                if (dr["IrisData"].ToString() != "")
                {
                    valueobject.IrisData = (byte[])dr["IrisData"];
                }

                return valueobject;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// rows가 있는 datatable을 VO list와  mapping하여 Fill
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <returns></returns>
        public object FillData(DataTable dt)
        {
            try
            {
                // An empty table yields an empty list, not null. Each object comes back as object
                // from the DataRow overload and is cast back before it is added.
                List<Retail.Object.EmployeeLogin> valueobjectlist = new List<Retail.Object.EmployeeLogin>();
                foreach (DataRow dr in dt.Rows)
                {
                    Retail.Object.EmployeeLogin valueobject 
                        = (Retail.Object.EmployeeLogin)this.FillData(dr);

                    valueobjectlist.Add(valueobject);
                }

                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }
		#endregion
    }
}
