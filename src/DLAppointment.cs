/*
 * Builds stored-procedure calls that read, insert, update and delete appointments, maps the
 * returned rows to Appointment objects, and checks whether a time slot for an item is already
 * taken. Saving runs in a fixed order: SaveData picks the insert, update or delete parameter set
 * from the object's RowState, runs it through the base class's ExecProc, copies a new UniqueID
 * back on insert, then marks the object unchanged. Reading goes GetData → Param_Select → GetProc →
 * FillData. IsConflict counts overlapping lines in the current transaction first and asks the
 * database only if that count stays under the limit.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Retail.DataLayer
{
    /// <summary>
    /// Data layer for Appointment records; the base class supplies AccessLayer, GetProc, ExecProc
    /// and GetParameterValue.
    /// </summary>
    public class DLAppointment : CDataLayerBase, IDataLayer
    {
        #region Constructors
       public DLAppointment()
        { }
        /// <summary>
        /// Stores the access layer that GetProc and ExecProc use; IsConflict also builds a separate
        /// CDataLayerBase from this same AccessLayer.
        /// </summary>
        public DLAppointment(IAccessLayer iaccesslayer)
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


        #endregion Constructors

        #region commandparamter

        /// <summary>
        /// Default query: "%" for store and reservation code, a window from 20 years before to 20
        /// years after now, both flag arguments "1", no extra SQL or ordering, and English as the
        /// language field.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select("%", "%", "%", DateTime.Now.AddYears(-20), DateTime.Now.AddYears(20), "1", "1", "", "", "English");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Maps the arguments one-to-one onto the simple-get procedure's parameters; the start and
        /// end dates go through as DateTime values, the flags and filters as strings.
        /// </summary>
        public CommandParameter Param_Select(string storecode, string Reservationcode, string hide, DateTime start, DateTime end, string getNoReceiptAppointment, string isReturn, string userSQL, string orderBy, string lang)
        {
            try
            {
                CommandParameter p = new CommandParameter("sp_PB_POSD_RESERV_Appointments_SimpleGet");
                p.AddParameter("@Store_CODE", storecode);
                p.AddParameter("@Reservation_CODE", Reservationcode);
                p.AddParameter("@Start", start);
                p.AddParameter("@End", end);
                p.AddParameter("@GetNoReceiptAppointments", getNoReceiptAppointment);
                p.AddParameter("@IsReturn", isReturn);
                p.AddParameter("@UserSQL", userSQL);
                p.AddParameter("@OrderBy", orderBy);
                p.AddParameter("@LanguageField", lang);

                return p;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Casts obj to Appointment, so any other type throws InvalidCastException here.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                Appointment _obj = (Appointment)obj;

                CommandParameter p = new CommandParameter("sp_PB_Appointment_Insert");
                p.AddParameter("@IsCalcPriceBsedOnTime", _obj.IsCalcPriceBsedOnTime);
                p.AddParameter("@TimeUnitAmount", _obj.TimeUnitAmount);
                p.AddParameter("@TimeUnitDay", _obj.TimeUnitDay);
                p.AddParameter("@TimeUnitHoure", _obj.TimeUnitHoure);
                p.AddParameter("@TimeUnitMinut", _obj.TimeUnitMinut);
                p.AddParameter("@FreeTimeUnitDay", _obj.FreeTimeUnitDay);
                p.AddParameter("@FreeTimeUnitHoure", _obj.FreeTimeUnitHoure);
                p.AddParameter("@FreeTimeUnitMinut", _obj.FreeTimeUnitMinut);
                p.AddParameter("@DefultTimeUnitDay", _obj.DefultTimeUnitDay);
                p.AddParameter("@DefultTimeUnitHoure", _obj.DefultTimeUnitHoure);
                p.AddParameter("@DefultTimeUnitMinut", _obj.DefultTimeUnitMinut);
                p.AddParameter("@CanChangeDefultTime", _obj.CanChangeDefultTime);
                p.AddParameter("@CanOverLap", _obj.CanOverLap);
                p.AddParameter("@MaxOverLap", _obj.MaxOverLap);
                // Declared InputOutput as a 64-bit BigInt so the procedure can send back the key
                // of the inserted row; SaveData reads it after execution.
                p.AddParameter("@UniqueID", _obj.UniqueID, System.Data.ParameterDirection.InputOutput, System.Data.SqlDbType.BigInt, 64);
                p.AddParameter("@StartTime", _obj.StartTime);
                p.AddParameter("@EndTime", _obj.EndTime);
                p.AddParameter("@StartTimeRecurrence", _obj.StartTimeRecurrence);
                p.AddParameter("@EndTimeRecurrence", _obj.EndTimeRecurrence);
                p.AddParameter("@TagIndex", _obj.TagIndex);
                p.AddParameter("@Type", _obj.Type);
                p.AddParameter("@AllDay", _obj.AllDay);
                p.AddParameter("@ReminderInfo", _obj.ReminderInfo);
                p.AddParameter("@RecurrenceInfo", _obj.RecurrenceInfo);
                p.AddParameter("@ResourceIDs", _obj.ResourceIDs);
                p.AddParameter("@ReccoranceBillMode", _obj.ReccoranceBillMode);
                p.AddParameter("@ReccoranceFirstLink_ID", _obj.ReccoranceFirstLink_ID);
                p.AddParameter("@A_IsCanceled", _obj.A_IsCanceled);
                // Price is kept as a string on the object and converted to decimal before being
                // sent.
                p.AddParameter("@A_Price", ConvertUtil.Instance.ToDecimal(_obj.A_Price));
                p.AddParameter("@D_Item_CODE", _obj.D_Item_CODE);
                p.AddParameter("@D_Memo", _obj.D_Memo);
                p.AddParameter("@H_Customer_CODE", _obj.H_Customer_CODE);
                p.AddParameter("@H_MemberName", _obj.H_MemberName);
                p.AddParameter("@H_PhoneNumber", _obj.H_PhoneNumber);
                p.AddParameter("@H_Mobile", _obj.H_Mobile);
                p.AddParameter("@H_Mail", _obj.H_Mail);
                p.AddParameter("@H_MailCHK", _obj.H_MailCHK);
                p.AddParameter("@Store_Code", _obj.Store_Code);
                p.AddParameter("@POS_Code", _obj.POS_Code);

                // Storing the parameter and its ID on the object lets SaveData find this exact
                // parameter in the executed list when it reads the output UniqueID.
                _obj.CommandParameter = p;
                _obj.CmdParamID = p.UniqueID;

                return p;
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
                Appointment _obj = (Appointment)obj;

                CommandParameter p = new CommandParameter("sp_PB_Appointment_Update");
                p.AddParameter("@IsCalcPriceBsedOnTime", _obj.IsCalcPriceBsedOnTime);
                p.AddParameter("@TimeUnitAmount", _obj.TimeUnitAmount);
                p.AddParameter("@TimeUnitDay", _obj.TimeUnitDay);
                p.AddParameter("@TimeUnitHoure", _obj.TimeUnitHoure);
                p.AddParameter("@TimeUnitMinut", _obj.TimeUnitMinut);
                p.AddParameter("@FreeTimeUnitDay", _obj.FreeTimeUnitDay);
                p.AddParameter("@FreeTimeUnitHoure", _obj.FreeTimeUnitHoure);
                p.AddParameter("@FreeTimeUnitMinut", _obj.FreeTimeUnitMinut);
                p.AddParameter("@DefultTimeUnitDay", _obj.DefultTimeUnitDay);
                p.AddParameter("@DefultTimeUnitHoure", _obj.DefultTimeUnitHoure);
                p.AddParameter("@DefultTimeUnitMinut", _obj.DefultTimeUnitMinut);
                p.AddParameter("@CanChangeDefultTime", _obj.CanChangeDefultTime);
                p.AddParameter("@CanOverLap", _obj.CanOverLap);
                p.AddParameter("@MaxOverLap", _obj.MaxOverLap);
                p.AddParameter("@UniqueID", _obj.UniqueID);
                p.AddParameter("@StartTime", _obj.StartTime);
                p.AddParameter("@EndTime", _obj.EndTime);
                p.AddParameter("@StartTimeRecurrence", _obj.StartTimeRecurrence);
                p.AddParameter("@EndTimeRecurrence", _obj.EndTimeRecurrence);
                p.AddParameter("@TagIndex", _obj.TagIndex);
                p.AddParameter("@Type", _obj.Type);
                p.AddParameter("@AllDay", _obj.AllDay);
                p.AddParameter("@ReminderInfo", _obj.ReminderInfo);
                p.AddParameter("@RecurrenceInfo", _obj.RecurrenceInfo);
                p.AddParameter("@ResourceIDs", _obj.ResourceIDs);
                p.AddParameter("@ReccoranceBillMode", _obj.ReccoranceBillMode);
                p.AddParameter("@ReccoranceFirstLink_ID", _obj.ReccoranceFirstLink_ID);
                p.AddParameter("@A_IsCanceled", _obj.A_IsCanceled);
                p.AddParameter("@A_Price", _obj.A_Price);
                p.AddParameter("@D_Item_CODE", _obj.D_Item_CODE);
                p.AddParameter("@D_Memo", _obj.D_Memo);
                p.AddParameter("@H_Customer_CODE", _obj.H_Customer_CODE);
                p.AddParameter("@H_MemberName", _obj.H_MemberName);
                p.AddParameter("@H_PhoneNumber", _obj.H_PhoneNumber);
                p.AddParameter("@H_Mobile", _obj.H_Mobile);
                p.AddParameter("@H_Mail", _obj.H_Mail);
                p.AddParameter("@H_MailCHK", _obj.H_MailCHK);
                p.AddParameter("@Store_Code", _obj.Store_Code);
                p.AddParameter("@POS_Code", _obj.POS_Code);

                _obj.CommandParameter = p;

                return p;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The row to remove is identified by UniqueID together with the store and POS codes.
        /// </summary>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                Appointment _obj = (Appointment)obj;

                CommandParameter p = new CommandParameter("sp_PB_Appointment_Delete");
                p.AddParameter("@UniqueID", _obj.UniqueID);
                p.AddParameter("@Store_Code", _obj.Store_Code);
                p.AddParameter("@POS_Code", _obj.POS_Code);

                _obj.CommandParameter = p;

                return p;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same procedure call with the same parameter mapping as the ten-argument
        /// Param_Select.
        /// </summary>
        public CommandParameter Param_AppointmentsSimpleGet(string storecode, string Reservationcode, string hide, DateTime start, DateTime end, string getNoReceiptAppointment, string isReturn, string userSQL, string orderBy, string lang)
        {
            try
            {
                CommandParameter p = new CommandParameter("sp_PB_POSD_RESERV_Appointments_SimpleGet");
                p.AddParameter("@Store_CODE", storecode);
                p.AddParameter("@Reservation_CODE", Reservationcode);
                p.AddParameter("@Start", start);
                p.AddParameter("@End", end);
                p.AddParameter("@GetNoReceiptAppointments", getNoReceiptAppointment);
                p.AddParameter("@IsReturn", isReturn);
                p.AddParameter("@UserSQL", userSQL);
                p.AddParameter("@OrderBy", orderBy);
                p.AddParameter("@LanguageField", lang);
                return p;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Reads appointments with the same default filters as the parameterless Param_Select.
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData("%", "%", "%", DateTime.Now.AddYears(-20), DateTime.Now.AddYears(20), "1", "1", "", "","English");
            }
            catch
            {
                throw;
            }
        }
        public object GetData(string storecode, string Reservationcode, string hide, DateTime start, DateTime end, string getNoReceiptAppointment, string isReturn, string userSQL, string orderBy, string lang)
        {
            try
            {
                List<CommandParameter> list_Param = new List<CommandParameter>();
                list_Param.Add(Param_Select(storecode, Reservationcode, hide, start, end, getNoReceiptAppointment, isReturn, userSQL, orderBy, lang));

                // GetProc takes the list by ref and returns a DataSet; only its first table is
                // mapped.
                DataSet ds = GetProc(ref list_Param);

                return (List<Appointment>)FillData(ds.Tables[0]);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Executes exactly one command, chosen by RowState; for any other state the list stays
        /// empty, ExecProc is still called with it, and the object is only reset to None.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                Appointment _obj = (Appointment)obj;
                List<CommandParameter> list_Param = new List<CommandParameter>();

                switch (_obj.RowState)
                {
                    case E_RowState.Insert:
                        CommandParameter p_insert = Param_Insert(_obj);
                        list_Param.Add(p_insert);
                        break;
                    case E_RowState.Update:
                        list_Param.Add(Param_Update(_obj));
                        break;
                    case E_RowState.Delete:
                        list_Param.Add(Param_Delete(_obj));
                        break;

                }
                ExecProc(ref list_Param);

                // This must run before RowState is reset below, because it is the only test for
                // whether an insert just happened; the new key is found through the CmdParamID
                // that Param_Insert recorded.
                if (_obj.RowState == E_RowState.Insert)
                {
                    _obj.UniqueID = GetParameterValue(list_Param, _obj.CmdParamID, "@UniqueID");
                }
                // Marks the object unchanged so that calling SaveData again sends nothing.
                _obj.RowState = E_RowState.None;

                return _obj;
            }
            catch
            {
                throw;
            }
        }


        public object FillData(object obj)
        {
            return FillData(obj, "");
        }

        /// <summary>
        /// Casts obj to DataTable and maps each row in order with the DataRow overload; an empty
        /// table gives an empty list.
        /// </summary>
        public object FillData(object obj, string prefix = "")
        {
            try
            {
                DataTable dt = (DataTable)obj;

                List<Appointment> res = new List<Appointment>();


                foreach (DataRow dr in dt.Rows)
                {
                    res.Add(FillData(dr, prefix));
                }


                return res;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Prefix is put in front of most column names, but Store_Code, POS_Code, UniqueID,
        /// IsNoReceipt, AppointmentID and the A_, D_ and H_ columns are read by fixed names, so a
        /// prefixed result set must still contain those columns without the prefix.
        /// </summary>
        public Appointment FillData(DataRow dr, string prefix = "")
        {
            try
            {
                Appointment _obj = new Appointment();
                _obj.IsCalcPriceBsedOnTime = ConvertUtil.Instance.ToString(dr[prefix + "IsCalcPriceBsedOnTime"]);
                _obj.TimeUnitAmount = ConvertUtil.Instance.ToString(dr[prefix + "TimeUnitAmount"]);
                _obj.TimeUnitDay = ConvertUtil.Instance.ToString(dr[prefix + "TimeUnitDay"]);
                _obj.TimeUnitHoure = ConvertUtil.Instance.ToString(dr[prefix + "TimeUnitHoure"]);
                _obj.TimeUnitMinut = ConvertUtil.Instance.ToString(dr[prefix + "TimeUnitMinut"]);
                _obj.FreeTimeUnitDay = ConvertUtil.Instance.ToString(dr[prefix + "FreeTimeUnitDay"]);
                _obj.FreeTimeUnitHoure = ConvertUtil.Instance.ToString(dr[prefix + "FreeTimeUnitHoure"]);
                _obj.FreeTimeUnitMinut = ConvertUtil.Instance.ToString(dr[prefix + "FreeTimeUnitMinut"]);
                _obj.DefultTimeUnitDay = ConvertUtil.Instance.ToString(dr[prefix + "DefultTimeUnitDay"]);
                _obj.DefultTimeUnitHoure = ConvertUtil.Instance.ToString(dr[prefix + "DefultTimeUnitHoure"]);
                _obj.DefultTimeUnitMinut = ConvertUtil.Instance.ToString(dr[prefix + "DefultTimeUnitMinut"]);
                _obj.CanChangeDefultTime = ConvertUtil.Instance.ToString(dr[prefix + "CanChangeDefultTime"]);
                _obj.CanOverLap = ConvertUtil.Instance.ToString(dr[prefix + "CanOverLap"]);
                _obj.MaxOverLap = ConvertUtil.Instance.ToString(dr[prefix + "MaxOverLap"]);
                _obj.Store_Code = ConvertUtil.Instance.ToString(dr["Store_Code"]);
                _obj.POS_Code = ConvertUtil.Instance.ToString(dr["POS_Code"]);
                _obj.UniqueID = ConvertUtil.Instance.ToString(dr["UniqueID"]);
                _obj.StartTime = DateUtil.Instance.ToDateTime(dr[prefix + "StartTime"]);
                _obj.EndTime = DateUtil.Instance.ToDateTime(dr[prefix + "EndTime"]);

                // Recurrence bounds are read with DataRowFieldValue, turned into DateTime, and
                // stored as strings in the iMDDataFieldFormat layout rather than as dates.
                _obj.StartTimeRecurrence = DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, prefix + "StartTimeRecurrence")), DateUtil.DateTimeFormat.iMDDataFieldFormat);
                _obj.EndTimeRecurrence = DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, prefix + "EndTimeRecurrence")), DateUtil.DateTimeFormat.iMDDataFieldFormat);

                _obj.TagIndex = ConvertUtil.Instance.ToString(dr[prefix + "TagIndex"]);
                _obj.Type = ConvertUtil.Instance.ToString(dr[prefix + "Type"]);
                _obj.AllDay = ConvertUtil.Instance.ToString(dr[prefix + "AllDay"]);
                _obj.ReminderInfo = ConvertUtil.Instance.ToString(dr[prefix + "ReminderInfo"]);
                _obj.RecurrenceInfo = ConvertUtil.Instance.ToString(dr[prefix + "RecurrenceInfo"]);
                _obj.ResourceIDs = ConvertUtil.Instance.ToString(dr[prefix + "ResourceIDs"]);
                _obj.ReccoranceBillMode = ConvertUtil.Instance.ToString(dr[prefix + "ReccoranceBillMode"]);
                _obj.ReccoranceFirstLink_ID = ConvertUtil.Instance.ToString(dr[prefix + "ReccoranceFirstLink_ID"]);
                _obj.IsNoReceipt = ConvertUtil.Instance.ToBoolean(dr["IsNoReceipt"]);

                // AppointmentID is read with DataRowFieldValue instead of an indexer conversion;
                // IsConflict compares it with the excluded ID.
                _obj.AppointmentID = ConvertUtil.Instance.DataRowFieldValue(dr, "AppointmentID");
                _obj.UniqueID = ConvertUtil.Instance.ToString(dr["UniqueID"]);
                _obj.A_IsCanceled = ConvertUtil.Instance.ToString(dr["A_IsCanceled"]);
                _obj.A_Price = ConvertUtil.Instance.ToString(dr["A_Price"]);
                _obj.D_Item_CODE = ConvertUtil.Instance.ToString(dr["D_Item_CODE"]);
                _obj.D_Memo = ConvertUtil.Instance.ToString(dr["D_Memo"]);
                _obj.H_Customer_CODE = ConvertUtil.Instance.ToString(dr["H_Customer_CODE"]);
                _obj.H_MemberName = ConvertUtil.Instance.ToString(dr["H_MemberName"]);
                _obj.H_PhoneNumber = ConvertUtil.Instance.ToString(dr["H_PhoneNumber"]);
                _obj.H_Mobile = ConvertUtil.Instance.ToString(dr["H_Mobile"]);
                _obj.H_Mail = ConvertUtil.Instance.ToString(dr["H_Mail"]);
                _obj.H_MailCHK = ConvertUtil.Instance.ToString(dr["H_MailCHK"]);

                // Rows loaded from the database start as unchanged, so SaveData does nothing with
                // them until RowState is set.
                _obj.RowState = E_RowState.None;

                return _obj;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts the appointment's string fields: CanOverLap with ToBoolean and MaxOverLap with
        /// ToInt32, then uses the full overload.
        /// </summary>
        public bool IsConflict(Appointment appointment,List<POSD> pOSDsInTransaction,bool isNew, int sno,string exeptAppointmentID)
        {
          

            return IsConflict(appointment.D_Item_CODE,
                ConvertUtil.Instance.ToBoolean( appointment.CanOverLap),
                ConvertUtil.Instance.ToInt32(appointment.MaxOverLap),
                appointment.StartTime,
                appointment.EndTime,
                pOSDsInTransaction,
                isNew,
                sno,
                exeptAppointmentID);
        }
        /// <summary>
        /// Returns true when the item already has at least maxConflicts overlapping bookings,
        /// counting both lines in the current transaction and saved appointments.
        /// </summary>
        public bool IsConflict( string item_code, bool canOverLap, int maxConflicts,DateTime starTime,DateTime endTime, List<POSD> pOSDsInTransaction,bool isNew, int sno, string exeptAppointmentID)
        {
           try
            {
                // Overlap allowed with a limit of 0 means no limit, so there is never a conflict
                // and no query runs.
                if (canOverLap && maxConflicts == 0)
                {
                    return false;
                }
                // Without overlap allowed, the limit becomes 1, so one overlapping booking is
                // enough to report a conflict.
                if (!canOverLap)
                {
                    maxConflicts = 1;
                }

              // Overlap test is strict at both ends: an existing 10:00–11:00 line and a new
              // 11:00–12:00 slot give 11:00 < 11:00, which is false, so touching slots do not
              // count. When isNew is false, the line with the same SNO is skipped so an edited
              // line is not counted against itself.
              var POSDsInConflictInTransaction = pOSDsInTransaction.Count(D => D.Item_CODE == item_code && starTime < D.POSD_Reserv.EndTime && endTime > D.POSD_Reserv.StartTime&&(isNew||D.SNO!=sno));
                // Returns early without a database query once the transaction alone reaches the
                // limit.
                if (POSDsInConflictInTransaction >= maxConflicts)
                {
                    return true;
                }
                //بررسی کردن تداخل در نوبت های ثبت شده در دیتابیس+موارد موجود در فاکتور
                CommandParameter p = new CommandParameter("sp_PB_POSD_RESERV_Appointments_SimpleGet");
                p.AddParameter("@Store_CODE", "%");
                // The queried window is one second narrower at each end, e.g. 10:00–11:00 is sent
                // as 10:00:01–10:59:59.
                p.AddParameter("@Start", starTime.AddSeconds(1));
                p.AddParameter("@End", endTime.AddSeconds(-1));
                p.AddParameter("@Reservation_CODE_In", item_code);
                // Uses the logged-in employee's language field rather than a fixed language.
                p.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                
                // Result columns carry the "R_" prefix, so FillData is called with that prefix;
                // only rows whose Type equals the Normal reserve type are kept.
                var conflicts_db = (FillData(new CDataLayerBase(AccessLayer).GetProc(ref p).Tables[0], "R_") as List<Appointment>).Where(a => ConvertUtil.Instance.ToInt32(a.Type) == (int)Reservation.enReserveType.Normal).ToList();
                // Canceled appointments and the one whose AppointmentID equals exeptAppointmentID
                // are not counted, so editing an existing appointment does not conflict with its
                // own saved row.
                var activeConflicts_db = conflicts_db.Where(Ap => ConvertUtil.Instance.ToBoolean(Ap.A_IsCanceled) == false &&Ap.AppointmentID!=exeptAppointmentID).Count();
                // Worked case: maxConflicts 3, one overlapping line in the transaction and two
                // active saved appointments give 1 + 2 = 3, which reaches the limit and returns
                // true.
                var allConflicts = activeConflicts_db + POSDsInConflictInTransaction;
                if ( allConflicts >= maxConflicts)
                {
                    return true;
                }
                return false;

            }
            catch
            {
                throw;
            }
        }


      
        #endregion
    }
}
