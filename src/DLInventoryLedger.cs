/*
 * Builds the inventory ledger query and turns the returned DataSet into one flat list of
 * InventoryLedger rows. The list holds carried-over stock per warehouse with their total, monthly
 * subtotals, a period total and the individual transactions. FillData(DataSet) drives this. Table
 * 0 goes to FillDataCarriedOver. Tables 1 and 2 go to FillMonthSum and FillTotalSum, both seeded
 * with the carried-over total. Tables from index 3 on go to the row-level FillData.
 * ArrangementData then sorts the whole list by string keys and writes a running stock quantity
 * onto each transaction row. Summary rows get fixed BillType, Reg_Date and SNO values, which place
 * them in that sort and exclude them from the running quantity.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLInventoryLedger : CDataLayerBase
    {

        #region 조회
        /// <summary>
        /// 조회
        /// </summary>
        /// <returns></returns>
        public CommandParameter spView_InventoryLedger_Get(string storeCode, string warehouseCode, string startDate, string endDate, string itemCode, string billtype, string IsParentGroup)
        {
            try
            {
                // The start and end dates are passed as the given strings with no conversion. The
                // language is taken from the logged-in employee, as in the daily inventory
                // request.
                CommandParameter cp = new CommandParameter("spView_PB_InventoryLedger_Get");

                cp.AddParameter("@Store_CODE", storeCode);
                cp.AddParameter("@Warehouse_CODE", warehouseCode);

                cp.AddParameter("@StartDate", startDate);
                cp.AddParameter("@EndDate", endDate);
                cp.AddParameter("@Item_CODE", itemCode);
                
                
                cp.AddParameter("@Language", LoginEmployee.Instance.UseLanguageField);
                cp.AddParameter("@BillType", billtype);

				cp.AddParameter("@IsParentGroup", IsParentGroup);


                return cp;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 조회 결과 값객체로 채우기
        /// <summary>
        /// 리스트 읽기 결과 값객체로 채우기
        /// </summary>
        /// <param name="dr">DataGridView 출력용 DataRow</param>
        /// <returns>InventoryLedger</returns>
        public InventoryLedger FillData(DataRow dr)
        {
            try
            {

                // Quantities and amounts go through ToDecimal and back to string, which normalizes
                // their text. Dates are reformatted for display and for sorting.
                return new InventoryLedger
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),

                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),

                    FORMAT_HDATE = ConvertUtil.Instance.ToDateTime(dr["FORMAT_HDATE"]).ToShortDateString(),
                    YearMonth = ConvertUtil.Instance.ToDateTime(dr["FORMAT_HDATE"]).ToString("yyyyMM"),
                    WarehouseName = ConvertUtil.Instance.ToString(dr["WarehouseName"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    InQty = ConvertUtil.Instance.ToDecimal(dr["InQty"]).ToString(),
                    InPrice = ConvertUtil.Instance.ToDecimal(dr["InPrice"]).ToString(),
                    InAmount = ConvertUtil.Instance.ToDecimal(dr["InAmount"]).ToString(),
                    InAdjustQty = ConvertUtil.Instance.ToDecimal(dr["InAdjustQty"]).ToString(),
                    OutQty = ConvertUtil.Instance.ToDecimal(dr["OutQty"]).ToString(),
                    OutPrice = ConvertUtil.Instance.ToDecimal(dr["OutPrice"]).ToString(),
                    OutAmount = ConvertUtil.Instance.ToDecimal(dr["OutAmount"]).ToString(),
                    OutAdjustQty = ConvertUtil.Instance.ToDecimal(dr["OutAdjustQty"]).ToString(),
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    CustomerName = ConvertUtil.Instance.ToString(dr["CustomerName"]),
                    BillNO = ConvertUtil.Instance.ToString(dr["BillNo"]),
                    ReasonName = ConvertUtil.Instance.ToString(dr["ReasonName"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),
                    BillNumber=ConvertUtil.Instance.ToString(dr["BillNumber"]),
                    SNO = ConvertUtil.Instance.ToDecimal(dr["SNO"]).ToString("0000000#"),
                    Reg_Date = ConvertUtil.Instance.ToDateTime(dr["Reg_Date"]).ToString("yyyyMMddHHmmss"),

                    ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]),
                    Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]),
                    Standard = ConvertUtil.Instance.ToString(dr["Standard"]),
                    ItemType=ConvertUtil.Instance.ToString(dr["ItemType"]),
                    UnitName = ConvertUtil.Instance.ToString(dr["UnitName"]),
                     SerialMultiSection = ConvertUtil.Instance.ToString(dr["SerialMultiSection"]),
                    DESC1=ConvertUtil.Instance.ToString(dr["DESC1"]),
                    DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]),
                    DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"])
                };

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 최초이월재고 값객체 채우기
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<InventoryLedger> FillDataCarriedOver(DataTable dt)
        {
            try
            {
                List<InventoryLedger> list = new List<InventoryLedger>();
                // A null table yields an empty list, not an exception.
                if (dt == null) { return list; }

                decimal carriedOverSum = new decimal();
                foreach (DataRow dr in dt.Rows)
                {
                    InventoryLedger valueobject = new InventoryLedger();
                    //fill
                    valueobject.FORMAT_HDATE = LoginLanguage.Instance.GetValue("");//이월재고
                    valueobject.InventoryQty = ConvertUtil.Instance.ToDecimal(dr["Qty"]).ToString();
                    valueobject.Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]);
                    valueobject.WarehouseName = ConvertUtil.Instance.ToString(dr["WarehouseName"]);
                    // BillType "-1" makes ArrangementData leave this row's InventoryQty as read.
                    // Reg_Date "19000101000000" with SNO "00000000" puts these rows before the
                    // total row, which shares the Reg_Date but has SNO "00000001".
                    valueobject.BillType = "-1";
                    valueobject.YearMonth = "000000";
                    valueobject.SNO = "00000000";
                    valueobject.Reg_Date = "19000101000000";
                    // The total is built from the already-formatted string, so it equals the sum
                    // of the quantities shown on the rows. Example: warehouse quantities 7 and 3
                    // give a total row of 10.
                    carriedOverSum = carriedOverSum + ConvertUtil.Instance.ToDecimal(valueobject.InventoryQty);
                    list.Add(valueobject);
                }
                // With no carried-over rows, no total row is added; FillData(DataSet) then finds
                // no "****" row and starts from zero.
                if (list.Count == 0) { return list; }
                //합계
                InventoryLedger sumObj = new InventoryLedger();
                // Store_CODE "****" marks this row as the total; FillData(DataSet) looks it up by
                // this value to read the opening quantity.
                sumObj.Store_CODE = "****";
                sumObj.BillType = "0";
                sumObj.FORMAT_HDATE = LoginLanguage.Instance.GetValue("5372");//이월재고합계
                sumObj.YearMonth = "000001";
                sumObj.SNO = "00000001";
                sumObj.Reg_Date = "19000101000000";
                sumObj.InventoryQty = carriedOverSum.ToString();
                list.Add(sumObj);

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 리스트 읽기 결과 값객체로 채우기
        /// </summary>
        /// <param name="dt">DataGridView 출력용 DataTable</param>
        /// <returns>InventoryLedgerList</returns>
        public List<InventoryLedger> FillData(DataTable dt)
        {
            try
            {
                List<InventoryLedger> list = new List<InventoryLedger>();
                if (dt == null) { return list; }

                foreach (DataRow dr in dt.Rows)
                {
                    // Delegates each row to FillData(DataRow), so every table passed here must
                    // have all the columns that overload reads.
                    InventoryLedger valueobject = this.FillData(dr);
                    list.Add(valueobject);
                }

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이타 배열/정렬
        /// </summary>
        /// <param name="valueobjectlist"></param>
        /// <param name="invenqty"></param>
        /// <returns></returns>
        public List<InventoryLedger> ArrangementData(List<InventoryLedger> valueobjectlist,decimal invenqty)
        {
            try
            {
                decimal qty = invenqty;//샵재고계산

                // Sorts in place, so the caller's list is reordered. The key is HDATE, Reg_Date
                // and SNO concatenated as strings. Summary rows leave HDATE unset, so their key
                // begins with Reg_Date. The carried-over rows begin with "1900" and the period
                // total with "2999".
                valueobjectlist.Sort(delegate(InventoryLedger v1, InventoryLedger v2) {
                    return (v1.HDATE + v1.Reg_Date + v1.SNO).CompareTo(v2.HDATE + v2.Reg_Date + v2.SNO);
                });  

                //샵재고
                foreach (InventoryLedger valueobject in valueobjectlist)
                {
                    // Rows with BillType -1, 0, 8 or 9 keep their own InventoryQty. These are the
                    // values this class gives its carried-over, carried-over total, monthly and
                    // period total rows. Any other row with one of these types is skipped too.
                    if (!(valueobject.BillType == "-1" || valueobject.BillType == "0" || valueobject.BillType == "8" || valueobject.BillType == "9"))
                    {
                        // The running quantity adds in and in-adjust and subtracts out and
                        // out-adjust. Example: starting at 10 with InQty 5, InAdjustQty 0, OutQty
                        // 3 and OutAdjustQty 1 gives 11, which becomes the start for the next
                        // sorted row.
                        decimal inqty = ConvertUtil.Instance.ToDecimal(valueobject.InQty) + ConvertUtil.Instance.ToDecimal(valueobject.InAdjustQty);
                        decimal outqty = ConvertUtil.Instance.ToDecimal(valueobject.OutQty) + ConvertUtil.Instance.ToDecimal(valueobject.OutAdjustQty);
                        qty = qty + inqty - outqty;                      
                        valueobject.InventoryQty = qty.ToString();
                    }
                }
                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 월집계 필터
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="invenqty"></param>
        /// <returns></returns>
        public List<InventoryLedger> FillMonthSum(DataTable dt, decimal invenqty)
        {
            try
            {
                List<InventoryLedger> list = new List<InventoryLedger>();
                decimal qty = invenqty;//샵재고계산
                // qty carries across rows, so each monthly row shows the opening quantity plus the
                // InventorySum of every monthly row before it in table order. Example: opening 10
                // with sums 4 then -2 gives 14 and 12.
                foreach (DataRow dr in dt.Rows)
                {
                    InventoryLedger valueobject = new InventoryLedger();
                    //fill
                    valueobject.FORMAT_HDATE = LoginLanguage.Instance.GetValue("4253");//월집계
                    valueobject.BillType = "8";
                    // The sums are copied as strings without ToDecimal, unlike the transaction
                    // rows.
                    valueobject.InQty = ConvertUtil.Instance.ToString(dr["InQtySum"]);
                    valueobject.InAmount = ConvertUtil.Instance.ToString(dr["InAmountSum"]);                    
                    valueobject.InAdjustQty = ConvertUtil.Instance.ToString(dr["InAdjustSum"]);
                    valueobject.OutQty = ConvertUtil.Instance.ToString(dr["OutQtySum"]);
                    valueobject.OutAmount = ConvertUtil.Instance.ToString(dr["OutAmountSum"]);
                    valueobject.OutAdjustQty = ConvertUtil.Instance.ToString(dr["OutAdjustSum"]);
                    qty = qty + ConvertUtil.Instance.ToDecimal(dr["InventorySum"]);
                    valueobject.InventoryQty = qty.ToString();
                    // Reg_Date is the row's HDATE followed by "31235959". With an HDATE of
                    // "202401" this gives "20240131235959", and SNO "99999999" keeps the row after
                    // any entry with the same prefix.
                    valueobject.Reg_Date = ConvertUtil.Instance.ToString(dr["HDATE"]) + "31235959";
                    valueobject.SNO = "99999999";
                    list.Add(valueobject);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 기간총계 필터
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="invenqty"></param>
        /// <returns></returns>
        public List<InventoryLedger> FillTotalSum(DataTable dt, decimal invenqty)
        {
            try
            {
                List<InventoryLedger> list = new List<InventoryLedger>();
                foreach (DataRow dr in dt.Rows)
                {
                    InventoryLedger valueobject = new InventoryLedger();
                    //fill
                    valueobject.FORMAT_HDATE = LoginLanguage.Instance.GetValue("5155");//기간총계
                    valueobject.BillType = "9";
                    valueobject.InQty = ConvertUtil.Instance.ToString(dr["InQtySum"]);
                    valueobject.InAmount = ConvertUtil.Instance.ToString(dr["InAmountSum"]);
                    valueobject.InAdjustQty = ConvertUtil.Instance.ToString(dr["InAdjustSum"]);
                    valueobject.OutQty = ConvertUtil.Instance.ToString(dr["OutQtySum"]);
                    valueobject.OutAmount = ConvertUtil.Instance.ToString(dr["OutAmountSum"]);
                    valueobject.OutAdjustQty = ConvertUtil.Instance.ToString(dr["OutAdjustSum"]);
                    // Unlike FillMonthSum, this does not accumulate. Each row shows the opening
                    // quantity plus its own InventorySum.
                    valueobject.InventoryQty = (invenqty + ConvertUtil.Instance.ToDecimal(dr["InventorySum"])).ToString();
                    valueobject.SNO = "99999999";
                    // Reg_Date "29991231235959" with SNO "99999999" is meant to sort these rows
                    // after the dated rows.
                    valueobject.Reg_Date = "29991231235959";
                    list.Add(valueobject);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 리스트 읽기 결과 값객체로 채우기
        /// </summary>
        /// <param name="ds">DataGridView 출력용 DataSet</param>
        /// <returns></returns>
        public List<InventoryLedger> FillData(DataSet ds)
        {
            try
            {
                List<InventoryLedger> list = new List<InventoryLedger>();
                if (ds == null) { return list; }
                // A DataSet with at least one table is read as table 0 for carried-over stock,
                // table 1 for monthly sums, table 2 for the period total, and any further tables
                // as transactions.
                if (ds.Tables.Count == 0) { return list; }

                //매장이월재고 추가
                //샵재고 계산
                //월집계 추가
                //기간총계

                list.AddRange(this.FillDataCarriedOver(ds.Tables[0]));//최초이월재고
                // The carried-over total row is the only one in the list with Store_CODE "****" at
                // this point, since only carried-over rows have been added.
                InventoryLedger carriedOverSumObj = list.Find(c => c.Store_CODE == "****");
                decimal carriedOverQty = carriedOverSumObj == null ? decimal.Zero : ConvertUtil.Instance.ToDecimal(carriedOverSumObj.InventoryQty);
               
                list.AddRange(this.FillMonthSum(ds.Tables[1], carriedOverQty));//월집계
                list.AddRange(this.FillTotalSum(ds.Tables[2], carriedOverQty));//기간총계

                //fill data
                for (int i = 3; i < ds.Tables.Count; i++)
                {
                    list.AddRange(this.FillData(ds.Tables[i]));
                }

                // The return value is not needed, because ArrangementData sorts and updates the
                // same list in place. It must run after all rows are added so the running quantity
                // covers every transaction.
                this.ArrangementData(list, carriedOverQty);//배열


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
