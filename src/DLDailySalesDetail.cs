/*
 * Fetches daily sales detail rows by building one stored procedure call with store, date range,
 * receipt, employee and POS filters plus the logged-in user's language. GetData builds the
 * parameters with param_Select, runs them through VarDataLayer.AccessBackoffice.GetProc, and maps
 * the first result table. The table is handed to FillData(DataTable), which calls
 * FillData(DataRow) once per row. All amounts are kept as strings, with no numeric parsing.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// 일일매출현황 상세조회 DB처리를 위한 DataLayer Class입니다.
    /// </summary>
    public class DLDailySalesDetail : CDataLayerBase
    {
        /// <summary>
        /// 일일매출현황 상세조회  조회용 파라미터 반환
        /// </summary>
        /// <param name="Store_CODE">매장코드 </param>
        /// <param name="StartDate">검색시작일 </param>
        /// <param name="EndDate">검색종료일 </param>
        /// <param name="receipt">영수증번호 </param>
        /// <param name="employee">담당자 </param>
        /// <param name="poscode">포스코드 </param>
        /// <returns>조회용 파라미터</returns>
        public CommandParameter param_Select(string Store_CODE, string StartDate, string EndDate, string receipt, string employee, string poscode)
        {
            try
            {
                // The filter arguments are passed through unchanged. The @Language value needs
                // LoginEmployee.Instance to be an Employee, or the cast throws
                // InvalidCastException.
                CommandParameter cp = new CommandParameter("spView_PB_PeriodCategoryTotald");
                cp.AddParameter("@Store_CODE", Store_CODE);
                cp.AddParameter("@StartDate", StartDate);
                cp.AddParameter("@EndDate", EndDate);
                cp.AddParameter("@Receipt", receipt);
                cp.AddParameter("@Employee", employee);
                cp.AddParameter("@POS_CODE", poscode);
                // The language comes from the logged-in employee.
                cp.AddParameter("@Language", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return cp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 일일매출현황 상세조회 데이타를 가져온다.
        /// </summary>
        /// <param name="Store_CODE">매장코드 </param>
        /// <param name="StartDate">검색시작일 </param>
        /// <param name="EndDate">검색종료일 </param>
        /// <param name="receipt">영수증번호 </param>
        /// <param name="employee">담당자 </param>
        /// <param name="poscode">포스코드 </param>
        /// <returns>일일매출현황 상세조회 Entity 리스트</returns>
        public object GetData(string Store_CODE, string StartDate, string EndDate, string receipt, string employee, string poscode)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                // The access call takes a list of commands by ref; here the list holds exactly
                // one.
                paramList.Add(param_Select(Store_CODE, StartDate, EndDate, receipt, employee, poscode));

                // The query runs through the shared VarDataLayer.AccessBackoffice object, not
                // through the GetProc inherited from CDataLayerBase.
                DataSet ds = VarDataLayer.AccessBackoffice.GetProc(ref paramList);
                // Only the first result table is mapped. If the DataSet has no tables, Tables[0]
                // throws IndexOutOfRangeException.
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public DailySalesDetail FillData(DataRow dr)
        {
            try
            {
                // Every payment and amount column is read with the DataRow indexer, so each must
                // exist in the result. Values stay as text, which leaves any formatting or summing
                // to the caller.
                DailySalesDetail valueobject = new DailySalesDetail
                {
                    ShipAmount = ConvertUtil.Instance.ToString(dr["ShipAmount"]),
                    CreditAmount = ConvertUtil.Instance.ToString(dr["CreditAmount"]),
                    VoucherAmount = ConvertUtil.Instance.ToString(dr["VoucherAmount"]),
                    DEPOSIT = ConvertUtil.Instance.ToString(dr["DEPOSIT"]),
                    PaymentCash = ConvertUtil.Instance.ToString(dr["PaymentCash"]),
                    PaymentCheck = ConvertUtil.Instance.ToString(dr["PaymentCheck"]),
                    PaymentCard = ConvertUtil.Instance.ToString(dr["PaymentCard"]),
                    PaymentDebit = ConvertUtil.Instance.ToString(dr["PaymentDebit"]),
                    PaymentStoreCredit = ConvertUtil.Instance.ToString(dr["PaymentStoreCredit"]),
                    PaymentPoint = ConvertUtil.Instance.ToString(dr["PaymentPoint"]),
                    PaymentGift = ConvertUtil.Instance.ToString(dr["PaymentGift"]),
                    PaymentEBT = ConvertUtil.Instance.ToString(dr["PaymentEBT"]),
                    PaymentBank = ConvertUtil.Instance.ToString(dr["PaymentBank"]),
                    PaymentHouseAcct = ConvertUtil.Instance.ToString(dr["PaymentHouseAcct"]),
                    PaymentExtra = ConvertUtil.Instance.ToString(dr["PaymentExtra"]),
                    PaymentOfflineCredit = ConvertUtil.Instance.ToString(dr["PaymentOfflineCredit"]),
                    PaymentETC = ConvertUtil.Instance.ToString(dr["PaymentETC"]),
                    PaymentCardTotal = ConvertUtil.Instance.ToString(dr["PaymentCardTotal"]),
                    StoreCreditPayment = ConvertUtil.Instance.ToString(dr["StoreCreditPayment"])
                };

                // Marks the row object as freshly loaded.
                valueobject.RowState = E_RowState.Original;
                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DataTable 정보를 가져온다.
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>데이타 정보</returns>
        public List<DailySalesDetail> FillData(DataTable dt)
        {
            try
            {
                List<DailySalesDetail> valueList = new List<DailySalesDetail>();

                // Keeps the table's row order. An empty table returns an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    var obj = FillData(dr);
                    valueList.Add(obj);
                }

                return valueList;
            }
            catch
            {
                throw;
            }
        }
    }
}
