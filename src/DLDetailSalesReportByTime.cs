/*
 * Produces an hour-by-hour sales report for one store over a date range. GetData sends the store
 * code and both dates to the report procedure and maps the first returned table into report rows.
 * While mapping, it keeps a running total of sales in each row and works out each hour's
 * percentage share of all sales. It then adds an empty row for every hour the procedure did not
 * return, so the list covers hours 0 to 23. Finally, it turns each hour into two-digit text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLDetailSalesReportByTime : CDataLayerBase
    {
        /// <summary>
        /// Wraps the store code and both date strings into one command for the report procedure;
        /// the dates pass through unchanged as text, with no parsing or checking here.
        /// </summary>
        public CommandParameter Param_Select(string Store_CODE, string Start_Date,string End_Date)
        {
            try
            {
                CommandParameter cmd = new CommandParameter("sp_PB_DetailSalesReportByTime_Get");
                cmd.AddParameter("@Store_CODE", Store_CODE);
                cmd.AddParameter("@Start_Date", Start_Date);
                cmd.AddParameter("@End_Date", End_Date);
                return cmd;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only the first table of the returned DataSet is read, and the DataTable overload of
        /// FillData does the mapping, padding and percentage work.
        /// </summary>
        public object GetData(string Store_CODE, string Start_Date, string End_Date)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(this.Param_Select(Store_CODE, Start_Date, End_Date));
                DataSet ds =this.GetProc(ref paramList);
                return this.FillData(ds.Tables[0]);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                if (obj == null) return null;

                List<CommandParameter> paramList = new List<CommandParameter>();

                this.ExecProc(ref paramList);

                return null;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Maps one result row column by column; the column names must match what the procedure
        /// returns, because the DataRow indexer throws on a missing column.
        /// </summary>
        public DetailSalesReportByTime FillData(DataRow dr)
        {
            try
            {
                DetailSalesReportByTime m = new DetailSalesReportByTime();
                m.Hour = ConvertUtil.Instance.ToString(dr["Hour"]);
                m.DiscountAmount = ConvertUtil.Instance.ToDecimal(dr["DiscountAmount"]);
                m.Tax = ConvertUtil.Instance.ToDecimal(dr["Tax"]);
                m.Cnt = ConvertUtil.Instance.ToInt32(dr["Cnt"]);
                m.VoucherAmount = ConvertUtil.Instance.ToDecimal(dr["VoucherAmount"]);
                m.ShipAmount = ConvertUtil.Instance.ToDecimal(dr["ShipAmount"]);
                m.Total = ConvertUtil.Instance.ToDecimal(dr["Total"]);
                m.TenderAmount = ConvertUtil.Instance.ToDecimal(dr["TenderAmount"]);
                m.Amount = ConvertUtil.Instance.ToDecimal(dr["Amount"]);
                m.CreditAmount = ConvertUtil.Instance.ToDecimal(dr["CreditAmount"]);
                m.StoreCreditPayment = ConvertUtil.Instance.ToDecimal(dr["StoreCreditPayment"]);
                m.NetSales = ConvertUtil.Instance.ToDecimal(dr["NetSales"]);
                m.TotalSales = ConvertUtil.Instance.ToDecimal(dr["TotalSales"]);
                m.PaymentCash = ConvertUtil.Instance.ToDecimal(dr["PaymentCash"]);
                m.PaymentCard = ConvertUtil.Instance.ToDecimal(dr["PaymentCard"]);
                m.PaymentETC = ConvertUtil.Instance.ToDecimal(dr["PaymentETC"]);
                m.PaymentCheck = ConvertUtil.Instance.ToDecimal(dr["PaymentCheck"]);
                m.PaymentDebit = ConvertUtil.Instance.ToDecimal(dr["PaymentDebit"]);
                m.PaymentStoreCredit = ConvertUtil.Instance.ToDecimal(dr["PaymentStoreCredit"]);
                m.PaymentPoint = ConvertUtil.Instance.ToDecimal(dr["PaymentPoint"]);
                m.PaymentGift = ConvertUtil.Instance.ToDecimal(dr["PaymentGift"]);
                m.PaymentEBT = ConvertUtil.Instance.ToDecimal(dr["PaymentEBT"]);
                m.PaymentBank = ConvertUtil.Instance.ToDecimal(dr["PaymentBank"]);
                m.PaymentExtra = ConvertUtil.Instance.ToDecimal(dr["PaymentExtra"]);
                m.PaymentOfflineCredit = ConvertUtil.Instance.ToDecimal(dr["PaymentOfflineCredit"]);
                m.PaymentCardTotal = ConvertUtil.Instance.ToDecimal(dr["PaymentCardTotal"]);
                // Marks the row as loaded from the database rather than new or edited.
                m.RowState = E_RowState.Query;
                return m;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Maps every row, then finishes the report in three passes: a running total, each hour's
        /// percentage share, and empty rows for hours with no data. The passes must stay in this
        /// order, because rows added for missing hours come after the percentage pass and get
        /// neither value.
        /// </summary>
        public List<DetailSalesReportByTime> FillData(DataTable dt)
        {
            try
            {
                List<DetailSalesReportByTime> list = new List<DetailSalesReportByTime>();
                decimal tempSaleTotalAmount = 0;
			    decimal tempSalesTotal = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    DetailSalesReportByTime m = this.FillData(dr);
                    list.Add(m);
					// SalesTotal is cumulative in row order: TotalSales of 100 then 50 gives
					// SalesTotal 100 then 150.
					tempSalesTotal += m.TotalSales;
					m.SalesTotal = tempSalesTotal;
                    // Adds up the grand total of TotalSales, which the percentage pass below
                    // divides by; in the example above it ends at 150.
                    tempSaleTotalAmount += m.TotalSales;
                }
                list.ForEach(p =>
                {
                    decimal tempSalesAmount = p.TotalSales;
                    // The share is worked out in double and scaled to a percentage: 50 out of 150
                    // gives 33.333…, stored as "33.33".
                    double tempOccupancyRate = ConvertUtil.Instance.ToDouble(tempSalesAmount) / ConvertUtil.Instance.ToDouble(tempSaleTotalAmount) * 100;
                    // A zero or negative hour reports 0. This also covers an all-zero table, where
                    // 0/0 in double would give NaN.
                    if (tempSalesAmount <= 0)
                    {
                        tempOccupancyRate = 0;
                    }
                    p.OccupancyRate = tempOccupancyRate.ToString("N2");
                });
                // The match compares against unpadded text such as "7", so this pass must run
                // before the two-digit formatting below.
                for (int tempHour = 0; tempHour < 24; tempHour++)
                {
                    if (!list.Exists(DetailSalesReportByTime => DetailSalesReportByTime.Hour.Equals(tempHour.ToString()) ))
                    {
                        // Inserting at index tempHour keeps the list ordered by hour when the
                        // returned rows come in ascending hour order. For example, if only hours 9
                        // and 10 come back, hours 0 to 8 go into positions 0 to 8, which pushes 9
                        // and 10 to the end.
                        list.Insert(tempHour,new DetailSalesReportByTime(){Hour=tempHour.ToString()});
                    }
                }

                // Turns each hour into two-digit text through an int, so "7" becomes "07" and "15"
                // stays "15".
                list.ForEach(DetailSalesReportByTime =>
                {
                    if (!DetailSalesReportByTime.Hour.Equals(null))
                    {
                        DetailSalesReportByTime.Hour = ConvertUtil.Instance.ToInt32(DetailSalesReportByTime.Hour).ToString("00");
                    }
                });
                
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
