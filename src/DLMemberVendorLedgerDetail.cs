/*
 * Reads a member's vendor ledger for one store and date range through the
 * sp_PB_MemberVendorLedgerDetail_Get procedure and turns it into a list of
 * MemberVendorLedgerDetail rows ready for display. GetData builds the parameter, runs it with
 * GetProc and hands the first result table to FillData, which maps each row and passes the list to
 * CalculateBalance. CalculateBalance rewrites the first row as a sum-type line, carries a running
 * unpaid balance down the list, and then splices in per-day and per-month sum rows through
 * InsertRowOfSUM. The write-side members of IDataLayer return null or an empty parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{ 
    public class DLMemberVendorLedgerDetail : CDataLayerBase, IDataLayer
    {
        public DLMemberVendorLedgerDetail()
        {

        }

        public CommandParameter Param_Select()
        {
            return null;
        }

        /// <summary>
        /// The dates are passed on as strings in whatever form the caller supplies; nothing here
        /// parses or checks them before they reach the procedure.
        /// </summary>
        public CommandParameter Param_Select(string Store_CODE, string Member_CODE, string Start_Date, string End_Date)
        {

            CommandParameter c = new CommandParameter("sp_PB_MemberVendorLedgerDetail_Get");

            c.AddParameter("@Store_CODE", Store_CODE);
            c.AddParameter("@Member_CODE", Member_CODE);
            c.AddParameter("@Start_Date", Start_Date);
            c.AddParameter("@End_Date", End_Date);


            return c;
        }

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                CommandParameter c = new CommandParameter();
                return c;
            }
            catch
            {
                throw;
            }

        }

        public CommandParameter Param_Insert(CommandParameter purchaseOrderParam, object obj)
        {
            try
            {
                return null;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(object obj)
        {
            return null;
        }

        public CommandParameter Param_Delete(object obj)
        {
            return null;
        }


        public object GetData()
        {
            return null;
        }

        public object GetData(string Store_CODE, string Member_CODE, string Start_Date, string End_Date)
        {
            try
            {
                List<CommandParameter> lParam = new List<CommandParameter>();
                lParam.Add(this.Param_Select(Store_CODE, Member_CODE, Start_Date, End_Date));
                // Only the first table of the returned DataSet is read. Because ds.Tables[0] has
                // the static type DataTable and no DataTable overload exists here, the call binds
                // to FillData(object).
                DataSet ds = this.GetProc(ref lParam);


                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns null whether or not obj is null; the parameter list given to ExecProc has no
        /// entries.
        /// </summary>
        public object SaveData(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            List<CommandParameter> lParam = new List<CommandParameter>();

            this.ExecProc(ref lParam);
            return null;
        }

        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null) return null;

                // Amount, Tax and TotalAmount become decimals and FORMAT_HDATE a DateTime here, so
                // a value that does not parse throws and the whole load fails. PayAmount and
                // NotPayAmount stay strings and are parsed later in CalculateBalance. SectionName
                // is the display name looked up from the raw Section column.
                return new MemberVendorLedgerDetail
                {
                    YYYYMM = ConvertUtil.Instance.DataRowFieldValue(dr, "YYYYMM"),
                    HDATE = ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE"),
                    FORMAT_HDATE = DateTime.Parse(ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_HDATE")),
                    Store_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE"),
                    POS_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "POS_CODE"),
                    BillType = ConvertUtil.Instance.DataRowFieldValue(dr, "BillType"),
                    HNO = ConvertUtil.Instance.DataRowFieldValue(dr, "HNO"),
                    Customer_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Customer_CODE"),
                    Section = ConvertUtil.Instance.DataRowFieldValue(dr, "Section"),
                    SectionName = UnitCode<ValueVendorLedgerType>.Name(ConvertUtil.Instance.ToString(dr["Section"])),
                    ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"),
                    Item_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Item_CODE"),
                    ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType"),
                    UnitCODE = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitCODE", null),
                    Amount = decimal.Parse(ConvertUtil.Instance.DataRowFieldValue(dr, "Amount", null)),
                    Tax = decimal.Parse(ConvertUtil.Instance.DataRowFieldValue(dr, "Tax", null)),
                    TotalAmount = decimal.Parse(ConvertUtil.Instance.DataRowFieldValue(dr, "TotalAmount", null)),
                    PayAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "PayAmount", null),
                    NotPayAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "NotPayAmount", null)
                };
            }
            catch
            {
                throw;
            }
        }

        public object FillData(object obj)
        {
            try
            {
                // Anything other than a DataTable yields null rather than an exception.
                DataTable dt = obj as DataTable;
                if (dt == null)
                {
                    return null;
                }

                List<MemberVendorLedgerDetail> MemberVendorLedgerDetail_List = new List<MemberVendorLedgerDetail>();

                foreach (DataRow dr in dt.Rows)
                {
                    MemberVendorLedgerDetail memberVendorLedgerDetail = (MemberVendorLedgerDetail)FillData(dr);
                    // Every mapped row is marked Original, since it comes straight from the
                    // database.
                    memberVendorLedgerDetail.RowState = E_RowState.Original;
                    MemberVendorLedgerDetail_List.Add(memberVendorLedgerDetail);
                }

                if (MemberVendorLedgerDetail_List == null)
                    return null;

                // The returned list is more than the mapped rows: it also holds the inserted sum
                // rows and the recalculated NotPayAmount values.
                return CalculateBalance(MemberVendorLedgerDetail_List);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 미지급금 계산 및 데이터 SUM 계산
        /// </summary>
        private List<MemberVendorLedgerDetail> CalculateBalance(List<MemberVendorLedgerDetail> memberVendorLedgerDetailList)
        {
            try
            {


                // A null list passes through as null and an empty list is returned unchanged, so
                // the code below can index element 0.
                if (memberVendorLedgerDetailList == null)
                    return null;

                if (memberVendorLedgerDetailList.Count == 0)
                    return memberVendorLedgerDetailList;

                decimal NotPayAmount;


                NotPayAmount = 0;

                string SectionName = UnitCode<ValueVendorLedgerSumType>.Name("1");


                // The first row becomes the sum-type "1" line: its display date is cleared and its
                // stored NotPayAmount seeds the running balance.
                memberVendorLedgerDetailList[0].FORMAT_HDATE = null;
                memberVendorLedgerDetailList[0].SectionName = SectionName;
                NotPayAmount = decimal.Parse(memberVendorLedgerDetailList[0].NotPayAmount);


                //미지급금 계산
                foreach (MemberVendorLedgerDetail memberVendorLedgerDetail in memberVendorLedgerDetailList)
                {
                    // Each row, the first included, adds TotalAmount minus PayAmount to the
                    // balance so far and stores the result as text. For example, a first row with
                    // NotPayAmount "1000", TotalAmount 0 and PayAmount "0" stays at 1000; a next
                    // row with TotalAmount 500 and PayAmount "200" gives 1300. A PayAmount that is
                    // not a number throws.
                    NotPayAmount = (memberVendorLedgerDetail.TotalAmount - decimal.Parse(memberVendorLedgerDetail.PayAmount)) + NotPayAmount;
                    memberVendorLedgerDetail.NotPayAmount = NotPayAmount.ToString();
                }


                //SUM계산
                List<MemberVendorLedgerDetail> memberVendorLedgerDetailNewList = new List<MemberVendorLedgerDetail>();

                #region 정산일 SUM 계산

                // Daily sums group on HDATE before any sum row exists, so each group holds detail
                // rows only. GroupBy reads the whole list before yielding its first group, which
                // is why InsertRowOfSUM can add to the same list inside the loop below without
                // breaking the enumeration.
                var query1 =
                  memberVendorLedgerDetailList
                  .GroupBy(p => p.HDATE)
                  .Select(g => new
                  {
                      GroupKey = g.Key,
                      Amount = g.Sum(p => p.Amount),
                      Tax = g.Sum(p => p.Tax),
                      TotalAmount = g.Sum(p => p.TotalAmount),
                  });

                // Totals are turned into text here and parsed back to decimals in InsertRowOfSUM.
                foreach (var item in query1)
                {

                    string date = item.GroupKey;
                    string Amount = item.Amount.ToString();
                    string Tax = item.Tax.ToString();
                    string TotalAmount = item.TotalAmount.ToString();

                    this.InsertRowOfSUM(date, Amount, Tax, TotalAmount, ref memberVendorLedgerDetailList);

                }

                #endregion


                #region 년월 SUM 계산
                // This grouping runs on the list after daily sum rows were inserted. Those rows
                // have an empty YYYYMM, so they form their own group instead of being counted twice
                // in a month.
                var query2 =
                  memberVendorLedgerDetailList
                  .GroupBy(p => p.YYYYMM)
                  .Select(g => new
                  {
                      GroupKey = g.Key,
                      Amount = g.Sum(p => p.Amount),
                      Tax = g.Sum(p => p.Tax),
                      TotalAmount = g.Sum(p => p.TotalAmount),
                  });


                // A group whose key is the empty string, such as the one formed by the daily sum
                // rows, adds nothing because InsertRowOfSUM returns early on an empty key.
                foreach (var item in query2)
                {
                    string date = item.GroupKey;
                    string Amount = item.Amount.ToString();
                    string Tax = item.Tax.ToString();
                    string TotalAmount = item.TotalAmount.ToString();

                    this.InsertRowOfSUM(date, Amount, Tax, TotalAmount, ref memberVendorLedgerDetailList);

                }
                #endregion

                // The same list instance is returned, now with the sum rows in place.
                return memberVendorLedgerDetailList;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SUM값을 지정해 준 위치에 Set해줌.
        /// </summary>
        /// <param name="date"> SUM 값을 적용할 날짜 정보(202003,20200325)</param>
        /// <param name="Amount"> 합계 </param>
        /// <param name="Tax"> 합계 </param>
        /// <param name="TotalAmount"> 합계 </param>
        private void InsertRowOfSUM(string date, string Amount, string Tax, string TotalAmount, ref List<MemberVendorLedgerDetail> memberVendorLedgerDetailList)
        {

            try
            {
                int dateLeng = date.Length;
                int insertPosition = 0;
                string SectionName = string.Empty;

                // An empty key adds nothing, which keeps sum rows, whose HDATE and YYYYMM are
                // empty, from being summed again.
                if (dateLeng == 0)
                {
                    return;
                }


                // The key length picks the sum level: an eight-character day such as "20200325" is
                // longer than 6 and gives a daily sum, while a six-character month such as
                // "202003" gives a monthly sum.
                if (date.Length > 6)
                {
                    SectionName = UnitCode<ValueVendorLedgerSumType>.Name("2");
                    // The daily sum goes right after the last row of that day. If no row matches,
                    // FindLastIndex returns -1 and the sum lands at index 0.
                    insertPosition = memberVendorLedgerDetailList.FindLastIndex(p => p.HDATE.Equals(date)) + 1;
                }
                else
                {
                    SectionName = UnitCode<ValueVendorLedgerSumType>.Name("3");
                    // The monthly sum goes two places after the month's last detail row to step
                    // over the daily sum row that follows it. For example, with the month's rows
                    // at indexes 0 to 3 and its last day's sum at 4, the index is 3 + 2 = 5. This
                    // holds when the month's last detail row is also the last row of its day, as
                    // in a date-ordered list.
                    insertPosition = memberVendorLedgerDetailList.FindLastIndex(p => p.YYYYMM.Equals(date)) + 2;
                }



                // Sum rows carry only SectionName and the three totals; PayAmount and NotPayAmount
                // are left unset.
                MemberVendorLedgerDetail Sum = new MemberVendorLedgerDetail();
                Sum.SectionName = SectionName;
                Sum.Amount = decimal.Parse(Amount);
                Sum.Tax = decimal.Parse(Tax);
                Sum.TotalAmount = decimal.Parse(TotalAmount);
                Sum.FORMAT_HDATE = null;
                // Blank HDATE and YYYYMM keep this row out of later FindLastIndex matches and make
                // the monthly grouping skip it.
                Sum.HDATE = Sum.YYYYMM = string.Empty;

                memberVendorLedgerDetailList.Insert(insertPosition, Sum);
            }
            catch
            {
                throw;
            }
        }
    }
}
