/*
 * Builds stored-procedure commands for quotation and purchase-order headers, payment lists and
 * invoice lookups, runs them through GetProc or ExecProc from CDataLayerBase, and copies the
 * returned DataTables into QuotationPurchaseOrder objects. On the read path, a sp_* method builds
 * one CommandParameter, a GetData-style method puts it in a list and calls GetProc, and a Fill
 * method maps each row's columns onto objects marked Unchanged. On the save path, SaveData picks
 * the insert or update command from RowState, appends the commands produced by the detail and
 * extend data layers, and executes the whole list in one ExecProc call. SetSaveParam then reads
 * output values back from the header command. The link between the two save steps is the command
 * stored on valueobject.CommandParameter, so the same object must go through both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Data layer for quotation and purchase-order headers. Every method wraps its body in
    /// try/catch with a bare rethrow, so exceptions reach the caller unchanged and with their
    /// original stack trace.
    /// </summary>
    public class DLQuotationPurchaseOrder : CDataLayerBase
    {
        #region Field
        private DLPOSD m_DLPurchaseOrderDetail;
        /// <summary>
        /// Shared extend data layer, used by GetData(storecode, hdate, hno) to build the extend
        /// read command and by FillData(DataSet) to parse that command's result table.
        /// </summary>
        private DLPurchaseOrderExtend m_DLPurchaseOrderExtend;
        #endregion

        #region 생성자
        /// <summary>
        /// Creates both helper data layers once per instance. The save methods do not use these
        /// fields; they create their own detail and extend layers on each call.
        /// </summary>
        public DLQuotationPurchaseOrder()
        {
            try
            {
                this.m_DLPurchaseOrderDetail = new DLPOSD();
                this.m_DLPurchaseOrderExtend = new DLPurchaseOrderExtend();
            }
            catch 
            {
                throw;
            }
        }
        #endregion

        #region 파라미터 생산
        /// <summary>
        /// 포스헤드에서 조회하는 것이기 때문에 사라질 것임..함수
        /// </summary>
        public CommandParameter sp_PurchaseOrder_Search(string storecode, string startDate, string endDate, string customercode, string status)
        {
            try
            {
                // Only builds the command; nothing runs until a caller passes it to GetProc. All
                // five values are passed through exactly as given, with no conversion and no
                // defaults.
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseOrder_Search");
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@Startdate", startDate);
                commandparameter.AddParameter("@Enddate", endDate);
                commandparameter.AddParameter("@Customer_CODE", customercode);
                commandparameter.AddParameter("@Status", status);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_Quotation_Search(string storecode, string poscode, string startDate, string endDate, string BillType, string Customer_Code)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("spView_PB_POSH_QUOTATION");
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@POS_CODE", poscode);
                commandparameter.AddParameter("@StartDate", startDate);
                commandparameter.AddParameter("@EndDate", endDate);
                commandparameter.AddParameter("@BillType", BillType);
                commandparameter.AddParameter("@Customer_Code", Customer_Code);
                commandparameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same filters as sp_Quotation_Search but adds no language field. GetPaymentList
        /// uses it and maps the result with PurchasePaymentListFill, not PurchaseOrderListFill.
        /// </summary>
        public CommandParameter sp_Payment_List(string storecode, string poscode, string startDate, string endDate, string BillType, string Customer_Code)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_POSH_Customer_Payment_GetList");
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@POS_CODE", poscode);
                commandparameter.AddParameter("@StartDate", startDate);
                commandparameter.AddParameter("@EndDate", endDate);
                commandparameter.AddParameter("@BillType", BillType);
                commandparameter.AddParameter("@Customer_Code", Customer_Code);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        //인보이스번호를 받아서 해당 결제건 조회하는 함수
        public CommandParameter sp_InvoiceBillPayments(string storecode, string poscode, string BillNumber)
        {
            try
            {
                // Looks up payments by a single bill number, scoped to store and POS. The rows are
                // mapped by PurchasePaymentListFill, so the procedure's result must include the
                // columns that method reads.
                CommandParameter commandparameter = new CommandParameter("sp_PB_Customer_BillNumber_Payments");
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@POS_CODE", poscode);
                commandparameter.AddParameter("@BillNumber", BillNumber);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 여러테이블들을 조회해야하기 때문에 사라지지 않아도 됨
        /// </summary>
        public CommandParameter sp_PurchaseOrder_Get(string storecode, string hdate, string hno, string BillType = "21", string LinkId = "")
        {
            try
            {
                // BillType defaults to "21" and LinkId to an empty string. @HDATE and @Store_CODE
                // are sent in every case.
                CommandParameter commandparameter = new CommandParameter("sp_PB_POSH_QUOTATION_Get");
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@HDATE", hdate);
                //연결된 전표가 있으면 연결된 전표번호로 가져오도록 한다.
                if (LinkId == "")
                {
                    // @HNO is sent only while LinkId is empty. With LinkId "" the procedure gets
                    // both @HNO and @LinkId ""; with a non-empty LinkId it gets only @LinkId, and
                    // the hno argument is ignored.
                    commandparameter.AddParameter("@HNO", hno);
                }
                // @LinkId is added even when empty, so the procedure always receives this
                // parameter.
                commandparameter.AddParameter("@BillType", BillType);
                commandparameter.AddParameter("@LinkId", LinkId);

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PurchaseOrder_Insert(QuotationPurchaseOrder valueobject)
        {
            try
            {
                // Strings go through ConvertUtil.ToString and amounts through ToDecimal before
                // binding. Both converters are applied to every value, including ones that are
                // null on the object.
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseOrder_Insert");
                commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                // @HNO is an output parameter (VarChar, size 6). Its value is set by the procedure
                // and read back by SetSaveParam after ExecProc. Whatever HNO the object held
                // beforehand is only the initial value.
                commandparameter.AddParameter("@HNO", valueobject.HNO, ParameterDirection.Output, SqlDbType.VarChar, 6);
                commandparameter.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                commandparameter.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                commandparameter.AddParameter("@CurrencyUnit", ConvertUtil.Instance.ToString(valueobject.CurrencyUnit));
                commandparameter.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate));
                commandparameter.AddParameter("@CurrencyAmt", ConvertUtil.Instance.ToDecimal(valueobject.CurrencyAmt));
                commandparameter.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                commandparameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                commandparameter.AddParameter("@ShipCost", ConvertUtil.Instance.ToDecimal(valueobject.ShipCost));
                commandparameter.AddParameter("@TotalAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                // @PONumber is also an output parameter (NVarChar, size 32), read back into
                // valueobject.PONumber by SetSaveParam.
                commandparameter.AddParameter("@PONumber", valueobject.PONumber, ParameterDirection.Output, SqlDbType.NVarChar, 32);
                commandparameter.AddParameter("@PurchaseDate", ConvertUtil.Instance.ToString(valueobject.PurchaseDate));
                commandparameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                // The registering employee is always the logged-in employee, not a value from the
                // object.
                commandparameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);

                // The command is stored on the object so SetSaveParam can later read the output
                // parameters from it. The detail and extend layers also receive this same command
                // from SaveData.
                valueobject.CommandParameter = commandparameter;

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PurchaseOrder_Update(QuotationPurchaseOrder valueobject)
        {
            try
            {
                // Unlike the insert, @HNO and @PONumber are plain inputs that identify the
                // existing row. @HIDE is sent only on update; the insert command has no such
                // parameter.
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseOrder_Update");
                commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                commandparameter.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                commandparameter.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                commandparameter.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                commandparameter.AddParameter("@CurrencyUnit", ConvertUtil.Instance.ToString(valueobject.CurrencyUnit));
                commandparameter.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate));
                commandparameter.AddParameter("@CurrencyAmt", ConvertUtil.Instance.ToDecimal(valueobject.CurrencyAmt));
                commandparameter.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                commandparameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                commandparameter.AddParameter("@ShipCost", ConvertUtil.Instance.ToDecimal(valueobject.ShipCost));
                commandparameter.AddParameter("@TotalAmount", ConvertUtil.Instance.ToDecimal(valueobject.TotalAmount));
                commandparameter.AddParameter("@PONumber", ConvertUtil.Instance.ToString(valueobject.PONumber));
                commandparameter.AddParameter("@PurchaseDate", ConvertUtil.Instance.ToString(valueobject.PurchaseDate));
                commandparameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                commandparameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);

                // Stored for the same reason as on insert. SetSaveParam reads @HNO and @PONumber
                // from this command too, even though neither is an output here.
                valueobject.CommandParameter = commandparameter;

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PurchaseOrder_StatusUpdate(QuotationPurchaseOrder valueobject)
        {
            try
            {
                // Targets the document by BillType plus BillNumber rather than by store, date and
                // number. Only the order status is changed.
                CommandParameter commandparameter = new CommandParameter("sp_PB_POSH_Update_OrderStatus");
                commandparameter.AddParameter("@BillType", ConvertUtil.Instance.ToString(valueobject.BillType));
                commandparameter.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(valueobject.BillNumber));
                commandparameter.AddParameter("@OrderStatus", ConvertUtil.Instance.ToString(valueobject.OrderStatus));

                valueobject.CommandParameter = commandparameter;

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PurchaseOrder_StatusUpdate(string ponumber, string customercode, string status)
        {
            try
            {
                // Normalised before the length check, so the check and the Substring calls below
                // all work on the converted string.
                ponumber = ConvertUtil.Instance.ToString(ponumber);

                // The length check runs before any Substring call, so a wrong-length number fails
                // with UTongException instead of ArgumentOutOfRangeException.
                if (ponumber.Length != 19)
                {
                    throw new UTongException("발주서번호가 올바르지 못합니다!");
                }

                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseOrder_StatusUpdate");
                // Layout of the 19 characters: index 0 is skipped, 1–4 is the store code (4
                // chars), 5–12 is HDATE (8 chars) and 13–18 is HNO (6 chars). For example,
                // "PSSSSDDDDDDDDNNNNNN" gives store "SSSS", date "DDDDDDDD" and number "NNNNNN".
                commandparameter.AddParameter("@Store_CODE", ponumber.Substring(1, 4));
                commandparameter.AddParameter("@HDATE", ponumber.Substring(5, 8));
                commandparameter.AddParameter("@HNO", ponumber.Substring(13, 6));
                commandparameter.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(customercode));
                commandparameter.AddParameter("@Status", ConvertUtil.Instance.ToString(status));

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 데이터 가져오기
        public List<QuotationPurchaseOrder> GetData(string storecode, string poscode, string startDate, string endDate, string BillType, string Customer_Code = "")
        {
            try
            {
                // Runs one command and maps only table 0. Customer_Code defaults to an empty
                // string, which is passed to the procedure as-is.
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                cmdparamlist.Add(sp_Quotation_Search(storecode, poscode, startDate, endDate, BillType, Customer_Code));

                DataSet customerset = GetProc(ref cmdparamlist);

                // A result set with no tables throws here. A table with no rows gives an empty
                // list.
                return PurchaseOrderListFill(customerset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        //결제리스트를 가져온다.
        public List<QuotationPurchaseOrder> GetPaymentList(string storecode, string poscode, string startDate, string endDate, string BillType, string Customer_Code = "")
        {
            try
            {
                // Same flow as the list GetData, but rows are mapped as payment records, including
                // optional customer contact columns.
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                cmdparamlist.Add(sp_Payment_List(storecode, poscode, startDate, endDate, BillType, Customer_Code));

                DataSet customerset = GetProc(ref cmdparamlist);

                return PurchasePaymentListFill(customerset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        //인보이스번호로 입금리스트를 가져온다.
        public List<QuotationPurchaseOrder> GetInvoiceBillPayments(string storecode, string poscode, string BillNumber)
        {
            try
            {
                // Builds the payment lookup for one bill number and maps table 0 as payment
                // records.
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                cmdparamlist.Add(sp_InvoiceBillPayments(storecode, poscode, BillNumber));

                DataSet customerset = GetProc(ref cmdparamlist);

                return PurchasePaymentListFill(customerset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        //거래명세서리스트를 가져온다.
        public List<QuotationPurchaseOrder> GetInvoiceData(string storecode, string poscode, string startDate, string endDate, string BillType, string storeProcedure = "")
        {
            try
            {
                // The procedure name comes from the caller. Its rows go through
                // PurchaseOrderListFill, so the procedure must return every column that method
                // reads directly.
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                cmdparamlist.Add(sp_Invoice_Search(storecode, poscode, startDate, endDate, BillType, storeProcedure));

                DataSet customerset = GetProc(ref cmdparamlist);

                return PurchaseOrderListFill(customerset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        //프로시져명만 다른 경우만들어서 다시 조회할 수 있는 것 임
        public CommandParameter sp_Invoice_Search(string storecode, string poscode, string startDate, string endDate, string BillType, string storeProcedure)
        {
            try
            {
                // The command takes its name from the argument. It sends neither @Customer_Code
                // nor @LanguageField, unlike sp_Quotation_Search.
                CommandParameter commandparameter = new CommandParameter(storeProcedure);
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@POS_CODE", poscode);
                commandparameter.AddParameter("@StartDate", startDate);
                commandparameter.AddParameter("@EndDate", endDate);
                commandparameter.AddParameter("@BillType", BillType);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one header with its extend record. FillData(DataSet) reads only tables 0 and 2,
        /// so this overload leaves the detail lines unset.
        /// </summary>
        public QuotationPurchaseOrder GetData(string storecode, string hdate, string hno)
        {
            try
            {
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                // The quotation procedure returns the header and lines as tables 0 and 1, and the
                // extend procedure's result follows as table 2, the tables FillData reads.
                cmdparamlist.Add(sp_PurchaseOrder_Get(storecode, hdate, hno));
                cmdparamlist.Add(m_DLPurchaseOrderExtend.sp_PurchaseOrderExtend_Get(storecode, hdate, hno));

                // Both commands go into one GetProc call, so their result tables arrive together
                // in a single DataSet.
                DataSet ds = GetProc(ref cmdparamlist);

                return FillData(ds);
            }
            catch
            {
                throw;
            }
        }

        public QuotationPurchaseOrder GetData(QuotationPurchaseOrder purchaseorder, string billType = "21")
        {
            try
            {
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                // The object's own LINK_ID is passed on. When LINK_ID is non-empty, the header is
                // fetched by link instead of by HNO.
                cmdparamlist.Add(sp_PurchaseOrder_Get(purchaseorder.Store_CODE, purchaseorder.HDATE, purchaseorder.HNO, billType, purchaseorder.LINK_ID));

                DataSet ds = GetProc(ref cmdparamlist);

                // This must run before Merge. FillDataInPurchaseOrder overwrites HDATE and HNO
                // from table 0, and Merge filters the lines against those values plus the
                // Store_CODE already on the object.
                purchaseorder = FillDataInPurchaseOrder(purchaseorder, ds.Tables[0]);
                List<PurchaseOrderDetail> purchaserorderdetaillist = FillDataInPurchaseOrderDetail(ds.Tables[1]);

                // Keeps only the table-1 lines whose Store_CODE, HDATE and HNO equal the header's,
                // and replaces PurchaseOrderDetailList with them.
                Merge(purchaseorder, purchaserorderdetaillist);

                return purchaseorder;
            }
            catch
            {
                throw;
            }
        }

        public QuotationPurchaseOrder GetData(QuotationPurchaseOrder purchaseorder, string storecode, string poscode, string startDate, string endDate, string BillType)
        {
            try
            {
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                // Identifies the document by the given storecode and BillType together with the
                // object's HDATE and HNO. LinkId keeps its default, so @HNO is always sent.
                cmdparamlist.Add(sp_PurchaseOrder_Get(storecode, purchaseorder.HDATE, purchaseorder.HNO, BillType));

                DataSet ds = GetProc(ref cmdparamlist);

                // Lines are returned as POSD rows in posdList, not in PurchaseOrderDetailList as
                // in the other object-based GetData.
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
        /// 데이터 처리
        /// </summary>
        public QuotationPurchaseOrder SaveData(QuotationPurchaseOrder valueobject)
        {
            try
            {
                // A new detail and extend layer is created on each call. The detail layer here is
                // DLPurchaseOrderDetail, a different type from the DLPOSD field.
                DLPurchaseOrderDetail dlpurchaseorderdetail = new DLPurchaseOrderDetail();
                DLPurchaseOrderExtend dlpurchaserorderextend = new DLPurchaseOrderExtend();

                List<CommandParameter> cmdparam = new List<CommandParameter>();

                // Only Inserted and Modified queue a header command. For any other RowState, no
                // header command is queued, and the detail and extend layers below receive this
                // empty command.
                CommandParameter commandparameter = new CommandParameter();

                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        commandparameter = sp_PurchaseOrder_Insert(valueobject);

                        cmdparam.Add(commandparameter);
                        break;

                    case E_RowState.Modified:
                        commandparameter = sp_PurchaseOrder_Update(valueobject);

                        cmdparam.Add(commandparameter);
                        break;
                }
                // The header command goes first in the list, followed by the detail commands and
                // then the extend commands. Each of these layers receives the header command
                // itself.
                cmdparam.AddRange(dlpurchaseorderdetail.SaveData(commandparameter, valueobject.PurchaseOrderDetailList));
                cmdparam.AddRange(dlpurchaserorderextend.SaveData(commandparameter, valueobject.PurchaseOrderExtend));

                // One ExecProc call runs the whole list, header and children together.
                ExecProc(ref cmdparam);

                // Must run after ExecProc, because only then do the output parameters on the
                // stored command hold the values from the database.
                SetSaveParam(valueobject);

                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> SaveDataParam(QuotationPurchaseOrder valueobject)
        {
            try
            {
                // Builds the same command list as SaveData but does not execute it, so the caller
                // can combine it with other commands. The caller must then run ExecProc and call
                // SetSaveParam itself to get HNO, PONumber and line numbers back.
                DLPurchaseOrderDetail dlpurchaseorderdetail = new DLPurchaseOrderDetail();
                DLPurchaseOrderExtend dlpurchaserorderextend = new DLPurchaseOrderExtend();

                List<CommandParameter> cmdparam = new List<CommandParameter>();

                CommandParameter commandparameter = new CommandParameter();

                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        commandparameter = sp_PurchaseOrder_Insert(valueobject);

                        cmdparam.Add(commandparameter);
                        break;

                    case E_RowState.Modified:
                        commandparameter = sp_PurchaseOrder_Update(valueobject);

                        cmdparam.Add(commandparameter);
                        break;
                }

                cmdparam.AddRange(dlpurchaseorderdetail.SaveData(commandparameter, valueobject.PurchaseOrderDetailList));
                cmdparam.AddRange(dlpurchaserorderextend.SaveData(commandparameter, valueobject.PurchaseOrderExtend));

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(QuotationPurchaseOrder valueobject)
        {
            try
            {
                // The header values are read only when a command was stored, which the insert,
                // update and status-update builders do.
                if (valueobject.CommandParameter != null)
                {
                    CommandParameter commandparameter = (CommandParameter)valueobject.CommandParameter;
                    // After an insert, these are the values generated by the procedure.
                    // GetParameterValue returns them as the strings assigned to the object.
                    valueobject.HNO = commandparameter.GetParameterValue("@HNO");
                    valueobject.PONumber = commandparameter.GetParameterValue("@PONumber");
                }

                // PurchaseOrderDetailList must not be null, or this ForEach call throws
                // NullReferenceException.
                valueobject.PurchaseOrderDetailList.ForEach(d =>
                {
                    // Deleted lines keep their old INO. Lines without a stored command are skipped
                    // as well.
                    if (d.CommandParameter != null && d.RowState != E_RowState.Deleted)
                    {
                        CommandParameter commandparameter = (CommandParameter)d.CommandParameter;
                        d.INO = commandparameter.GetParameterValue("@INO");
                    }

                    // Every line becomes Unchanged, including deleted ones, which stay in the
                    // list.
                    d.RowState = E_RowState.Unchanged;
                });               

                // The header is reset last, so the object reads as saved only after all output
                // values have been copied.
                valueobject.RowState = E_RowState.Unchanged;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region 데이터 셋에 데이터 채우기

        private List<QuotationPurchaseOrder> PurchaseOrderListFill(DataTable dt)
        {
            try
            {
                // Each row becomes one new object marked Unchanged. Columns read without a
                // Contains check must exist, or the DataRow indexer throws ArgumentException.
                List<QuotationPurchaseOrder> list = new List<QuotationPurchaseOrder>();

                foreach (DataRow dr in dt.Rows)
                {
                    QuotationPurchaseOrder purchaseorder = new QuotationPurchaseOrder();

                    purchaseorder.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                    purchaseorder.Pos_Code = ConvertUtil.Instance.ToString(dr["POS_CODE"]);

                    purchaseorder.BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"]);
                    purchaseorder.InvoiceNumber = ConvertUtil.Instance.ToString(dr["invoiceNumber"]);

                    purchaseorder.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
                    purchaseorder.StoreName = ConvertUtil.Instance.ToString(dr["StoreName"]);

                    purchaseorder.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                    purchaseorder.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
                    purchaseorder.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                    purchaseorder.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                    purchaseorder.DiscountAmount = ConvertUtil.Instance.ToString(dr["DiscountAmount"]); //실시간 할인합
                    // Property and column names cross here: Amount takes ItemAmount, NetAmount
                    // takes Amount, and TotalAmount (below) takes Total.
                    purchaseorder.Amount = ConvertUtil.Instance.ToString(dr["ItemAmount"]);             //품목합 매출액
                    purchaseorder.NetAmount = ConvertUtil.Instance.ToString(dr["Amount"]);              //실제 청구액
                    purchaseorder.Tax = ConvertUtil.Instance.ToString(dr["Tax"]);
                    purchaseorder.TotalAmount = ConvertUtil.Instance.ToString(dr["Total"]);
                    purchaseorder.Note = ConvertUtil.Instance.ToString(dr["Note"]);
                    purchaseorder.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                    // The date is converted and then formatted with DateTime.ToString(), so the
                    // text follows the current culture.
                    purchaseorder.Reg_Date = ConvertUtil.Instance.ToDateTime(dr["Reg_Date"]).ToString();
                    purchaseorder.CustomerName = ConvertUtil.Instance.ToString(dr["Name"]);
                    purchaseorder.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                    // FORMAT_HDATE comes from the SaleDate column, not HDATE, as a
                    // culture-dependent short date string.
                    purchaseorder.FORMAT_HDATE = DateUtil.Instance.ToDateTime(dr["SaleDate"]).ToShortDateString();
                    purchaseorder.LINK_ID = ConvertUtil.Instance.ToString(dr["LINK_ID"]);
                    purchaseorder.OrderStatus = ConvertUtil.Instance.ToString(dr["OrderStatus"]);
                    //입금내역 조회할 때만 있는 필드
                    if (dr.Table.Columns.Contains("PaymentReceiptNumber"))
                    {
                        purchaseorder.PaymentReceiptNumber = ConvertUtil.Instance.ToString(dr["PaymentReceiptNumber"]);
                    }
                    // SequenceNo is optional too; PurchasePaymentListFill does not read it.
                    if (dr.Table.Columns.Contains("SequenceNo"))
                    {
                        purchaseorder.SequenceNo = ConvertUtil.Instance.ToString(dr["SequenceNo"]);
                    }
                    purchaseorder.RowState = E_RowState.Unchanged;
                    list.Add(purchaseorder);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        private List<QuotationPurchaseOrder> PurchasePaymentListFill(DataTable dt)
        {
            try
            {
                // Maps payment rows. It shares most columns with PurchaseOrderListFill, but both
                // Amount and TotalAmount come from TotalAmount, and Note comes from PaymentNote.
                List<QuotationPurchaseOrder> list = new List<QuotationPurchaseOrder>();

                foreach (DataRow dr in dt.Rows)
                {
                    QuotationPurchaseOrder purchaseorder = new QuotationPurchaseOrder();

                    purchaseorder.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                    purchaseorder.Pos_Code = ConvertUtil.Instance.ToString(dr["POS_CODE"]);

                    purchaseorder.BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"]);
                    purchaseorder.InvoiceNumber = ConvertUtil.Instance.ToString(dr["invoiceNumber"]);

                    purchaseorder.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
                    purchaseorder.StoreName = ConvertUtil.Instance.ToString(dr["StoreName"]);

                    purchaseorder.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                    purchaseorder.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
                    purchaseorder.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                    purchaseorder.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                    purchaseorder.Amount = ConvertUtil.Instance.ToString(dr["TotalAmount"]);
                    purchaseorder.Tax = ConvertUtil.Instance.ToString(dr["Tax"]);
                    purchaseorder.TotalAmount = ConvertUtil.Instance.ToString(dr["TotalAmount"]);
                    purchaseorder.Note = ConvertUtil.Instance.ToString(dr["PaymentNote"]);
                    purchaseorder.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                    purchaseorder.Reg_Date = ConvertUtil.Instance.ToDateTime(dr["Reg_Date"]).ToString();
                    purchaseorder.CustomerName = ConvertUtil.Instance.ToString(dr["Name"]);
                    purchaseorder.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                    purchaseorder.FORMAT_HDATE = DateUtil.Instance.ToDateTime(dr["SaleDate"]).ToShortDateString();
                    purchaseorder.LINK_ID = DateUtil.Instance.ToDateTime(dr["LINK_ID"]).ToShortDateString();
                    purchaseorder.OrderStatus = ConvertUtil.Instance.ToString(dr["OrderStatus"]);

                    // A fresh Customer is attached to every row. Each contact column falls back to
                    // an empty string when missing, and Mail and Mobile are read from Mail1 and
                    // Mobile1.
                    purchaseorder.customer = new Customer();
                    purchaseorder.customer.Phone = dr.Table.Columns.Contains("Phone") ? ConvertUtil.Instance.ToString(dr["Phone"]) : "";
                    purchaseorder.customer.Mail = dr.Table.Columns.Contains("Mail1") ? ConvertUtil.Instance.ToString(dr["Mail1"]) : "";
                    purchaseorder.customer.Mobile = dr.Table.Columns.Contains("Mobile1") ? ConvertUtil.Instance.ToString(dr["Mobile1"]) : "";
                    purchaseorder.customer.Address1 = dr.Table.Columns.Contains("Address1") ? ConvertUtil.Instance.ToString(dr["Address1"]) : "";

                    //입금내역 조회할 때만 있는 필드
                    if (dr.Table.Columns.Contains("PaymentReceiptNumber"))
                    {
                        purchaseorder.PaymentReceiptNumber = ConvertUtil.Instance.ToString(dr["PaymentReceiptNumber"]);
                    }
                    purchaseorder.RowState = E_RowState.Unchanged;
                    list.Add(purchaseorder);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        private List<QuotationPurchaseOrder> PurchasePaymentListFill_v2(DataTable dt)
        {
            try
            {
                List<QuotationPurchaseOrder> list = new List<QuotationPurchaseOrder>();

                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.Table.Columns.Contains("PaymentReceiptNumber"))
                    {
                        string PaymentReceiptNumber = ConvertUtil.Instance.ToString(dr["PaymentReceiptNumber"]);

                        //입금번호가 동일하면 패스함. 입금번호가 동일한데 라인수가 때문에 반환해주는 로우수가 많아진다.
                        if (list.FindIndex(x => x.PaymentReceiptNumber == PaymentReceiptNumber) == -1)
                        {
                            QuotationPurchaseOrder purchaseorder = new QuotationPurchaseOrder();

                            purchaseorder.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                            purchaseorder.Pos_Code = ConvertUtil.Instance.ToString(dr["POS_CODE"]);

                            purchaseorder.BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"]);
                            purchaseorder.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
                            purchaseorder.StoreName = ConvertUtil.Instance.ToString(dr["StoreName"]);

                            purchaseorder.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                            purchaseorder.Amount = ConvertUtil.Instance.ToString(dr["TotalAmount"]);
                            purchaseorder.Tax = ConvertUtil.Instance.ToString(dr["Tax"]);
                            purchaseorder.TotalAmount = ConvertUtil.Instance.ToString(dr["TotalAmount"]);
                            purchaseorder.Note = ConvertUtil.Instance.ToString(dr["PaymentNote"]);
                            purchaseorder.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                            purchaseorder.Reg_Date = ConvertUtil.Instance.ToDateTime(dr["Reg_Date"]).ToString();
                            purchaseorder.CustomerName = ConvertUtil.Instance.ToString(dr["Name"]);
                            purchaseorder.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                            purchaseorder.FORMAT_HDATE = DateUtil.Instance.ToDateTime(dr["SaleDate"]).ToShortDateString();
                            purchaseorder.OrderStatus = ConvertUtil.Instance.ToString(dr["OrderStatus"]);

                            purchaseorder.customer = new Customer();
                            purchaseorder.customer.Phone = dr.Table.Columns.Contains("Phone") ? ConvertUtil.Instance.ToString(dr["Phone"]) : "";
                            purchaseorder.customer.Mail = dr.Table.Columns.Contains("Mail1") ? ConvertUtil.Instance.ToString(dr["Mail1"]) : "";
                            purchaseorder.customer.Mobile = dr.Table.Columns.Contains("Mobile1") ? ConvertUtil.Instance.ToString(dr["Mobile1"]) : "";
                            purchaseorder.customer.Address1 = dr.Table.Columns.Contains("Address1") ? ConvertUtil.Instance.ToString(dr["Address1"]) : "";

                            //입금내역 조회할 때만 있는 필드
                            if (dr.Table.Columns.Contains("PaymentReceiptNumber"))
                            {
                                purchaseorder.PaymentReceiptNumber = ConvertUtil.Instance.ToString(dr["PaymentReceiptNumber"]);
                            }
                            purchaseorder.RowState = E_RowState.Unchanged;
                            list.Add(purchaseorder);
                        }
                    }
                }
                return list;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 입출력
        /// <summary>
        /// 발주서
        /// </summary>
        public QuotationPurchaseOrder FillData(QuotationPurchaseOrder purchaserorder, DataSet ds)
        {
            try
            {
                // A new DLPOSD parses each table-1 row into a POSD with three false flags. The
                // header fields then come from table 0.
                DLPOSD _DLPurchaseOrderDetail = new DLPOSD();
                List<POSD> list = new List<POSD>();

                var _dt = ds.Tables[1];

                foreach (DataRow row in _dt.Rows)
                {
                    list.Add(_DLPurchaseOrderDetail.FillData(row, false, false, false));
                }

                purchaserorder = FillDataInPurchaseOrder(purchaserorder, ds.Tables[0]);
                // posdList is replaced outright, so any lines already on the object are dropped.
                purchaserorder.posdList = list;

                return purchaserorder;
            }
            catch
            {
                throw;
            }
        }

        public QuotationPurchaseOrder FillData(DataSet ds)
        {
            try
            {
                // Only the first header row and the first extend row are used; extra rows are
                // ignored. With no header rows, an empty new object is returned, and it still gets
                // an extend record if table 2 has rows.
                QuotationPurchaseOrder purchaseorder = new QuotationPurchaseOrder();
                List<QuotationPurchaseOrder> purchaserorderlist = PurchaseOrderListFill(ds.Tables[0]);
                // The DataSet must contain at least three tables, because table 2 is read here
                // unconditionally.
                List<PurchaseOrderExtend> purchaserorderextendlist = m_DLPurchaseOrderExtend.FillData(ds.Tables[2]);

                if (purchaserorderlist.Count > 0)
                {
                    purchaseorder = purchaserorderlist[0];
                }
                if (purchaserorderextendlist.Count > 0)
                {
                    purchaseorder.PurchaseOrderExtend = purchaserorderextendlist[0];
                }
                return purchaseorder;
            }
            catch
            {
                throw;
            }
        }

        public void Merge(QuotationPurchaseOrder purchaseorder, List<PurchaseOrderExtend> purchaseorderextendlist)
        {
            try
            {
                // List.Find returns the first extend record with matching Store_CODE, HDATE and
                // HNO, or null when none matches. That null then replaces any existing
                // PurchaseOrderExtend.
                purchaseorder.PurchaseOrderExtend = purchaseorderextendlist.Find(p => p.Store_CODE == purchaseorder.Store_CODE && p.HDATE == purchaseorder.HDATE && p.HNO == purchaseorder.HNO);
            }
            catch
            {
                throw;
            }
        }

        public void Merge(QuotationPurchaseOrder purchaseorder, List<PurchaseOrderDetail> purchaseorderdetaillist)
        {
            try
            {
                // FindAll returns a new list, empty when nothing matches, so the detail list is
                // never left null by this call. The keys are compared as exact strings.
                purchaseorder.PurchaseOrderDetailList = purchaseorderdetaillist.FindAll(p => p.Store_CODE == purchaseorder.Store_CODE && p.HDATE == purchaseorder.HDATE && p.HNO == purchaseorder.HNO);
            }
            catch
            {
                throw;
            }
        }

        #region 데이터 세팅(위 함수와 동일해야 합니다)
        /// <summary>
        /// 데이터세팅(fn_quotation_select)
        /// </summary>
        public QuotationPurchaseOrder FillDataInPurchaseOrder(QuotationPurchaseOrder m_purchaseOrder, DataTable dt)
        {
            //메인정보 가져오기
            m_purchaseOrder.customer = new Customer();

            // Customer is replaced before the loop, so even an empty table clears previous
            // customer data. With several rows, each row overwrites the fields and the last row
            // wins. Store_CODE is never set here.
            foreach (DataRow item in dt.Rows)
            {
                m_purchaseOrder.BillNumber = ConvertUtil.Instance.DataRowFieldValue(item, "BillNumber");
                m_purchaseOrder.HDATE = ConvertUtil.Instance.DataRowFieldValue(item, "HDATE");
                m_purchaseOrder.HNO = ConvertUtil.Instance.DataRowFieldValue(item, "HNO");
                // MemberName is read only when present, so the previous EmployeeName stays when
                // the column is missing.
                if (item.Table.Columns.Contains("MemberName"))
                {
                    m_purchaseOrder.EmployeeName = ConvertUtil.Instance.ToString(item["MemberName"]);
                }
                m_purchaseOrder.customer.FirstName = ConvertUtil.Instance.DataRowFieldValue(item, "FirstName");
                m_purchaseOrder.customer.LastName = ConvertUtil.Instance.DataRowFieldValue(item, "LastName");
                m_purchaseOrder.customer.Phone = ConvertUtil.Instance.DataRowFieldValue(item, "Phone");
                m_purchaseOrder.customer.Mobile = ConvertUtil.Instance.DataRowFieldValue(item, "Mobile");
                m_purchaseOrder.customer.Mail = ConvertUtil.Instance.DataRowFieldValue(item, "Mail");
                m_purchaseOrder.customer.Address = ConvertUtil.Instance.DataRowFieldValue(item, "Address");
                m_purchaseOrder.customer.Address1 = ConvertUtil.Instance.DataRowFieldValue(item, "Address1");
                m_purchaseOrder.InvoiceNumber = ConvertUtil.Instance.DataRowFieldValue(item, "invoiceNumber");
                m_purchaseOrder.Note = ConvertUtil.Instance.DataRowFieldValue(item, "Note");
                m_purchaseOrder.LINK_ID = ConvertUtil.Instance.DataRowFieldValue(item, "LINK_ID");
                m_purchaseOrder.BillNumber = ConvertUtil.Instance.DataRowFieldValue(item, "BillNumber");
                m_purchaseOrder.OrderStatus = ConvertUtil.Instance.DataRowFieldValue(item, "OrderStatus");
            }
            return m_purchaseOrder;
        }

        /// <summary>
        /// 데이터세팅(fn_quotation_select)
        /// </summary>
        public List<PurchaseOrderDetail> FillDataInPurchaseOrderDetail(DataTable dt)
        {
            //메인정보 가져오기
            List<PurchaseOrderDetail> list = new List<PurchaseOrderDetail>();

            // Builds one new PurchaseOrderDetail per row with no filtering. GetData(purchaseorder,
            // ...) applies the header-key filter afterwards through Merge.
            foreach (DataRow item in dt.Rows)
            {
                PurchaseOrderDetail m_PODetail = new PurchaseOrderDetail();
                m_PODetail.Store_CODE = ConvertUtil.Instance.DataRowFieldValue(item, "Store_CODE");
                m_PODetail.HDATE = ConvertUtil.Instance.DataRowFieldValue(item, "HDATE");
                m_PODetail.HNO = ConvertUtil.Instance.DataRowFieldValue(item, "HNO");
                m_PODetail.Item_CODE = ConvertUtil.Instance.DataRowFieldValue(item, "Item_CODE");
                m_PODetail.OrderQuantity = ConvertUtil.Instance.DataRowFieldValue(item, "Quantity");
                // OutPrice and Price are both taken from DefaultPrice.
                m_PODetail.OutPrice = ConvertUtil.Instance.DataRowFieldValue(item, "DefaultPrice");
                // Unlike its neighbours, DiscountAmount is read with the DataRow indexer, so the
                // column must exist or ArgumentException is thrown.
                m_PODetail.DiscountAmount = ConvertUtil.Instance.ToString(item["DiscountAmount"]); //실시간 할인합
                m_PODetail.Barcode = ConvertUtil.Instance.DataRowFieldValue(item, "Barcode");
                m_PODetail.ItemName = ConvertUtil.Instance.DataRowFieldValue(item, "ItemName");
                m_PODetail.ItemType = ConvertUtil.Instance.DataRowFieldValue(item, "itemType");
                m_PODetail.Tax = ConvertUtil.Instance.DataRowFieldValue(item, "Tax");
                m_PODetail.Price = ConvertUtil.Instance.DataRowFieldValue(item, "DefaultPrice");

                //SS_EBILL에서 사용하는 필드
                m_PODetail.Amount = ConvertUtil.Instance.DataRowFieldValue(item, "Amount");
                m_PODetail.TaxSalesH_CODE = ConvertUtil.Instance.DataRowFieldValue(item, "TaxSalesH_CODE");
                // TotalAmt is taken from the SalesFullPrice column.
                m_PODetail.TotalAmt = ConvertUtil.Instance.DataRowFieldValue(item, "SalesFullPrice");

                //라인번호가 있으면 넣어준다.
                if (item.Table.Columns.Contains("SNO"))
                {
                    // SNO is converted to Int32 only when the column exists; otherwise it keeps
                    // the new object's default value.
                    m_PODetail.SNO = ConvertUtil.Instance.ToInt32(ConvertUtil.Instance.DataRowFieldValue(item, "SNO"));
                }
                list.Add(m_PODetail);
            }
            return list;
        }
        #endregion

        #endregion
    }
}
