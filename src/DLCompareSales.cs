/*
 * Loads a store's sales for two years from the spView_PB_CompareYearSales procedure and turns each
 * year into a month-by-month list of CompareSales. GetData reads the first result table through
 * FillData, and GetDatas reads the second through FillDatas; each call runs the procedure again.
 * While filling, each row's sales value is added to a running total kept on the instance
 * (m_TotalBalance for the first year, m_TotalBalanceSecond for the second). Empty entries are then
 * inserted so that months 1 to 12 all appear. Nothing in the class resets the totals, so they keep
 * growing across calls on the same instance.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using Retail.Util;
using Retail.DataAccess;
using Retail.Resource;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>
    /// DataLayer의 DLCompareSales에 대한 요약 설명입니다.
    /// </summary>
    public class DLCompareSales : CDataLayerBase
    {
        #region CommandParameter Methods

        /// <summary>
        /// SELECT
        /// </summary>
        public CommandParameter param_Select(string Store_CODE, string FirstYear, string SecondYear)
        {
            try
            {
                // One parameter set serves both GetData and GetDatas, because the procedure
                // returns both years as separate tables of one DataSet.
                CommandParameter param = new CommandParameter("spView_PB_CompareYearSales");

                //파라매터 정의   
                param.AddParameter("@Store_CODE", Store_CODE);
                param.AddParameter("@FirstYear", FirstYear);
                param.AddParameter("@SecondYear", SecondYear);
                return param;
            }
            catch { throw; }
        }

        #endregion

        #region Private variables

        /// <summary>
        /// Each of these holds the latest running total as a string, as returned by FirstTotalSales
        /// or SecondTotalSales during a fill.
        /// </summary>
        private string m_FirstBalance = "";
        private string m_SecondBalance = "";
       
        /// <summary>
        /// These are running sums of Sales (first year) and Sales1 (second year) over every row
        /// filled by this instance; they start at 0 and are only ever added to.
        /// </summary>
        private decimal m_TotalBalance;
        private decimal m_TotalBalanceSecond;

        private string m_TypeName = "";

        #endregion

        public DLCompareSales() { }

        #region database Methods
        
        public object GetData(string Store_CODE, string FirstYear, string SecondYear)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(param_Select(Store_CODE, FirstYear, SecondYear));

                DataSet ds = GetProc(ref paramList);
                // Only Tables[0] is used here, so the procedure must return the first year's rows
                // as its first table.
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object GetDatas(string Store_CODE, string FirstYear, string SecondYear)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(param_Select(Store_CODE, FirstYear, SecondYear));

                DataSet ds = GetProc(ref paramList);
                // This runs the same procedure as GetData but reads Tables[1], so the DataSet must
                // contain at least two tables or indexing throws.
                return FillDatas(ds.Tables[1]);
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                // A null object returns null without touching the database.
                if (obj == null) return null;

                List<CommandParameter> paramList = new List<CommandParameter>();

                // The list passed here is empty, so the call runs with no command built from obj,
                // and the method returns null either way.
                ExecProc(ref paramList);

                return null;
            }
            catch { throw; }
        }

        /// <summary>
        /// 첫 번째 연도 매출 누계
        /// </summary>
        /// <param name="Total"></param>
        /// <returns></returns>
        /// 
        public string FirstTotalSales(string Total)
        {
            try
            {
                decimal dTemp = new decimal();
                // Convert.ToDecimal returns 0 for a null string but throws FormatException for an
                // empty or non-numeric string, and catch/throw passes that exception on.
                dTemp = Convert.ToDecimal(Total);

                // Worked example: called with "100" and then "250.5" on a fresh instance, this
                // returns "100" and then "350.5".
                m_TotalBalance = m_TotalBalance + dTemp;
                return m_TotalBalance.ToString();
            }
            catch { throw; }
        }        

        /// <summary>
        /// 두 번째 연도 매출 누계
        /// </summary>
        /// <param name="Total"></param>
        /// <returns></returns>
        /// 
        public string SecondTotalSales(string Total)
        {
            try
            {
                decimal dTemp = new decimal();
                dTemp = Convert.ToDecimal(Total);

                // This works like FirstTotalSales, but it adds into the separate second-year
                // total, so the two years never mix.
                m_TotalBalanceSecond = m_TotalBalanceSecond + dTemp;
                return m_TotalBalanceSecond.ToString();
            }
            catch { throw; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Columns read through the indexer (Hour to VoucherAmount) must exist in the row, or
        /// DataRow throws; the Payment columns go through DataRowFieldValue instead.
        /// </summary>
        public CompareSales FillData(DataRow dr)
        {
            try
            {
                CompareSales compareSales = new CompareSales
                {
                    Hour = ConvertUtil.Instance.ToString(dr["Hour"]),
                    Sales = ConvertUtil.Instance.ToString((dr["Sales"])),                    
                    ShipAmount = ConvertUtil.Instance.ToString((dr["ShipAmount"])),
                    DEPOSIT = ConvertUtil.Instance.ToString((dr["DEPOSIT"])),
                    StoreCreditPayment = ConvertUtil.Instance.ToString((dr["StoreCreditPayment"])),                  
                    VoucherAmount = ConvertUtil.Instance.ToString((dr["VoucherAmount"])),
                    PaymentCash = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCash"),
                    PaymentCard = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCard"),
                    PaymentETC = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentETC"),
                    PaymentCheck = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCheck"),
                    PaymentDebit = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentDebit"),
                    PaymentStoreCredit = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentStoreCredit"),
                    PaymentPoint = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentPoint"),
                    PaymentGift = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentGift"),
                    PaymentEBT = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentEBT"),
                    PaymentBank = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentBank"),
                    PaymentExtra = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentExtra"),
                    PaymentOfflineCard = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentOfflineCard"),
                    PaymentCardTotal = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCardTotal"),
                    PaymentHouseAcct = ConvertUtil.Instance.ToString(dr,"PaymentHouseAcct"),
                };
                // Marking the row Selected shows that it came from the database rather than being
                // newly entered.
                compareSales.RowState = E_RowState.Selected;

                return compareSales;
            }
            catch { throw; }
        }

        /// <summary>
        /// This mirrors the row FillData but reads the second-year columns, whose names carry a
        /// trailing 1, into the matching properties.
        /// </summary>
        public CompareSales FillDatas(DataRow dr)
        {
            try
            {
                CompareSales compareSales = new CompareSales
                {
                    Hour1 = ConvertUtil.Instance.ToString(dr["Hour1"]),
                    Sales1 = ConvertUtil.Instance.ToString((dr["Sales1"])),                    
                    ShipAmount1 = ConvertUtil.Instance.ToString((dr["ShipAmount1"])),
                    DEPOSIT1 = ConvertUtil.Instance.ToString((dr["DEPOSIT1"])),
                    StoreCreditPayment1 = ConvertUtil.Instance.ToString((dr["StoreCreditPayment1"])),                  
                    VoucherAmount1 = ConvertUtil.Instance.ToString((dr["VoucherAmount1"])),
                    PaymentCash1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCash1"),
                    PaymentCard1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCard1"),
                    PaymentETC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentETC1"),
                    PaymentCheck1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCheck1"),
                    PaymentDebit1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentDebit1"),
                    PaymentStoreCredit1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentStoreCredit1"),
                    PaymentPoint1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentPoint1"),
                    PaymentGift1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentGift1"),
                    PaymentEBT1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentEBT1"),
                    PaymentBank1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentBank1"),
                    PaymentExtra1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentExtra1"),
                    PaymentOfflineCard1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentOfflineCard1"),
                    PaymentCardTotal1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCardTotal1"),
                    PaymentHouseAcct1 = ConvertUtil.Instance.ToString(dr, "PaymentHouseAcct1"),
                };
                compareSales.RowState = E_RowState.Selected;

                return compareSales;
            }
            catch { throw; }
        }

        /// <summary>
        /// This needs rows ordered by ascending Hour, with Hour given as an unpadded month number,
        /// because the gap filling below inserts by position and matches text such as "3" exactly.
        /// </summary>
        public List<CompareSales> FillData(DataTable dt)
        {
            try
            {
                List<CompareSales> CompareSalesList = new List<CompareSales>();
                
                foreach (DataRow dr in dt.Rows)
                {
                    CompareSales CompareSales = FillData(dr);
                     // Each row's Sales adds to the first-year running total; a Sales value that
                     // cannot be converted stops the whole fill.
                     m_FirstBalance = FirstTotalSales(CompareSales.Sales);
                    CompareSalesList.Add(CompareSales);
                }


                // Worked example: rows for months "1" and "3" give [1,3]; month 0 is inserted at
                // index 0, giving [0,1,3]; month 2 at index 2, giving [0,1,2,3]; months 4 to 12 at
                // indexes 4 to 12, giving 13 entries. The index never exceeds the list's count,
                // because each earlier month is already present or has just been inserted.
                for (int tempMonth = 0; tempMonth < 13; tempMonth++)
                {
                    // Hour is compared as text, so a padded value such as "01" does not match
                    // month 1, and a second entry for that month would be added.
                    if (!CompareSalesList.Exists(CompareSales => CompareSales.Hour.Equals(tempMonth.ToString())))
                    {
                        // A placeholder has only Hour set; its other properties keep their
                        // defaults.
                        CompareSalesList.Insert(tempMonth, new CompareSales { Hour = tempMonth.ToString() });
                    }
                }
                // This drops whatever sits at index 0, which is the month-0 entry (real or
                // placeholder) when rows come sorted; twelve entries remain for months 1 to 12.
                CompareSalesList.RemoveAt(0);
                int count = 1;
                CompareSalesList.ForEach(delegate(CompareSales CompareSales)
                {
                    if (!CompareSales.Hour.Equals(null))
                    {
                        // count stops the padding after the first nine entries, so months 1 to 9
                        // become "01" to "09" and "10" to "12" are left as they are; this relies
                        // on the list being ordered by month.
                        if (count < 10)
                        {
                            CompareSales.Hour = "0" + CompareSales.Hour;
                            count++;
                        }
                    }
                });
                return CompareSalesList;
            }
            catch { throw; }
        }

        /// <summary>
        /// This works like the first-year FillData, but on Hour1 and Sales1, and it does not
        /// zero-pad the month text.
        /// </summary>
        public List<CompareSales> FillDatas(DataTable dt)
        {
            try
            {
                List<CompareSales> CompareSalesList = new List<CompareSales>();
                
                foreach (DataRow dr in dt.Rows)
                {
                    CompareSales CompareSales = FillDatas(dr);
                     // Each row's Sales1 adds to the second-year total, which is separate from the
                     // first-year total.
                     m_SecondBalance = SecondTotalSales(CompareSales.Sales1);
                    CompareSalesList.Add(CompareSales);
                }


                // The same month gap filling is done on Hour1, so the rows must also be sorted and
                // unpadded here.
                for (int tempMonth = 0; tempMonth < 13; tempMonth++)
                {
                    if (!CompareSalesList.Exists(CompareSales => CompareSales.Hour1.Equals(tempMonth.ToString())))
                    {
                        CompareSalesList.Insert(tempMonth, new CompareSales { Hour1 = tempMonth.ToString() });
                    }
                }

                // This removes the month-0 entry, leaving months 1 to 12.
                CompareSalesList.RemoveAt(0);
             

                return CompareSalesList;
            }
            catch { throw; }
        }

        #endregion

    }
}
