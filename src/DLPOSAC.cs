/*
 * Builds stored-procedure command descriptors for the payment rows of a POS bill, and maps result
 * rows back into POSAC objects; no command is executed here. sp_POSAC_Get builds a query command.
 * Once it has run and its DataSet is filled, FillData(CommandParameter) checks the procedure name
 * and turns the first table into a list, one POSAC per row. For saving, GetSaveParam chooses an
 * insert or update command for each row from its RowState. SetSaveParam then marks every row
 * Unchanged, so a later GetSaveParam call skips those rows until their state changes again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Util;
using Retail.Object;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    /// <summary>
    /// Declares no fields of its own, so one instance can build commands for any number of bills;
    /// the only state its methods change is on the POSAC objects passed in.
    /// </summary>
    public class DLPOSAC : CDataLayerBase
    {
        /// <summary>
        /// Passes every filter to the procedure exactly as given, as a string, with no parsing or
        /// validation here; how empty filters or the date strings are read is left to the
        /// procedure. The returned descriptor still has to be executed before
        /// FillData(CommandParameter) can read its DataSet.
        /// </summary>
        public CommandParameter sp_POSAC_Get(string storecode, string poscode, string billtype, string hno, string customerCode,string paymenttype, string startdate, string enddate,string linkid)
        {
            try
            {
                // This procedure name must stay identical to the literal compared in
                // FillData(CommandParameter); if only one of them changes, every mapping of a Get
                // result throws.
                CommandParameter commandparameter = new CommandParameter("sp_PB_POSAC_Get");
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@POS_CODE", poscode);
                commandparameter.AddParameter("@BillType", billtype);
                commandparameter.AddParameter("@HNO", hno);
                commandparameter.AddParameter("@Customer_CODE", customerCode);
                commandparameter.AddParameter("@PaymentType", paymenttype);
                commandparameter.AddParameter("@StartDate", startdate);
                commandparameter.AddParameter("@EndDate", enddate);

                commandparameter.AddParameter("@LINK_ID", linkid);

                // The language setting is read from the LoginEmployee singleton when the command
                // is built, not when it runs, so results follow whoever was logged in at build
                // time.
                commandparameter.AddParameter("@LanguageField", Retail.Object.LoginEmployee.Instance.UseLanguageField);

                return commandparameter;
            }
            catch
            {
                // A bare throw rethrows the same exception with its original stack trace, so this
                // try/catch, like the ones in the other methods, changes nothing about what
                // callers see.
                throw;
            }
        }

        public CommandParameter sp_POSAC_Insert(CommandParameter posacparam, POSAC valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_POSAC_Insert");
                // The five key parameters are copied from the shared header command, not from the
                // row. A row's own Store_CODE or HNO values are therefore ignored on insert, and
                // every row inserted through one GetSaveParam call gets the same bill key.
                commandparameter.AddParameter(posacparam.GetSqlParam("@Store_CODE"));
                commandparameter.AddParameter(posacparam.GetSqlParam("@POS_CODE"));
                commandparameter.AddParameter(posacparam.GetSqlParam("@HDATE"));
                commandparameter.AddParameter(posacparam.GetSqlParam("@BillType"));
                commandparameter.AddParameter(posacparam.GetSqlParam("@HNO"));

                // SNO and InMM are sent as Int32 and the money and rate fields as decimal,
                // although FillData stores all of them on POSAC as strings. ConvertUtil does that
                // conversion in both directions.
                commandparameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueobject.SNO));
                commandparameter.AddParameter("@PaymentType", ConvertUtil.Instance.ToString(valueobject.PaymentType));
                commandparameter.AddParameter("@ACCOUNT_CODE", ConvertUtil.Instance.ToString(valueobject.ACCOUNT_CODE));
                commandparameter.AddParameter("@PayAmount", ConvertUtil.Instance.ToDecimal(valueobject.PayAmount));
                commandparameter.AddParameter("@CurrencyBAS", ConvertUtil.Instance.ToString(valueobject.CurrencyBAS));
                commandparameter.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate));
                commandparameter.AddParameter("@CurrencyAmount", ConvertUtil.Instance.ToDecimal(valueobject.CurrencyAmount));
                commandparameter.AddParameter("@IDType", ConvertUtil.Instance.ToString(valueobject.IDType));
                commandparameter.AddParameter("@IDNo", ConvertUtil.Instance.ToString(valueobject.IDNo));
                commandparameter.AddParameter("@AppType", ConvertUtil.Instance.ToString(valueobject.AppType));
                commandparameter.AddParameter("@Appno", ConvertUtil.Instance.ToString(valueobject.Appno));
                commandparameter.AddParameter("@AppDate", ConvertUtil.Instance.ToString(valueobject.AppDate));
                commandparameter.AddParameter("@AppAmount", ConvertUtil.Instance.ToDecimal(valueobject.AppAmount));
                commandparameter.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                commandparameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                commandparameter.AddParameter("@TipAmount", ConvertUtil.Instance.ToDecimal(valueobject.TipAmount));
                commandparameter.AddParameter("@ExpDate", ConvertUtil.Instance.ToString(valueobject.ExpDate));
                commandparameter.AddParameter("@InMM", ConvertUtil.Instance.ToInt32(valueobject.InMM));
                commandparameter.AddParameter("@CardName", ConvertUtil.Instance.ToString(valueobject.CardName));
                commandparameter.AddParameter("@CardCompanyCode", ConvertUtil.Instance.ToString(valueobject.CardCompanyCode));
                commandparameter.AddParameter("@CardCompanyName", ConvertUtil.Instance.ToString(valueobject.CardCompanyName));
                commandparameter.AddParameter("@CardCompanyNo", ConvertUtil.Instance.ToString(valueobject.CardCompanyNo));
                commandparameter.AddParameter("@CardTransactionID", ConvertUtil.Instance.ToString(valueobject.CardTransactionID));
                commandparameter.AddParameter("@IN_CODE", ConvertUtil.Instance.ToString(valueobject.IN_CODE));
                commandparameter.AddParameter("@IN_Name", ConvertUtil.Instance.ToString(valueobject.IN_Name));
                commandparameter.AddParameter("@TipEmployee", ConvertUtil.Instance.ToString(valueobject.TipEmployee));
                commandparameter.AddParameter("@Recall_End", ConvertUtil.Instance.ToString(valueobject.Recall_End));
                commandparameter.AddParameter("@Cancel_SNO", ConvertUtil.Instance.ToString(valueobject.Cancel_SNO));
                commandparameter.AddParameter("@TerminalID", ConvertUtil.Instance.ToString(valueobject.TerminalID));
                commandparameter.AddParameter("@CardCustomerName", ConvertUtil.Instance.ToString(valueobject.CardCustomerName));
                commandparameter.AddParameter("@CardSwipeMethod", ConvertUtil.Instance.ToString(valueobject.CardSwipeMethod));
                commandparameter.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                commandparameter.AddParameter("@IsPaid", ConvertUtil.Instance.ToString(valueobject.IsPaid));

                // The parameters from @ApplicationLabel through @CashBackAmout are sent only by
                // the insert command. sp_POSAC_Update passes none of them, so changes made to
                // these properties after a row has been inserted never reach the update procedure.
                commandparameter.AddParameter("@ApplicationLabel", ConvertUtil.Instance.ToString(valueobject.ApplicationLabel));
                commandparameter.AddParameter("@TSI", ConvertUtil.Instance.ToString(valueobject.TSI));
                commandparameter.AddParameter("@CVM", ConvertUtil.Instance.ToString(valueobject.CVM));
                commandparameter.AddParameter("@ARC", ConvertUtil.Instance.ToString(valueobject.ARC));
                commandparameter.AddParameter("@AID", ConvertUtil.Instance.ToString(valueobject.AID));
                commandparameter.AddParameter("@TVR", ConvertUtil.Instance.ToString(valueobject.TVR));
                commandparameter.AddParameter("@IAD", ConvertUtil.Instance.ToString(valueobject.IAD));
                commandparameter.AddParameter("@ProcessorCode", ConvertUtil.Instance.ToString(valueobject.ProcessorCode));
                commandparameter.AddParameter("@TenderType", ConvertUtil.Instance.ToString(valueobject.TenderType));
                commandparameter.AddParameter("@TranType", ConvertUtil.Instance.ToString(valueobject.TranType));
                commandparameter.AddParameter("@AvsResponse", ConvertUtil.Instance.ToString(valueobject.AvsResponse));
                commandparameter.AddParameter("@IPAddress", ConvertUtil.Instance.ToString(valueobject.IPAddress));
                commandparameter.AddParameter("@RefNum", ConvertUtil.Instance.ToString(valueobject.RefNum));
                commandparameter.AddParameter("@ResultCode", ConvertUtil.Instance.ToString(valueobject.ResultCode));
                commandparameter.AddParameter("@ReqXML", ConvertUtil.Instance.ToString(valueobject.ReqXML));
                commandparameter.AddParameter("@RespXML", ConvertUtil.Instance.ToString(valueobject.RespXML));
                commandparameter.AddParameter("@RespTimestamp", ConvertUtil.Instance.ToString(valueobject.RespTimestamp));
                // CashBackAmout is sent as a string, unlike the other amounts. Its spelling is
                // passed to the procedure unchanged and is also the column name FillData reads, so
                // all three places have to match.
                commandparameter.AddParameter("@CashBackAmout", ConvertUtil.Instance.ToString(valueobject.CashBackAmout));

                // The row keeps a reference to the command built for it, so the POSAC and the
                // matching entry in the list GetSaveParam returns point to the same
                // CommandParameter object.
                valueobject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds one update command for one row. Unlike insert, the bill key comes from the row's
        /// own Store_CODE, POS_CODE, HDATE, BillType and HNO, which FillData loads from the
        /// database row. A loaded row is therefore addressed by the key it was read with, whatever
        /// header the caller passes.
        /// </summary>
        public CommandParameter sp_POSAC_Update(CommandParameter posacparam, POSAC valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_POSAC_Update");
                // HDATE is sent as the string FillData stored, so any format the procedure needs
                // has to survive that read-then-send round trip.
                commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                commandparameter.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueobject.POS_CODE));
                commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                commandparameter.AddParameter("@BillType", ConvertUtil.Instance.ToString(valueobject.BillType));
                commandparameter.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));

                // Together with the five key values, SNO is the value that lets the procedure tell
                // one payment row of a bill from another. Only the fields from SNO to IsPaid are
                // sent here; the card-terminal fields that insert adds are not.
                commandparameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueobject.SNO));
                commandparameter.AddParameter("@PaymentType", ConvertUtil.Instance.ToString(valueobject.PaymentType));
                commandparameter.AddParameter("@ACCOUNT_CODE", ConvertUtil.Instance.ToString(valueobject.ACCOUNT_CODE));
                commandparameter.AddParameter("@PayAmount", ConvertUtil.Instance.ToDecimal(valueobject.PayAmount));
                commandparameter.AddParameter("@CurrencyBAS", ConvertUtil.Instance.ToString(valueobject.CurrencyBAS));
                commandparameter.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueobject.ApplyCurrencyRate));
                commandparameter.AddParameter("@CurrencyAmount", ConvertUtil.Instance.ToDecimal(valueobject.CurrencyAmount));
                commandparameter.AddParameter("@IDType", ConvertUtil.Instance.ToString(valueobject.IDType));
                commandparameter.AddParameter("@IDNo", ConvertUtil.Instance.ToString(valueobject.IDNo));
                commandparameter.AddParameter("@AppType", ConvertUtil.Instance.ToString(valueobject.AppType));
                commandparameter.AddParameter("@Appno", ConvertUtil.Instance.ToString(valueobject.Appno));
                commandparameter.AddParameter("@AppDate", ConvertUtil.Instance.ToString(valueobject.AppDate));
                commandparameter.AddParameter("@AppAmount", ConvertUtil.Instance.ToDecimal(valueobject.AppAmount));
                commandparameter.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                commandparameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                commandparameter.AddParameter("@TipAmount", ConvertUtil.Instance.ToDecimal(valueobject.TipAmount));
                commandparameter.AddParameter("@ExpDate", ConvertUtil.Instance.ToString(valueobject.ExpDate));
                commandparameter.AddParameter("@InMM", ConvertUtil.Instance.ToInt32(valueobject.InMM));
                commandparameter.AddParameter("@CardName", ConvertUtil.Instance.ToString(valueobject.CardName));
                commandparameter.AddParameter("@CardCompanyCode", ConvertUtil.Instance.ToString(valueobject.CardCompanyCode));
                commandparameter.AddParameter("@CardCompanyName", ConvertUtil.Instance.ToString(valueobject.CardCompanyName));
                commandparameter.AddParameter("@CardCompanyNo", ConvertUtil.Instance.ToString(valueobject.CardCompanyNo));
                commandparameter.AddParameter("@CardTransactionID", ConvertUtil.Instance.ToString(valueobject.CardTransactionID));
                commandparameter.AddParameter("@IN_CODE", ConvertUtil.Instance.ToString(valueobject.IN_CODE));
                commandparameter.AddParameter("@IN_Name", ConvertUtil.Instance.ToString(valueobject.IN_Name));
                commandparameter.AddParameter("@TipEmployee", ConvertUtil.Instance.ToString(valueobject.TipEmployee));
                commandparameter.AddParameter("@Recall_End", ConvertUtil.Instance.ToString(valueobject.Recall_End));
                commandparameter.AddParameter("@Cancel_SNO", ConvertUtil.Instance.ToString(valueobject.Cancel_SNO));
                commandparameter.AddParameter("@TerminalID", ConvertUtil.Instance.ToString(valueobject.TerminalID));
                commandparameter.AddParameter("@CardCustomerName", ConvertUtil.Instance.ToString(valueobject.CardCustomerName));
                commandparameter.AddParameter("@CardSwipeMethod", ConvertUtil.Instance.ToString(valueobject.CardSwipeMethod));
                commandparameter.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                commandparameter.AddParameter("@IsPaid", ConvertUtil.Instance.ToString(valueobject.IsPaid));

                valueobject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one result row to a POSAC, or returns null for a null row. Numeric columns other
        /// than SNO end up as strings, and the returned object is marked Unchanged, so it is not
        /// saved again unless its RowState is changed.
        /// </summary>
        public POSAC FillData(System.Data.DataRow dr)
        {
            try
            {
                if (dr == null)
                    return null;

                // Store_CODE through IsPaid are read with the DataRow name indexer, which throws
                // ArgumentException if the result table lacks that column. Every column after
                // IsPaid goes through DataRowFieldValue instead. CancelCHK, StoreName, HDATE1,
                // POSName and EmployeeName appear in neither the insert nor the update command, so
                // they serve for reading only.
                POSAC POSAC = new POSAC()
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    SNO = ConvertUtil.Instance.ToInt32(dr["SNO"]),
                    PaymentType = ConvertUtil.Instance.ToString(dr["PaymentType"]),
                    ACCOUNT_CODE = ConvertUtil.Instance.ToString(dr["ACCOUNT_CODE"]),
                    PayAmount = ConvertUtil.Instance.ToString(dr["PayAmount"]),
                    CurrencyBAS = ConvertUtil.Instance.ToString(dr["CurrencyBAS"]),
                    ApplyCurrencyRate = ConvertUtil.Instance.ToString(dr["ApplyCurrencyRate"]),
                    CurrencyAmount = ConvertUtil.Instance.ToString(dr["CurrencyAmount"]),
                    IDType = ConvertUtil.Instance.ToString(dr["IDType"]),
                    IDNo = ConvertUtil.Instance.ToString(dr["IDNo"]),
                    AppType = ConvertUtil.Instance.ToString(dr["AppType"]),
                    Appno = ConvertUtil.Instance.ToString(dr["Appno"]),
                    AppDate = ConvertUtil.Instance.ToString(dr["AppDate"]),
                    AppAmount = ConvertUtil.Instance.ToString(dr["AppAmount"]),
                    Amount = ConvertUtil.Instance.ToString(dr["Amount"]),
                    Tax = ConvertUtil.Instance.ToString(dr["Tax"]),
                    TipAmount = ConvertUtil.Instance.ToString(dr["TipAmount"]),
                    ExpDate = ConvertUtil.Instance.ToString(dr["ExpDate"]),
                    InMM = ConvertUtil.Instance.ToString(dr["InMM"]),
                    CardName = ConvertUtil.Instance.ToString(dr["CardName"]),
                    CardCompanyCode = ConvertUtil.Instance.ToString(dr["CardCompanyCode"]),
                    CardCompanyName = ConvertUtil.Instance.ToString(dr["CardCompanyName"]),
                    CardCompanyNo = ConvertUtil.Instance.ToString(dr["CardCompanyNo"]),
                    CardTransactionID = ConvertUtil.Instance.ToString(dr["CardTransactionID"]),
                    IN_CODE = ConvertUtil.Instance.ToString(dr["IN_CODE"]),
                    IN_Name = ConvertUtil.Instance.ToString(dr["IN_Name"]),
                    TipEmployee = ConvertUtil.Instance.ToString(dr["TipEmployee"]),
                    Recall_End = ConvertUtil.Instance.ToString(dr["Recall_End"]),
                    Cancel_SNO = ConvertUtil.Instance.ToString(dr["Cancel_SNO"]),
                    TerminalID = ConvertUtil.Instance.ToString(dr["TerminalID"]),
                    CardCustomerName = ConvertUtil.Instance.ToString(dr["CardCustomerName"]),
                    CardSwipeMethod = ConvertUtil.Instance.ToString(dr["CardSwipeMethod"]),
                    Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
                    IsPaid = ConvertUtil.Instance.ToString(dr["IsPaid"]),
                    CancelCHK = ConvertUtil.Instance.DataRowFieldValue(dr, "CancelCHK"),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    HDATE1 = ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE1"),
                    POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"),

                    ApplicationLabel = ConvertUtil.Instance.DataRowFieldValue(dr, "ApplicationLabel"),
                    TSI = ConvertUtil.Instance.DataRowFieldValue(dr, "TSI"),
                    CVM = ConvertUtil.Instance.DataRowFieldValue(dr, "CVM"),
                    ARC = ConvertUtil.Instance.DataRowFieldValue(dr, "ARC"),
                    AID = ConvertUtil.Instance.DataRowFieldValue(dr, "AID"),
                    TVR = ConvertUtil.Instance.DataRowFieldValue(dr, "TVR"),
                    IAD = ConvertUtil.Instance.DataRowFieldValue(dr, "IAD"),
                    ProcessorCode = ConvertUtil.Instance.DataRowFieldValue(dr, "ProcessorCode"),
                    TenderType = ConvertUtil.Instance.DataRowFieldValue(dr, "TenderType"),
                    TranType = ConvertUtil.Instance.DataRowFieldValue(dr, "TranType"),
                    AvsResponse = ConvertUtil.Instance.DataRowFieldValue(dr, "AvsResponse"),
                    IPAddress = ConvertUtil.Instance.DataRowFieldValue(dr, "IPAddress"),
                    RefNum = ConvertUtil.Instance.DataRowFieldValue(dr, "RefNum"),
                    ResultCode = ConvertUtil.Instance.DataRowFieldValue(dr, "ResultCode"),
                    ReqXML = ConvertUtil.Instance.DataRowFieldValue(dr, "ReqXML"),
                    RespXML = ConvertUtil.Instance.DataRowFieldValue(dr, "RespXML"),
                    RespTimestamp = ConvertUtil.Instance.DataRowFieldValue(dr, "RespTimestamp"),
                    CashBackAmout = ConvertUtil.Instance.DataRowFieldValue(dr, "CashBackAmout")
                };

                // Setting Unchanged here, after the initializer, means a freshly loaded row adds
                // no command in GetSaveParam. Code that edits the row has to set Modified itself
                // before the row is saved.
                POSAC.RowState = E_RowState.Unchanged;

                return POSAC;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Converts each row in table order through FillData(DataRow), so list positions match row
        /// positions. An empty table gives an empty list, and a null table throws at dt.Rows.
        /// </summary>
        public List<POSAC> FillData(System.Data.DataTable dt)
        {
            try
            {
                List<POSAC> posaclist = new List<POSAC>();

                foreach (DataRow dr in dt.Rows)
                {
                    posaclist.Add(FillData(dr));
                }
                return posaclist;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Accepts only a command whose CommandText equals "sp_PB_POSAC_Get" exactly; the
        /// comparison is ordinal and case-sensitive. Any other command is rejected with
        /// JalvaNiaException. Only Tables[0] of the command's DataSet is read, so the command must
        /// already have been executed and its DataSet filled, and any further result tables are
        /// ignored.
        /// </summary>
        public List<POSAC> FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_POSAC_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Walks posaclist in order and returns commands in that same order, skipping rows that
        /// need no write. Rows marked Inserted or Added both get an insert command, Modified rows
        /// get an update command, and every other state adds nothing. For example, rows in states
        /// Added, Unchanged and Modified give two commands: an insert for the first row and an
        /// update for the third. The same posacparam is handed to every insert, so all new rows
        /// share one bill key.
        /// </summary>
        public List<CommandParameter> GetSaveParam(CommandParameter posacparam, List<POSAC> posaclist)
        {
            try
            {
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (POSAC valueobject in posaclist)
                {
                    // The switch has no default branch, so a RowState value not listed here is
                    // dropped silently rather than raising an error.
                    switch (valueobject.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Added:
                            commandparameterlist.Add(sp_POSAC_Insert(posacparam, valueobject));
                            break;
                        case E_RowState.Modified:
                            commandparameterlist.Add(sp_POSAC_Update(posacparam, valueobject));
                            break;
                    }
                }
                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Resets RowState to Unchanged on every row, so calling GetSaveParam again on the same
        /// list returns an empty list until some row's state changes. The CommandParameter
        /// references stored on the rows are left in place. A null list throws
        /// NullReferenceException.
        /// </summary>
        public void SetSaveParam(List<POSAC> posaclist)
        {
            try
            {
                posaclist.ForEach(p => p.RowState = E_RowState.Unchanged);
            }
            catch
            {
                throw;
            }
        }
    }
}
