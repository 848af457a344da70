/*
 * Builds stored-procedure commands for purchase orders, runs them through the base class's GetProc
 * and ExecProc, and maps the result tables onto PurchaseOrder objects that carry a detail list and
 * one extend record. Reads queue the header, detail and extend queries in one batch, and FillData
 * then picks the tables out by position, so the order in which commands are added must match the
 * table indexes read. Saves choose an insert or update header command from RowState, append the
 * detail and extend layers' save commands, and execute the whole list in one call. SetSaveParam
 * then copies output values back onto the objects and marks them Unchanged. SaveDataParam builds
 * the same list without running it, so a caller can batch it with other work.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Retail.DataLayer
{
    /// <summary>
    /// 발주서
    /// </summary>
    public class DLPurchaseOrder : CDataLayerBase
    {
        #region Instance Variable

        /// <summary>
        /// Child layers held for the whole instance; GetData and FillData use them to build the
        /// detail and extend queries and to map their tables, while SaveData and SaveDataParam
        /// create their own fresh instances instead.
        /// </summary>
        private DLPurchaseOrderDetail m_DLPurchaseOrderDetail;
        private DLPurchaseOrderExtend m_DLPurchaseOrderExtend;

        #endregion

        #region Constructor

        /// <summary>
        /// 생성자
        /// </summary>
        public DLPurchaseOrder()
        {
            try
            {
                // Both children are created here because the GetData and FillData overloads call
                // them without a null check.
                m_DLPurchaseOrderDetail = new DLPurchaseOrderDetail();
                m_DLPurchaseOrderExtend = new DLPurchaseOrderExtend();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region SQL

        /// <summary>
        /// 발주서 조회용
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_PurchaseOrder_Search(string storecode, string startDate, string endDate, string customercode, string status)
        {
            try
            {
                // Search arguments are passed as objects without ConvertUtil, so each value
                // reaches the procedure exactly as the caller gave it; GetData reads its single
                // result as table 0.
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrder_Search");

                cmdParam.AddParameter("@Store_CODE", (object)storecode);
                cmdParam.AddParameter("@Startdate", (object)startDate);
                cmdParam.AddParameter("@Enddate", (object)endDate);
                cmdParam.AddParameter("@Customer_CODE", (object)customercode);
                cmdParam.AddParameter("@Status", (object)status);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 발주서 조회용 By HNO
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_PurchaseOrder_Get(string storecode, string hdate, string hno)
        {
            try
            {
                // Looks up one order by its three-part key of store code, HDATE and HNO; in
                // GetData(storecode, hdate, hno) this is queued first, so its rows become table 0.
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrder_Get");

                cmdParam.AddParameter("@Store_CODE", (object)storecode);
                cmdParam.AddParameter("@HDATE", (object)hdate);
                cmdParam.AddParameter("@HNO", (object)hno);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 발주서 등록용
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_PurchaseOrder_Insert(PurchaseOrder valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrder_Insert");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                // HNO is an output parameter (VarChar 6): the procedure assigns the number, and
                // SetSaveParam reads it back from this command after ExecProc.
                cmdParam.AddParameter("@HNO", (object)valueobject.HNO, ParameterDirection.Output, SqlDbType.VarChar, 6);
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                cmdParam.AddParameter("@CurrencyUnit", ConvertUtil.Instance.ToString(valueobject.CurrencyUnit));
                cmdParam.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate));
                cmdParam.AddParameter("@CurrencyAmt", ConvertUtil.Instance.ToDecimal(valueobject.CurrencyAmt));
                cmdParam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                cmdParam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                cmdParam.AddParameter("@ShipCost", ConvertUtil.Instance.ToDecimal(valueobject.ShipCost));
                cmdParam.AddParameter("@TotalAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                // PONumber is also an output (NVarChar 32) and is read back by SetSaveParam the
                // same way as HNO.
                cmdParam.AddParameter("@PONumber", (object)valueobject.PONumber, ParameterDirection.Output, SqlDbType.NVarChar, 32);
                cmdParam.AddParameter("@PurchaseDate", ConvertUtil.Instance.ToString(valueobject.PurchaseDate));
                cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                // The registering employee always comes from the logged-in employee, not from the
                // value object.
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);

                // Attaching the command to the object is what lets SetSaveParam find the output
                // values once the batch has run.
                valueobject.CommandParameter = (object)cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 발주서 수정용
        /// </summary>
        /// <param name="valueobject"></param>
        /// <returns></returns>
        public CommandParameter sp_PurchaseOrder_Update(PurchaseOrder valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrder_Update");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                // On update, HNO and PONumber are sent as plain inputs because the record already
                // has them; SetSaveParam later reads @HNO back from this input, so HNO keeps its
                // value.
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                cmdParam.AddParameter("@CurrencyUnit", ConvertUtil.Instance.ToString(valueobject.CurrencyUnit));
                cmdParam.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate));
                cmdParam.AddParameter("@CurrencyAmt", ConvertUtil.Instance.ToDecimal(valueobject.CurrencyAmt));
                cmdParam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                cmdParam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                cmdParam.AddParameter("@ShipCost", ConvertUtil.Instance.ToDecimal(valueobject.ShipCost));
                cmdParam.AddParameter("@TotalAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                cmdParam.AddParameter("@PONumber", ConvertUtil.Instance.ToString(valueobject.PONumber));
                cmdParam.AddParameter("@PurchaseDate", ConvertUtil.Instance.ToString(valueobject.PurchaseDate));
                cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                // HIDE is sent only on update; the insert command has no such parameter.
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);

                valueobject.CommandParameter = (object)cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 발주서 상태/상단변경
        /// </summary>
        /// <param name="valueobject"></param>
        public CommandParameter sp_PurchaseOrder_StatusUpdate(PurchaseOrder valueobject)
        {
            try
            {
                // Status change sends only the key, customer code and status, leaving amounts and
                // other header fields out of the command.
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrder_StatusUpdate");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));

                // Attached so SetSaveParam can still read @HNO from this command; it has no
                // @PONumber parameter.
                valueobject.CommandParameter = (object)cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 포스에서 발주서 상태/상단변경
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_PurchaseOrder_StatusUpdate(string ponumber, string customercode, string status)
        {
            try
            {
                // The number is normalized through ConvertUtil before its length is checked.
                ponumber = ConvertUtil.Instance.ToString(ponumber);
                // Any length other than 19 throws UTongException with the message shown, before
                // any command is built.
                if (ponumber.Length != 19)
                {
                    throw new UTongException("발주서번호가 올바르지 못합니다!");
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrder_StatusUpdate");

                // Key parts are cut by fixed position: Substring(1,4) takes indexes 1 to 4,
                // Substring(5,8) takes indexes 5 to 12 and Substring(13,6) takes 13 to 18, so 1 +
                // 4 + 8 + 6 = 19 characters and index 0 is not used.
                cmdParam.AddParameter("@Store_CODE", ponumber.Substring(1, 4));                   //@Store_CODE
                cmdParam.AddParameter("@HDATE", ponumber.Substring(5, 8));                        //@HDATE
                cmdParam.AddParameter("@HNO", ponumber.Substring(13, 6));                         //@HNO
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(customercode));     //@Customer_CODE
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(status));                  //@Status

                // Unlike the other overload, this command is not attached to any value object, so
                // SetSaveParam has nothing to read back from it.
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region 데이터 가져오기

        /// <summary>
        /// 데이터 가져오기
        /// </summary>
        /// <returns></returns>
        public List<PurchaseOrder> GetData(string storecode, string startDate, string endDate, string customercode, string status)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // Only the search command is queued, so the order list is in table 0 of the
                // returned set.
                cmdParamList.Add(sp_PurchaseOrder_Search(storecode, startDate, endDate, customercode, status));

                DataSet ds = GetProc(ref cmdParamList);

                return PurchaseOrderListFill(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이터 가져오기 By HNO
        /// </summary>
        /// <returns></returns>
        public PurchaseOrder GetData(string storecode, string hdate, string hno)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Queue order fixes the table layout that FillData(DataSet) expects: header in 0,
                // detail in 1, extend in 2.
                cmdParamList.Add(sp_PurchaseOrder_Get(storecode, hdate, hno));
                cmdParamList.Add(m_DLPurchaseOrderDetail.sp_PurchaseOrderDetail_Get(storecode, hdate, hno));
                cmdParamList.Add(m_DLPurchaseOrderExtend.sp_PurchaseOrderExtend_Get(storecode, hdate, hno));

                DataSet ds = GetProc(ref cmdParamList);

                return FillData(ds);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이터 가져오기 By HNO
        /// </summary>
        /// <returns></returns>
        public PurchaseOrder GetData(PurchaseOrder purchaseorder)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // No header query here: the caller's object already holds the header, so detail
                // lands in table 0 and extend in table 1, matching FillData(purchaseorder, ds).
                cmdParamList.Add(m_DLPurchaseOrderDetail.sp_PurchaseOrderDetail_Get(purchaseorder.Store_CODE, purchaseorder.HDATE, purchaseorder.HNO));
                cmdParamList.Add(m_DLPurchaseOrderExtend.sp_PurchaseOrderExtend_Get(purchaseorder.Store_CODE, purchaseorder.HDATE, purchaseorder.HNO));

                DataSet ds = GetProc(ref cmdParamList);

                // The same object passed in is filled and returned, not a copy.
                return FillData(purchaseorder, ds);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region 데이터 저장

        /// <summary>
        /// 데이터 저장
        /// </summary>
        /// <param name="valueobject"></param>
        /// <returns></returns>
        public PurchaseOrder SaveData(PurchaseOrder valueobject)
        {
            try
            {
                // Fresh child layers are created for each save rather than reusing the fields.
                DLPurchaseOrderDetail dlDetail = new DLPurchaseOrderDetail();
                DLPurchaseOrderExtend dlextend = new DLPurchaseOrderExtend();

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                CommandParameter cmdParam = new CommandParameter();

                // For any RowState other than Inserted or Modified no header command is added, and
                // cmdParam stays the empty CommandParameter built above, which is still handed to
                // the detail and extend SaveData calls.
                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParam = sp_PurchaseOrder_Insert(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                    case E_RowState.Modified:
                        cmdParam = sp_PurchaseOrder_Update(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                }

                // Detail and extend commands receive the header command and are placed after it in
                // the list.
                cmdParamList.AddRange(dlDetail.SaveData(cmdParam, valueobject.PurchaseOrderDetailList));
                cmdParamList.AddRange(dlextend.SaveData(cmdParam, valueobject.PurchaseOrderExtend));

                // Header, detail and extend commands all go to ExecProc in one call.
                ExecProc(ref cmdParamList);

                // Output values are copied back only after execution, because before that the
                // output parameters have not been filled.
                SetSaveParam(valueobject);

                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 내부적으로 일괄처리용 Param List 생성
        /// </summary>
        /// <param name="valueobject"></param>
        /// <returns></returns>
        public List<CommandParameter> SaveDataParam(PurchaseOrder valueobject)
        {
            // Builds the same list as SaveData but does not execute it; after the caller runs the
            // list, SetSaveParam must be called to pick up HNO, PONumber and detail INO values.
            try
            {
                DLPurchaseOrderDetail dlDetail = new DLPurchaseOrderDetail();
                DLPurchaseOrderExtend dlextend = new DLPurchaseOrderExtend();

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                CommandParameter cmdParam = new CommandParameter();

                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParam = sp_PurchaseOrder_Insert(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                    case E_RowState.Modified:
                        cmdParam = sp_PurchaseOrder_Update(valueobject);
                        cmdParamList.Add(cmdParam);
                        break;
                }

                cmdParamList.AddRange(dlDetail.SaveData(cmdParam, valueobject.PurchaseOrderDetailList));
                cmdParamList.AddRange(dlextend.SaveData(cmdParam, valueobject.PurchaseOrderExtend));

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 저장 후 셋팅
        /// </summary>
        /// <param name="valueobject"></param>
        public void SetSaveParam(PurchaseOrder valueobject)
        {
            try
            {
                // CommandParameter is null when no insert, update or status command was ever
                // attached; then HNO and PONumber keep their current values.
                if (((ValueObjectBase)valueobject).CommandParameter != null)
                {
                    valueobject.HNO = ((CommandParameter)((ValueObjectBase)valueobject).CommandParameter).GetParameterValue("@HNO");
                    valueobject.PONumber = ((CommandParameter)((ValueObjectBase)valueobject).CommandParameter).GetParameterValue("@PONumber");
                }

                // Each detail line takes its INO from its own command unless it is marked Deleted,
                // and every line, deleted ones included, is then reset to Unchanged; a null detail
                // list would throw here.
                valueobject.PurchaseOrderDetailList.ForEach(delegate(PurchaseOrderDetail d)
                {
                    if (((ValueObjectBase)d).CommandParameter != null && d.RowState != E_RowState.Deleted)
                    {
                        d.INO = ((CommandParameter)((ValueObjectBase)d).CommandParameter).GetParameterValue("@INO");
                    }

                    ((ValueObjectBase)d).RowState = E_RowState.Unchanged;
                });

                ((ValueObjectBase)valueobject).RowState = E_RowState.Unchanged;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Fill Data

        /// <summary>
        /// 발주서 전부 목록 Fill
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<PurchaseOrder> PurchaseOrderListFill(DataTable dt)
        {
            try
            {
                List<PurchaseOrder> valueobjectList = new List<PurchaseOrder>();

                // Each row becomes one PurchaseOrder; an empty table gives an empty list.
                foreach (DataRow row in dt.Rows)
                {
                    // An empty PurchaseDate shows today's short date in FORMATE_PurchaseDate;
                    // otherwise BizUtil converts the stored value. InContractSection is read
                    // through DataRowFieldValue rather than direct column indexing.
                    PurchaseOrder valueobject = new PurchaseOrder()
                    {
                        Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
                        StoreName = ConvertUtil.Instance.ToString(row["StoreName"]),
                        HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
                        HNO = ConvertUtil.Instance.ToString(row["HNO"]),
                        Customer_CODE = ConvertUtil.Instance.ToString(row["Customer_CODE"]),
                        Status = ConvertUtil.Instance.ToString(row["Status"]),
                        CurrencyUnit = ConvertUtil.Instance.ToString(row["CurrencyUnit"]),
                        ApplyCurrencyRate = ConvertUtil.Instance.ToString(row["ApplyCurrencyRate"]),
                        CurrencyAmt = ConvertUtil.Instance.ToString(row["CurrencyAmt"]),
                        Amount = ConvertUtil.Instance.ToString(row["Amount"]),
                        Tax = ConvertUtil.Instance.ToString(row["Tax"]),
                        ShipCost = ConvertUtil.Instance.ToString(row["ShipCost"]),
                        TotalAmount = ConvertUtil.Instance.ToString(row["TotalAmount"]),
                        PONumber = ConvertUtil.Instance.ToString(row["PONumber"]),
                        PurchaseDate = ConvertUtil.Instance.ToString(row["PurchaseDate"]),
                        FORMATE_PurchaseDate = ConvertUtil.Instance.ToString(row["PurchaseDate"]).Equals("") == true ? DateTime.Now.ToShortDateString() : BizUtil.Instance.ConvertBillDateShort(row["PurchaseDate"]),
                        Note = ConvertUtil.Instance.ToString(row["Note"]),
                        Reg_Employee = ConvertUtil.Instance.ToString(row["Reg_Employee"]),
                        Reg_Date = ConvertUtil.Instance.ToDateTime(row["Reg_Date"]).ToString(),
                        CustomerName = ConvertUtil.Instance.ToString(row["CustomerName"]),
                        HIDE = ConvertUtil.Instance.ToString(row["HIDE"]),
                        FORMAT_HDATE = DateUtil.Instance.ToDateTime(row["FORMAT_HDATE"]).ToShortDateString(),
                        EmployeeName = ConvertUtil.Instance.ToString(row["EmployeeName"]),
                        InContractSection = ConvertUtil.Instance.DataRowFieldValue(row,"InContractSection")
                    };

                    // ItemName is optional in the result; when it is present, ItemCount is read as
                    // well and must also exist.
                    if (row.Table.Columns.Contains("ItemName"))
                    {
                        valueobject.ItemName = ConvertUtil.Instance.ToString(row["ItemName"]);
                        valueobject.ItemCount = ConvertUtil.Instance.ToString(row["ItemCount"]);

                        // With an ItemCount of 1 or less the description is just the item name;
                        // with 3, the localized format string for key "5366" receives the name and
                        // 2, the number of other items.
                        if (ConvertUtil.Instance.ToDecimal(valueobject.ItemCount) - 1 <= 0)
                        {
                            valueobject.ItemDescription = valueobject.ItemName;
                        }
                        else
                        {
                            valueobject.ItemDescription = string.Format(LoginLanguage.Instance.GetValue("5366"), valueobject.ItemName, ConvertUtil.Instance.ToDecimal(valueobject.ItemCount) - 1);
                        }
                    }

                    ((ValueObjectBase)valueobject).RowState = E_RowState.Unchanged;

                    valueobjectList.Add(valueobject);
                }

                return valueobjectList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 객체 채우기
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public PurchaseOrder FillData(PurchaseOrder purchaserorder, DataSet ds)
        {
            try
            {
                // Only the first extend row is used; if there is none, the object's existing
                // PurchaseOrderExtend is left as it was.
                List<PurchaseOrderExtend> purchaseorderextendlist = m_DLPurchaseOrderExtend.FillData(ds.Tables[1]);

                if (purchaseorderextendlist.Count > 0)
                {
                    purchaserorder.PurchaseOrderExtend = purchaseorderextendlist[0];
                }

                // The detail list is always replaced, and becomes empty if table 0 has no rows.
                purchaserorder.PurchaseOrderDetailList = m_DLPurchaseOrderDetail.FillData(ds.Tables[0]);

                return purchaserorder;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 객체 채우기
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public PurchaseOrder FillData(DataSet ds)
        {
            try
            {
                // If the header table is empty, this blank PurchaseOrder is returned, still
                // carrying any detail and extend rows found.
                PurchaseOrder purchaserorder = new PurchaseOrder();
                List<PurchaseOrder> purchaserorderlist = PurchaseOrderListFill(ds.Tables[0]);

                // Extend comes from table 2 and detail from table 1, matching the queue order in
                // GetData(storecode, hdate, hno); only the first header row is kept.
                List<PurchaseOrderExtend> purchaseorderextendlist = m_DLPurchaseOrderExtend.FillData(ds.Tables[2]);

                if (purchaserorderlist.Count > 0)
                {
                    purchaserorder = purchaserorderlist[0];
                }

                if (purchaseorderextendlist.Count > 0)
                {
                    purchaserorder.PurchaseOrderExtend = purchaseorderextendlist[0];
                }

                purchaserorder.PurchaseOrderDetailList = m_DLPurchaseOrderDetail.FillData(ds.Tables[1]);

                return purchaserorder;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 발주서에 Extend 병합
        /// </summary>
        public void Merge(PurchaseOrder purchaseorder, List<PurchaseOrderExtend> purchaseorderextendlist)
        {
            try
            {
                // Matches on store code, HDATE and HNO; List.Find returns null when nothing
                // matches, so any extend already on the order is cleared.
                purchaseorder.PurchaseOrderExtend = purchaseorderextendlist.Find(new Predicate<PurchaseOrderExtend>(
                        delegate(PurchaseOrderExtend p)
                        {
                            return p.Store_CODE == purchaseorder.Store_CODE && p.HDATE == purchaseorder.HDATE && p.HNO == purchaseorder.HNO;
                        }));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 발주서에 Detail List 병합
        /// </summary>
        public void Merge(PurchaseOrder purchaseorder, List<PurchaseOrderDetail> purchaseorderdetaillist)
        {
            try
            {
                // FindAll returns a new list containing every matching detail, empty when none
                // match, and it replaces the order's current list.
                purchaseorder.PurchaseOrderDetailList = purchaseorderdetaillist.FindAll(new Predicate<PurchaseOrderDetail>(
                        delegate(PurchaseOrderDetail p)
                        {
                            return p.Store_CODE == purchaseorder.Store_CODE && p.HDATE == purchaseorder.HDATE && p.HNO == purchaseorder.HNO;
                        }));
            }
            catch
            {
                throw;
            }
        }
 
        #endregion
    }
}
