/*
 * Builds stored-procedure commands for purchase bill detail lines (get, search, insert, update,
 * delete) and maps result rows back into PurchaseBillDetail objects. SaveData walks a list of
 * detail lines, picks a procedure from each line's RowState, and places that line's serial item
 * transaction commands right after its own command, so the returned list keeps line order. Insert
 * takes the store, header date and header number from the bill header's command, so that command
 * has to be built before the details. The reading paths reload the instance's Batches list first
 * and then give each detail only the batches that match its item and store.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;


namespace Retail.DataLayer
{
    /// <summary>
    /// Runs commands only through GetData, which uses the base GetProc; every other method only
    /// builds commands or maps rows. The Batches field is instance state that is replaced on every
    /// fill call, so it always holds the result of the most recent load.
    /// </summary>
    public class DLPurchaseBillDetail : CDataLayerBase
    {
        /// <summary>
        /// Builds the command without running it. Lines are keyed by store, header date and header
        /// number, and the logged-in employee's language field choice is passed as well. After the
        /// caller runs it, FillData(CommandParameter) recognises this command text and maps its
        /// first result table.
        /// </summary>
        public CommandParameter sp_PurchaseBillDetail_Get(string storecode, string hdate, string hno)
        {
            try
            {
                CommandParameter newCommandParameter = new CommandParameter("sp_PB_PurchaseBillDetail_Get");
                newCommandParameter.AddParameter("@Store_Code", storecode);
                newCommandParameter.AddParameter("@HDATE", hdate);
                newCommandParameter.AddParameter("@HNO", hno);
                newCommandParameter.AddParameter("@LanguageFieldName", LoginEmployee.Instance.UseLanguageField);
                return newCommandParameter;
            }
            catch
            {
                // Rethrows the same exception with its stack trace intact; no recovery happens
                // here, and the same pattern is used in every method below.
                throw;
            }
        }

        /// <summary>
        /// Each input goes through ConvertUtil.ToString before it is added, and the dates travel as
        /// strings, so their format is whatever the caller passes. GetData is the caller of this
        /// method in this class.
        /// </summary>
        public CommandParameter sp_PurchaseBillDetail_Search(string storecode, string itemcode, string startdate, string enddate)
        {
            try
            {
                CommandParameter newCommandParameter = new CommandParameter("sp_PB_PurchaseBillDetail_Search");
                newCommandParameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                newCommandParameter.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(itemcode));
                newCommandParameter.AddParameter("@FDate", ConvertUtil.Instance.ToString(startdate));
                newCommandParameter.AddParameter("@EDate", ConvertUtil.Instance.ToString(enddate));
                return newCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PurchaseBillDetail_Insert(CommandParameter purchaseBillParam, PurchaseBillDetail valueobject)
        {
            try
            {
                CommandParameter newCommandParameter = new CommandParameter("sp_PB_PurchaseBillDetail_Insert");
                newCommandParameter.AddParameter(purchaseBillParam.GetSqlParam("@Store_CODE"));
                newCommandParameter.AddParameter(purchaseBillParam.GetSqlParam("@HDATE"));
                newCommandParameter.AddParameter(purchaseBillParam.GetSqlParam("@HNO"));
                // @INO is declared Output as VarChar of size 10, so the line number comes back
                // from the procedure in this parameter once the command has run.
                newCommandParameter.AddParameter("@INO", valueobject.INO, ParameterDirection.Output, SqlDbType.VarChar, 10);
                newCommandParameter.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                newCommandParameter.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                newCommandParameter.AddParameter("@InQty", ConvertUtil.Instance.ToDecimal(valueobject.InQty));
                newCommandParameter.AddParameter("@POINO", ConvertUtil.Instance.ToString(valueobject.POINO));
                newCommandParameter.AddParameter("@Price", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                newCommandParameter.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE));
                newCommandParameter.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(valueobject.Rate));
                newCommandParameter.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                newCommandParameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                newCommandParameter.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                // Dates are added only when the item is flagged ExpiryAddReceiving and the
                // quantity is above zero; in every other case the two parameters are not added at
                // all. Example: flag true and InQty "5" sends both dates, while InQty "-2" sends
                // neither and takes the BatchNo branch below.
                if (valueobject.ExpiryAddReceiving && ConvertUtil.Instance.ToDecimal(valueobject.InQty) > 0) {
                    newCommandParameter.AddParameter("@ExpiryDate", ConvertUtil.Instance.ToSQLDateTime(valueobject.ExpiryDate));
                    newCommandParameter.AddParameter("@ProductionDate", ConvertUtil.Instance.ToSQLDateTime(valueobject.ProductionDate));
                }
                // A negative quantity adds BatchNo. A quantity of exactly zero matches neither
                // this branch nor the date branch, so it sends no dates and no BatchNo.
                if (ConvertUtil.Instance.ToDecimal(valueobject.InQty) < 0)  {                   
                   newCommandParameter.AddParameter("@BatchNo", valueobject.BatchNo);                    
                }
                // On insert batchDetails is always sent, whatever the sign of the quantity; Update
                // sends it only for negative quantities.
                newCommandParameter.AddParameter("@batchDetails", valueobject.batchDetails);
               
                newCommandParameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                // The discount type, discount value and net amount are sent as strings, while
                // Price, Rate, Amount and Tax above are sent as decimals.
                newCommandParameter.AddParameter("@DC_Gubun", ConvertUtil.Instance.ToString(valueobject.DCGubun));
                newCommandParameter.AddParameter("@DC_Value", ConvertUtil.Instance.ToString(valueobject.DCValue));
                newCommandParameter.AddParameter("@NettAmount", ConvertUtil.Instance.ToString(valueobject.NettAmount));
                // @BillNumber is Output, VarChar of size 28, so the bill number is produced by the
                // procedure rather than sent in.
                newCommandParameter.AddParameter("@BillNumber", valueobject.BillNumber, ParameterDirection.Output, SqlDbType.VarChar, 28);

                // The header key values for the trace text are read back from the header command,
                // because on insert those parameters, not the detail object, carry the keys.
                string store_CODE = ConvertUtil.Instance.ToString(purchaseBillParam.GetSqlParam("@Store_CODE"));
                string hDATE = ConvertUtil.Instance.ToString(purchaseBillParam.GetSqlParam("@HDATE"));
                string hNO = ConvertUtil.Instance.ToString(purchaseBillParam.GetSqlParam("@HNO"));
                // The trace covers the keys, item, quantity, prices, tax and note; dates, batch
                // data, discount and net amount are not in it.
                string traceData = "[Store_CODE] : " + ConvertUtil.Instance.ToString(store_CODE) + ", [HDATE] : " + ConvertUtil.Instance.ToString(hDATE) + ", [HNO] : " + ConvertUtil.Instance.ToString(hNO)
                    + ", [INO] : " + ConvertUtil.Instance.ToString(valueobject.INO) + ", [Item_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Item_CODE) + ", [Status] : " + ConvertUtil.Instance.ToString(valueobject.Status)
                    + ", [InQty] : " + ConvertUtil.Instance.ToDecimal(valueobject.InQty).ToString() + ", [POINO] : " + ConvertUtil.Instance.ToString(valueobject.POINO) + ", [Price] : " + ConvertUtil.Instance.ToDecimal(valueobject.Price).ToString()
                    + ", [TaxSalesH_CODE] : " + ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE) + ", [Rate] : " + ConvertUtil.Instance.ToDecimal(valueobject.Rate).ToString() + ", [Amount] : " + ConvertUtil.Instance.ToDecimal(valueobject.Amount).ToString()
                    + ", [Tax] : " + ConvertUtil.Instance.ToDecimal(valueobject.Tax).ToString() + ", [Warehouse_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE) + ", [Note] : " + ConvertUtil.Instance.ToString(valueobject.Note);
                // The log entry is written while the command is being built, so it records an
                // insert that was prepared, whether or not the command later runs.
                LoginSystem.Instance.WriteTraceLog("PurchaseBill", "sp_PurchaseBillDetail_Insert", traceData);

                // The built command is also stored on the detail object, besides being returned.
                valueobject.CommandParameter = newCommandParameter;
                return newCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike Insert, every key, including INO, comes from the detail object, so the object
        /// must already carry the keys of an existing line, as objects filled by this class do. The
        /// command is only built; the caller runs it.
        /// </summary>
        public CommandParameter sp_PurchaseBillDetail_Update(PurchaseBillDetail valueobject)
        {
            try
            {
                CommandParameter newCommandParameter = new CommandParameter("sp_PB_PurchaseBillDetail_Update");
                newCommandParameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                newCommandParameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                newCommandParameter.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                newCommandParameter.AddParameter("@INO", ConvertUtil.Instance.ToString(valueobject.INO));
                newCommandParameter.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                newCommandParameter.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                newCommandParameter.AddParameter("@InQty", ConvertUtil.Instance.ToDecimal(valueobject.InQty));
                newCommandParameter.AddParameter("@POINO", ConvertUtil.Instance.ToString(valueobject.POINO));
                newCommandParameter.AddParameter("@Price", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                newCommandParameter.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE));
                newCommandParameter.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(valueobject.Rate));
                newCommandParameter.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                newCommandParameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                newCommandParameter.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                // Same date rule as Insert: both dates only when ExpiryAddReceiving is true and
                // the quantity is positive; otherwise neither parameter is added.
                if (valueobject.ExpiryAddReceiving && ConvertUtil.Instance.ToDecimal(valueobject.InQty) > 0) {
                    newCommandParameter.AddParameter("@ExpiryDate", ConvertUtil.Instance.ToSQLDateTime(valueobject.ExpiryDate));
                    newCommandParameter.AddParameter("@ProductionDate", ConvertUtil.Instance.ToSQLDateTime(valueobject.ProductionDate));
                }
                // For a negative quantity both BatchNo and batchDetails are sent; for zero or
                // positive quantities neither is added.
                if (ConvertUtil.Instance.ToDecimal(valueobject.InQty) < 0) {
                    newCommandParameter.AddParameter("@BatchNo", valueobject.BatchNo);
                    newCommandParameter.AddParameter("@batchDetails", valueobject.batchDetails);
                }               
                newCommandParameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                newCommandParameter.AddParameter("@DC_Gubun", ConvertUtil.Instance.ToString(valueobject.DCGubun));
                newCommandParameter.AddParameter("@DC_Value", ConvertUtil.Instance.ToString(valueobject.DCValue));
                newCommandParameter.AddParameter("@NettAmount", ConvertUtil.Instance.ToString(valueobject.NettAmount));
                // @BillNumber is InputOutput here, so the current bill number goes to the
                // procedure and the parameter can also carry a value back, unlike Insert, where it
                // is output only.
                newCommandParameter.AddParameter("@BillNumber", valueobject.BillNumber, ParameterDirection.InputOutput, SqlDbType.VarChar, 28);

                string traceData = "[Store_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Store_CODE) + ", [HDATE] : " + ConvertUtil.Instance.ToString(valueobject.HDATE) + ", [HNO] : " + ConvertUtil.Instance.ToString(valueobject.HNO)
                    + ", [INO] : " + ConvertUtil.Instance.ToString(valueobject.INO) + ", [Item_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Item_CODE) + ", [Status] : " + ConvertUtil.Instance.ToString(valueobject.Status)
                    + ", [InQty] : " + ConvertUtil.Instance.ToDecimal(valueobject.InQty).ToString() + ", [POINO] : " + ConvertUtil.Instance.ToString(valueobject.POINO) + ", [Price] : " + ConvertUtil.Instance.ToDecimal(valueobject.Price).ToString()
                    + ", [TaxSalesH_CODE] : " + ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE) + ", [Rate] : " + ConvertUtil.Instance.ToDecimal(valueobject.Rate).ToString() + ", [Amount] : " + ConvertUtil.Instance.ToDecimal(valueobject.Amount).ToString()
                    + ", [Tax] : " + ConvertUtil.Instance.ToDecimal(valueobject.Tax).ToString() + ", [Warehouse_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE) + ", [Note] : " + ConvertUtil.Instance.ToString(valueobject.Note);
                // The trace has the same fields as the insert trace, with header keys taken from
                // the object instead of a header command.
                LoginSystem.Instance.WriteTraceLog("PurchaseBill", "sp_PurchaseBillDetail_Update", traceData);

                // As on insert, the command is kept on the detail object and also returned.
                valueobject.CommandParameter = newCommandParameter;
                return newCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A line is identified by its four keys only. They are added as they are, without the
        /// ConvertUtil conversions the other methods use.
        /// </summary>
        public CommandParameter sp_PurchaseBillDetail_Delete(PurchaseBillDetail valueobject)
        {
            try
            {
                CommandParameter newCommandParameter = new CommandParameter("sp_PB_PurchaseBillDetail_Delete");
                newCommandParameter.AddParameter("@Store_CODE", valueobject.Store_CODE);
                newCommandParameter.AddParameter("@HDATE", valueobject.HDATE);
                newCommandParameter.AddParameter("@HNO", valueobject.HNO);
                newCommandParameter.AddParameter("@INO", valueobject.INO);
                string traceData = "[Store_CODE] : " + ConvertUtil.Instance.ToString(valueobject.Store_CODE) + ", [HDATE] : " + ConvertUtil.Instance.ToString(valueobject.HDATE) + ", [HNO] : " + ConvertUtil.Instance.ToString(valueobject.HNO)
                    + ", [INO] : " + ConvertUtil.Instance.ToString(valueobject.INO);
                // The trace records the four keys of the line being deleted.
                LoginSystem.Instance.WriteTraceLog("PurchaseBill", "sp_PurchaseBillDetail_Delete", traceData);
                valueobject.CommandParameter = newCommandParameter;
                return newCommandParameter;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the search command, puts it in a one-item list and runs it through the base
        /// GetProc, passing the list by ref. The first result table is mapped with
        /// FillData(DataTable), which also reloads the batch list. The result is returned as object
        /// but holds a List&lt;PurchaseBillDetail&gt;; an empty table gives an empty list.
        /// </summary>
        public object GetData(string storecode,string itemcode, string startdate, string enddate)
        {
            try
            {
                List<CommandParameter> _commandparam = new List<CommandParameter>();
                _commandparam.Add(sp_PurchaseBillDetail_Search(storecode,itemcode, startdate, enddate));

                // GetProc takes the list by ref, so this method reads whatever the base class
                // returns in the DataSet and does not look at the list afterwards.
                DataSet dataset = base.GetProc(ref _commandparam);
                return FillData(dataset.Tables[0]);
            }

            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns commands in the order they should run and runs none of them. For each line,
        /// Insert, Update and Delete pick the matching builder, and the line's serial item commands
        /// follow directly. A line in any other state, such as Original, adds no command of its
        /// own, but serial item commands are still requested for it using an empty
        /// CommandParameter. Example: lines in states Insert, Original and Delete give insert, the
        /// first line's serial commands, the second line's serial commands, delete, then the third
        /// line's serial commands.
        /// </summary>
        public List<CommandParameter> SaveData(CommandParameter purchasebillparam, List<PurchaseBillDetail> purchasebilldetaillist)
        {
            try
            {
                List<CommandParameter> _commandparam = new List<CommandParameter>();
               

                // A single serial transaction builder is created per call and reused for every
                // line.
                DLSerialItemTransaction dLSerialItemTransaction = new DLSerialItemTransaction();
                foreach (PurchaseBillDetail valueobject in purchasebilldetaillist)
                {
                    // Starts as an empty command and is replaced only when RowState is Insert,
                    // Update or Delete; this default is what reaches GetSaveParam for other
                    // states.
                    CommandParameter _parameter = new CommandParameter();
                    switch (valueobject.RowState)
                    {
                        case E_RowState.Insert:
                            // Every inserted line reuses the same header command, so all of them
                            // share the header's store, date and number parameters.
                            _parameter = this.sp_PurchaseBillDetail_Insert(purchasebillparam, valueobject);
                            LoginSystem.Instance.WriteTraceLog("PurchaseBill", "[List<CommandParameter> SaveData] sp_PurchaseBillDetail_Insert", "E_RowState.Insert");
                            _commandparam.Add(_parameter);
                            break;
                        case E_RowState.Update:
                            _parameter = this.sp_PurchaseBillDetail_Update(valueobject);
                            LoginSystem.Instance.WriteTraceLog("PurchaseBill", "[List<CommandParameter> SaveData] sp_PurchaseBillDetail_Update", "E_RowState.Update");
                            _commandparam.Add(_parameter);
                            break;
                        case E_RowState.Delete:
                            _parameter = this.sp_PurchaseBillDetail_Delete(valueobject);
                            LoginSystem.Instance.WriteTraceLog("PurchaseBill", "[List<CommandParameter> SaveData] sp_PurchaseBillDetail_Delete", "E_RowState.Delete");
                            _commandparam.Add(_parameter);
                            break;
                    }
                    // Gets the line's own command, so the serial commands are built against it,
                    // and AddRange puts them right after it in the list.
                    _commandparam.AddRange(dLSerialItemTransaction.GetSaveParam(_parameter, valueobject.SerialItemTransactionList));
                }

                return _commandparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Does a fuller mapping than FillData(DataRow): every column is read through
        /// DataRowFieldValue, BatchNo becomes an integer, DCValue and NettAmount are rounded using
        /// the login's AmountPointCount and RountType1, and batches are attached per line. Batches
        /// are reloaded once per call, before the loop, so even an empty table triggers a load.
        /// </summary>
        public List<PurchaseBillDetail> PurchaseBillDetailFill(DataTable dt)
        {
            try
            { 
                FillBatchesData();
                System.Collections.Generic.List<PurchaseBillDetail> resultList = new System.Collections.Generic.List<PurchaseBillDetail>();
                foreach (DataRow dr in dt.Rows)
                {
                    PurchaseBillDetail PurchaseBillDetail = new PurchaseBillDetail()
                    {
                        Store_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE"),
                        HDATE = ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE"),
                        HNO = ConvertUtil.Instance.DataRowFieldValue(dr, "HNO"),
                        INO = ConvertUtil.Instance.DataRowFieldValue(dr, "INO"),
                        Item_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Item_CODE"),
                        InQty = ConvertUtil.Instance.DataRowFieldValue(dr, "InQty"),
                        POINO = ConvertUtil.Instance.DataRowFieldValue(dr, "POINO"),
                        Status = ConvertUtil.Instance.DataRowFieldValue(dr, "Status"),
                        Price = ConvertUtil.Instance.DataRowFieldValue(dr, "Price"),
                        OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "OutPrice"),
                        TaxSalesH_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxSalesH_CODE"),
                        Rate = ConvertUtil.Instance.DataRowFieldValue(dr, "Rate"),
                        Amount = ConvertUtil.Instance.DataRowFieldValue(dr, "Amount"),
                        Tax = ConvertUtil.Instance.DataRowFieldValue(dr, "Tax"),
                        Warehouse_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Warehouse_CODE"),
                        Note = ConvertUtil.Instance.DataRowFieldValue(dr, "Note"),
                        OrderQuantity = ConvertUtil.Instance.DataRowFieldValue(dr, "OrderQuantity"),
                        ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"),
                        ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType"),
                        SerialMultiSection = ConvertUtil.Instance.DataRowFieldValue(dr, "SerialMultiSection"),
                        OrderInQty = ConvertUtil.Instance.DataRowFieldValue(dr, "OrderInQty"),

                        Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode"),
                        Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard"),
                        UnitCodeName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitCodeName"),
                        Available = ConvertUtil.Instance.DataRowFieldValue(dr, "Available"),
                        Committed = ConvertUtil.Instance.DataRowFieldValue(dr, "Committed"),
                        LastHDATE = ConvertUtil.Instance.DataRowFieldValue(dr, "LastHDATE"),
                        CostEach = ConvertUtil.Instance.DataRowFieldValue(dr, "CostEach"),
                        BatchNo = ConvertUtil.Instance.ToInt32(ConvertUtil.Instance.DataRowFieldValue(dr, "BatchNo")),
                        batchDetails = ConvertUtil.Instance.DataRowFieldValue(dr, "batchDetails"),
                        FORMAT_HDATE = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_HDATE")),
                        MemberQty = ConvertUtil.Instance.DataRowFieldValue(dr, "MemberQty"),
                        DCGubun = ConvertUtil.Instance.DataRowFieldValue(dr, "DC_Gubun"),
                        DCValue = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.DataRowFieldValue(dr, "DC_Value")
                                                              , LoginSystem.Instance.AmountPointCount
                                                              , LoginSystem.Instance.RountType1),
                        NettAmount = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.DataRowFieldValue(dr, "NettAmount")
                                                              , LoginSystem.Instance.AmountPointCount
                                                              , LoginSystem.Instance.RountType1),
                        ExpiryAddReceiving = ConvertUtil.Instance.ToBoolean(ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryAddReceiving")),
                        ProductionDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "ProductionDate")),
                        ExpiryDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryDate")),
                         
                    };
                    // Without expiry tracking both dates are cleared, which matches Insert and
                    // Update, as they never send dates for such lines.
                    if (!PurchaseBillDetail.ExpiryAddReceiving)
                    {
                        PurchaseBillDetail.ProductionDate = null;
                        PurchaseBillDetail.ExpiryDate = null;
                    }
                    // Keeps only the batches whose Item_CODE and Store_CODE both equal this line's
                    // values, using case-sensitive string equality. Example: a line for item "A01"
                    // in store "S1" gets no batches of "A01" from store "S2".
                    PurchaseBillDetail.Batches.AddRange(Batches.Where(m => m.Item_CODE == PurchaseBillDetail.Item_CODE && m.Store_CODE == PurchaseBillDetail.Store_CODE));
                    // A null or empty OrderQuantity is replaced with "0".
                    if (string.IsNullOrEmpty(PurchaseBillDetail.OrderQuantity))
                    {
                        PurchaseBillDetail.OrderQuantity = "0";
                    }
                    // Marked Original, so SaveData builds no insert, update or delete command for
                    // the line until its state is changed.
                    PurchaseBillDetail.RowState = E_RowState.Original;
                    resultList.Add(PurchaseBillDetail);
                }
                return resultList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The first fifteen columns are read with the DataRow indexer, which throws if the table
        /// lacks any of them; the later ones go through DataRowFieldValue. This path attaches no
        /// batches, rounds nothing and does not clear the dates when ExpiryAddReceiving is false;
        /// the table overload below adds the batches.
        /// </summary>
        public PurchaseBillDetail FillData(DataRow dr)
        {
            try
            {                
                PurchaseBillDetail purchasebilldetail = new PurchaseBillDetail();
                purchasebilldetail.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                purchasebilldetail.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                purchasebilldetail.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
                purchasebilldetail.INO = ConvertUtil.Instance.ToString(dr["INO"]);
                purchasebilldetail.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                purchasebilldetail.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                purchasebilldetail.InQty = ConvertUtil.Instance.ToString(dr["InQty"]);
                purchasebilldetail.POINO = ConvertUtil.Instance.ToString(dr["POINO"]);
                purchasebilldetail.Price = ConvertUtil.Instance.ToString(dr["Price"]);
                purchasebilldetail.TaxSalesH_CODE = ConvertUtil.Instance.ToString(dr["TaxSalesH_CODE"]);
                purchasebilldetail.Rate = ConvertUtil.Instance.ToString(dr["Rate"]);
                purchasebilldetail.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
                purchasebilldetail.Tax = ConvertUtil.Instance.ToString(dr["Tax"]);
                purchasebilldetail.Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]);
                purchasebilldetail.Note = ConvertUtil.Instance.ToString(dr["Note"]);
                // The dates are read whatever the ExpiryAddReceiving flag says, unlike
                // PurchaseBillDetailFill.
                purchasebilldetail.ExpiryDate =  DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryDate"));
                purchasebilldetail.ProductionDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "ProductionDate"));
                purchasebilldetail.batchDetails = ConvertUtil.Instance.DataRowFieldValue(dr, "batchDetails");
                purchasebilldetail.FORMAT_HDATE = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_HDATE"));
                purchasebilldetail.CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");
                purchasebilldetail.ExpiryAddReceiving = ConvertUtil.Instance.ToBoolean(ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryAddReceiving"));
                purchasebilldetail.MemberQty = ConvertUtil.Instance.DataRowFieldValue(dr, "MemberQty");
                // Marked Original, so the line is not saved again unless its state changes.
                purchasebilldetail.RowState = E_RowState.Original;
                return purchasebilldetail;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Reloads the batch list once, maps each row through FillData(DataRow) and then attaches
        /// that row's matching batches. GetData and FillData(CommandParameter) both return their
        /// results through this overload.
        /// </summary>
        public System.Collections.Generic.List<PurchaseBillDetail> FillData(DataTable dt)
        {
            try
            {
                FillBatchesData();
                System.Collections.Generic.List<PurchaseBillDetail> resultList = new System.Collections.Generic.List<PurchaseBillDetail>();
                foreach (DataRow dr in dt.Rows)
                {
                    PurchaseBillDetail purchasebilldetail = FillData(dr);
                    // Same item-and-store match as in PurchaseBillDetailFill; a line with no
                    // matching batch keeps an empty Batches list.
                    purchasebilldetail.Batches.AddRange(Batches.Where(m => m.Item_CODE == purchasebilldetail.Item_CODE && m.Store_CODE == purchasebilldetail.Store_CODE));
                    resultList.Add(purchasebilldetail);
                }
                return resultList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only the Get and Search procedures can be filled this way, and both use the first result
        /// table. Any other command text throws a JalvaNiaException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string procedurename = commandparameter.CommandText;
                switch (procedurename)
                {
                    case "sp_PB_PurchaseBillDetail_Get":
                        {
                            // The Get and Search cases are handled the same way, both going
                            // through FillData(DataTable), so the batch list is reloaded here as
                            // well.
                            return FillData(commandparameter.DataSet.Tables[0]);
                        }
                    case "sp_PB_PurchaseBillDetail_Search":
                        {
                            return FillData(commandparameter.DataSet.Tables[0]);
                        }
                }
                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Shared by all fill methods of this instance. It starts empty and each FillBatchesData
        /// call replaces it, rather than adding to it.
        /// </summary>
        List<BatchExpiry> Batches = new System.Collections.Generic.List<BatchExpiry>() ;
        /// <summary>
        /// Loads the batch list once per fill call, so the later filtering by item and store runs
        /// in memory instead of issuing one query per line.
        /// </summary>
        private void FillBatchesData()
        {
            DLBatchExpiry dlBatchExpiry = new Retail.DataLayer.DLBatchExpiry();
            // Passes "%" for both arguments. The explicit cast throws InvalidCastException if
            // GetData returns anything other than a List<BatchExpiry>.
            Batches = (List<BatchExpiry>)dlBatchExpiry.GetData("%","%");
        }
    }
}
