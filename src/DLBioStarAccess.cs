/*
 * Builds stored-procedure calls and raw SQL for the PB_BioStarAccess log table, and maps result
 * rows to BioStarAccess objects. The sp_ methods only package a procedure name and its parameters
 * into a CommandParameter. GetData, GetViewData, GetElapsedLogs and SaveData pass those commands
 * to GetProc or ExecProc and feed the returned tables into the FillData family. FillData reads the
 * base log columns, and FillData2, FillData3 and FillDataView add extra fields to its result, so
 * each one needs the columns of the one beneath it. Writes depend on each object's RowState, which
 * is reset to Original once its commands have run. A few queries skip procedures and run text
 * through DLSqlExcute on the same AccessLayer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Data layer for BioStarAccess rows. Procedure calls go through GetProc or ExecProc, and text
    /// queries go through DLSqlExcute built on this object's AccessLayer.
    /// </summary>
    public class DLBioStarAccess : CDataLayerBase
    {
        #region Constructor
        /// <summary>
        /// Leaves AccessLayer as the base constructor sets it. The other overload assigns one, and
        /// the DLSqlExcute calls in this class receive it directly.
        /// </summary>
        public DLBioStarAccess() : base() { }
        /// <summary>
        /// Runs the parameterless constructor first through this(), then stores the given access
        /// layer, which the raw-SQL helpers pass to DLSqlExcute.
        /// </summary>
        public DLBioStarAccess(IAccessLayer iaccesslayer)
            : this()
        {
            // The bare throw rethrows the same exception with its stack trace intact, so the try
            // block changes no behaviour. Every method here is wrapped the same way.
            try
            {
                //Create access layer instance here.
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        #endregion Constructor

        public CommandParameter sp_BioStarAccess_Get()
        {
            try
            {
                return sp_BioStarAccess_Get("%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Only builds the call; nothing runs until the CommandParameter reaches GetProc, as in
        /// GetData. FillData(CommandParameter) recognises the results by this exact procedure name.
        /// </summary>
        public CommandParameter sp_BioStarAccess_Get(string id)
        {
            try
            {
                CommandParameter commandparameterBioStarAccess = new CommandParameter("sp_PB_BioStarAccess_Get");

                commandparameterBioStarAccess.AddParameter("@ID", id);

                return commandparameterBioStarAccess;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Every filter is passed as a string exactly as given. Parsing of the flag and date
        /// values, and the meaning of an empty or null filter, are left to
        /// sp_PB_BioStarAccess_GetViewData.
        /// </summary>
        public CommandParameter sp_BioStarAccess_GetViewData(string Customer_Code, string BillNumber, string Store_Code, string POS_Code, string Item_Code, string OperationType, string TransactionType, string GenerationType, string OperationFinished, string OperationSuccess, string OperationCancelled, string CreationDate_B1, string CreationDate_B2, string ScheduledDate_B1, string ScheduledDate_B2)
        {
            try
            {
                CommandParameter commandparameterBioStarAccess = new CommandParameter("sp_PB_BioStarAccess_GetViewData");
                commandparameterBioStarAccess.AddParameter("@Customer_Code", Customer_Code);
                commandparameterBioStarAccess.AddParameter("@BillNumber", BillNumber);
                commandparameterBioStarAccess.AddParameter("@Store_Code", Store_Code);
                commandparameterBioStarAccess.AddParameter("@POS_Code", POS_Code);
                commandparameterBioStarAccess.AddParameter("@Item_Code", Item_Code);
                commandparameterBioStarAccess.AddParameter("@OperationType", OperationType);
                commandparameterBioStarAccess.AddParameter("@TransactionType", TransactionType);
                commandparameterBioStarAccess.AddParameter("@GenerationType", GenerationType);
                commandparameterBioStarAccess.AddParameter("@OperationFinished", OperationFinished);
                commandparameterBioStarAccess.AddParameter("@OperationSuccess", OperationSuccess);
                commandparameterBioStarAccess.AddParameter("@OperationCancelled", OperationCancelled);
                commandparameterBioStarAccess.AddParameter("@CreationDate_B1", CreationDate_B1);
                commandparameterBioStarAccess.AddParameter("@CreationDate_B2", CreationDate_B2);
                commandparameterBioStarAccess.AddParameter("@ScheduledDate_B1", ScheduledDate_B1);
                commandparameterBioStarAccess.AddParameter("@ScheduledDate_B2", ScheduledDate_B2);

                return commandparameterBioStarAccess;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_BioStarAccess_Insert(BioStarAccess BioStarAccess)
        {
            try
            {
                CommandParameter commandparameterBioStarAccess = new CommandParameter("sp_PB_BioStarAccess_Insert");
                // @ID is declared as a BigInt output parameter, so the procedure supplies the new
                // row's ID instead of taking the object's value.
                commandparameterBioStarAccess.AddParameter("@ID", BioStarAccess.ID, ParameterDirection.Output, SqlDbType.BigInt);
                commandparameterBioStarAccess.AddParameter("@Store_CODE", BioStarAccess.Store_CODE);
                commandparameterBioStarAccess.AddParameter("@POS_CODE", BioStarAccess.POS_CODE);
                commandparameterBioStarAccess.AddParameter("@HDATE", BioStarAccess.HDATE);
                commandparameterBioStarAccess.AddParameter("@BillType", BioStarAccess.BillType);
                commandparameterBioStarAccess.AddParameter("@HNO", BioStarAccess.HNO);
                commandparameterBioStarAccess.AddParameter("@ParentLogID", BioStarAccess.ParentLogID);
                commandparameterBioStarAccess.AddParameter("@Customer_Code", BioStarAccess.Customer_Code);
                commandparameterBioStarAccess.AddParameter("@BillNumber", BioStarAccess.BillNumber);
                commandparameterBioStarAccess.AddParameter("@SNO", BioStarAccess.SNO);
                commandparameterBioStarAccess.AddParameter("@Pause_Code", BioStarAccess.Pause_Code);
                commandparameterBioStarAccess.AddParameter("@Item_Code", BioStarAccess.Item_Code);
                commandparameterBioStarAccess.AddParameter("@OperationType", BioStarAccess.OperationType);
                commandparameterBioStarAccess.AddParameter("@TransactionType", BioStarAccess.TransactionType);
                commandparameterBioStarAccess.AddParameter("@GenerationType", BioStarAccess.GenerationType);
                // The scheduled date is parsed by DateUtil.ToDateTime and written out again in the
                // MY_DATETIME format. The procedure receives that form, not the object's own
                // string, which differs from the update call.
                commandparameterBioStarAccess.AddParameter("@OperationScheduledDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(BioStarAccess.OperationScheduledDate), DateUtil.DateTimeFormat.MY_DATETIME));
                commandparameterBioStarAccess.AddParameter("@OperationFinished", BioStarAccess.OperationFinished);
                commandparameterBioStarAccess.AddParameter("@OperationSuccess", BioStarAccess.OperationSuccess);
                commandparameterBioStarAccess.AddParameter("@OperationCancelled", BioStarAccess.OperationCancelled);
                commandparameterBioStarAccess.AddParameter("@AccessGroupsIDs_SeparatedComa_ToBeEffacted", BioStarAccess.AccessGroupsIDs_SeparatedComa_ToBeEffacted);
                commandparameterBioStarAccess.AddParameter("@Effacted_AccessGroupsIDs_SeparatedComa", BioStarAccess.Effacted_AccessGroupsIDs_SeparatedComa);
                commandparameterBioStarAccess.AddParameter("@FaileCounter", BioStarAccess.FaileCounter);
                commandparameterBioStarAccess.AddParameter("@LastFaileDate", BioStarAccess.LastFaileDate);
                commandparameterBioStarAccess.AddParameter("@LastErrorMessage", BioStarAccess.LastErrorMessage);
                
                BioStarAccess.CommandParameter = commandparameterBioStarAccess;

                return commandparameterBioStarAccess;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_BioStarAccess_Update(BioStarAccess BioStarAccess)
        {
            try
            {
                CommandParameter commandparameterBioStarAccess = new CommandParameter("sp_PB_BioStarAccess_Update");
                commandparameterBioStarAccess.AddParameter("@ID", BioStarAccess.ID);
                commandparameterBioStarAccess.AddParameter("@ParentLogID", BioStarAccess.ParentLogID);
                commandparameterBioStarAccess.AddParameter("@Customer_Code", BioStarAccess.Customer_Code);
                commandparameterBioStarAccess.AddParameter("@BillNumber", BioStarAccess.BillNumber);
                commandparameterBioStarAccess.AddParameter("@SNO", BioStarAccess.SNO);
                commandparameterBioStarAccess.AddParameter("@Pause_Code", BioStarAccess.Pause_Code);
                commandparameterBioStarAccess.AddParameter("@Item_Code", BioStarAccess.Item_Code);
                commandparameterBioStarAccess.AddParameter("@OperationType", BioStarAccess.OperationType);
                commandparameterBioStarAccess.AddParameter("@TransactionType", BioStarAccess.TransactionType);
                // Passed as the raw string held on the object, without the DateUtil re-formatting
                // that the insert applies.
                commandparameterBioStarAccess.AddParameter("@OperationScheduledDate", BioStarAccess.OperationScheduledDate);
                commandparameterBioStarAccess.AddParameter("@OperationFinished", BioStarAccess.OperationFinished);
                commandparameterBioStarAccess.AddParameter("@OperationSuccess", BioStarAccess.OperationSuccess);
                commandparameterBioStarAccess.AddParameter("@OperationCancelled", BioStarAccess.OperationCancelled);
                commandparameterBioStarAccess.AddParameter("@AccessGroupsIDs_SeparatedComa_ToBeEffacted", BioStarAccess.AccessGroupsIDs_SeparatedComa_ToBeEffacted);
                commandparameterBioStarAccess.AddParameter("@Effacted_AccessGroupsIDs_SeparatedComa", BioStarAccess.Effacted_AccessGroupsIDs_SeparatedComa);
                commandparameterBioStarAccess.AddParameter("@FaileCounter", BioStarAccess.FaileCounter);
                commandparameterBioStarAccess.AddParameter("@LastFaileDate", BioStarAccess.LastFaileDate);
                commandparameterBioStarAccess.AddParameter("@LastErrorMessage", BioStarAccess.LastErrorMessage);

                // Stored on the entity the same way as the insert command.
                BioStarAccess.CommandParameter = commandparameterBioStarAccess;

                return commandparameterBioStarAccess;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_BioStarAccess_Delete(BioStarAccess BioStarAccess)
        {
            try
            {
                CommandParameter commandparameterBioStarAccess = new CommandParameter("sp_PB_BioStarAccess_Delete");
                commandparameterBioStarAccess.AddParameter("@ID", BioStarAccess.ID);
                commandparameterBioStarAccess.AddParameter("@Pause_Code", BioStarAccess.Pause_Code);

                BioStarAccess.CommandParameter = commandparameterBioStarAccess;

                return commandparameterBioStarAccess;
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Sp BioStar Access để lấy dữ liệu log theo billnumber
        /// </summary>
        /// <param name="billNumber"></param>
        /// <returns></returns>
        public CommandParameter sp_BioStarAccess_BefforSaveDATA(string billNumber)
        {
            try
            {
                // GetBefforSaveSalesDATA uses this call and returns the procedure's whole DataSet
                // without mapping it.
                CommandParameter commandparameterBioStarAccess = new CommandParameter("sp_PB_BioStarAccess_BefforSaveDATA");
                commandparameterBioStarAccess.AddParameter("@BillNumber", billNumber);
                
                return commandparameterBioStarAccess;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_BioStarAccess_GetElapsedLogs(DateTime compareDate) {
            try {
                // The name @CampareDate must match the procedure's parameter exactly as written.
                // FillData(CommandParameter) sends the results of this procedure to FillData2.
                CommandParameter commandparameterBioStarAccess = new CommandParameter("sp_PB_BioStarAccess_GetElapsedLogs");
                
                commandparameterBioStarAccess.AddParameter("@CampareDate", compareDate);

                return commandparameterBioStarAccess;
            } catch {
                throw;
            }
        }
        
        /// <summary>
        /// Maps one row of the base log columns into a new BioStarAccess, and returns null for a
        /// null row. Every column named below must exist in the row's table, or the DataRow indexer
        /// throws ArgumentException. This applies to every result set that reaches FillData2,
        /// FillData3 and FillDataView as well.
        /// </summary>
        public object FillData(System.Data.DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }

                // CreationDate and LasModifiedDate are read back here, but neither insert nor
                // update sends them, so they only carry what the database holds.
                var BioStarAccess = new BioStarAccess
                {
                    ID = ConvertUtil.Instance.ToString(dr["ID"])
                    , Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"])
                    , POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"])
                    , HDATE = ConvertUtil.Instance.ToString(dr["HDATE"])
                    , BillType = ConvertUtil.Instance.ToString(dr["BillType"])
                    , HNO = ConvertUtil.Instance.ToString(dr["HNO"])
                    , ParentLogID = ConvertUtil.Instance.ToString(dr["ParentLogID"])
                    , Customer_Code = ConvertUtil.Instance.ToString(dr["Customer_Code"])
                    , BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"])
                    , SNO = ConvertUtil.Instance.ToInt32(dr["SNO"])
                    , Pause_Code = ConvertUtil.Instance.ToString(dr["Pause_Code"])
                    , Item_Code = ConvertUtil.Instance.ToString(dr["Item_Code"])
                    , OperationType = ConvertUtil.Instance.ToString(dr["OperationType"])
                    , TransactionType = ConvertUtil.Instance.ToString(dr["TransactionType"])
                    , GenerationType = ConvertUtil.Instance.ToString(dr["GenerationType"])
                    , CreationDate = ConvertUtil.Instance.ToString(dr["CreationDate"])
                    , OperationScheduledDate = ConvertUtil.Instance.ToString(dr["OperationScheduledDate"])
                    , LasModifiedDate = ConvertUtil.Instance.ToString(dr["LasModifiedDate"])
                    , OperationFinished = ConvertUtil.Instance.ToBoolean(dr["OperationFinished"])
                    , OperationSuccess = ConvertUtil.Instance.ToBoolean(dr["OperationSuccess"])
                    , OperationCancelled = ConvertUtil.Instance.ToBoolean(dr["OperationCancelled"])
                    , AccessGroupsIDs_SeparatedComa_ToBeEffacted = ConvertUtil.Instance.ToString(dr["AccessGroupsIDs_SeparatedComa_ToBeEffacted"])
                    , Effacted_AccessGroupsIDs_SeparatedComa = ConvertUtil.Instance.ToString(dr["Effacted_AccessGroupsIDs_SeparatedComa"])
                    , FaileCounter = ConvertUtil.Instance.ToInt32(dr["FaileCounter"])
                    , LastFaileDate = ConvertUtil.Instance.ToString(dr["LastFaileDate"])
                    , LastErrorMessage = ConvertUtil.Instance.ToString(dr["LastErrorMessage"])
                };
                
                // Marks the new object Original, so SaveData and GetSaveParam skip it until the
                // caller sets another state.
                BioStarAccess.RowState = E_RowState.Original;
                
                return BioStarAccess;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Starts from FillData's object, then splits AccessGroupsIDs_SeparatedComa_ToBeEffacted on
        /// commas into AGs_IDs_ToBeEffacted.
        /// </summary>
        public BioStarAccess FillData2(System.Data.DataRow dr)
        {
            try
            {
                BioStarAccess BioStarAccess = FillData(dr) as BioStarAccess;
                
                // The ?. leaves the list null when the string is null. Otherwise Split keeps empty
                // entries, so "3,7" gives ["3","7"] and an empty string gives a list with one
                // empty element.
                BioStarAccess.AGs_IDs_ToBeEffacted = BioStarAccess.AccessGroupsIDs_SeparatedComa_ToBeEffacted?.Split(',').ToList();
                
                return BioStarAccess;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Needs the sale-line columns ReturnCHK, Quantity and ReturnQuantity that
        /// GetCustomerLogsDT joins in, besides the base columns FillData2 reads.
        /// </summary>
        public BioStarAccess FillData3(System.Data.DataRow dr)
        {
            try
            {
                BioStarAccess BioStarAccess = FillData2(dr);

                BioStarAccess.ReturnCHK = ConvertUtil.Instance.ToString(dr["ReturnCHK"]);
                BioStarAccess.Quantity = ConvertUtil.Instance.ToString(dr["Quantity"]);
                BioStarAccess.ReturnQuantity = ConvertUtil.Instance.ToString(dr["ReturnQuantity"]);

                // Splits the applied group IDs the same way FillData2 splits the pending ones, so
                // both lists are filled on the result.
                BioStarAccess.AGs_IDs_Effacted = BioStarAccess.Effacted_AccessGroupsIDs_SeparatedComa?.Split(',').ToList();

                return BioStarAccess;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the display-name columns that the view procedure returns next to the base columns.
        /// Unlike FillData2 and FillData3, it does not split the group-ID strings into lists.
        /// </summary>
        public BioStarAccess FillDataView(System.Data.DataRow dr)
        {
            try
            {
                BioStarAccess BioStarAccess = FillData(dr) as BioStarAccess;

                BioStarAccess.StoreName = ConvertUtil.Instance.ToString(dr["StoreName"]);
                BioStarAccess.POSUnitName = ConvertUtil.Instance.ToString(dr["POSUnitName"]); 
                BioStarAccess.CustomerName = ConvertUtil.Instance.ToString(dr["CustomerName"]); 
                BioStarAccess.ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]); 
                BioStarAccess.OperationTypeName = ConvertUtil.Instance.ToString(dr["OperationTypeName"]); 
                BioStarAccess.TransactionTypeName = ConvertUtil.Instance.ToString(dr["TransactionTypeName"]); 
                BioStarAccess.GenerationTypeName = ConvertUtil.Instance.ToString(dr["GenerationTypeName"]); 
                
                return BioStarAccess;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps row by row with FillData. An empty table gives an empty list, never null, and the
        /// list comes back as object, so callers cast it to List&lt;BioStarAccess&gt;.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<BioStarAccess> BioStarAccessList = new List<BioStarAccess>();
                foreach (DataRow dr in dt.Rows)
                {
                    BioStarAccessList.Add((BioStarAccess)FillData(dr));
                }
                return BioStarAccessList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same loop as above, but through FillData2, so each item also carries
        /// AGs_IDs_ToBeEffacted.
        /// </summary>
        public List<BioStarAccess> FillData2(DataTable dt)
        {
            try
            {
                List<BioStarAccess> BioStarAccessList = new List<BioStarAccess>();
                foreach (DataRow dr in dt.Rows)
                {
                    BioStarAccessList.Add(FillData2(dr));
                }
                return BioStarAccessList;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Same loop through FillData3; GetCustomerLogs uses it.
        /// </summary>
        public List<BioStarAccess> FillData3(DataTable dt)
        {
            try
            {
                List<BioStarAccess> BioStarAccessList = new List<BioStarAccess>();
                foreach (DataRow dr in dt.Rows)
                {
                    BioStarAccessList.Add(FillData3(dr));
                }
                return BioStarAccessList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same loop through FillDataView; GetViewData uses it.
        /// </summary>
        public List<BioStarAccess> FillDataView(DataTable dt)
        {
            try
            {
                List<BioStarAccess> BioStarAccessList = new List<BioStarAccess>();
                foreach (DataRow dr in dt.Rows)
                {
                    BioStarAccessList.Add(FillDataView(dr));
                }
                return BioStarAccessList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Picks the mapper from the procedure name stored on the command, so the DataSet must be
        /// attached first, as GetElapsedLogs does. A Get result becomes plain rows, and an
        /// elapsed-logs result also gets its pending group list. Any other name raises
        /// JalvaNiaException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_BioStarAccess_Get":
                        // Only the first table of the DataSet is read; any further result sets are
                        // ignored.
                        return FillData(commandparameter.DataSet.Tables[0]);

                    case "sp_PB_BioStarAccess_GetElapsedLogs":
                        return FillData2(commandparameter.DataSet.Tables[0]);

                    default:
                        throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string customerCode)
        {
            try
            {
                List<CommandParameter> _commandparameterlist = new List<CommandParameter>();
                _commandparameterlist.Add(this.sp_BioStarAccess_Get(customerCode));
                System.Data.DataSet result = this.GetProc(ref _commandparameterlist);

                return this.FillData(result.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Turns each object's RowState into one command: Added becomes insert, Modified becomes
        /// update and Deleted becomes delete. Any other state adds nothing, and all the commands go
        /// to ExecProc in a single call, in list order.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                // The argument must be a List<BioStarAccess>; any other type fails this cast with
                // InvalidCastException.
                List<BioStarAccess> BioStarAccessList = (List<BioStarAccess>)obj;
                List<CommandParameter> _commandparameterlist = new List<CommandParameter>();

                foreach (BioStarAccess BioStarAccess in BioStarAccessList)
                {
                    switch (BioStarAccess.RowState)
                    {
                        case E_RowState.Added:
                            CommandParameter _commandparameterInsert = this.sp_BioStarAccess_Insert(BioStarAccess);
                            _commandparameterlist.Add(_commandparameterInsert);
                            break;

                        case E_RowState.Modified:
                            CommandParameter _commandparameterUpdate = this.sp_BioStarAccess_Update(BioStarAccess);
                            _commandparameterlist.Add(_commandparameterUpdate);
                            break;

                        case E_RowState.Deleted:
                            CommandParameter _commandparameterDelete = this.sp_BioStarAccess_Delete(BioStarAccess);
                            _commandparameterlist.Add(_commandparameterDelete);
                            break;
                    }
                }

                // If ExecProc throws, the catch rethrows before the reset below. Every row keeps
                // its state, so a retry would build the same commands again.
                this.ExecProc(ref _commandparameterlist);
                
                // Every row, deleted ones included, is set back to Original, so calling SaveData
                // again on the same list sends nothing. For example, a list with one Added row and
                // one Original row yields one insert command, and both rows then end Original.
                BioStarAccessList.ForEach(delegate(BioStarAccess BioStarAccess)
                {
                    BioStarAccess.RowState = E_RowState.Original;
                });

                return BioStarAccessList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same commands as SaveData but returns them without running them and leaves
        /// every RowState untouched. Running them is up to the caller, and SetSaveParam does the
        /// state reset afterwards.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<BioStarAccess> BioStarAccessList = (List<BioStarAccess>)objlist;
                List<CommandParameter> _commandparameterlist = new List<CommandParameter>();

                foreach (BioStarAccess BioStarAccess in BioStarAccessList)
                {
                    switch (BioStarAccess.RowState)
                    {
                        // As in SaveData, Deleted rows go through the delete procedure.
                        case E_RowState.Added:
                            CommandParameter _commandparameterInsert = this.sp_BioStarAccess_Insert(BioStarAccess);
                            _commandparameterlist.Add(_commandparameterInsert);
                            break;

                        case E_RowState.Modified:
                            CommandParameter _commandparameterUpdate = this.sp_BioStarAccess_Update(BioStarAccess);
                            _commandparameterlist.Add(_commandparameterUpdate);
                            break;

                        case E_RowState.Deleted:
                            CommandParameter _commandparameterDelete = this.sp_BioStarAccess_Delete(BioStarAccess);
                            _commandparameterlist.Add(_commandparameterDelete);
                            break;
                    }
                }

                return _commandparameterlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Counterpart of GetSaveParam: resets every row to Original. Call it only after the
        /// commands from GetSaveParam have run, because once the rows are Original a new
        /// GetSaveParam or SaveData pass builds nothing for them.
        /// </summary>
        public void SetSaveParam(object objlist)
        {
            try
            {
                List<BioStarAccess> BioStarAccessList = (List<BioStarAccess>)objlist;
                
                BioStarAccessList.ForEach(delegate(BioStarAccess p)
                {
                });
                
                BioStarAccessList.ForEach(delegate(BioStarAccess p)
                {
                    p.RowState = E_RowState.Original;
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the view procedure with the given filters and maps the first result table through
        /// FillDataView, so each result row also carries the display names.
        /// </summary>
        public List<BioStarAccess> GetViewData(string Customer_Code, string BillNumber, string Store_Code, string POS_Code, string Item_Code, string OperationType, string TransactionType, string GenerationType, string OperationFinished, string OperationSuccess, string OperationCancelled, string CreationDate_B1, string CreationDate_B2, string ScheduledDate_B1, string ScheduledDate_B2)
        {
            try
            {
                List<CommandParameter> _commandparameterlist = new List<CommandParameter>();
                _commandparameterlist.Add(this.sp_BioStarAccess_GetViewData(Customer_Code, BillNumber, Store_Code, POS_Code, Item_Code, OperationType, TransactionType, GenerationType, OperationFinished, OperationSuccess, OperationCancelled, CreationDate_B1, CreationDate_B2, ScheduledDate_B1, ScheduledDate_B2));
                DataSet result = this.GetProc(ref _commandparameterlist);
                return this.FillDataView(result.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same mapping as FillData(DataTable), but it takes the table as object; anything other
        /// than a DataTable fails the cast.
        /// </summary>
        public object FillDataTable(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<BioStarAccess> BioStarAccessList = new List<BioStarAccess>();
                foreach (DataRow dr in dt.Rows)
                {
                    BioStarAccessList.Add((BioStarAccess)FillData(dr));
                }
                return BioStarAccessList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the procedure for one bill number and returns its DataSet unmapped, leaving the
        /// tables to the caller. It uses the GetProc overload that takes a single CommandParameter
        /// by ref.
        /// </summary>
        public DataSet GetBefforSaveSalesDATA(string billNumber)
        {
            try
            {
                CommandParameter _commandparameter = this.sp_BioStarAccess_BefforSaveDATA(billNumber);

                return this.GetProc(ref _commandparameter);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs DISABLE TRIGGER on PB_BioStarAccess through DLSqlExcute on the same access layer.
        /// Nothing here turns the trigger back on. A caller that disables it must call
        /// EnableSyncTriger afterwards, also when its own work fails, or later writes to the table
        /// run without the trigger.
        /// </summary>
        public void DisableSyncTriger() {
            new DLSqlExcute(this.AccessLayer).ExecuteScalar("DISABLE TRIGGER [dbo].[TRIG_PB_PB_BioStarAccess_LasChangedDateTime_I_U_D] ON [dbo].[PB_BioStarAccess]");
        }
        
        /// <summary>
        /// Reverses DisableSyncTriger with ENABLE TRIGGER on the same trigger and table.
        /// </summary>
        public void EnableSyncTriger() {
            new DLSqlExcute(this.AccessLayer).ExecuteScalar("ENABLE TRIGGER [dbo].[TRIG_PB_PB_BioStarAccess_LasChangedDateTime_I_U_D] ON [dbo].[PB_BioStarAccess]");
        }

        /// <summary>
        /// Returns the customer's log rows together with the sale-line columns ReturnCHK, Quantity
        /// and ReturnQuantity that FillData3 reads. Because of the inner joins, a log row appears
        /// only when its BillNumber matches a sale header and its SNO matches a line of that
        /// header. A match on several headers or lines repeats the log row.
        /// </summary>
        public DataTable GetCustomerLogsDT(string customerCode) {
            try {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("SELECT  B.*");
                sb.AppendLine("\t   ,D.ReturnCHK");
                sb.AppendLine("\t   ,D.Quantity");
                sb.AppendLine("\t   ,D.ReturnQuantity");
                sb.AppendLine("FROM PB_BioStarAccess B");
                sb.AppendLine("JOIN PB_POSH H ON B.BillNumber = H.BillNumber");
                sb.AppendLine("JOIN PB_POSD D ON ");
                sb.AppendLine("\t\t\tD.Store_CODE = H.Store_CODE");
                sb.AppendLine("\t\tAND D.POS_CODE = H.POS_CODE");
                sb.AppendLine("\t\tAND D.BillType = H.BillType");
                sb.AppendLine("\t\tAND D.HDATE = H.HDATE");
                sb.AppendLine("\t\tAND D.HNO = H.HNO");
                sb.AppendLine("\t\tAND D.SNO = B.SNO");
                // A null code becomes an empty string, and each single quote is doubled so the
                // value stays inside the SQL string literal. For example, AB'C is sent as 'AB''C'.
                sb.AppendLine("WHERE B.Customer_Code = '" + (customerCode ?? string.Empty).Replace("'", "''") + "'");
               
                // Only the first result table is returned.
                return new DLSqlExcute(this.AccessLayer).GetSqlData(sb.ToString()).Tables[0];
            }
            catch {
                throw;
            }
        }
        
        /// <summary>
        /// Runs GetCustomerLogsDT and maps each row with FillData3, so every item has both group-ID
        /// lists and the sale-line quantities.
        /// </summary>
        public List<BioStarAccess> GetCustomerLogs(string customerCode) {
            try {
                return FillData3(GetCustomerLogsDT(customerCode));
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Returns the single pending-group-IDs column for one bill line. Only rows with
        /// OperationType '0' and TransactionType '0' match, and of those only rows that succeeded
        /// or are not yet finished; a finished, failed row is excluded.
        /// </summary>
        public DataTable GetAccessGroupsBefforSavePauseLogs(string billNumber, int sno) {  
            try {

                // Quotes in the bill number are doubled and a null becomes empty. Since sno is an
                // int, it is written as digits without quotes.
                string query = string.Format(@"SELECT AccessGroupsIDs_SeparatedComa_ToBeEffacted FROM PB_BioStarAccess WHERE BillNumber = '{0}' AND SNO = {1} AND OperationType = '0' AND  TransactionType = '0' AND (OperationSuccess = '1' OR OperationFinished ='0') ", (billNumber ?? string.Empty).Replace("'", "''"), sno);
                
                return new DLSqlExcute(this.AccessLayer).GetSqlData(query).Tables[0];
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Runs the elapsed-logs procedure for the given date and attaches the returned DataSet to
        /// the command. FillData(CommandParameter) then picks FillData2 by the procedure name, and
        /// the cast holds because that branch returns a List&lt;BioStarAccess&gt;.
        /// </summary>
        public List<BioStarAccess> GetElapsedLogs(DateTime compareDate) {
            try {
                
                CommandParameter _commandparameter = this.sp_BioStarAccess_GetElapsedLogs(compareDate);
                _commandparameter.DataSet = this.GetProc(ref _commandparameter);

                return (List<BioStarAccess>)FillData(_commandparameter);
            }
            catch {
                throw;
            }
        }
        
        /// <summary>
        /// Sends one batch that returns two result sets. The first holds sale lines that have no
        /// BioStarAccess log yet, and the second holds the pauses of those lines that have no pause
        /// log. The first set is kept in the temporary table #MissingRecords so the second query
        /// can reuse it.
        /// </summary>
        public DataSet GetOldSalesAndPausesThatWasNotSyncedDS() {
            try {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("SELECT SUB.Store_CODE");
                sb.AppendLine("\t  ,SUB.POS_CODE");
                sb.AppendLine("\t  ,SUB.HDATE");
                sb.AppendLine("\t  ,SUB.BillType");
                sb.AppendLine("\t  ,SUB.HNO");
                sb.AppendLine("\t  ,SUB.SNO");
                sb.AppendLine("\t  ,H.Customer_Code");
                sb.AppendLine("\t  ,H.BillNumber");
                sb.AppendLine("\t  ,SUB.StartDate");
                sb.AppendLine("\t  ,SUB.EndDate");
                // The item's BioStarAGs_SeparatedComa is renamed to the log table's column name,
                // so the result uses the same column name as PB_BioStarAccess.
                sb.AppendLine("\t  ,I.BioStarAGs_SeparatedComa as AccessGroupsIDs_SeparatedComa_ToBeEffacted");
                sb.AppendLine("\t  ,I.Item_CODE");
                sb.AppendLine("INTO #MissingRecords");
                sb.AppendLine("FROM PB_POSD_SUB SUB");
                sb.AppendLine("JOIN PB_POSD D ON");
                sb.AppendLine("\t\tSUB.Store_CODE = D.Store_CODE");
                sb.AppendLine("\tAND SUB.POS_CODE = D.POS_CODE");
                sb.AppendLine("\tAND SUB.HDATE = D.HDATE");
                sb.AppendLine("\tAND SUB.BillType = D.BillType");
                sb.AppendLine("\tAND SUB.HNO = D.HNO");
                sb.AppendLine("\tAND SUB.SNO = D.SNO");
                // The header match is split: only Store_CODE is in this ON clause, and the POS,
                // HDATE, BillType and HNO conditions follow the PB_ITEM join below. With inner
                // joins, the rows kept are the same as if all the conditions sat in one clause.
                sb.AppendLine("JOIN PB_POSH H ON");
                sb.AppendLine("\tSUB.Store_CODE = H.Store_CODE");
                sb.AppendLine("JOIN PB_ITEM I ON");
                sb.AppendLine("\tD.Item_CODE = I.Item_CODE");
                sb.AppendLine("AND SUB.POS_CODE = H.POS_CODE");
                sb.AppendLine("AND SUB.HDATE = H.HDATE");
                sb.AppendLine("AND SUB.BillType = H.BillType");
                sb.AppendLine("AND SUB.HNO = H.HNO");
                sb.AppendLine("");
                // A line counts as missing when no log row shares its six-column key (store, POS,
                // HDATE, BillType, HNO, SNO), whatever that log's state.
                sb.AppendLine("WHERE NOT EXISTS (");
                sb.AppendLine("    SELECT 1");
                sb.AppendLine("    FROM PB_BioStarAccess A");
                sb.AppendLine("    WHERE ");
                sb.AppendLine("\t\tSUB.Store_CODE = A.Store_CODE");
                sb.AppendLine("    AND SUB.POS_CODE = A.POS_CODE");
                sb.AppendLine("    AND SUB.HDATE = A.HDATE");
                sb.AppendLine("    AND SUB.BillType = A.BillType");
                sb.AppendLine("    AND SUB.HNO = A.HNO");
                sb.AppendLine("    AND SUB.SNO = A.SNO");
                sb.AppendLine(")");
                // Keeps only lines with ReturnCHK other than '1', ReturnQuantity 0, BillType '10'
                // and an EndDate after the server's current time. A NULL ReturnCHK fails the <>
                // test, so such a line is dropped too.
                sb.AppendLine("AND D.ReturnCHK <> '1'");
                sb.AppendLine("AND D.ReturnQuantity = 0");
                sb.AppendLine("AND D.BillType = '10'");
                sb.AppendLine("AND SUB.EndDate > GETDATE()");
                sb.AppendLine("\t");
                sb.AppendLine("SELECT * FROM #MissingRecords");
                sb.AppendLine("");
                // Store_CODE comes from the pause row and the other key columns come from
                // #MissingRecords; the join makes them equal.
                sb.AppendLine("\tSELECT SUBP.Store_CODE");
                sb.AppendLine("\t  ,A.POS_CODE");
                sb.AppendLine("\t  ,A.HDATE");
                sb.AppendLine("\t  ,A.BillType");
                sb.AppendLine("\t  ,A.HNO");
                sb.AppendLine("\t  ,A.SNO");
                sb.AppendLine("\t  ,A.Customer_Code");
                sb.AppendLine("\t  ,A.BillNumber");
                sb.AppendLine("\t  ,A.AccessGroupsIDs_SeparatedComa_ToBeEffacted");
                sb.AppendLine("\t  ,A.Item_CODE");
                sb.AppendLine("\t  ,SUBP.Pause_StartDate");
                sb.AppendLine("\t  ,SUBP.Pause_EndDate");
                sb.AppendLine("\t  ,SUBP.Pause_Code");
                sb.AppendLine("FROM PB_POSD_SUB_Pause SUBP");
                sb.AppendLine("JOIN #MissingRecords A ON");
                sb.AppendLine("    SUBP.Store_CODE = A.Store_CODE");
                sb.AppendLine("AND SUBP.POS_CODE = A.POS_CODE");
                sb.AppendLine("AND SUBP.HDATE = A.HDATE");
                sb.AppendLine("AND SUBP.BillType = A.BillType");
                sb.AppendLine("AND SUBP.HNO = A.HNO");
                sb.AppendLine("AND SUBP.SNO = A.SNO");
                // Pause_Code itself is not compared here. Any log row with a non-null PAUSE_CODE
                // on the same line key therefore excludes every pause of that line.
                sb.AppendLine("WHERE NOT EXISTS (");
                sb.AppendLine("    SELECT 1");
                sb.AppendLine("    FROM PB_BioStarAccess AA");
                sb.AppendLine("    WHERE AA.PAUSE_CODE IS NOT NULL");
                sb.AppendLine("    AND SUBP.Store_CODE = AA.Store_CODE");
                sb.AppendLine("    AND SUBP.POS_CODE = AA.POS_CODE");
                sb.AppendLine("    AND SUBP.HDATE = AA.HDATE");
                sb.AppendLine("    AND SUBP.BillType = AA.BillType");
                sb.AppendLine("    AND SUBP.HNO = AA.HNO");
                sb.AppendLine("    AND SUBP.SNO = AA.SNO");
                sb.AppendLine(")");
                sb.AppendLine("\t");
                // Dropping the temporary table at the end of the batch lets a later call on the
                // same connection create #MissingRecords again with SELECT INTO.
                sb.AppendLine("DROP TABLE #MissingRecords");
                sb.AppendLine("");

                // GetSqlData returns the DataSet for the whole batch, and the caller receives it
                // unmapped.
                return new DLSqlExcute(this.AccessLayer).GetSqlData(sb.ToString());
            }
            catch {
                throw;
            }
        }
        
    }
}
