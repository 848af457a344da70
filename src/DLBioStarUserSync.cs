/*
 * Maps BioStar user-sync records between the PB_BioStarUserSync stored procedures and
 * BioStarUserSync objects, and runs those procedures through the base-class access layer. The sp_
 * methods only build CommandParameter objects that name a procedure and its arguments. GetData,
 * GetViewData, GetElapsedLogs, SaveData and InsertOldUsers execute those commands through GetProc,
 * ExecProc or ExecuteScalar. The FillData family turns the returned rows into objects marked
 * Normal. SaveData and GetSaveParam choose a procedure per object from its RowState. The trigger
 * methods switch a table trigger off and on around other work.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;
namespace Retail.DataLayer
{
    /// <summary>
    /// Class DLBioStarUserSync.
    /// Implements the <see cref="Retail.DataLayer.CDataLayerBase" />
    /// </summary>
    /// <seealso cref="Retail.DataLayer.CDataLayerBase" />
    public class DLBioStarUserSync : CDataLayerBase
    {
        #region Constructor

        /// <summary>
        /// Does nothing itself; the overload below chains to it before it stores the access layer.
        /// </summary>
        public DLBioStarUserSync()
        {
        }

        /// <summary>
        /// Khởi tạo object với access layer tại client
        /// </summary>
        /// <param name="iaccesslayer">The iaccesslayer.</param>
        /// <CreateDate>16/04/2010</CreateDate>
        public DLBioStarUserSync(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {

                // GetProc, ExecProc and ExecuteScalar come from the base class, and the trigger
                // methods pass AccessLayer to DLSqlExcute, so this instance needs an access layer
                // before it runs anything.
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see it as if there were no handler; the same pattern recurs in every
                // method below.
                throw;
            }
        }
        #endregion

        #region Store procedure

        public CommandParameter sp_BioStarUserSync_Get()
        {
            try
            {
                // With no argument, the literal "%" goes to the procedure as the customer code
                // instead of a specific code.
                return this.sp_BioStarUserSync_Get("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_BioStarUserSync_Get(string customer_Code)
        {
            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_Get");
                // Only one parameter is sent, so the procedure decides by itself which rows match
                // the code.
                commandparameter.AddParameter("@customer_Code", customer_Code);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the same eight parameters as the InsertUpdate and Update builders below.
        /// CreationDate and LasModifiedDate, which FillData reads back, are not among them.
        /// </summary>
        public CommandParameter sp_BioStarUserSync_Insert(BioStarUserSync BioStarUserSync)
        {

            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_Insert");

                commandparameter.AddParameter("@Customer_Code", BioStarUserSync.Customer_Code);
                commandparameter.AddParameter("@GenerationType", BioStarUserSync.GenerationType);

                commandparameter.AddParameter("@OperationFinished", BioStarUserSync.OperationFinished);
                commandparameter.AddParameter("@OperationSuccess", BioStarUserSync.OperationSuccess);
                commandparameter.AddParameter("@OperationCancelled", BioStarUserSync.OperationCancelled);
                commandparameter.AddParameter("@FaileCounter", BioStarUserSync.FaileCounter);
                commandparameter.AddParameter("@LastFaileDate", BioStarUserSync.LastFaileDate);
                commandparameter.AddParameter("@LastErrorMessage", BioStarUserSync.LastErrorMessage);

                // The builder also stores the command on the entity, so the object keeps a
                // reference to the command made for it.
                BioStarUserSync.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SaveData uses this builder for both New and Modify objects, so the database procedure,
        /// not this class, decides whether a row is inserted or updated.
        /// </summary>
        public CommandParameter sp_BioStarUserSync_InsertUpdate(BioStarUserSync BioStarUserSync)
        {

            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_UpdateInsert");

                commandparameter.AddParameter("@Customer_Code", BioStarUserSync.Customer_Code);
                commandparameter.AddParameter("@GenerationType", BioStarUserSync.GenerationType);

                commandparameter.AddParameter("@OperationFinished", BioStarUserSync.OperationFinished);
                commandparameter.AddParameter("@OperationSuccess", BioStarUserSync.OperationSuccess);
                commandparameter.AddParameter("@OperationCancelled", BioStarUserSync.OperationCancelled);
                commandparameter.AddParameter("@FaileCounter", BioStarUserSync.FaileCounter);
                commandparameter.AddParameter("@LastFaileDate", BioStarUserSync.LastFaileDate);
                commandparameter.AddParameter("@LastErrorMessage", BioStarUserSync.LastErrorMessage);

                BioStarUserSync.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Its parameter list matches the Insert builder; only the procedure name differs.
        /// </summary>
        public CommandParameter sp_BioStarUserSync_Update(BioStarUserSync BioStarUserSync)
        {

            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_Update");

                commandparameter.AddParameter("@Customer_Code", BioStarUserSync.Customer_Code);
                commandparameter.AddParameter("@GenerationType", BioStarUserSync.GenerationType);

                commandparameter.AddParameter("@OperationFinished", BioStarUserSync.OperationFinished);
                commandparameter.AddParameter("@OperationSuccess", BioStarUserSync.OperationSuccess);
                commandparameter.AddParameter("@OperationCancelled", BioStarUserSync.OperationCancelled);
                commandparameter.AddParameter("@FaileCounter", BioStarUserSync.FaileCounter);
                commandparameter.AddParameter("@LastFaileDate", BioStarUserSync.LastFaileDate);
                commandparameter.AddParameter("@LastErrorMessage", BioStarUserSync.LastErrorMessage);

                BioStarUserSync.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Customer_Code is the only parameter sent, so the delete procedure identifies the row by
        /// customer code alone.
        /// </summary>
        public CommandParameter sp_BioStarUserSync_Delete(BioStarUserSync BioStarUserSync)
        {

            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_Delete");

                commandparameter.AddParameter("@Customer_Code", BioStarUserSync.Customer_Code);

                BioStarUserSync.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This builder has no caller in this class and, unlike the entity builders, does not
        /// attach the command to any object.
        /// </summary>
        public CommandParameter sp_BioStarUserSync_BefforSaveDATA(string billNumber)
        {
            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_BefforSaveDATA");

                commandparameter.AddParameter("@BillNumber", billNumber);

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_BioStarUserSync_GetElapsedLogs()
        {
            try
            {
                // The procedure takes no parameters; GetElapsedLogs runs it and then reads two
                // result tables from it.
                return new CommandParameter("sp_PB_BioStarUserSync_GetElapsedLogs");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_BioStarUserSync_InsertOldUsers(bool OnlyUsersWithFingerPrint, int batchsize)
        {
            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_InsertOldUsers");
                // The flag is not passed as a bool; it goes in the string form that
                // ConvertUtil.ToBoolString produces.
                commandparameter.AddParameter("@CustomerMustHaveAtLeastOneFingerPrint", ConvertUtil.Instance.ToBoolString(OnlyUsersWithFingerPrint));
                commandparameter.AddParameter("@BatchSize", batchsize);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every filter, including the three flags and the two CreationDate bounds, is taken and
        /// passed as a string unchanged, so parsing and any empty-value handling happen in the
        /// procedure.
        /// </summary>
        public CommandParameter sp_BioStarUserSync_GetViewData(string Customer_Code,
            string GenerationType,
            string OperationFinished,
            string OperationSuccess,
            string OperationCancelled,
            string CreationDate_B1,
            string CreationDate_B2)
        {
            try
            {
                var commandparameter = new CommandParameter("sp_PB_BioStarUserSync_GetViewData");
                commandparameter.AddParameter("@Customer_Code", Customer_Code);
                commandparameter.AddParameter("@GenerationType", GenerationType);

                commandparameter.AddParameter("@OperationFinished", OperationFinished);
                commandparameter.AddParameter("@OperationSuccess", OperationSuccess);
                commandparameter.AddParameter("@OperationCancelled", OperationCancelled);

                commandparameter.AddParameter("@CreationDate_B1", CreationDate_B1);
                commandparameter.AddParameter("@CreationDate_B2", CreationDate_B2);

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region FillData

        /// <summary>
        /// Chuyển dòng dữ liệu thành đối tượng đồng bộ người dùng BioStar
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <CreateDate>16/04/2010</CreateDate>
        public object FillData(DataRow dr)
        {
            // Maps one result row to a BioStarUserSync. The columns used here are the common set
            // that FillDataView and FillData_ElapsedLogs rely on before they add their own fields.
            try
            {
                // A null row gives null rather than an exception; callers that cast the result or
                // set fields on it must handle that.
                if (dr == null)
                {
                    return null;
                }

                // Each column is looked up by name, so a result set without any of these columns
                // makes the DataRow indexer throw ArgumentException. Dates stay strings, the three
                // flags become booleans and FaileCounter an Int32, all through ConvertUtil.
                var BioStarUserSync = new BioStarUserSync
                {
                    Customer_Code = ConvertUtil.Instance.ToString(dr["Customer_Code"]),
                    GenerationType = ConvertUtil.Instance.ToString(dr["GenerationType"]),
                    CreationDate = ConvertUtil.Instance.ToString(dr["CreationDate"]),
                    LasModifiedDate = ConvertUtil.Instance.ToString(dr["LasModifiedDate"]),

                    OperationFinished = ConvertUtil.Instance.ToBoolean(dr["OperationFinished"]),
                    OperationSuccess = ConvertUtil.Instance.ToBoolean(dr["OperationSuccess"]),
                    OperationCancelled = ConvertUtil.Instance.ToBoolean(dr["OperationCancelled"]),

                    FaileCounter = ConvertUtil.Instance.ToInt32(dr["FaileCounter"]),
                    LastFaileDate = ConvertUtil.Instance.ToString(dr["LastFaileDate"]),
                    LastErrorMessage = ConvertUtil.Instance.ToString(dr["LastErrorMessage"]),
                };

                // Marking the object Normal means SaveData and GetSaveParam build no command for
                // it until its RowState is changed to New, Modify or Remove.
                BioStarUserSync.RowState = E_RowState.Normal;

                return BioStarUserSync;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Used for the GetViewData result. It needs the CustomerName, CustomerPhone and
        /// GenerationTypeName columns on top of the base columns.
        /// </summary>
        public BioStarUserSync FillDataView(DataRow dr)
        {
            try
            {
                // The as cast gives a BioStarUserSync because FillData(DataRow) builds only that
                // type for a non-null row.
                var BioStarUserSync = FillData(dr) as BioStarUserSync;
                BioStarUserSync.Name = ConvertUtil.Instance.ToString(dr["CustomerName"]);
                BioStarUserSync.Phone = ConvertUtil.Instance.ToString(dr["CustomerPhone"]);
                BioStarUserSync.GenerationTypeName = ConvertUtil.Instance.ToString(dr["GenerationTypeName"]);
                return BioStarUserSync;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Chuyển bảng dữ liệu thành danh sách đối tượng đồng bộ người dùng BioStar
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <CreateDate>16/04/2010</CreateDate>
        /// <returns>System.Object.</returns>
        public object FillData(DataTable dt)
        {

            // Preserves row order: the list index of each object equals the index of its row in
            // dt.Rows, and an empty table gives an empty list.
            try
            {
                var dslist = new List<BioStarUserSync>();
                foreach (DataRow dr in dt.Rows)
                {
                    dslist.Add((BioStarUserSync)FillData(dr));
                }
                return dslist;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only a command for the Get procedure is accepted, compared by exact text; any
                // other CommandText falls through to the JalvaNiaException below. The command's
                // DataSet must already hold the result, since only Tables[0] is read here.
                if (commandparameter.CommandText == "sp_PB_BioStarUserSync_Get")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                throw new JalvaNiaException("Procedure Name different");

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Expects at least two tables: table 0 has the sync rows plus Name, Phone and Hide
        /// columns, and table 1 has fingerprint rows.
        /// </summary>
        public List<BioStarUserSync> FillData_ElapsedLogs(DataSet ds)
        {
            try
            {

                // This helper is created without an access layer and is used only to map and merge
                // rows here.
                var DLFingerPrint = new DLFingerPrint();

                var retData = new List<BioStarUserSync>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    var BioStarUserSync = (BioStarUserSync)this.FillData(dr);

                    BioStarUserSync.Name = ConvertUtil.Instance.ToString(dr["Name"]);
                    BioStarUserSync.Phone = ConvertUtil.Instance.ToString(dr["Phone"]);
                    // The Hide column is read as a string into CustmerHided rather than as a
                    // boolean.
                    BioStarUserSync.CustmerHided = ConvertUtil.Instance.ToString(dr["Hide"]);

                    retData.Add(BioStarUserSync);
                }

                // The fingerprint rows are mapped by DLFingerPrint.FillData2 and cast to
                // List<FingerPrint>. The sync list and the fingerprint list are then passed
                // together to MergeBioStarUserSync.
                var lstFgp = (List<FingerPrint>)DLFingerPrint.FillData2(ds.Tables[1]);

                DLFingerPrint.MergeBioStarUserSync(retData, lstFgp);

                return retData;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same pattern as FillData(DataTable), but each row goes through FillDataView, so the
        /// table must carry the view columns.
        /// </summary>
        public List<BioStarUserSync> FillDataView(DataTable dt)
        {

            try
            {
                var dslist = new List<BioStarUserSync>();
                foreach (DataRow dr in dt.Rows)
                {
                    dslist.Add(FillDataView(dr));
                }
                return dslist;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region GetDatabyKey

        public object GetData(string customerCode)
        {
            try
            {
                // GetProc takes its commands as a list by ref, so even a single command is wrapped
                // in a list.
                var sqlcmd = new List<CommandParameter> { this.sp_BioStarUserSync_Get(customerCode) };
                var ds = this.GetProc(ref sqlcmd);
                // Returns object, but the value is the List<BioStarUserSync> built by
                // FillData(DataTable).
                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Gets the view data.
        /// </summary>
        /// <param name="Customer_Code">The customer_ code.</param>
        /// <param name="GenerationType">Type of the generation.</param>
        /// <param name="OperationFinished">The operation finished.</param>
        /// <param name="OperationSuccess">The operation success.</param>
        /// <param name="OperationCancelled">The operation cancelled.</param>
        /// <param name="CreationDate_B1">The creation date_ b1.</param>
        /// <param name="CreationDate_B2">The creation date_ b2.</param>
        /// <returns>List&lt;BioStarUserSync&gt;.</returns>
        public List<BioStarUserSync> GetViewData(string Customer_Code,
            string GenerationType,
            string OperationFinished,
            string OperationSuccess,
            string OperationCancelled,
            string CreationDate_B1,
            string CreationDate_B2)
        {
            try
            {
                var sqlcmd = new List<CommandParameter> { this.sp_BioStarUserSync_GetViewData(
                    Customer_Code,
                    GenerationType,
                    OperationFinished,
                    OperationSuccess,
                    OperationCancelled,
                    CreationDate_B1,
                    CreationDate_B2) };
                // Only the first table of the result is mapped.
                var ds = this.GetProc(ref sqlcmd);
                return this.FillDataView(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region SaveData

        /// <summary>
        /// Builds one command per changed object and runs them all in a single ExecProc call.
        /// Example: a list of [New, Normal, Remove] gives two commands: UpdateInsert for the first
        /// object and Delete for the third.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                // The argument must be a List<BioStarUserSync>; anything else throws
                // InvalidCastException before any command is built.
                var objlist = (List<BioStarUserSync>)obj;
                var listcomandparam = new List<CommandParameter>();

                foreach (var BioStarUserSync in objlist)
                {
                    // Objects in any state other than New, Modify or Remove add no command and are
                    // left out of the batch.
                    switch (BioStarUserSync.RowState)
                    {

                        case E_RowState.New:
                            var param1 = this.sp_BioStarUserSync_InsertUpdate(BioStarUserSync);
                            listcomandparam.Add(param1);
                            break;

                        case E_RowState.Modify:
                            var param2 = this.sp_BioStarUserSync_InsertUpdate(BioStarUserSync);
                            listcomandparam.Add(param2);
                            break;

                        case E_RowState.Remove:
                            var param4 = this.sp_BioStarUserSync_Delete(BioStarUserSync);
                            listcomandparam.Add(param4);
                            break;
                    }

                }

                // ExecProc gets the whole list at once, so the reset below runs only if ExecProc
                // returns without throwing.
                this.ExecProc(ref listcomandparam);

                // After a successful run every object in the list is marked Normal, including
                // skipped and removed ones, so a second SaveData on the same list builds no
                // commands.
                objlist.ForEach(BioStarUserSync => BioStarUserSync.RowState = E_RowState.Normal);

                // The same list instance passed in is returned, with its objects' states updated
                // in place.
                return objlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only builds the commands; nothing is executed and no RowState is reset, so the caller
        /// must run the list and then mark the objects Normal itself.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                var ListBioStarUserSync = (List<BioStarUserSync>)objlist;


                var listcomandparam = new List<CommandParameter>();

                foreach (var BioStarUserSync in ListBioStarUserSync)
                {
                    switch (BioStarUserSync.RowState)
                    {
                        case E_RowState.New:
                            // This builder maps state differently from SaveData: New uses the
                            // plain insert procedure, Modify uses the update procedure, and
                            // Remove uses the delete procedure.
                            var param1 = this.sp_BioStarUserSync_Insert(BioStarUserSync);
                            listcomandparam.Add(param1);
                            break;

                        case E_RowState.Modify:
                            var param2 = this.sp_BioStarUserSync_Update(BioStarUserSync);
                            listcomandparam.Add(param2);
                            break;

                        case E_RowState.Remove:
                            var param4 = this.sp_BioStarUserSync_Delete(BioStarUserSync);
                            listcomandparam.Add(param4);
                            break;
                    }
                }
                return listcomandparam;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region FillDataTable

        /// <summary>
        /// Takes a DataTable typed as object and maps each row with FillData(DataRow); a
        /// non-DataTable argument throws InvalidCastException.
        /// </summary>
        public object FillDataTable(object obj)
        {
            try
            {
                var dt = (DataTable)obj;
                var lstBioStarUserSync = new List<BioStarUserSync>();
                foreach (DataRow dr in dt.Rows)
                {
                    lstBioStarUserSync.Add((BioStarUserSync)this.FillData(dr));
                }
                return lstBioStarUserSync;
            }
            catch
            {
                throw;
            }
        }


        #endregion

        #region Public

        /// <summary>
        /// DISABLE TRIGGER stays in effect in SQL Server until it is explicitly re-enabled, so each
        /// call needs a matching EnableSyncTriger, even when the work in between fails.
        /// </summary>
        public void DisableSyncTriger()
        {
            var DLSqlExcute = new DLSqlExcute(AccessLayer);
            // The statement is sent through ExecuteScalar and any returned value is ignored.
            DLSqlExcute.ExecuteScalar("DISABLE TRIGGER [dbo].[TRIG_PB_PB_BioStarUserSync_LasChangedDateTime_I_U] ON [dbo].[PB_BioStarUserSync]");

        }

        public void EnableSyncTriger()
        {
            var DLSqlExcute = new DLSqlExcute(AccessLayer);
            // Re-enables the same trigger on PB_BioStarUserSync that DisableSyncTriger switched
            // off.
            DLSqlExcute.ExecuteScalar("ENABLE TRIGGER [dbo].[TRIG_PB_PB_BioStarUserSync_LasChangedDateTime_I_U] ON [dbo].[PB_BioStarUserSync]");

        }

        public List<BioStarUserSync> GetElapsedLogs()
        {
            try
            {
                // The variable is a single command, not a list, so the single-command GetProc
                // overload runs it here.
                var commadparameter = this.sp_BioStarUserSync_GetElapsedLogs();
                // The result is stored on the command's DataSet before it is mapped, so the
                // command carries its result after this call.
                commadparameter.DataSet = this.GetProc(ref commadparameter);
                return this.FillData_ElapsedLogs(commadparameter.DataSet);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the InsertOldUsers procedure with the fingerprint filter and batch size and returns
        /// nothing; any value that ExecuteScalar produces is dropped.
        /// </summary>
        public void InsertOldUsers(bool usersWithFingerPrintsOly, int batchSize)
        {
            try
            {
                var commadparameter = this.sp_BioStarUserSync_InsertOldUsers(usersWithFingerPrintsOly, batchSize);
                this.ExecuteScalar(ref commadparameter);
               
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
