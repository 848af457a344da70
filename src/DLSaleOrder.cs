/*
 * Reads and writes sale orders, each made of a header, a list of detail lines and an optional
 * extend record, by building stored-procedure commands and running them through the base class.
 * The detail and extend parts are handled by DLSaleOrderDetail and DLSaleOrderExtend. Their
 * commands go into the same list as the header's, so one GetProc or ExecProc call runs them all.
 * Loading one order expects header, detail and extend tables in that order, and FillData reads
 * them by position. Saving either runs the commands directly (SaveData) or returns them for the
 * caller to run (SaveDataParam); afterwards SetSaveParam copies the returned HNO and bill number
 * back onto the order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLSaleOrder : CDataLayerBase
    {
        /// <summary>
        /// These helpers are created once in the constructor. They build the detail and extend load
        /// commands and map those result tables.
        /// </summary>
        private DLSaleOrderDetail m_DLSaleOrderDetail;
        private DLSaleOrderExtend m_DLSaleOrderExtend;
        public DLSaleOrder()
        {
            try
            {
                m_DLSaleOrderDetail = new DLSaleOrderDetail();
                m_DLSaleOrderExtend = new DLSaleOrderExtend();
            }
            catch { throw; }
        }
        #region ▶SP Functions
        public CommandParameter sp_SaleOrder_Search(string storecode, string startDate, string endDate, string customercode, string status)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_POSH_Search");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString("00"));
                cmdParam.AddParameter("@BillType", ConvertUtil.Instance.ToString("10"));
                cmdParam.AddParameter("@StartHDATE", ConvertUtil.Instance.ToString(startDate));
                cmdParam.AddParameter("@EndHDATE", ConvertUtil.Instance.ToString(endDate));
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(customercode));
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return cmdParam;
            }
            catch { throw; }
        }
        /// <summary>
        /// Builds the lookup command for one order, keyed by store, HDATE and HNO, with the same
        /// fixed POS code, bill type and language field as the search.
        /// </summary>
        public CommandParameter sp_SaleOrder_Get(string storecode, string hdate, string hno)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_POSH_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@HDATE", hdate);
                cmdParam.AddParameter("@HNO", hno);

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString("00"));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(hdate));
                cmdParam.AddParameter("@BillType",  ConvertUtil.Instance.ToString("10"));
                cmdParam.AddParameter("@HNO",  ConvertUtil.Instance.ToString(hno));

                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return cmdParam;
            }
            catch { throw; }
        }
        public CommandParameter sp_SaleOrder_Insert(SaleOrder valueobject)
        {
            try
            {
                // Several columns are sent as constants: mail check, status and return flag as
                // "0", tax location 1, and zero discount, voucher, standard cost and average cost.
                // @ItemAmount, @Total and @TenderAmount all take the same TotalAmount value.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSH_Insert");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString("00"));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@BillType", ConvertUtil.Instance.ToString("10"));
                // HNO, BillNumber, Reg_Date and TicketNo are output parameters, so the procedure
                // returns values into them. SetSaveParam later copies back only HNO and
                // BillNumber.
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO), ParameterDirection.Output, SqlDbType.NVarChar, 6);

                cmdParam.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(valueobject.PONumber), ParameterDirection.Output, SqlDbType.VarChar, 22);
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                cmdParam.AddParameter("@MemberName", ConvertUtil.Instance.ToString(valueobject.CustomerName));
                cmdParam.AddParameter("@MailChk", ConvertUtil.Instance.ToString("0"));
                // The due date comes from FORMAT_HDATE, as in the update.
                cmdParam.AddParameter("@SaleDueDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(valueobject.FORMAT_HDATE), DateUtil.DateTimeFormat.Server));
                cmdParam.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToInt32("1"));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString("0"));
                cmdParam.AddParameter("@ReturnCHK", ConvertUtil.Instance.ToString("0"));
                cmdParam.AddParameter("@ItemAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                cmdParam.AddParameter("@DiscountAmount", ConvertUtil.Instance.ToDecimal("0.000"));
                cmdParam.AddParameter("@VoucherAmount", ConvertUtil.Instance.ToDecimal("0.000"));
                cmdParam.AddParameter("@ShipAmount", ConvertUtil.Instance.ToDecimal(valueobject.ShipCost));
                cmdParam.AddParameter("@Total", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                cmdParam.AddParameter("@TenderAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                cmdParam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                cmdParam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                // An insert records the current login as the registering employee. The update
                // instead sends the order's own Reg_Employee.
                cmdParam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                cmdParam.AddParameter("@Reg_Date", ConvertUtil.Instance.ToString(valueobject.Reg_Date), ParameterDirection.Output, SqlDbType.DateTime, 30);
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                cmdParam.AddParameter("@StandardCost", ConvertUtil.Instance.ToDecimal("0.000"));
                cmdParam.AddParameter("@AvgCost", ConvertUtil.Instance.ToDecimal("0.000"));

                // The ticket number is converted with ToInt64 and sent as a BigInt output.
                cmdParam.AddParameter("@TicketNo", ConvertUtil.Instance.ToInt64(valueobject.TicketNumber), ParameterDirection.Output, SqlDbType.BigInt);

                // Kept on the order so SetSaveParam can read the output values after execution.
                // The same command is also passed to the detail and extend SaveData calls.
                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }
        /// <summary>
        /// Update sends fewer columns than insert; tax location, discounts, costs, mail and return
        /// flags are left out.
        /// </summary>
        public CommandParameter sp_SaleOrder_Update(SaleOrder valueobject)
        {
            try
            {
                // Status comes from the order here, whereas the insert always sends "0". HNO and
                // BillNumber are still output parameters, so SetSaveParam refreshes them after an
                // update as well.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSH_Update");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString("00"));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@BillType", ConvertUtil.Instance.ToString("10"));
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO), ParameterDirection.Output, SqlDbType.NVarChar, 6);

                cmdParam.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(valueobject.PONumber), ParameterDirection.Output, SqlDbType.VarChar, 22);
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                cmdParam.AddParameter("@MemberName", ConvertUtil.Instance.ToString(valueobject.CustomerName));
                cmdParam.AddParameter("@SaleDueDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(valueobject.FORMAT_HDATE), DateUtil.DateTimeFormat.Server));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                cmdParam.AddParameter("@ItemAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                cmdParam.AddParameter("@ShipAmount", ConvertUtil.Instance.ToDecimal(valueobject.ShipCost));
                cmdParam.AddParameter("@Total", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                cmdParam.AddParameter("@TenderAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                cmdParam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                cmdParam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                // Unlike the insert, the registering employee is the order's stored Reg_Employee,
                // not the current login.
                cmdParam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(valueobject.Reg_Employee));
                cmdParam.AddParameter("@Reg_Date", ConvertUtil.Instance.ToString(valueobject.Reg_Date), ParameterDirection.Output, SqlDbType.DateTime, 30);
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));

                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }
        #endregion

        #region ▶User Functions
        public List<SaleOrder> GetData(string storecode, string startDate, string endDate, string customercode, string status)
        {
            try
            {
                // Results pass through SaleOrderListFill, which skips some bill numbers, so the
                // list can be shorter than the result table.
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(this.sp_SaleOrder_Search(storecode, startDate, endDate, customercode, status));
                DataSet resultDS = base.GetProc(ref cmdParamList);
                return this.SaleOrderListFill(resultDS.Tables[0]);
            }
            catch { throw; }
        }
        public SaleOrder GetData(string storecode, string hdate, string hno)
        {
            try
            {
                // FillData(DataSet) reads the header from table 0, the detail from table 1 and the
                // extend from table 2, which matches the order of these Adds. Reordering them
                // would assign the tables to the wrong parts.
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(this.sp_SaleOrder_Get(storecode, hdate, hno));
                cmdParamList.Add(this.m_DLSaleOrderDetail.sp_SaleOrderDetail_Get(storecode, hdate, hno));
                cmdParamList.Add(this.m_DLSaleOrderExtend.sp_PurchaseOrderExtend_Get(storecode, hdate, hno));
                DataSet resultDS = base.GetProc(ref cmdParamList);

                return FillData(resultDS);
            }
            catch { throw; }
        }
        /// <summary>
        /// Reloads detail and extend data into an order that already has its header, as tables 0
        /// and 1 that FillData(SaleOrder, DataSet) reads.
        /// </summary>
        public SaleOrder GetData(SaleOrder saleorder)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(m_DLSaleOrderDetail.sp_SaleOrderDetail_Get(saleorder.Store_CODE, saleorder.HDATE, saleorder.HNO));
                cmdParamList.Add(m_DLSaleOrderExtend.sp_PurchaseOrderExtend_Get(saleorder.Store_CODE, saleorder.HDATE, saleorder.HNO));
                DataSet resultDS = base.GetProc(ref cmdParamList);
                // The order passed in is filled and returned as the same object; its header fields
                // are not reloaded.
                return FillData(saleorder, resultDS);
            }
            catch { throw; }
        }
        /// <summary>
        /// Detail 정보만 있으면 된다.
        /// 헤더 정보는 이미 가지고 있는 DataSet
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public SaleOrder FillData(SaleOrder saleorder, DataSet ds)
        {
            try
            {
                // Only the first extend row is used. If there is none, SaleOrderExtend keeps its
                // previous value, while the detail list is always replaced, possibly with an empty
                // list.
                List<SaleOrderExtend> saleorderextendlist = m_DLSaleOrderExtend.FillData(ds.Tables[1]);
                if (saleorderextendlist.Count > 0)
                {
                    saleorder.SaleOrderExtend = saleorderextendlist[0];
                }
                saleorder.SaleOrderDetailList = m_DLSaleOrderDetail.FillData(ds.Tables[0]);
                return saleorder;
            }
            catch { throw; }
        }
        /// <summary>
        /// Writes the header, detail lines and extend data, as SaveDataParam builds them.
        /// </summary>
        public SaleOrder SaveData(SaleOrder valueobject)
        {
            try
            {
                // New helper instances are created here instead of using the fields.
                DLSaleOrderDetail dltransdetail = new DLSaleOrderDetail();
                DLSaleOrderExtend dltransextend = new DLSaleOrderExtend();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                CommandParameter cmdParam = new CommandParameter();
                // If RowState is neither Inserted nor Updated, cmdParam stays the empty
                // CommandParameter created above and no header command is queued. The detail and
                // extend helpers are still called with that empty command.
                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParam = this.sp_SaleOrder_Insert(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                    case E_RowState.Updated:
                        cmdParam = this.sp_SaleOrder_Update(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                }
                // The detail and extend commands follow the header command in the list, and both
                // helpers receive the header command itself.
                cmdParamList.AddRange(dltransdetail.SaveData(cmdParam, valueobject.SaleOrderDetailList));
                cmdParamList.AddRange(dltransextend.SaveData(cmdParam, valueobject.SaleOrderExtend));

                // After execution, SetSaveParam reads the header command's outputs and resets the
                // order's RowState to Selected.
                ExecProc(ref cmdParamList);
                SetSaveParam(valueobject);
                return valueobject;
            }
            catch { throw; }
        }
        /// <summary>
        /// Builds the same commands as SaveData but does not run them; the caller
        /// executes them and then calls SetSaveParam.
        /// </summary>
        public List<CommandParameter> SaveDataParam(SaleOrder valueobject)
        {
            try
            {
                DLSaleOrderDetail dltransdetail = new DLSaleOrderDetail();
                DLSaleOrderExtend dltransextend = new DLSaleOrderExtend();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                CommandParameter cmdParam = new CommandParameter();
                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParam = this.sp_SaleOrder_Insert(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                    case E_RowState.Updated:
                        cmdParam = this.sp_SaleOrder_Update(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                }
                cmdParamList.AddRange(dltransdetail.SaveData(cmdParam, valueobject.SaleOrderDetailList));
                cmdParamList.AddRange(dltransextend.SaveData(cmdParam, valueobject.SaleOrderExtend));
                // Nothing runs here and RowState is unchanged. Calling this again before
                // SetSaveParam rebuilds the commands from the same state.
                return cmdParamList;
            }
            catch { throw; }
        }
        public void SetSaveParam(SaleOrder valueobject)
        {
            try
            {
                // The insert and update builders set CommandParameter. Without one, HNO and
                // PONumber keep their values, but RowState is reset to Selected either way.
                if (valueobject.CommandParameter != null)
                {
                    valueobject.HNO = valueobject.CommandParameter.GetParameterValue("@HNO");
                    valueobject.PONumber = valueobject.CommandParameter.GetParameterValue("@BillNumber");
                }
                valueobject.RowState = E_RowState.Selected;
            }
            catch { throw; }
        }

        /// Adapter ResultDataTable convert To Object Fill
        private List<SaleOrder> SaleOrderListFill(DataTable dt)
        {
            try
            {
                List<SaleOrder> valueobjectlist = new List<SaleOrder>();
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows whose BillNumber has characters other than "00" at positions 5 and 6
                    // are skipped. For example, "xxxx00yy" is kept and "xxxx01yy" is skipped. A
                    // BillNumber shorter than six characters makes Substring throw.
                    if (ConvertUtil.Instance.ToString(dr["BillNumber"]).Substring(4, 2) != "00")
                    {
                        continue;
                    }
                    // FORMATE_SaleDate falls back to today's short date when HDATE is empty;
                    // otherwise BizUtil converts HDATE. FORMAT_HDATE comes from SaleDueDate, not
                    // HDATE, and Reg_Date is parsed as a DateTime and then turned back into a
                    // string.
                    SaleOrder valueobject = new SaleOrder()
                    {
                        Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                        StoreName = ConvertUtil.Instance.ToString(dr["StoreName"]),
                        HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                        HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                        Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                        Status = ConvertUtil.Instance.ToString(dr["Status"]),
                        Amount = ConvertUtil.Instance.ToString(dr["Amount"]),
                        Tax = ConvertUtil.Instance.ToString(dr["Tax"]),
                        ShipCost = ConvertUtil.Instance.ToString(dr["shipAmount"]),
                        TotalAmount = ConvertUtil.Instance.ToString(dr["Total"]),
                        PONumber = ConvertUtil.Instance.ToString(dr["BillNumber"]),
                        SaleDate = ConvertUtil.Instance.ToString(dr["SaleDueDate"]),
                    
                        FORMATE_SaleDate = (ConvertUtil.Instance.ToString(dr["HDATE"]).Equals("") ? DateTime.Now.ToShortDateString() : Retail.Util.BizUtil.Instance.ConvertBillDateShort(dr["HDATE"])),
                        Note = ConvertUtil.Instance.ToString(dr["Note"]),
                        Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                        Reg_Date = ConvertUtil.Instance.ToDateTime(dr["Reg_Date"]).ToString(),
                        CustomerName = ConvertUtil.Instance.ToString(dr["MemberName"]),
                        HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                        FORMAT_HDATE = DateUtil.Instance.ToDateTime(dr["SaleDueDate"]).ToShortDateString(),
                        EmployeeName = ConvertUtil.Instance.ToString(dr["Reg_EmployeeName"]),
                        InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection"),
                    };
                    // The item columns are optional. When present, ItemDescription is the item
                    // name alone if the count is 1 or less. Otherwise it is the localized format
                    // filled with the name and the count minus one; for example, ItemName "Pen"
                    // with ItemCount "3" fills the format with "Pen" and 2.
                    if (dr.Table.Columns.Contains("ItemName"))
                    {
                        valueobject.ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]);
                        valueobject.ItemCount = ConvertUtil.Instance.ToString(dr["ItemCount"]);
                        if (ConvertUtil.Instance.ToDecimal(valueobject.ItemCount) - 1 <= 0)
                        {
                            valueobject.ItemDescription = valueobject.ItemName;
                        }
                        else
                        {
                            valueobject.ItemDescription = string.Format(LoginLanguage.Instance.GetValue("5366"), valueobject.ItemName, ConvertUtil.Instance.ToDecimal(valueobject.ItemCount) - 1);
                        }
                    }
                    valueobject.RowState = E_RowState.Selected;
                    valueobjectlist.Add(valueobject);
                }
                return valueobjectlist;
            }
            catch { throw; }
        }
        public SaleOrder FillData(DataSet ds)
        {
            try
            {
                // Starts from an empty SaleOrder, so an empty or fully filtered header table still
                // yields an object that receives the extend and detail data. When several header
                // rows survive the filter, only the first is used.
                SaleOrder saleorder = new SaleOrder();
                List<SaleOrder> saleorderlist = SaleOrderListFill(ds.Tables[0]);
                List<SaleOrderExtend> saleorderextendlist = m_DLSaleOrderExtend.FillData(ds.Tables[2]);
                if (saleorderlist.Count > 0)
                {
                    saleorder = saleorderlist[0];
                }
                if (saleorderextendlist.Count > 0)
                {
                    saleorder.SaleOrderExtend = saleorderextendlist[0];
                }
                saleorder.SaleOrderDetailList = m_DLSaleOrderDetail.FillData(ds.Tables[1]);
                return saleorder;
            }
            catch { throw; }
        }
        public void Merge(SaleOrder saleorder, List<SaleOrderExtend> saleorderextendlist)
        {
            try
            {
                // Find returns the first extend record matching store, HDATE and HNO, or null.
                // Either result replaces any previous SaleOrderExtend.
                saleorder.SaleOrderExtend = saleorderextendlist.Find(delegate (SaleOrderExtend p)
                {
                    return p.Store_CODE == saleorder.Store_CODE && p.HDATE == saleorder.HDATE && p.HNO == saleorder.HNO;
                });
            }
            catch { throw; }
        }
        public void Merge(SaleOrder saleorder, List<SaleOrderDetail> saleorderdetaillist)
        {
            try
            {
                // FindAll returns a new list of every matching detail line. It is empty, not null,
                // when nothing matches.
                saleorder.SaleOrderDetailList = saleorderdetaillist.FindAll(delegate (SaleOrderDetail p)
                {
                    return p.Store_CODE == saleorder.Store_CODE && p.HDATE == saleorder.HDATE && p.HNO == saleorder.HNO;
                });
            }
            catch { throw; }
        }
        #endregion
    }
}
