/*
 * Loads day-by-day sales for two compared periods of one store and shapes each period into a list
 * with one entry per day of the month. GetData and GetDatas call the same procedure, each first
 * rewriting the tail of one date argument with a count. GetData reads the first result table and
 * GetDatas the second; FillData and FillDatas map those tables, whose columns carry the suffix 2
 * or 3, into CompareDaySales objects. While mapping, each row's sales figure is added to a running
 * total kept in instance fields, which keep growing across calls on the same instance, and both
 * table mappers then fill in missing days with empty entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLCompareDaySales : CDataLayerBase
    {

        #region struct/class

        /// <summary>
        /// Serializable holder of a type name and an HDATE string, with a nested struct that
        /// carries a preset unit code value.
        /// </summary>
        [Serializable]
        public class ValueObjectDayCompare
        {
            public string TypeName { get; set; }
            public string HDATE { get; set; }
            public struct UnitCodeBillType
            {
                /// <summary>
                /// A single static instance created once and shared by all callers, so changing its
                /// properties changes it everywhere.
                /// </summary>
                public static Retail.Object.UnitCodeValue SubTotal = new Retail.Object.UnitCodeValue { OrderNo = 5, Code = "3732", Value = "9" };
            }
        }
        #endregion
        #region variable

        /// <summary>
        /// Running sums of the Sales2 and Sales3 figures, added to by FirstTotalSales and
        /// SecondTotalSales; nothing in this class resets them, so they start at zero only on a new
        /// instance.
        /// </summary>
        private decimal m_TotalBalance = 0;
        private decimal m_TotalBalanceSecond = 0;

        /// <summary>
        /// Text of the latest running sum, overwritten for each row, so once a table is mapped it
        /// holds that table's total added to any earlier one.
        /// </summary>
        private string m_FirstBalance = "";
        private string m_SecondBalance = "";
        #endregion
        #region method
        public CommandParameter param_Select(string Store_CODE, string FirstDate, string SecondDate)
        {
            try
            {
                CommandParameter objCmdParam = new CommandParameter("spView_PB_CompareDaySales");
                objCmdParam.AddParameter("@Store_CODE", Store_CODE);
                objCmdParam.AddParameter("@FirstDate", FirstDate);
                objCmdParam.AddParameter("@SecondDate", SecondDate);
                return objCmdParam;
            }
            catch
            {
                throw;
            }
        }
        public object GetData(string Store_CODE, string FirstDate, string SecondDate, string count)
        {
            try
            {
                List<CommandParameter> objLst = new List<CommandParameter>();
                // Int32.Parse throws FormatException for a non-numeric count. A count under 10
                // replaces everything after the first five characters of FirstDate, and a larger
                // one everything after the first four, so the result is six characters either way:
                // "7" keeps five characters and appends one digit, while "12" keeps four and
                // appends two. A FirstDate shorter than five characters makes Remove throw.
                if (Int32.Parse(count) < 10)
                {
                    FirstDate = FirstDate.Remove(5) + count;
                }
                else
                {
                    FirstDate = FirstDate.Remove(4) + count;
                }
                objLst.Add(param_Select(Store_CODE, FirstDate, SecondDate));

                DataSet ds = GetProc(ref objLst);

                // Only the first result table is mapped here, through the suffix-2 column mapper.
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        public object GetDatas(string Store_CODE, string FirstDate, string SecondDate, string count)
        {
            try
            {
                List<CommandParameter> objLst = new List<CommandParameter>();
                if (Int32.Parse(count) < 10)
                {
                    // Same rewrite as in GetData, applied to SecondDate instead.
                    SecondDate = SecondDate.Remove(5) + count;
                }
                else
                {
                    SecondDate = SecondDate.Remove(4) + count;
                }
                objLst.Add(param_Select(Store_CODE, FirstDate, SecondDate));

                DataSet ds = GetProc(ref objLst);

                // The second result table is read here, so the procedure must return at least two
                // tables, or indexing Tables[1] throws.
                return FillDatas(ds.Tables[1]);
            }
            catch
            {
                throw;
            }
        }
        public string FirstTotalSales(string Total)
        {
            try
            {
                decimal SaleBalance = 0;
                
                // Convert.ToDecimal returns 0 for a null string and throws FormatException for
                // text it cannot parse in the current culture; the value is added to
                // m_TotalBalance and the new total is returned as text, so inputs "10" then "2.5"
                // return "10" then "12.5".
                SaleBalance = Convert.ToDecimal(Total);
                m_TotalBalance += SaleBalance;

                return m_TotalBalance.ToString();
            }
            catch
            {
                throw;
            }
        }
        public string SecondTotalSales(string Total)
        {
            try
            {
                decimal SaleBalance = 0;

                // Works like FirstTotalSales, but on its own separate sum.
                SaleBalance = Convert.ToDecimal(Total);
                m_TotalBalanceSecond += SaleBalance;

                return m_TotalBalanceSecond.ToString();
            }
            catch
            {
                throw;
            }
        }
        public Retail.Object.CompareDaySales FillData(DataRow dr)
        {
            try
            {
                // Reads the suffix-2 columns; Day and the other indexer-read columns must exist,
                // while the payment columns go through DataRowFieldValue and PaymentHouseAcct2
                // uses the two-argument ToString.
                Retail.Object.CompareDaySales objValueObject = new Retail.Object.CompareDaySales
                {
                    Day = Util.ConvertUtil.Instance.ToString(dr["Day"]),
                    Sales2 = Util.ConvertUtil.Instance.ToString(dr["Sales2"]),
                    ShipAmount2 = Util.ConvertUtil.Instance.ToString(dr["ShipAmount2"]),
                    DEPOSIT2 = Util.ConvertUtil.Instance.ToString(dr["DEPOSIT2"]),
                    StoreCreditPayment2 = Util.ConvertUtil.Instance.ToString(dr["StoreCreditPayment2"]),
                    VoucherAmount2 = Util.ConvertUtil.Instance.ToString(dr["VoucherAmount2"]),
                    PaymentCash2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCash2"),
                    PaymentCard2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCard2"),
                    PaymentETC2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentETC2"),
                    PaymentCheck2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCheck2"),
                    PaymentDebit2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentDebit2"),
                    PaymentStoreCredit2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentStoreCredit2"),
                    PaymentPoint2 =  Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentPoint2"),
                    PaymentGift2 =  Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentGift2"),
                    PaymentEBT2 =  Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentEBT2"),
                    PaymentBank2 =  Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentBank2"),                  
                    PaymentExtra2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentExtra2"),
                    PaymentOfflineCard2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentOfflineCard2"),
                    PaymentCardTotal2 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCardTotal2"),
                    PaymentHouseAcct2 = Util.ConvertUtil.Instance.ToString(dr, "PaymentHouseAcct2"),
                    RowState = Object.E_RowState.DataSource
                    
                };

                return objValueObject;
            }
            catch
            {
                throw;
            }
        }

        public Retail.Object.CompareDaySales FillDatas(DataRow dr)
        {
            try
            {
                // Reads the suffix-3 columns; the day comes from Day3 but is stored in the same
                // Day property, so FillDatas can fill gaps by day the same way FillData does.
                Retail.Object.CompareDaySales objValueObject = new Retail.Object.CompareDaySales
                {
                    Day = Util.ConvertUtil.Instance.ToString(dr["Day3"]),
                    Sales3 = Util.ConvertUtil.Instance.ToString(dr["Sales3"]),
                    ShipAmount3 = Util.ConvertUtil.Instance.ToString(dr["ShipAmount3"]),
                    DEPOSIT3 = Util.ConvertUtil.Instance.ToString(dr["DEPOSIT3"]),
                    StoreCreditPayment3 = Util.ConvertUtil.Instance.ToString(dr["StoreCreditPayment3"]),
                    VoucherAmount3 = Util.ConvertUtil.Instance.ToString(dr["VoucherAmount3"]),
                    PaymentCash3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCash3"),
                    PaymentCard3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCard3"),
                    PaymentETC3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentETC3"),
                    PaymentCheck3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCheck3"),
                    PaymentDebit3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentDebit3"),
                    PaymentStoreCredit3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentStoreCredit3"),
                    PaymentPoint3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentPoint3"),
                    PaymentGift3 =  Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentGift3"),
                    PaymentEBT3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentEBT3"),
                    PaymentBank3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentBank3"),
                    PaymentExtra3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentExtra3"),
                    PaymentOfflineCard3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentOfflineCard3"),
                    PaymentCardTotal3 = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCardTotal3"),
                    PaymentHouseAcct3 = Util.ConvertUtil.Instance.ToString(dr, "PaymentHouseAcct3"),
                    RowState = Object.E_RowState.DataSource,
                };

                return objValueObject;
            }
            catch
            {
                throw;
            }
        }
        public List<Retail.Object.CompareDaySales> FillData(DataTable dt)
        {
            try
            {
                List<Retail.Object.CompareDaySales> objValueObjects = new List<Retail.Object.CompareDaySales>();

                foreach (DataRow row in dt.Rows)
                {
                    Retail.Object.CompareDaySales obj = FillData(row);
                    // Each row's Sales2 text is added to the running sum, so a row whose Sales2
                    // cannot be parsed stops the whole mapping with an exception.
                    m_FirstBalance = FirstTotalSales(obj.Sales2);
                    objValueObjects.Add(obj);
                }

                // Inserts an empty entry for each missing day number from 0 to 31, at the index
                // equal to that number; by the time day d is checked, the list already holds days
                // 0 to d-1, so the insert index is always valid. With rows for days 2 and 5
                // returned in that order, the list becomes entries 0 through 5, followed by
                // placeholders up to 31.
                for (int tempDay = 0; tempDay < 32; tempDay++)
                {
                    
                    if (!objValueObjects.Exists(CompareDaySales => CompareDaySales.Day.Equals(tempDay.ToString())))
                    {
                        objValueObjects.Insert(tempDay, new Retail.Object.CompareDaySales { Day = tempDay.ToString()});
                    }
                }
                // Removes the entry at index 0, which is the day 0 placeholder when the query
                // returns no day 0; in the example above, this leaves entries 1 through 31.
                objValueObjects.RemoveAt(0);

                // Prefixes "0" to the Day of the first nine entries, so in that example days 1 to
                // 9 become "01" to "09"; count stops the padding after nine entries.
                int count = 1;
                objValueObjects.ForEach(CompareDaySales =>
                {
                    if (!CompareDaySales.Day.Equals(null) && count < 10)
                    {
                        CompareDaySales.Day = "0" + CompareDaySales.Day;
                        count++;
                    }
                });
               
                return objValueObjects;
            }
            catch
            {
                throw;
            }
        }
        public List<Retail.Object.CompareDaySales> FillDatas(DataTable dt)
        {
            try
            {
                List<Retail.Object.CompareDaySales> objValueObjects = new List<Retail.Object.CompareDaySales>();

                foreach (DataRow row in dt.Rows)
                {
                    Retail.Object.CompareDaySales obj = FillDatas(row);
                    m_SecondBalance = SecondTotalSales(obj.Sales3);
                    objValueObjects.Add(obj);
                }

                // Fills gaps and drops index 0 exactly as FillData does, but applies no
                // zero-padding, so these entries keep day text such as "1" rather than "01".
                for (int tempDay = 0; tempDay < 32; tempDay++)
                {

                    if (!objValueObjects.Exists(CompareDaySales => CompareDaySales.Day.Equals(tempDay.ToString())))
                    {
                        objValueObjects.Insert(tempDay, new Retail.Object.CompareDaySales { Day = tempDay.ToString() });
                    }
                }
                objValueObjects.RemoveAt(0);
                
                return objValueObjects;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
