/*
 * Builds stored-procedure command parameters for reservation items, runs them through the
 * inherited GetProc and ExecProc helpers, and maps returned rows into Reservation objects. On the
 * read path, every GetData overload funnels into one overload, which runs Param_Select and maps
 * table 0 through FillData. It then attaches authorized employees from table 1 and unavailable
 * date ranges from table 2, matching each by the reservation's Item_CODE. On the save path,
 * SaveData first runs the insert or update and, for inserts, reads back the generated code. It
 * then runs a second batch that deletes and re-creates the employee and date child rows under that
 * code. Most builders also store the command they build on the Reservation's CommandParameter
 * property, so the object holds whichever command was built last for it.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using Retail.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Retail.DataLayer
{
    /// <summary>
    /// Relies on members it does not declare: AccessLayer, GetProc, ExecProc and GetParameterValue
    /// all come from CDataLayerBase.
    /// </summary>
    public class DLReservation : CDataLayerBase
    {
        public DLReservation() { }
        /// <summary>
        /// Chains to the parameterless constructor and then sets the inherited AccessLayer; the
        /// parameterless form leaves AccessLayer as the base class leaves it.
        /// </summary>
        public DLReservation(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each shorter Param_Select overload fills the next missing filter with "%" and delegates,
        /// so Param_Select() is the same as Param_Select("%", "%", "%").
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string storecode)
        {
            try
            {
                return Param_Select(storecode, "%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string storecode, string Reservationcode)
        {
            try
            {
                return Param_Select(storecode, Reservationcode, "%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the sp_PB_Reservation_GetAll call from three string filters. GetData reads
        /// Tables[0], Tables[1] and Tables[2] from this procedure's result, so it must return
        /// reservation rows, reservation-employee pairs and unavailable date ranges, in that order.
        /// </summary>
        public CommandParameter Param_Select(string storecode, string Reservationcode, string hide)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Reservation_GetAll");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Reservation_CODE", Reservationcode);
                cmdParam.AddParameter("@Hide", hide);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for anything but a Reservation. Prices go through
        /// ConvertUtil.ToDecimal, while the other fields are passed as the object holds them. The
        /// registering employee always comes from the LoginEmployee singleton, not from the object.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                Reservation param = (Reservation)obj;
                CommandParameter commandParameter = new CommandParameter("sp_PB_Reservation_Insert");
                commandParameter.AddParameter("@Store_CODE", param.AdminStore);
                commandParameter.AddParameter("@CategoryCode", param.CategoryCode);
                commandParameter.AddParameter("@Name", param.ItemName);
                commandParameter.AddParameter("@Barcode", param.Barcode);
                commandParameter.AddParameter("@SalesTax", param.OutRateBracket);
                commandParameter.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(param.OutPrice));
                commandParameter.AddParameter("@MinimumOutPrice", ConvertUtil.Instance.ToDecimal(param.MinimumOutPrice));
                commandParameter.AddParameter("@Note", param.Memo);
                commandParameter.AddParameter("@DiscountUse", param.DiscountUse);
                commandParameter.AddParameter("@NotRefund", param.NotRefund);
                commandParameter.AddParameter("@HIDE", param.HIDE);
                commandParameter.AddParameter("@Reg_Employee", Retail.Object.LoginEmployee.Instance.Employee_CODE);
                // Unlike every other parameter, @Reservation_CODE is declared InputOutput as
                // varchar(32) so the procedure can return the code it assigns. SaveData reads it
                // back after ExecProc through GetParameterValue.
                commandParameter.AddParameter("@Reservation_CODE", param.Item_CODE, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                commandParameter.AddParameter("@IsCalcPriceBsedOnTime", param.IsCalcPriceBsedOnTime);
                commandParameter.AddParameter("@TimeUnitAmount", param.TimeUnitAmount);
                commandParameter.AddParameter("@TimeUnitDay", param.TimeUnitDay);
                commandParameter.AddParameter("@TimeUnitHoure", param.TimeUnitHoure);
                commandParameter.AddParameter("@TimeUnitMinut", param.TimeUnitMinut);
                commandParameter.AddParameter("@FreeTimeUnitDay", param.FreeTimeUnitDay);
                commandParameter.AddParameter("@FreeTimeUnitHoure", param.FreeTimeUnitHoure);
                commandParameter.AddParameter("@FreeTimeUnitMinut", param.FreeTimeUnitMinut);
                commandParameter.AddParameter("@DefultTimeUnitDay", param.DefultTimeUnitDay);
                commandParameter.AddParameter("@DefultTimeUnitHoure", param.DefultTimeUnitHoure);
                commandParameter.AddParameter("@DefultTimeUnitMinut", param.DefultTimeUnitMinut);
                commandParameter.AddParameter("@CanChangeDefultTime", param.CanChangeDefultTime);
                commandParameter.AddParameter("@CanOverLap", param.CanOverLap);
                commandParameter.AddParameter("@MaxOverLap", param.MaxOverLap);
                commandParameter.AddParameter("@AutharizationType", param.AutharizationType);
                commandParameter.AddParameter("@PublicItem", param.PublicItem);
                param.CommandParameter = commandParameter;
                // Records this command's UniqueID on the object, so SaveData can find this exact
                // command among the executed ones when reading the output parameter.
                param.CmdParamID = commandParameter.UniqueID;
                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(object obj)
        {
            try
            {
                Reservation param = (Reservation)obj;
                CommandParameter commandParameter = new CommandParameter("sp_PB_Reservation_Update");
                commandParameter.AddParameter("@Store_CODE", param.AdminStore);
                commandParameter.AddParameter("@CategoryCode", param.CategoryCode);
                commandParameter.AddParameter("@Name", param.ItemName);
                commandParameter.AddParameter("@Barcode", param.Barcode);
                commandParameter.AddParameter("@SalesTax", param.OutRateBracket);
                commandParameter.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(param.OutPrice));
                commandParameter.AddParameter("@MinimumOutPrice", ConvertUtil.Instance.ToDecimal(param.MinimumOutPrice));
                commandParameter.AddParameter("@Note", param.Memo);
                commandParameter.AddParameter("@DiscountUse", param.DiscountUse);
                commandParameter.AddParameter("@NotRefund", param.NotRefund);
                commandParameter.AddParameter("@HIDE", param.HIDE);
                commandParameter.AddParameter("@Reg_Employee", Retail.Object.LoginEmployee.Instance.Employee_CODE);
                commandParameter.AddParameter("@Reservation_CODE", param.Item_CODE);
                commandParameter.AddParameter("@IsCalcPriceBsedOnTime", param.IsCalcPriceBsedOnTime);
                commandParameter.AddParameter("@TimeUnitAmount", param.TimeUnitAmount);
                commandParameter.AddParameter("@TimeUnitDay", param.TimeUnitDay);
                commandParameter.AddParameter("@TimeUnitHoure", param.TimeUnitHoure);
                commandParameter.AddParameter("@TimeUnitMinut", param.TimeUnitMinut);
                commandParameter.AddParameter("@FreeTimeUnitDay", param.FreeTimeUnitDay);
                commandParameter.AddParameter("@FreeTimeUnitHoure", param.FreeTimeUnitHoure);
                commandParameter.AddParameter("@FreeTimeUnitMinut", param.FreeTimeUnitMinut);
                commandParameter.AddParameter("@DefultTimeUnitDay", param.DefultTimeUnitDay);
                commandParameter.AddParameter("@DefultTimeUnitHoure", param.DefultTimeUnitHoure);
                commandParameter.AddParameter("@DefultTimeUnitMinut", param.DefultTimeUnitMinut);
                commandParameter.AddParameter("@CanChangeDefultTime", param.CanChangeDefultTime);
                commandParameter.AddParameter("@CanOverLap", param.CanOverLap);
                commandParameter.AddParameter("@MaxOverLap", param.MaxOverLap);
                commandParameter.AddParameter("@AutharizationType", param.AutharizationType);
                commandParameter.AddParameter("@PublicItem", param.PublicItem);
                param.CommandParameter = commandParameter;
                return commandParameter;
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Builds the removal of every authorized-employee row for this reservation code. SaveData
        /// queues it ahead of the inserts, so the saved list replaces the stored one instead of
        /// adding to it.
        /// </summary>
        public CommandParameter Param_AuthEmployee_Delete(object obj)
        {
            Reservation param = (Reservation)obj;
            CommandParameter cmdParam = new CommandParameter("sp_PB_ReservationAutharedEmployees_Delete");
            cmdParam.AddParameter("@Reservation_CODE", param.Item_CODE);
            param.CommandParameter = cmdParam;
            return cmdParam;
        }

        /// <summary>
        /// Keys the row on the object's Item_CODE. After an insert, this must only be built once
        /// SaveData has copied the generated code back onto the object.
        /// </summary>
        public CommandParameter Param_AuthEmployee_Insert(object obj, string employee_CODE)
        {
            Reservation param = (Reservation)obj;
            CommandParameter cmdParam = new CommandParameter("sp_PB_ReservationAutharedEmployees_Insert");
            cmdParam.AddParameter("@Reservation_CODE", param.Item_CODE);
            cmdParam.AddParameter("@Employee_CODE", employee_CODE);
            param.CommandParameter = cmdParam;
            return cmdParam;
        }


        /// <summary>
        /// Clears the stored unavailable ranges for the reservation. In SaveData it is queued ahead
        /// of the Param_UnAvilableDates_Insert calls, so the object's current list becomes the full
        /// set.
        /// </summary>
        public CommandParameter Param_UnAvilableDates_Delete(object obj)
        {
            Reservation param = (Reservation)obj;
            CommandParameter cmdParam = new CommandParameter("sp_PB_ReservationUnAvilableDates_Delete");
            cmdParam.AddParameter("@Reservation_CODE", param.Item_CODE);
            param.CommandParameter = cmdParam;
            return cmdParam;
        }

        /// <summary>
        /// Start and end arrive as strings, as SartEndDateTime holds them, and are converted with
        /// ConvertUtil.ToDateTime before being passed to the procedure.
        /// </summary>
        public CommandParameter Param_UnAvilableDates_Insert(object obj, string startDateTime, string endDateTime)
        {
            Reservation param = (Reservation)obj;
            CommandParameter cmdParam = new CommandParameter("sp_PB_ReservationUnAvilableDates_Insert");
            cmdParam.AddParameter("@Reservation_CODE", param.Item_CODE);
            cmdParam.AddParameter("@StartDateTime", ConvertUtil.Instance.ToDateTime(startDateTime));
            cmdParam.AddParameter("@EndDateTime", ConvertUtil.Instance.ToDateTime(endDateTime));
            param.CommandParameter = cmdParam;
            return cmdParam;
        }

        /// <summary>
        /// Builds the appointment query for sp_PB_POSD_RESERV_Appointments_SimpleGet. The range
        /// ends are passed as DateTime values, and userSQL and orderBy are forwarded to the
        /// procedure as given. Unlike the save builders, it sets nothing on any Reservation object.
        /// </summary>
        public CommandParameter Param_AppointmentsSimpleGet(string storecode, string Reservationcode, string hide, DateTime start, DateTime end, string getNoReceiptAppointment,string isReturn, string userSQL, string orderBy, string lang)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSD_RESERV_Appointments_SimpleGet");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Reservation_CODE", Reservationcode);
                cmdParam.AddParameter("@Start", start);
                cmdParam.AddParameter("@End", end);
                cmdParam.AddParameter("@GetNoReceiptAppointments", getNoReceiptAppointment);
                cmdParam.AddParameter("@IsReturn", isReturn);
                cmdParam.AddParameter("@UserSQL", userSQL);
                cmdParam.AddParameter("@OrderBy", orderBy);
                cmdParam.AddParameter("@LanguageField", lang);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Uses the logged-in store from VarObject.g_StoreInfo and takes the non-POS path, which
        /// reads employees from the shared cache.
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes "%" as the reservation code, so the call asks the procedure for every reservation
        /// of the given store.
        /// </summary>
        public object GetData(string storecode, bool isFromPOS=false)
        {
            try
            {
                return GetData(storecode, "%",isFromPOS);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Defaults hide to "%". Returns a List&lt;Reservation&gt; typed as object, so callers must
        /// cast it.
        /// </summary>
        public object GetData(string storecode, string Reservationcode, bool isFromPOS = false, string hide = "%")
        {
            try
            {

                var cmdparams = new List<CommandParameter>();
                cmdparams.Add(Param_Select(storecode, Reservationcode,hide));
                // Runs the single select and returns a DataSet. Table 0 becomes the reservation
                // list, and the other two tables are only joined in memory below.
                var ds = GetProc(ref cmdparams);
                var result = ((List<Reservation>)this.FillData(ds.Tables[0]));

                //autharized employees and existing employees 
                if (!isFromPOS)
                    result.ForEach(res =>
                    {
                        // Outside the POS, employees come from the cached VarObject.g_EmployeeInfo
                        // list. An employee is kept when some table 1 row pairs this reservation's
                        // code with that employee's code, and each kept employee is passed through
                        // DeepClone instead of being shared. Example: rows (R1,E1), (R1,E2),
                        // (R2,E1) give R1 employees E1 and E2 and give R2 only E1, ordered as in
                        // the cache. Codes that are absent from the cache are dropped.
                        res.AutharizedEmployees_List = VarObject.g_EmployeeInfo.m_EmployeeList.OfType<Retail.Object.Employee>().Where(emp =>
                           ds.Tables[1].Rows.OfType<DataRow>().Any(row =>
                              row["Reservation_CODE"]?.ToString() == res.Item_CODE &&
                              row["Employee_CODE"]?.ToString() == emp.Employee_CODE)
                        ).Select(employee => employee.DeepClone()).ToList();
                    });
                else
                {
                    // On the POS path the employee list is loaded through DLEmployee.GetData
                    // instead of the shared cache. The cast requires that call to return a
                    // List<Employee>, and the same matching rule against table 1 then applies.
                    DLEmployee dlEmp = new DLEmployee();
                    var employeelist = (List<Employee>)dlEmp.GetData();
                    result.ForEach(res =>
                    {
                        res.AutharizedEmployees_List = employeelist.Where(emp =>
                           ds.Tables[1].Rows.OfType<DataRow>().Any(row =>
                              row["Reservation_CODE"]?.ToString() == res.Item_CODE &&
                              row["Employee_CODE"]?.ToString() == emp.Employee_CODE)
                        ).Select(employee => employee.DeepClone()).ToList();
                    });



                }

                result.ForEach(res =>
                {

                    // Ranges come from table 2, matched on its Reservation_Code column, and are
                    // kept as strings; a null cell yields a null string through ?. Example: two
                    // rows for R1 give R1 two SartEndDateTime entries, while a reservation with no
                    // rows gets an empty list rather than null.
                    res.UnAvilableDates = ds.Tables[2].Rows.OfType<DataRow>().Where(R => R["Reservation_Code"]?.ToString() == res.Item_CODE)
                    .Select(r => new SartEndDateTime(r["StartDateTime"]?.ToString(), r["EndDateTime"]?.ToString())).ToList();
                });


                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs two ExecProc batches. The first runs the insert or update of the reservation row.
        /// The second runs only after the first, because the child rows need the Item_CODE it may
        /// have produced.
        /// </summary>
        public object SaveData(object obj)
        {


            try
            {
                Reservation objectInfo = (Reservation)obj;
                List<CommandParameter> cmdParams = new List<CommandParameter>();
                CommandParameter cmdParam;
                // Deleted and Modified both build the update command. Any other row state, such as
                // Original, adds no command to the first batch.
                switch (objectInfo.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParam = Param_Insert(objectInfo);
                        cmdParams.Add(cmdParam);
                        break;
                    case E_RowState.Deleted:
                        cmdParams.Add(Param_Update(objectInfo));
                        break;
                    case E_RowState.Modified:
                        cmdParams.Add(Param_Update(objectInfo));
                        break;
                }
                ExecProc(ref cmdParams);
                // Only an insert reads back the code, through CmdParamID and the @Reservation_CODE
                // output. This must run before the child commands below are built, since they copy
                // Item_CODE when they are constructed.
                if (objectInfo.RowState == E_RowState.Inserted)
                {
                    objectInfo.Item_CODE = GetParameterValue(cmdParams, objectInfo.CmdParamID, "@Reservation_CODE");
                }
                //insert the  reservationitem authed employees
                cmdParams = new List<CommandParameter>();
                // The delete is placed ahead of its inserts within the same list, so the batch
                // clears the old employee rows before adding the current ones. An empty list
                // therefore leaves the reservation with no authorized employees.
                cmdParams.Add(Param_AuthEmployee_Delete(objectInfo));
                // A null AutharizedEmployees_List makes the foreach throw NullReferenceException,
                // after the first batch has already run.
                foreach (Employee emp in objectInfo.AutharizedEmployees_List)
                {
                    cmdParams.Add(Param_AuthEmployee_Insert(objectInfo, emp.Employee_CODE));
                }
                // Unavailable dates follow the same delete-then-insert pattern. A null
                // UnAvilableDates list throws in the same way.
                cmdParams.Add(Param_UnAvilableDates_Delete(objectInfo));
                foreach (var dateTime in objectInfo.UnAvilableDates)
                {
                        cmdParams.Add(Param_UnAvilableDates_Insert(objectInfo, dateTime.StartDateTime, dateTime.EndDateTime));
                }


                // Each child builder also overwrote objectInfo.CommandParameter, so after this
                // call the object holds the last date insert, or the date delete if the list was
                // empty.
                ExecProc(ref cmdParams);

                // The row state is reset only after both batches succeed. If either one throws,
                // the bare throw below rethrows the exception with its stack intact, and RowState
                // keeps its earlier value.
                objectInfo.RowState = E_RowState.Original;
                return objectInfo;
            }
            catch(Exception ex)
            {
                var exmsg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Expects a DataTable and returns a List&lt;Reservation&gt; as object. An empty table
        /// gives an empty list, and a missing column makes the DataRow indexer throw.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable dataTable = (DataTable)obj;
                List<Reservation> result = new List<Reservation>();
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    Reservation item = new Reservation();
                    // Column and property names differ in places: Price becomes OutPrice,
                    // SalesTaxCode becomes OutRateBracket and LargeCategory becomes
                    // LargeCategoryCode. Most values are kept as strings, except MinimumOutPrice
                    // (decimal) and NotRefund (boolean).
                    item.AdminStore = ConvertUtil.Instance.ToString(dataRow["Store_CODE"]);
                    item.AdminStoreName = ConvertUtil.Instance.ToString(dataRow["StoreName"]);
                    item.CategoryCode = ConvertUtil.Instance.ToString(dataRow["CategoryCode"]);
                    item.LargeCategoryCode = ConvertUtil.Instance.ToString(dataRow["LargeCategory"]);
                    item.ItemName = ConvertUtil.Instance.ToString(dataRow["ItemName"]);
                    item.Barcode = ConvertUtil.Instance.ToString(dataRow["Barcode"]);
                    item.OutRateBracket = ConvertUtil.Instance.ToString(dataRow["SalesTaxCode"]);
                    // OutPrice is kept as a string here, which is why the insert and update
                    // builders convert it with ToDecimal when sending it back.
                    item.OutPrice = ConvertUtil.Instance.ToString(dataRow["Price"]);
                    item.MinimumOutPrice = ConvertUtil.Instance.ToDecimal(dataRow["MinimumOutPrice"]);;
                    item.Memo = ConvertUtil.Instance.ToString(dataRow["Memo"]);
                    item.DiscountUse = ConvertUtil.Instance.ToString(dataRow["DiscountUse"]);
                    item.NotRefund = ConvertUtil.Instance.ToBoolean(dataRow["NotRefund"]);
                    item.HIDE = ConvertUtil.Instance.ToString(dataRow["HIDE"]);
                    item.Reg_Employee = ConvertUtil.Instance.ToString(dataRow["Reg_Employee"]);
                    item.PublicItem = ConvertUtil.Instance.ToString(dataRow["PublicItem"]);
                    item.HIDE = ConvertUtil.Instance.ToString(dataRow["HIDE"]);
                    item.Reg_Date = ConvertUtil.Instance.ToString(dataRow["Reg_Date"]);
                    item.Item_CODE = ConvertUtil.Instance.ToString(dataRow["Item_CODE"]);
                    item.IsCalcPriceBsedOnTime = ConvertUtil.Instance.ToString(dataRow["IsCalcPriceBsedOnTime"]);
                    item.TimeUnitAmount = ConvertUtil.Instance.ToString(dataRow["TimeUnitAmount"]);
                    item.TimeUnitDay = ConvertUtil.Instance.ToString(dataRow["TimeUnitDay"]);
                    item.TimeUnitHoure = ConvertUtil.Instance.ToString(dataRow["TimeUnitHoure"]);
                    item.TimeUnitMinut = ConvertUtil.Instance.ToString(dataRow["TimeUnitMinut"]);
                    item.FreeTimeUnitDay = ConvertUtil.Instance.ToString(dataRow["FreeTimeUnitDay"]);
                    item.FreeTimeUnitHoure = ConvertUtil.Instance.ToString(dataRow["FreeTimeUnitHoure"]);
                    item.FreeTimeUnitMinut = ConvertUtil.Instance.ToString(dataRow["FreeTimeUnitMinut"]);
                    item.DefultTimeUnitDay = ConvertUtil.Instance.ToString(dataRow["DefultTimeUnitDay"]);
                    item.DefultTimeUnitHoure = ConvertUtil.Instance.ToString(dataRow["DefultTimeUnitHoure"]);
                    item.DefultTimeUnitMinut = ConvertUtil.Instance.ToString(dataRow["DefultTimeUnitMinut"]);
                    item.CanChangeDefultTime = ConvertUtil.Instance.ToString(dataRow["CanChangeDefultTime"]);
                    item.CanOverLap = ConvertUtil.Instance.ToString(dataRow["CanOverLap"]);
                    item.MaxOverLap = ConvertUtil.Instance.ToString(dataRow["MaxOverLap"]);

                    item.AdminStore = ConvertUtil.Instance.ToString(dataRow["Store_CODE"]);
                    item.AutharizationType = ConvertUtil.Instance.ToString(dataRow["AutharizationType"]);

                    // Marks loaded items Original, so passing an unchanged item to SaveData adds
                    // nothing to its first batch, while the child rows are still rewritten.
                    item.RowState = E_RowState.Original;
                    result.Add(item);
                }
                return result;
            }
            catch
            {
                throw;
            }
        }
    }
}
