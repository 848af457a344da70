/*
 * Builds stored-procedure calls for work-change records and turns their result sets back into
 * object graphs. A record here is one store, POS and date entry with batch, times and amounts.
 * Each generator method wraps one procedure name and its named parameters in a CommandParameter.
 * The caller runs the command elsewhere, then passes the same object, now holding a DataSet, to
 * FillData(CommandParameter), which picks a mapping by CommandText and reads the tables strictly
 * by position. Saving a new record takes two steps: GetSaveParam builds an insert whose key values
 * return as output parameters, and SetSaveParam later copies them back through the object's
 * CommandParameter property.
 */
using System;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;

namespace Retail.DataLayer
{
    /// <summary>
    /// Declares no fields of its own and creates the child data-layer helpers inside each call, so
    /// one instance can serve repeated calls.
    /// </summary>
    public class DLWORKChange : CDataLayerBase
    {
        #region + CommandParameter Generator

        /// <summary>
        /// Reads the latest record for a store, POS and business section.
        /// FillData(CommandParameter) returns the whole first table as a list, so no match gives an
        /// empty list rather than null.
        /// </summary>
        public CommandParameter sp_WorkChange_GetLast(string storecode, string poscode, string bussinesssection)
        {
            try
            {
                // The procedure name passed here becomes CommandText, which
                // FillData(CommandParameter) switches on, so both places must use the same
                // spelling.
                CommandParameter cmdParam = new CommandParameter("sp_PB_WorkChange_GetLast");
                cmdParam.AddParameter("@StoreCode", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@POSCode", ConvertUtil.Instance.ToString(poscode));
                cmdParam.AddParameter("@BussinessSection", ConvertUtil.Instance.ToString(bussinesssection));
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sent as text except batchnumber, which is converted to Int32. Two values come from the
        /// logged-in session rather than from arguments: the default currency from LoginSystem and
        /// the language field from LoginEmployee. The result is mapped by the sp_PB_WorkChange_Get
        /// case into one WorkChange built from seven tables.
        /// </summary>
        public CommandParameter sp_WorkChange_Get(string storecode, string poscode, string hdate, string bussinesssection, string batchnumber)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_WorkChange_Get");
                cmdParam.AddParameter("@StoreCode", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@POSCode", ConvertUtil.Instance.ToString(poscode));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(hdate));
                cmdParam.AddParameter("@BussinessSection", ConvertUtil.Instance.ToString(bussinesssection));
                cmdParam.AddParameter("@BatchNumber", ConvertUtil.Instance.ToInt32(batchnumber));
                // Both session values are read when the command is built, so a command built
                // before a login change keeps the earlier values.
                cmdParam.AddParameter("@DefaultCurrency", LoginSystem.Instance.DefaultCurrencyBAS);
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter spView_WorkChange_GetZ(string storecode, string poscode, string hdate, string batchnumber)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_WorkChange_GetZ");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(hdate));
                cmdParam.AddParameter("@BatchNumber", ConvertUtil.Instance.ToString(batchnumber));
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// includestart is passed through as text. The result uses the two-table mapping shared
        /// with the list lookups: table 0 holds groups and table 1 holds totals.
        /// </summary>
        public CommandParameter spView_WorkChangeZ_Total(string storecode, string includestart)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_WorkChangeZ_Total");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@IncludeStart", ConvertUtil.Instance.ToString(includestart));
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Filters by store, confirming employee and confirm date, all passed as text. The result
        /// goes through the same two-table group and total mapping as spView_WorkChangeZ_Total.
        /// </summary>
        public CommandParameter spView_WorkChangeList_GetZZ(string storecode, string confirmemployeecode, string confirmdate)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_WorkChangeList_GetZZ");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@ConfirmEmployee", ConvertUtil.Instance.ToString(confirmemployeecode));
                cmdParam.AddParameter("@ConfirmDate", ConvertUtil.Instance.ToString(confirmdate));
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The XML payload is added with explicit input direction and SqlDbType.Xml, so it is sent
        /// as XML rather than as plain text. FillData reads the result like the GetZ case, plus one
        /// extra table of WorkChangeZZ rows.
        /// </summary>
        public CommandParameter spView_WorkChange_GetZZ(string storecode, string confirmemployeecode, string confirmdate, string xmldata)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_WorkChange_GetZZ");
                cmdParam.AddParameter("@StoreCode", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@Confirm_Employee", ConvertUtil.Instance.ToString(confirmemployeecode));
                cmdParam.AddParameter("@Confirm_Date", ConvertUtil.Instance.ToString(confirmdate));
                cmdParam.AddParameter("@XmlData", ConvertUtil.Instance.ToString(xmldata), System.Data.ParameterDirection.Input, System.Data.SqlDbType.Xml);
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same two-table mapping as spView_WorkChangeList_GetZZ, but filtered only by store and
        /// confirm date.
        /// </summary>
        public CommandParameter spView_WorkChangeList_GetZZByDate(string storecode, string confirmdate)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_WorkChangeList_GetZZByDate");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@ConfirmDate", ConvertUtil.Instance.ToString(confirmdate));
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_WorkChange_Insert(WorkChange valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_WorkChange_Insert");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueobject.POS_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueobject.INO), System.Data.ParameterDirection.Output, System.Data.SqlDbType.Int);
                cmdParam.AddParameter("@BussinessSection", ConvertUtil.Instance.ToString(valueobject.BussinessSection));
                cmdParam.AddParameter("@ProcessType", ConvertUtil.Instance.ToString(valueobject.ProcessType));
                cmdParam.AddParameter("@BatchNumber", ConvertUtil.Instance.ToInt32(valueobject.BatchNumber), System.Data.ParameterDirection.Output, System.Data.SqlDbType.Int);
                // @StartTime is declared as a DateTime output with size 64, so the start time
                // SetSaveParam copies back is the one the procedure returns.
                cmdParam.AddParameter("@StartTime", ConvertUtil.Instance.ToString(valueobject.StartTime), System.Data.ParameterDirection.Output, System.Data.SqlDbType.DateTime, 64);
                cmdParam.AddParameter("@StartAmount", ConvertUtil.Instance.ToDecimal(valueobject.StartAmount));
                cmdParam.AddParameter("@EndTime", ConvertUtil.Instance.ToString(valueobject.EndTime));
                cmdParam.AddParameter("@FinishAmount", ConvertUtil.Instance.ToDecimal(valueobject.FinishAmount));
                cmdParam.AddParameter("@SalesTotalAmount", ConvertUtil.Instance.ToDecimal(valueobject.SalesTotalAmount));
                cmdParam.AddParameter("@SalesTotalCount", ConvertUtil.Instance.ToInt32(valueobject.SalesTotalCount));
                cmdParam.AddParameter("@CashInAmount", ConvertUtil.Instance.ToDecimal(valueobject.CashInAmount));
                cmdParam.AddParameter("@CashOutAmount", ConvertUtil.Instance.ToDecimal(valueobject.CashOutAmount));
                cmdParam.AddParameter("@CasherCashTotal", ConvertUtil.Instance.ToDecimal(valueobject.CasherCashTotal));
                cmdParam.AddParameter("@SystemAmount", ConvertUtil.Instance.ToDecimal(valueobject.SystemAmount));
                cmdParam.AddParameter("@DiffAmount", ConvertUtil.Instance.ToDecimal(valueobject.DiffAmount));
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                cmdParam.AddParameter("@SaveEmployee", ConvertUtil.Instance.ToString(valueobject.SaveEmployee));
                cmdParam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(valueobject.Reg_Employee));
                cmdParam.AddParameter("@Confirm_Employee", ConvertUtil.Instance.ToString(valueobject.Confirm_Employee));
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_WorkChange_Update(WorkChange valueobject, string updatetype)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_WorkChange_Update");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueobject.POS_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueobject.INO));
                cmdParam.AddParameter("@ProcessType", ConvertUtil.Instance.ToString(valueobject.ProcessType));
                cmdParam.AddParameter("@EndTime", ConvertUtil.Instance.ToString(valueobject.EndTime));
                cmdParam.AddParameter("@FinishAmount", ConvertUtil.Instance.ToDecimal(valueobject.FinishAmount));
                cmdParam.AddParameter("@SalesTotalAmount", ConvertUtil.Instance.ToDecimal(valueobject.SalesTotalAmount));
                cmdParam.AddParameter("@SalesTotalCount", ConvertUtil.Instance.ToInt32(valueobject.SalesTotalCount));
                cmdParam.AddParameter("@CashInAmount", ConvertUtil.Instance.ToDecimal(valueobject.CashInAmount));
                cmdParam.AddParameter("@CashOutAmount", ConvertUtil.Instance.ToDecimal(valueobject.CashOutAmount));
                cmdParam.AddParameter("@CasherCashTotal", ConvertUtil.Instance.ToDecimal(valueobject.CasherCashTotal));
                cmdParam.AddParameter("@SystemAmount", ConvertUtil.Instance.ToDecimal(valueobject.SystemAmount));
                cmdParam.AddParameter("@DiffAmount", ConvertUtil.Instance.ToDecimal(valueobject.DiffAmount));
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                cmdParam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(valueobject.Reg_Employee));
                cmdParam.AddParameter("@Confirm_Employee", ConvertUtil.Instance.ToString(valueobject.Confirm_Employee));
                cmdParam.AddParameter("@Confirm_Date", ConvertUtil.Instance.ToString(valueobject.Confirm_Date));
                // This is the only value built with the two-argument ToString overload, passing
                // "0" as its second argument; the insert sends HIDE with the one-argument form.
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE, "0"));
                cmdParam.AddParameter("@UpdateType", ConvertUtil.Instance.ToString(updatetype));
                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same parameters as spView_WorkChange_GetZZ minus the language field. FillData
        /// has no case for sp_PB_WorkChange_MakeZZ, so passing this command to it throws the
        /// "Procedure Name different" exception.
        /// </summary>
        public CommandParameter sp_WorkChange_MakeZZ(string storecode, string confirmemployeecode, string confirmdate, string xmldata)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_WorkChange_MakeZZ");
                cmdParam.AddParameter("@StoreCode", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@Confirm_Employee", ConvertUtil.Instance.ToString(confirmemployeecode));
                cmdParam.AddParameter("@Confirm_Date", ConvertUtil.Instance.ToString(confirmdate));
                cmdParam.AddParameter("@XmlData", ConvertUtil.Instance.ToString(xmldata), System.Data.ParameterDirection.Input, System.Data.SqlDbType.Xml);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        //강제출력용 ---------------------------------------
        public CommandParameter sp_POSACDetail(string storecode, string poscode, string hdate)
        {
            try
            {
                // Values are added as given, without ConvertUtil. The same hdate fills both
                // @StartDate and @EndDate, so the range covers a single date. FillData maps the
                // result through FillPOSACDetail.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSACDetail_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@POS_CODE", poscode);
                cmdParam.AddParameter("@StartDate", hdate);
                cmdParam.AddParameter("@EndDate", hdate);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region + FillData

        /// <summary>
        /// Maps one header row onto a WorkChange, keeping every value as a string, amounts and
        /// counts included. Columns read with the indexer must exist in the table, or the DataRow
        /// indexer throws ArgumentException. The three employee-name columns are read through
        /// DataRowFieldValue instead.
        /// </summary>
        public WorkChange FillData(System.Data.DataRow dr)
        {
            try
            {
                WorkChange workchange = new WorkChange()
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    INO = ConvertUtil.Instance.ToString(dr["INO"]),
                    BussinessSection = ConvertUtil.Instance.ToString(dr["BussinessSection"]),
                    ProcessType = ConvertUtil.Instance.ToString(dr["ProcessType"]),
                    BatchNumber = ConvertUtil.Instance.ToString(dr["BatchNumber"]),
                    StartTime = ConvertUtil.Instance.ToString(dr["StartTime"]),
                    StartAmount = ConvertUtil.Instance.ToString(dr["StartAmount"]),
                    EndTime = ConvertUtil.Instance.ToString(dr["EndTime"]),
                    FinishAmount = ConvertUtil.Instance.ToString(dr["FinishAmount"]),
                    SalesTotalAmount = ConvertUtil.Instance.ToString(dr["SalesTotalAmount"]),
                    SalesTotalCount = ConvertUtil.Instance.ToString(dr["SalesTotalCount"]),
                    CashInAmount = ConvertUtil.Instance.ToString(dr["CashInAmount"]),
                    CashOutAmount = ConvertUtil.Instance.ToString(dr["CashOutAmount"]),
                    CasherCashTotal = ConvertUtil.Instance.ToString(dr["CasherCashTotal"]),
                    SystemAmount = ConvertUtil.Instance.ToString(dr["SystemAmount"]),
                    DiffAmount = ConvertUtil.Instance.ToString(dr["DiffAmount"]),
                    Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
                    SaveEmployee = ConvertUtil.Instance.ToString(dr["SaveEmployee"]),
                    SaveDate = ConvertUtil.Instance.ToString(dr["SaveDate"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    Confirm_Employee = ConvertUtil.Instance.ToString(dr["Confirm_Employee"]),
                    Confirm_Date = ConvertUtil.Instance.ToString(dr["Confirm_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    SaveEmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "SaveEmployeeName"),
                    Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName"),
                    Confirm_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Confirm_EmployeeName")
                };
                // Marks the object as loaded rather than new. GetSaveParam accepts only Added
                // objects, so passing a filled object to it throws.
                workchange.RowState = E_RowState.Original;
                return workchange;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Keeps the table's row order, and an empty table gives an empty list. The detail cases in
        /// FillData(CommandParameter) test that list's count to decide whether a record exists.
        /// </summary>
        public System.Collections.Generic.List<WorkChange> FillData(System.Data.DataTable dt)
        {
            try
            {

                System.Collections.Generic.List<WorkChange> list = new System.Collections.Generic.List<WorkChange>();
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row goes through the single-row overload, so any column missing from
                    // the table fails the whole list.
                    list.Add(FillData(dr));
                }
                return list;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Creates one group per row with CheckRow preset to true, so every group starts selected.
        /// Each group's totals are attached later by Merge, not here.
        /// </summary>
        public System.Collections.Generic.List<EmployeeChangeTotalGroup> FillTotalGroup(System.Data.DataTable dt)
        {
            try
            {
                System.Collections.Generic.List<EmployeeChangeTotalGroup> employeechangetotalgrouplist = new System.Collections.Generic.List<EmployeeChangeTotalGroup>();

                foreach (DataRow dr in dt.Rows)
                {
                    EmployeeChangeTotalGroup employeechangetotalgroup = new EmployeeChangeTotalGroup();
                    employeechangetotalgroup.CheckRow = true;
                    employeechangetotalgroup.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                    employeechangetotalgroup.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                    employeechangetotalgroup.POSName = ConvertUtil.Instance.ToString(dr["POSName"]);
                    employeechangetotalgroup.StartDateTime = ConvertUtil.Instance.ToString(dr["StartDateTime"]);
                    employeechangetotalgroup.EndDateTime = ConvertUtil.Instance.ToString(dr["EndDateTime"]);
                    employeechangetotalgroup.POSCount = ConvertUtil.Instance.ToInt32(dr["POSCount"]);
                    employeechangetotalgrouplist.Add(employeechangetotalgroup);
                }
                return employeechangetotalgrouplist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same one-object-per-row pattern as FillTotalGroup. BatchNumber becomes an
        /// int here, although WorkChange keeps it as a string, and ProcessType is read through
        /// DataRowFieldValue while the other columns use the indexer.
        /// </summary>
        public System.Collections.Generic.List<EmployeeChangeTotal> FillTotal(System.Data.DataTable dt)
        {
            try
            {
                System.Collections.Generic.List<EmployeeChangeTotal> employeechangetotallist = new System.Collections.Generic.List<EmployeeChangeTotal>();

                foreach (DataRow dr in dt.Rows)
                {
                    EmployeeChangeTotal employeechangetotal = new EmployeeChangeTotal();
                    employeechangetotal.CheckRow = true;

                    employeechangetotal.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                    employeechangetotal.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                    employeechangetotal.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                    employeechangetotal.INO = ConvertUtil.Instance.ToString(dr["INO"]);
                    employeechangetotal.POSName = ConvertUtil.Instance.ToString(dr["POSName"]);
                    employeechangetotal.BatchNumber = ConvertUtil.Instance.ToInt32(dr["BatchNumber"]);
                    employeechangetotal.StartDateTime = ConvertUtil.Instance.ToString(dr["StartDateTime"]);
                    employeechangetotal.EndDateTime = ConvertUtil.Instance.ToString(dr["EndDateTime"]);
                    employeechangetotal.EmployeeName = ConvertUtil.Instance.ToString(dr["EmployeeName"]);
                    employeechangetotal.ProcessType = ConvertUtil.Instance.DataRowFieldValue(dr, "ProcessType");

                    employeechangetotallist.Add(employeechangetotal);
                }
                return employeechangetotallist;
            }
            catch
            {
                throw;
            }
        }

        //강제출력용
        public System.Collections.Generic.List<WorkChangeZZ> FillWorkChangeZZ(System.Data.DataTable dt)
        {
            // Reads every column through DataRowFieldValue and keeps each value as text. It is
            // used only for the extra table that spView_PB_WorkChange_GetZZ returns.
            try
            {
                System.Collections.Generic.List<WorkChangeZZ> workchangezzlist = new System.Collections.Generic.List<WorkChangeZZ>();

                foreach (DataRow dr in dt.Rows)
                {

                    WorkChangeZZ workchangezz = new WorkChangeZZ()
                    {
                        POS_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "POS_CODE"),
                        POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName"),
                        BatchNumber = ConvertUtil.Instance.DataRowFieldValue(dr, "BatchNumber"),
                        SaveEmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "SaveEmployeeName"),
                        Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName"),
                        Confirm_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Confirm_EmployeeName"),
                        ProcessType = ConvertUtil.Instance.DataRowFieldValue(dr, "ProcessType"),
                        StartTime = ConvertUtil.Instance.DataRowFieldValue(dr, "StartTime"),
                        EndTime = ConvertUtil.Instance.DataRowFieldValue(dr, "EndTime"),
                        DiffAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "DiffAmount"),
                        Memo = ConvertUtil.Instance.DataRowFieldValue(dr, "Memo"),

                    };
                    workchangezzlist.Add(workchangezz);
                }
                return workchangezzlist;
            }
            catch
            {
                throw;
            }
        }

        //강제출력용
        public System.Collections.Generic.List<POSACDetail> FillPOSACDetail(System.Data.DataTable dt)
        {
            // Maps card-company rows (name, count, amount) as text. FillData uses it only for
            // sp_PB_POSACDetail_Get; the detail cases read the same kind of rows with
            // DLPOSACDetail.FillData instead.
            try
            {
                System.Collections.Generic.List<POSACDetail> posacdetails = new System.Collections.Generic.List<POSACDetail>();

                foreach (DataRow dr in dt.Rows)
                {

                    POSACDetail posacdetail = new POSACDetail()
                    {
                        CardCompanyName = ConvertUtil.Instance.DataRowFieldValue(dr, "CardCompanyName"),
                        Count = ConvertUtil.Instance.DataRowFieldValue(dr, "Count"),
                        Amount = ConvertUtil.Instance.DataRowFieldValue(dr, "Amount"),
                    };
                    posacdetails.Add(posacdetail);
                }
                return posacdetails;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Turns the DataSet attached to an executed command into objects, choosing the mapping by
        /// CommandText. Depending on the case, the result is a list of WorkChange, a single
        /// WorkChange, null, a list of EmployeeChangeTotalGroup, or a list of POSACDetail. Callers
        /// must cast to the type that matches the command they ran. An unknown name throws
        /// UTongException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Holds the index of the next table to read. Each block advances it before
                // reading, so the procedure must return its tables in exactly the order each case
                // expects.
                int datasetcount = 0;
                string proceduename = commandparameter.CommandText;
                switch (proceduename)
                {
                    case "sp_PB_WorkChange_GetLast":
                        // Returns the first table as a list, which may be empty; later tables, if
                        // any, are ignored.
                        return FillData(commandparameter.DataSet.Tables[0]);
                    case "spView_PB_WorkChange_GetZZ":
                    // Both procedures share one table layout: 0 header, 1 WorkChangeD, 2
                    // TAXWorkClose, 3 WorkChangeGroup, 4 CasherCash and 5 CurrencyWorkClose. Table
                    // 6 differs by procedure. Each child table is assigned as a whole list from
                    // the other data layers' FillData.
                    case "spView_PB_WorkChange_GetZ":
                        {
                            System.Collections.Generic.List<WorkChange> workchangelist = FillData(commandparameter.DataSet.Tables[datasetcount]);
                            // With no header row this case returns null, while
                            // sp_PB_WorkChange_Get returns a blank WorkChange, so callers must
                            // check the result differently per procedure.
                            if (workchangelist.Count == 0)
                                return null;
                            // Only the first header row is used; children attach to this one
                            // object and any further header rows are ignored.
                            WorkChange workchange = workchangelist[0];

                            ++datasetcount;
                            DLWORKChangeD dlworkchanged = new DLWORKChangeD();
                            workchange.WorkChangeDList = dlworkchanged.FillData(commandparameter.DataSet.Tables[datasetcount]);
                            ++datasetcount;
                            DLTAXWorkClose dltaxworkclose = new DLTAXWorkClose();
                            workchange.TAXWorkCloseList = dltaxworkclose.FillData(commandparameter.DataSet.Tables[datasetcount]);
                            ++datasetcount;
                            DLWorkChangeGroup dlworkchangegroup = new DLWorkChangeGroup();
                            workchange.WorkChangeGroupList = dlworkchangegroup.FillData(commandparameter.DataSet.Tables[datasetcount]);
                            ++datasetcount;
                            DLCasherCash dlcashercash = new DLCasherCash();
                            workchange.CasherCashList = dlcashercash.FillData(commandparameter.DataSet.Tables[datasetcount]);
                            ++datasetcount;
                            DLCurrencyWorkClose dlcurrencyworkclose = new DLCurrencyWorkClose();
                            workchange.CurrencyWorkCloseList = dlcurrencyworkclose.FillData(commandparameter.DataSet.Tables[datasetcount]);

                            //강제출력용
                            if (commandparameter.CommandText == "spView_PB_WorkChange_GetZZ")
                            {
                                // For GetZZ, table 6 holds WorkChangeZZ rows, mapped by
                                // FillWorkChangeZZ in this class.
                                ++datasetcount;
                                workchange.WorkChangeZZList = FillWorkChangeZZ(commandparameter.DataSet.Tables[datasetcount]);
                            }

                            //강제출력용
                            if (commandparameter.CommandText == "spView_PB_WorkChange_GetZ")
                            {
                                // For GetZ, table 6 holds card detail rows instead. Only one of
                                // these two blocks runs, because this case is reached only with
                                // one of the two names.
                                ++datasetcount;

                                DLPOSACDetail dlposacdetail = new DLPOSACDetail();
                                System.Collections.Generic.List<POSACDetail> posacdetailist = dlposacdetail.FillData(commandparameter.DataSet.Tables[datasetcount]);
                                workchange.POSACDetailList = posacdetailist;
                            }

                            return workchange;
                        }
                    // Builds a working object from seven tables: 0 header, 1 detail, 2 currency, 3
                    // tax, 4 and 5 group rows, and 6 card details. Unlike the view case, children
                    // are created through each layer's MakeWorkChange so they are built from this
                    // header, and missing currency and "B" group entries are filled with dummies.
                    case "sp_PB_WorkChange_Get":
                        {
                            System.Collections.Generic.List<POSACDetail> posacdetaillist;
                            System.Collections.Generic.List<WorkChange> workchangelist = FillData(commandparameter.DataSet.Tables[datasetcount]);
                            // An empty header result yields a new blank WorkChange rather than
                            // null, and the remaining tables are not read.
                            if (workchangelist.Count == 0)
                                return new WorkChange();
                            WorkChange workchange = workchangelist[0];

                            ++datasetcount;
                            DLWORKChangeD dlworkchanged = new DLWORKChangeD();
                            foreach (DataRow dr in commandparameter.DataSet.Tables[datasetcount].Rows)
                            {
                                // Each detail row supplies BasCode, Quantity and Amount as text.
                                // MakeWorkChange builds the child from the header and these
                                // values, and the child is appended to the header's existing
                                // WorkChangeDList.
                                WorkChangeD workchanged = dlworkchanged.MakeWorkChange(workchange, ConvertUtil.Instance.ToString(dr["BasCode"]), ConvertUtil.Instance.ToString(dr["Quantity"]), ConvertUtil.Instance.ToString(dr["Amount"]));
                                workchange.WorkChangeDList.Add(workchanged);
                            }

                            ++datasetcount;
                            DLCurrencyWorkClose dlcurrencyworkclose = new DLCurrencyWorkClose();
                            System.Collections.Generic.List<CurrencyWorkClose> currencyworkclose = dlcurrencyworkclose.MakeWorkChange(workchange, commandparameter.DataSet.Tables[datasetcount]);
                            //통화별 누락 완성
                            foreach (BASD basd in VarObject.g_BasInfo.GetBASDList("CA"))
                            {
                                // Adds a dummy for each "CA" code with HIDE "0" that has no row
                                // yet, copying the code, name and Field3 as ApplyCurrencyRate. For
                                // example, if codes A, B and C are unhidden and the table holds
                                // only A, dummies for B and C are added; a hidden code gets none.
                                // Rows already present are left unchanged.
                                if (basd.HIDE == "0" && !currencyworkclose.Exists(p => p.CurrencyBAS == basd.BAS_CODE))
                                {
                                    CurrencyWorkClose cwc = dlcurrencyworkclose.MakeWorkChangeDummy(workchange);
                                    cwc.CurrencyBAS = basd.BAS_CODE;
                                    cwc.CurrencyBASName = basd.Name_basd;
                                    cwc.ApplyCurrencyRate = basd.Field3;
                                    currencyworkclose.Add(cwc);
                                }
                            }
                            // Merge receives the header list together with the completed currency
                            // list, so the dummies added above take part in it.
                            dlcurrencyworkclose.Merge(workchangelist, currencyworkclose);

                            ++datasetcount;
                            DLTAXWorkClose dltaxworkclose = new DLTAXWorkClose();
                            // Tax rows come from table 3 through MakeWorkChange and go to Merge
                            // with the header list. They get no gap filling.
                            System.Collections.Generic.List<TAXWorkClose> taxwordloselist = dltaxworkclose.MakeWorkChange(workchange, commandparameter.DataSet.Tables[datasetcount]);
                            dltaxworkclose.Merge(workchangelist, taxwordloselist);

                            ++datasetcount;
                            DLWorkChangeGroup dlworkchangegroup = new DLWorkChangeGroup();
                            // Tables 4 and 5 have the same shape, and both append to
                            // WorkChangeGroupList, table 4's rows first.
                            foreach (System.Data.DataRow dr in commandparameter.DataSet.Tables[datasetcount].Rows)
                            {
                                WorkChangeGroup wcg = dlworkchangegroup.MakeWorkChange(workchange, dr);
                                workchange.WorkChangeGroupList.Add(wcg);
                            }
                            ++datasetcount;
                            foreach (System.Data.DataRow dr in commandparameter.DataSet.Tables[datasetcount].Rows)
                            {
                                WorkChangeGroup wcg = dlworkchangegroup.MakeWorkChange(workchange, dr);
                                workchange.WorkChangeGroupList.Add(wcg);
                            }

                            // Makes sure a KeySection "B" entry exists for every KeyValue from 0
                            // through 23, adding a dummy with "0" and "0" where one is missing.
                            // For example, if tables 4 and 5 held only 9 and 10, 22 dummies are
                            // added. Dummies are appended after the loaded entries, so the list is
                            // not ordered by KeyValue.
                            for (int i = 0; i < 24; i++)
                            {
                                if (!workchange.WorkChangeGroupList.Exists(p => p.KeySection == "B" && ConvertUtil.Instance.ToInt32(p.KeyValue) == i))
                                {
                                    WorkChangeGroup wcgdummy = dlworkchangegroup.MakeWorkChangeDummy(workchange, "B", i.ToString(), "0", "0");
                                    workchange.WorkChangeGroupList.Add(wcgdummy);
                                }
                            }

                            ++datasetcount;
                            DLPOSACDetail dlposacdetail = new DLPOSACDetail();
                            posacdetaillist = dlposacdetail.FillData(commandparameter.DataSet.Tables[datasetcount]);
                            // The same list instance is assigned to every header in
                            // workchangelist, so a change made through one header is seen by all
                            // of them.
                            workchangelist.ForEach(P => P.POSACDetailList = posacdetaillist);

                            ++datasetcount;

                            return workchange;
                        }
                    case "spView_PB_WorkChangeList_GetZZ":
                    case "spView_PB_WorkChangeList_GetZZByDate":
                    case "spView_PB_WorkChangeZ_Total":
                        {
                            // All three procedures return two tables: table 0 holds one group per
                            // row and table 1 holds the totals. Merge then attaches each group's
                            // totals, and the group list is returned.
                            System.Collections.Generic.List<EmployeeChangeTotalGroup> employeechangetotalgrouplist = FillTotalGroup(commandparameter.DataSet.Tables[0]);
                            System.Collections.Generic.List<EmployeeChangeTotal> employeechangetotallist = FillTotal(commandparameter.DataSet.Tables[1]);
                            Merge(employeechangetotalgrouplist, employeechangetotallist);

                            return employeechangetotalgrouplist;
                        }
                    case "sp_PB_POSACDetail_Get":
                        // Maps only table 0 of the card-detail result.
                        return FillPOSACDetail(commandparameter.DataSet.Tables[0]);
                    default:
                        throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion


        #region + COMMAND PARAMETER

        /// <summary>
        /// Only objects in the Added state produce a command, built by sp_WorkChange_Insert. Any
        /// other state throws UTongException with the message shown, so existing records are saved
        /// through GetWorkChangeParam instead.
        /// </summary>
        public CommandParameter GetSaveParam(WorkChange valueobject)
        {
            try
            {
                CommandParameter cmdParam;
                if (valueobject.RowState == E_RowState.Added)
                {
                    cmdParam = this.sp_WorkChange_Insert(valueobject);
                }
                else
                {
                    throw new UTongException("사용하지 않음");
                }
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one insert per object in list order. If any object is not Added, the exception
        /// escapes and no list is returned, so the caller gets all the commands or none.
        /// </summary>
        public System.Collections.Generic.List<CommandParameter> GetSaveParam(System.Collections.Generic.List<WorkChange> valueObjectList)
        {
            try
            {
                System.Collections.Generic.List<CommandParameter> cmdParamList = new System.Collections.Generic.List<CommandParameter>();
                foreach (WorkChange P in valueObjectList)
                {
                    cmdParamList.Add(this.GetSaveParam(P));
                }
                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Collects the commands for saving a closed record, in this order: header update,
        /// WorkChangeD, TAXWorkClose, WorkChangeGroup, CasherCash, CurrencyWorkClose. The header
        /// update is always the first element. Detail, tax and group rows are added without a
        /// filter, so the "B" group dummies from the sp_PB_WorkChange_Get case are inserted too.
        /// </summary>
        public System.Collections.Generic.List<CommandParameter> GetWorkChangeParam(WorkChange valueobject, string updatetype)
        {
            try
            {
                System.Collections.Generic.List<CommandParameter> cmdParamList = new System.Collections.Generic.List<CommandParameter>();
                CommandParameter cmdParam = new CommandParameter();
                cmdParam = this.sp_WorkChange_Update(valueobject, updatetype);
                cmdParamList.Add(cmdParam);

                DLWORKChangeD dlworkchanged = new DLWORKChangeD();
                valueobject.WorkChangeDList.ForEach(p =>
                {
                    cmdParam = dlworkchanged.sp_WorkChangeD_Insert(p);
                    cmdParamList.Add(cmdParam);
                });

                DLTAXWorkClose dltaxworkclose = new DLTAXWorkClose();
                valueobject.TAXWorkCloseList.ForEach(p =>
                {
                    cmdParam = dltaxworkclose.sp_TAXWorkClose_Insert(p);
                    cmdParamList.Add(cmdParam);
                });

                DLWorkChangeGroup dlworkchangegroup = new DLWorkChangeGroup();
                valueobject.WorkChangeGroupList.ForEach(p =>
                {
                    cmdParam = dlworkchangegroup.sp_WorkChangeGroup_Insert(p);
                    cmdParamList.Add(cmdParam);
                });

                DLCasherCash dlcashercash = new DLCasherCash();
                valueobject.CasherCashList.ForEach(p =>
                {
                    // Cash rows whose Amount is zero or less are skipped; for example, amounts
                    // 1000, 0 and -50 yield one insert.
                    if (ConvertUtil.Instance.ToDecimal(p.Amount) > 0)
                    {
                        cmdParam = dlcashercash.sp_CasherCash_Insert(p);
                        cmdParamList.Add(cmdParam);
                    }
                });

                DLCurrencyWorkClose dlcurrencyworkclose = new DLCurrencyWorkClose();
                valueobject.CurrencyWorkCloseList.ForEach(p =>
                {
                    // A currency row is saved when either BasicAmount or InputBasicAmount is
                    // positive; for example, 0 and 20 is saved, while 0 and 0 is skipped.
                    if (ConvertUtil.Instance.ToDecimal(p.BasicAmount) > 0 || ConvertUtil.Instance.ToDecimal(p.InputBasicAmount) > 0)
                    {
                        cmdParam = dlcurrencyworkclose.sp_CurrencyWorkClose_Insert(p);
                        cmdParamList.Add(cmdParam);
                    }
                });

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies server-assigned values back after the insert has run: INO, BatchNumber and
        /// StartTime are read from the output parameters that sp_WorkChange_Insert declared on the
        /// stored command. Setting RowState to Original means GetSaveParam will not insert the
        /// object a second time.
        /// </summary>
        public void SetSaveParam(WorkChange valueobject)
        {
            try
            {
                // An object that was never given a command by sp_WorkChange_Insert or
                // sp_WorkChange_Update is left unchanged, including its RowState.
                if (valueobject.CommandParameter == null)
                    return;
                valueobject.INO = ((CommandParameter)valueobject.CommandParameter).GetParameterValue("@INO");
                valueobject.BatchNumber = ((CommandParameter)valueobject.CommandParameter).GetParameterValue("@BatchNumber");
                valueobject.StartTime = ((CommandParameter)valueobject.CommandParameter).GetParameterValue("@StartTime");
                valueobject.RowState = E_RowState.Original;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies the single-object overload to each object in order; objects without a stored
        /// command are skipped there.
        /// </summary>
        public void SetSaveParam(System.Collections.Generic.List<WorkChange> valueObjectList)
        {
            try
            {
                valueObjectList.ForEach(p =>
                {
                    SetSaveParam(p);
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gives each group the totals whose Store_CODE and POS_CODE both match, as a new list from
        /// FindAll. A group with no match gets an empty list, and a total that matches no group is
        /// reachable from none. If two groups share both codes, each receives the same total
        /// objects. Matching uses ordinal string equality, so any difference in case or padding
        /// prevents a match.
        /// </summary>
        public void Merge(System.Collections.Generic.List<EmployeeChangeTotalGroup> employeechangetotalgrouplist, System.Collections.Generic.List<EmployeeChangeTotal> employeechangetotallist)
        {
            try
            {
                employeechangetotalgrouplist.ForEach(p =>
                {
                    p.EmployeeChangeTotalList = employeechangetotallist.FindAll(p1 => p1.Store_CODE == p.Store_CODE && p1.POS_CODE == p.POS_CODE);
                });
            }
            catch
            {
                throw;
            }
        }

        #endregion

    }
}
