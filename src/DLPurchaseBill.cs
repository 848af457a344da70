/*
 * Builds the stored-procedure commands for purchase bill headers, runs them through the inherited
 * GetProc and ExecProc, and maps the rows that come back into PurchaseBill objects. A read of one
 * bill puts a header query and a detail query from the detail layer in one list, so one DataSet
 * returns the header table first and the detail table second. A save queues the header insert or
 * update, then an optional purchase order status change, then the detail commands built from the
 * header parameter, and runs them together. SetSaveParam then copies output values such as the
 * generated HNO back into the objects and marks them as Search. The Merge methods attach child
 * lists that are already loaded by matching key fields.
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
    /// Data-access class for purchase bills; it inherits the AccessLayer property and the GetProc
    /// and ExecProc runners from CDataLayerBase.
    /// </summary>
    public class DLPurchaseBill : CDataLayerBase
    {
        /// <summary>
        /// Detail layer used to build detail Get commands and to fill detail tables. SaveData and
        /// SaveDataParam create their own instance instead of using this one.
        /// </summary>
        private DLPurchaseBillDetail m_DLPurchaseBillDetail;
        private DLSerialItem m_DLSerialItem;
        private DLSerialItemTransaction m_DLSerialItemTransaction;

        #region Constructor & Destructor

        /// <summary>
        /// Creates the helper layers. The other constructor chains here first, so these fields are
        /// set before an access layer is assigned.
        /// </summary>
        public DLPurchaseBill()
        {
            // The try with a bare rethrow, used in every method of this class, passes any
            // exception up unchanged and keeps its original stack trace.
            try
            {
                m_DLPurchaseBillDetail = new DLPurchaseBillDetail();
                m_DLSerialItem = new DLSerialItem();
                m_DLSerialItemTransaction = new DLSerialItemTransaction();
            }
            catch { throw; }
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the given access layer on the
        /// inherited AccessLayer property.
        /// </summary>
        public DLPurchaseBill(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch { throw; }
        }

        #endregion

        #region 컴맨드 파라미터 생성

        /// <summary>
        /// Search values go in exactly as given, with no trimming or conversion. A blank customer
        /// code reaches the procedure as an empty string unless GetData rejects it first.
        /// </summary>
        public CommandParameter sp_PurchaseBill_Search(string storecode, string startDate, string endDate, string customercode, string status, string BillType)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseBill_Search");

                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@Startdate", startDate);
                commandparameter.AddParameter("@Enddate", endDate);
                commandparameter.AddParameter("@Customer_CODE", customercode);
                commandparameter.AddParameter("@Status", status);
                commandparameter.AddParameter("@BillType", BillType);

                return commandparameter;
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds a lookup against the view procedure by PO number, item code and INO. Unlike the
        /// save builders, it does not store the parameter on any value object.
        /// </summary>
        public CommandParameter spView_PurchaseBill_Get(string poNumber, string itemcode, string ino)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("spView_PB_PurchaseBill_Get");

                commandparameter.AddParameter("@PONumber", poNumber);
                commandparameter.AddParameter("@Item_CODE", itemcode);
                commandparameter.AddParameter("@INO", ino);

                return commandparameter;
            }
            catch { throw; }
        }

        /// <summary>
        /// Selects one header by the three-part key Store_CODE, HDATE and HNO. The detail Get and
        /// the first Merge overload use the same key.
        /// </summary>
        public CommandParameter sp_PurchaseBill_Get(string storecode, string hdate, string hno)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseBill_Get");

                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@HDATE", hdate);
                commandparameter.AddParameter("@HNO", hno);

                return commandparameter;
            }
            catch { throw; }
        }

        /// <summary>
        /// Codes and dates are converted to strings and money fields to decimals before they are
        /// added. The resulting parameter is also stored on the value object for SetSaveParam.
        /// </summary>
        public CommandParameter sp_PurchaseBill_Insert(PurchaseBill valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseBill_Insert");

                commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                // HNO is an output parameter (VarChar, size 6), so the procedure supplies the bill
                // number. The object's current HNO is only the starting value, and SetSaveParam
                // reads the assigned number back after execution.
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
                commandparameter.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                commandparameter.AddParameter("@PONumber", ConvertUtil.Instance.ToString(valueobject.PONumber));
                commandparameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
				// The registering employee always comes from the logged-in employee, not from the
				// value object. The cast throws InvalidCastException if LoginEmployee.Instance is
				// not an Employee.
				commandparameter.AddParameter("@Reg_Employee", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
				commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));

                // The object's Bill_Type, Inv_No and Inv_date map onto the procedure names
                // @BillType, @VendorInvoiceNo and @VendorInvoiceDate.
                commandparameter.AddParameter("@BillType", ConvertUtil.Instance.ToString(valueobject.Bill_Type));
                commandparameter.AddParameter("@VendorInvoiceNo", ConvertUtil.Instance.ToString(valueobject.Inv_No));
                commandparameter.AddParameter("@VendorInvoiceDate", ConvertUtil.Instance.ToString(valueobject.Inv_date));
                commandparameter.AddParameter("@DeliveryDate", ConvertUtil.Instance.ToString(valueobject.DeliveryDate));
                commandparameter.AddParameter("@RefNo", ConvertUtil.Instance.ToString(valueobject.RefNo));

                // The trace text is built only from the value object's own fields. The HNO it
                // shows is therefore the value before the procedure assigns one, and Reg_Employee
                // is the object's value rather than the logged-in employee sent to the procedure.
                string Command = "[Store_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Store_CODE)
                            + ", [HDATE] : " + ConvertUtil.Instance.ToString(valueobject.HDATE)
                            + ", [HNO] : " + ConvertUtil.Instance.ToString(valueobject.HNO)
                            + ", [Customer_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Customer_CODE)
                            + ", [Status] : " + ConvertUtil.Instance.ToString(valueobject.Status)
                            + ", [CurrencyUnit] : " + ConvertUtil.Instance.ToString(valueobject.CurrencyUnit)
                            + ", [ApplyCurrencyRate] : " + ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate).ToString() + "" 
                            + ", [CurrencyAmt] : " + ConvertUtil.Instance.ToString(valueobject.CurrencyAmt) 
                            + ", [Amount] : " + ConvertUtil.Instance.ToDecimal(valueobject.Amount).ToString() + ""
                            + ", [Tax] : " + ConvertUtil.Instance.ToString(valueobject.Tax) 
                            + ", [ShipCost] : " + ConvertUtil.Instance.ToString(valueobject.ShipCost) 
                            + ", [TotalAmount] : " + ConvertUtil.Instance.ToString(valueobject.TotalAmount) 
                            + ", [Warehouse_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE) 
                            + ", [PONumber] : " + ConvertUtil.Instance.ToString(valueobject.PONumber) 
                            + ", [Note] : " + ConvertUtil.Instance.ToDecimal(valueobject.Note).ToString()
                            + ", [Reg_Employee] : " + ConvertUtil.Instance.ToDecimal(valueobject.Reg_Employee).ToString()
                            + ", [HIDE] : " + ConvertUtil.Instance.ToDecimal(valueobject.HIDE).ToString();


                LoginSystem.Instance.WriteTraceLog("PurchaseBill", "sp_PurchaseBill_Insert", Command);

                // Storing the parameter here is what lets SetSaveParam find @HNO after ExecProc
                // runs. Without it, the generated number would never reach the object.
                valueobject.CommandParameter = commandparameter;

                return commandparameter;
            }
            catch { throw; }
        }

        /// <summary>
        /// Sends the same fields as the insert, except that HNO is an ordinary input. Together with
        /// Store_CODE and HDATE, it identifies the bill that already exists.
        /// </summary>
        public CommandParameter sp_PurchaseBill_Update(PurchaseBill valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseBill_Update");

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
                commandparameter.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                commandparameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
				// As with the insert, every update records the currently logged-in employee,
				// whatever Reg_Employee the object carries.
				commandparameter.AddParameter("@Reg_Employee", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
				commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));

                commandparameter.AddParameter("@BillType", ConvertUtil.Instance.ToString(valueobject.Bill_Type));
                commandparameter.AddParameter("@VendorInvoiceNo", ConvertUtil.Instance.ToString(valueobject.Inv_No));
                commandparameter.AddParameter("@VendorInvoiceDate", ConvertUtil.Instance.ToString(valueobject.Inv_date));
                commandparameter.AddParameter("@DeliveryDate", ConvertUtil.Instance.ToString(valueobject.DeliveryDate));
                commandparameter.AddParameter("@RefNo", ConvertUtil.Instance.ToString(valueobject.RefNo));

                string Command = "[Store_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Store_CODE)
                            + ", [HDATE] : " + ConvertUtil.Instance.ToString(valueobject.HDATE)
                            + ", [HNO] : " + ConvertUtil.Instance.ToString(valueobject.HNO)
                            + ", [Customer_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Customer_CODE)
                            + ", [Status] : " + ConvertUtil.Instance.ToString(valueobject.Status)
                            + ", [CurrencyUnit] : " + ConvertUtil.Instance.ToString(valueobject.CurrencyUnit)
                            + ", [ApplyCurrencyRate] : " + ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate).ToString() + ""
                            + ", [CurrencyAmt] : " + ConvertUtil.Instance.ToString(valueobject.CurrencyAmt)
                            + ", [Amount] : " + ConvertUtil.Instance.ToDecimal(valueobject.Amount).ToString() + ""
                            + ", [Tax] : " + ConvertUtil.Instance.ToString(valueobject.Tax)
                            + ", [ShipCost] : " + ConvertUtil.Instance.ToString(valueobject.ShipCost)
                            + ", [TotalAmount] : " + ConvertUtil.Instance.ToString(valueobject.TotalAmount)
                            + ", [PONumber] : " + ConvertUtil.Instance.ToString(valueobject.PONumber)
                            + ", [Warehouse_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE)
                            + ", [Note] : " + ConvertUtil.Instance.ToDecimal(valueobject.Note).ToString()
                            + ", [Reg_Employee] : " + ConvertUtil.Instance.ToDecimal(valueobject.Reg_Employee).ToString()
                            + ", [HIDE] : " + ConvertUtil.Instance.ToDecimal(valueobject.HIDE).ToString();


                LoginSystem.Instance.WriteTraceLog("PurchaseBill", "sp_PurchaseBill_Update", Command);

                // Kept on the object so that SetSaveParam has a non-null parameter to read after
                // the save.
                valueobject.CommandParameter = commandparameter;


                return commandparameter;
            }
            catch { throw; }
        }

        /// <summary>
        /// Changes only Status for the bill keyed by Store_CODE, HDATE and HNO. Unlike the insert
        /// and update builders, it writes no trace log.
        /// </summary>
        public CommandParameter sp_PurchaseBill_StatusUpdate(PurchaseBill valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_PurchaseBill_StatusUpdate");

                commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                commandparameter.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                commandparameter.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));

                valueobject.CommandParameter = commandparameter;

                return commandparameter;
            }
            catch { throw; }
        }

        #endregion

        #region 데이터 가져오기

        /// <summary>
        /// Returns one PurchaseBill per search row, with no detail lists loaded.
        /// </summary>
        public List<PurchaseBill> GetData(string storecode, string startdate, string enddate, string customercode, string status, string BillType)
        {
            try
            {
                // If IsVendorAllSearch is on, a blank or whitespace-only customer code stops the
                // search before any query runs. If it is off, the blank code is passed through to
                // the procedure. The customer code must not be null, because Trim is called on it.
                if (customercode.Trim().Length == 0 && LoginSystem.Instance.IsVendorAllSearch)
                {
                    // 거래처를 모두 선택하지 않았습니다.
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                List<CommandParameter> commandparameterlist = new List<CommandParameter>();

                commandparameterlist.Add(this.sp_PurchaseBill_Search(storecode, startdate, enddate, customercode, status, BillType));

                // Only one command is queued, so the search rows are in the first table.
                DataSet ds = this.GetProc(ref commandparameterlist);

                return this.FillData(ds.Tables[0]);
            }
            catch { throw; }
        }

        /// <summary>
        /// Loads one bill with its details in a single GetProc call.
        /// </summary>
        public PurchaseBill GetData(string storecode, string hdate, string hno)
        {
            try
            {
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();

                commandparameterlist.Add(this.sp_PurchaseBill_Get(storecode, hdate, hno));
                // The detail command must stay second. FillData(DataSet) reads the header from
                // Tables[0] and the details from Tables[1], so swapping the order would mix the
                // two.
                commandparameterlist.Add(this.m_DLPurchaseBillDetail.sp_PurchaseBillDetail_Get(storecode, hdate, hno));

                DataSet ds = this.GetProc(ref commandparameterlist);

                return this.FillData(ds);
            }
            catch { throw; }
        }

        /// <summary>
        /// Reloads only the detail lines of a bill the caller already holds, using that bill's key.
        /// The header fields are left as they are.
        /// </summary>
        public PurchaseBill GetData(PurchaseBill purchasebill)
        {
            try
            {
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();

                commandparameterlist.Add(this.m_DLPurchaseBillDetail.sp_PurchaseBillDetail_Get(purchasebill.Store_CODE, purchasebill.HDATE, purchasebill.HNO));

                DataSet ds = this.GetProc(ref commandparameterlist);

                // This overload fills details through PurchaseBillDetailFill on the only table
                // returned, not through the detail layer's FillData.
                return this.FillData(purchasebill, ds);
            }
            catch { throw; }
        }

        #endregion

        #region 데이터 저장

        /// <summary>
        /// Queues the header, an optional purchase order status change and the detail commands,
        /// runs them in one ExecProc call, and then writes the output values back into the objects.
        /// </summary>
        public PurchaseBill SaveData(PurchaseBill valueobject)
        {
            try
            {
                DLPurchaseBillDetail dlpb = new DLPurchaseBillDetail();
                DLPurchaseOrder dlpo = new DLPurchaseOrder();
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                // cp starts as an empty CommandParameter. If RowState is neither Insert nor
                // Update, no header command is queued, and this empty parameter is what the detail
                // layer receives.
                CommandParameter cp = new CommandParameter();

                // Only Insert and Update add a header command. Any other row state saves the
                // details alone.
                switch ((E_RowState)valueobject.RowState)
                {
                    case E_RowState.Insert:
                        cp = this.sp_PurchaseBill_Insert(valueobject);
                        LoginSystem.Instance.WriteTraceLog("PurchaseBill", "[PurchaseBill SaveData] sp_PurchaseBill_Insert", "E_RowState.Insert");
                        commandparameterlist.Add(cp);
                        break;

                    case E_RowState.Update:
                        cp = this.sp_PurchaseBill_Update(valueobject);
                        LoginSystem.Instance.WriteTraceLog("PurchaseBill", "[PurchaseBill SaveData] sp_PurchaseBill_Update", "E_RowState.Update");
                        commandparameterlist.Add(cp);
                        break;
                }

                // Sets the linked purchase order to "A" only when HIDE is "1", the trimmed
                // PONumber is exactly 19 characters, and the order status is neither "T" nor "P".
                // For example, HIDE "1" with a 19-character PONumber and status "A" queues the
                // update, while status "T" skips it. PONumber must not be null.
                if (valueobject.HIDE == "1" && valueobject.PONumber.Trim().Length == 19
                    && valueobject.PurchaseOrderStatus != "T" && valueobject.PurchaseOrderStatus != "P")
                {
                    // Queued after the header command and before the detail commands, so it runs
                    // in that position within the list.
                    commandparameterlist.Add(dlpo.sp_PurchaseOrder_StatusUpdate(valueobject.PONumber, valueobject.PurchaseOrderCustomerCODE, "A"));
                }


                // The detail layer receives the header parameter cp with the detail list and
                // returns its own commands, which are queued after everything above.
                commandparameterlist.AddRange(dlpb.SaveData(cp, valueobject.PurchaseBillDetailList));

                // Runs every queued command in list order. Output parameters are filled only after
                // this call.
                this.ExecProc(ref commandparameterlist);

                // Must run after ExecProc, because it reads output values such as @HNO that exist
                // only once the procedures have run.
                this.SetSaveParam(valueobject);

                return valueobject;
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds the same header and detail commands as SaveData, but leaves out the purchase
        /// order status step and does not execute anything. A caller that runs the list must call
        /// SetSaveParam itself afterwards.
        /// </summary>
        public List<CommandParameter> SaveDataParam(PurchaseBill valueobject)
        {
            try
            {
                DLPurchaseBillDetail dlpb = new DLPurchaseBillDetail();
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                CommandParameter cp = new CommandParameter();

                switch ((E_RowState)valueobject.RowState)
                {
                    case E_RowState.Insert:
                        cp = this.sp_PurchaseBill_Insert(valueobject);
                        LoginSystem.Instance.WriteTraceLog("PurchaseBill", "[List<CommandParameter> SaveDataParam] sp_PurchaseBill_Insert", "E_RowState.Insert");
                        commandparameterlist.Add(cp);
                        break;

                    case E_RowState.Update:
                        cp = this.sp_PurchaseBill_Update(valueobject);
                        LoginSystem.Instance.WriteTraceLog("PurchaseBill", "[List<CommandParameter> SaveDataParam] sp_PurchaseBill_Update","E_RowState.Update");
                        commandparameterlist.Add(cp);
                        break;
                }

                commandparameterlist.AddRange(dlpb.SaveData(cp, valueobject.PurchaseBillDetailList));

                return commandparameterlist;
            }
            catch { throw; }
        }

        /// <summary>
        /// Copies output values from the stored command parameters back into the bill and its
        /// details, then marks everything as Search. It needs PurchaseBillDetailList to be
        /// non-null.
        /// </summary>
        public void SetSaveParam(PurchaseBill valueobject)
        {
            try
            {
                // The parameter is null if no insert or update was built for this object, and HNO
                // is then left unchanged. For an update, @HNO was an input, so it is read back
                // from the same parameter.
                if (valueobject.CommandParameter != null)
                {
                    valueobject.HNO = ((CommandParameter)valueobject.CommandParameter).GetParameterValue("@HNO");
                }

                valueobject.PurchaseBillDetailList.ForEach(d =>
                {
                    // Deleted detail rows and rows without a stored parameter are not read for INO
                    // and BillNumber, but they are still reset to Search below.
                    if (d.CommandParameter != null && d.RowState != Retail.Object.E_RowState.Delete)
                    {
                        d.INO = ((CommandParameter)d.CommandParameter).GetParameterValue("@INO");
                        d.BillNumber = ((CommandParameter)d.CommandParameter).GetParameterValue("@BillNumber");
                    }

                    // Resetting the row state means a second save of the same objects queues no
                    // insert or update unless the row state is changed again.
                    d.RowState = E_RowState.Search;
                });

                valueobject.RowState = E_RowState.Search;
            }
            catch { throw; }
        }
        #endregion

        #region 결과 리턴

        /// <summary>
        /// Maps one result row to a PurchaseBill. Columns read with the dr["..."] indexer must
        /// exist in the result, or an ArgumentException is thrown. BillType, WarehouseName,
        /// CustomerName, InContractSection and the two purchase order fields are read through
        /// DataRowFieldValue instead.
        /// </summary>
        private PurchaseBill FillData(DataRow dr)
        {
            try
            {
                // Money columns are kept twice, as text and as a decimal copy. FORMAT_HDATE goes
                // through DateTime.Parse, which throws FormatException on text it cannot parse,
                // including an empty string.
                PurchaseBill purchaseBill = new PurchaseBill
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    Status = ConvertUtil.Instance.ToString(dr["Status"]),
                    CurrencyUnit = ConvertUtil.Instance.ToString(dr["CurrencyUnit"]),
                    Bill_Type = ConvertUtil.Instance.DataRowFieldValue(dr, "BillType"),
                    ApplyCurrencyRate = ConvertUtil.Instance.ToString(dr["ApplyCurrencyRate"]),
                    CurrencyAmt = ConvertUtil.Instance.ToString(dr["CurrencyAmt"]),
                    Amount = ConvertUtil.Instance.ToString(dr["Amount"]),
                    Tax = ConvertUtil.Instance.ToString(dr["Tax"]),
                    PONumber = ConvertUtil.Instance.ToString(dr["PONumber"]),
                    ShipCost = ConvertUtil.Instance.ToString(dr["ShipCost"]),
                    TotalAmount = ConvertUtil.Instance.ToString(dr["TotalAmount"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                    WarehouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WarehouseName"),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName"),
                    StatusName = UnitCode<PurchaseBill.UnitCodeStatus>.Name(ConvertUtil.Instance.ToString(dr["Status"])),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    FORMAT_HDATE = DateTime.Parse(ConvertUtil.Instance.ToString(dr["FORMAT_HDATE"])),
                    EmployeeName = ConvertUtil.Instance.ToString(dr["EmployeeName"]),
                    InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection"),
                    PurchaseOrderCustomerCODE = ConvertUtil.Instance.DataRowFieldValue(dr, "PurchaseOrderCustomerCODE"),
                    PurchaseOrderStatus = ConvertUtil.Instance.DataRowFieldValue(dr, "PurchaseOrderStatus"),
                    ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]),
                    ItemCount = ConvertUtil.Instance.ToString(dr["ItemCount"]),
                    CurrencyAmtdecimal = ConvertUtil.Instance.ToDecimal(dr["CurrencyAmt"]),
                    Amountdecimal = ConvertUtil.Instance.ToDecimal(dr["Amount"]),
                    Taxdecimal = ConvertUtil.Instance.ToDecimal(dr["Tax"]),
                    ShipCostdecimal = ConvertUtil.Instance.ToDecimal(dr["ShipCost"]),
                    TotalAmountdecimal = ConvertUtil.Instance.ToDecimal(dr["TotalAmount"]),
                    Inv_No = ConvertUtil.Instance.ToString(dr["VendorInvoiceNo"]),
                    Inv_date = ConvertUtil.Instance.ToString(dr["VendorInvoiceDate"]),
                    DeliveryDate = ConvertUtil.Instance.ToString(dr["DeliveryDate"]),
                    RefNo = ConvertUtil.Instance.ToString(dr["RefNo"]),
                    CustomerAddress = ConvertUtil.Instance.ToString(dr["CustomerAddress"]),
                    CustomerPhone = ConvertUtil.Instance.ToString(dr["CustomerPhone"]),
                    CustomerFax = ConvertUtil.Instance.ToString(dr["CustomerFax"])
                };

                // The description names the first item and counts the rest. ItemCount "1" gives 1
                // - 1 = 0, so ItemName is used alone. ItemCount "3" gives 2, so the formatted text
                // receives ItemName and 2.
                if (ConvertUtil.Instance.ToDecimal(purchaseBill.ItemCount) - 1 <= 0)
                {
                    purchaseBill.ItemDescription = purchaseBill.ItemName;
                }
                else
                {
                    // {0} 외 {1} 건
                    purchaseBill.ItemDescription = string.Format(LoginLanguage.Instance.GetValue("5366"), purchaseBill.ItemName, ConvertUtil.Instance.ToDecimal(purchaseBill.ItemCount) - 1);
                }

                // Marking a freshly read bill as Search keeps SaveData from queuing a header
                // insert or update for it until its row state is changed.
                purchaseBill.RowState = Retail.Object.E_RowState.Search;

                return purchaseBill;
            }
            catch { throw; }
        }

        /// <summary>
        /// Keeps the row order of the table, so the list follows whatever order the procedure
        /// returned.
        /// </summary>
        public List<PurchaseBill> FillData(DataTable dt)
        {
            try
            {
                List<PurchaseBill> list = new List<PurchaseBill>();

                foreach (DataRow dr in dt.Rows)
                {
                    PurchaseBill purchaseBill = FillData(dr);
                    list.Add(purchaseBill);
                }

                return list;
            }
            catch { throw; }
        }

        /// <summary>
        /// Needs at least two tables. If the header table is empty, the result is a new blank
        /// PurchaseBill that still carries the details from Tables[1].
        /// </summary>
        private PurchaseBill FillData(DataSet ds)
        {
            try
            {
                PurchaseBill purchaseBill = new PurchaseBill();

                List<PurchaseBill> list = this.FillData(ds.Tables[0]);

                if (list.Count > 0)
                {
                    purchaseBill = list[0];
                }

                purchaseBill.PurchaseBillDetailList = m_DLPurchaseBillDetail.FillData(ds.Tables[1]);

                return purchaseBill;
            }
            catch { throw; }
        }

        /// <summary>
        /// Replaces the bill's detail list with the rows of Tables[0] and returns the same instance
        /// that was passed in.
        /// </summary>
        public PurchaseBill FillData(PurchaseBill purchasebill, DataSet ds)
        {
            try
            {
                purchasebill.PurchaseBillDetailList = m_DLPurchaseBillDetail.PurchaseBillDetailFill(ds.Tables[0]);

                return purchasebill;
            }
            catch { throw; }
        }
        #endregion

        #region merge

        /// <summary>
        /// Replaces the bill's detail list with the lines matching its Store_CODE, HDATE and HNO.
        /// When nothing matches, the result is an empty list, not null.
        /// </summary>
        public void Merge(PurchaseBill purchaseBill, List<PurchaseBillDetail> purchaseBillDetailList)
        {
            try
            {
                purchaseBill.PurchaseBillDetailList = purchaseBillDetailList.FindAll(p => p.Store_CODE == purchaseBill.Store_CODE && p.HDATE == purchaseBill.HDATE && p.HNO == purchaseBill.HNO);
            }
            catch { throw; }
        }

        /// <summary>
        /// Matches serial items by Store_CODE and Item_CODE only, so every detail line with the
        /// same item in the same store gets the same serial list. An item whose Store_CODE is null
        /// throws on Equals.
        /// </summary>
        public void Merge(PurchaseBillDetail purchaseBillDetail, List<SerialItem> serialItemList)
        {
            try
            {
                purchaseBillDetail.SerialItemList = serialItemList.FindAll(p => p.Store_CODE.Equals(purchaseBillDetail.Store_CODE) && p.Item_CODE.Equals(purchaseBillDetail.Item_CODE));
            }
            catch { throw; }
        }

        /// <summary>
        /// Uses the same Store_CODE and Item_CODE match as the serial item overload, applied to
        /// serial transactions. It replaces SerialItemTransactionList.
        /// </summary>
        public void Merge(PurchaseBillDetail purchaseBillDetail, List<SerialItemTransaction> serialItemtransactionList)
        {
            try
            {
                purchaseBillDetail.SerialItemTransactionList = serialItemtransactionList.FindAll(p => p.Store_CODE.Equals(purchaseBillDetail.Store_CODE) && p.Item_CODE.Equals(purchaseBillDetail.Item_CODE));
            }
            catch { throw; }
        }

        #endregion
    }
}
