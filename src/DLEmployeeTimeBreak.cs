/*
 * Builds stored-procedure commands for employee break records, runs them through the base class,
 * and maps the results into EmployeeTimeBreak objects. Reading goes from GetData to GetParam and
 * sp_EmployeeTimeBreak_Search, then GetProc, then FillData on the first result table; every mapped
 * object starts as Unchanged. Writing goes from SaveData to SaveParam, which picks the insert,
 * update or delete builder from each object's RowState, then one ExecProc over the whole command
 * list. Dates and times go to the procedures as formatted strings and durations as ints, and come
 * back as DateTime and TimeSpan values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Util;
using Retail.DataAccess;
using Retail.Object;
using System.Windows.Forms;

namespace Retail.DataLayer
{
    /// <summary>
    /// EmployeeTimeBreak 데이터레이어
    /// </summary>
    public class DLEmployeeTimeBreak : CDataLayerBase
    {
        #region sp

        /// <summary>
        /// 조회 sp
        /// </summary>
        /// <param name="hdate"></param>
        /// <param name="billSerialNo"></param>
        /// <param name="serialNo"></param>
        /// <param name="employee"></param>
        public CommandParameter sp_EmployeeTimeBreak_Get(string hdate, string billSerialNo, string serialNo, string employee)
        {
            try
            {
                // The four values are added exactly as given, with no conversion. Nothing in this
                // class calls this builder; GetData uses the search builder instead.
                CommandParameter sqlcmd = new CommandParameter("sp_PB_EmployeeTimeBreak_Get");

                sqlcmd.AddParameter("@HDATE", hdate);
                sqlcmd.AddParameter("@BillSerialNo", billSerialNo);
                sqlcmd.AddParameter("@SerialNo", serialNo);
                sqlcmd.AddParameter("@Employee_CODE", employee);

                return sqlcmd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조회 SP
        /// </summary>
        /// <param name="starthdate"></param>
        /// <param name="endhdate"></param>
        /// <param name="billSerialNo"></param>
        /// <param name="serialNo"></param>
        /// <param name="employee"></param>
        /// <returns></returns>
        public CommandParameter sp_EmployeeTimeBreak_Search(string starthdate, string endhdate, string billSerialNo, string serialNo, string employee)
        {
            try
            {
                // StartHDATE and endHDATE take a start and end date instead of the single HDATE
                // used by the Get builder. The other three values pass through unchanged, and
                // GetParam always supplies an empty employee code.
                CommandParameter sqlcmd = new CommandParameter("sp_PB_EmployeeTimeBreak_Search");

                sqlcmd.AddParameter("@StartHDATE", starthdate);
                sqlcmd.AddParameter("@endHDATE", endhdate);
                sqlcmd.AddParameter("@BillSerialNo", billSerialNo);
                sqlcmd.AddParameter("@SerialNo", serialNo);
                sqlcmd.AddParameter("@Employee_CODE", employee);

                return sqlcmd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// INSERT SP
        /// </summary>
        /// <param name="valuecmdParam">CommandParameter</param>
        /// <param name="valueobject">EmployeeTimeBreak</param>
        /// <returns></returns>
        public CommandParameter sp_EmployeeTimeBreak_Insert(CommandParameter valuecmdParam, EmployeeTimeBreak valueobject)
        {
            try
            {
                // Each value goes through ConvertUtil or DateUtil rather than being passed raw.
                // The field list matches the update builder one for one, except that SerialNo is
                // an output here and BillSerialNo may come from another command.
                CommandParameter sqlcmd = new CommandParameter("sp_PB_EmployeeTimeBreak_Insert");

                sqlcmd.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));

                // valuecmdParam is dereferenced here, so it must not be null. An empty parameter
                // list means this insert stands alone and uses the object's own BillSerialNo.
                if (valuecmdParam.SqlParamList.Count == 0)
                {
                    sqlcmd.AddParameter("@BillSerialNo", ConvertUtil.Instance.ToString(valueobject.BillSerialNo));
                }
                else
                {
                    // Otherwise the @BillSerialNo parameter is taken from the caller's command
                    // with GetSqlParam, so this insert uses that command's bill serial number
                    // instead of the value on the object.
                    sqlcmd.AddParameter(valuecmdParam.GetSqlParam("@BillSerialNo"));
                }
                // SerialNo is an output parameter of type VarChar with size 18, so the procedure
                // can return a serial number in it; the object's current SerialNo is passed as its
                // starting value.
                sqlcmd.AddParameter("@SerialNo", valueobject.SerialNo, System.Data.ParameterDirection.Output, System.Data.SqlDbType.VarChar, 18);
                // The times are sent as strings in the YearMonthDayHoursMinute format of DateUtil,
                // as DLEmployeeTimeClock sends its working times.
                sqlcmd.AddParameter("@HolidayStartTime", DateUtil.Instance.GetFormatString(valueobject.HolidayStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                sqlcmd.AddParameter("@HolidayEndTime", DateUtil.Instance.GetFormatString(valueobject.HolidayEndTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                // Durations are sent as ints through ToIntFromTimeSpan and read back through
                // ToTimeSpan in FillData, so both conversions must use the same unit for a value
                // to round-trip.
                sqlcmd.AddParameter("@HolidayTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.HolidayTime));
                sqlcmd.AddParameter("@HolidayReason", ConvertUtil.Instance.ToString(valueobject.HolidayReason));
                sqlcmd.AddParameter("@ApplyHolidayStartTime", DateUtil.Instance.GetFormatString(valueobject.ApplyHolidayStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                sqlcmd.AddParameter("@ApplyHolidayEndtime", DateUtil.Instance.GetFormatString(valueobject.ApplyHolidayEndtime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                sqlcmd.AddParameter("@ApplyHolidayTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.ApplyHolidayTime));
                sqlcmd.AddParameter("@ModifyReason", ConvertUtil.Instance.ToString(valueobject.ModifyReason));
                sqlcmd.AddParameter("@ModifyEmployee", ConvertUtil.Instance.ToString(valueobject.ModifyEmployee));
                sqlcmd.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));

                // The command is kept on the object, so after ExecProc any code holding the object
                // can reach the command and the @SerialNo output it carries.
                valueobject.CommandParameter = sqlcmd;

                return sqlcmd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// UPDATE SP
        /// </summary>
        /// <param name="valueobject">EmployeeTimeBreak</param>
        /// <returns></returns>
        public CommandParameter sp_EmployeeTimeBreak_Update(EmployeeTimeBreak valueobject)
        {
            try
            {
                // Same fields as the insert, but SerialNo and BillSerialNo are plain inputs taken
                // from the object, with no link to another command and no output parameter.
                CommandParameter sqlcmd = new CommandParameter("sp_PB_EmployeeTimeBreak_Update");

                sqlcmd.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                sqlcmd.AddParameter("@BillSerialNo", ConvertUtil.Instance.ToString(valueobject.BillSerialNo));
                sqlcmd.AddParameter("@SerialNo", ConvertUtil.Instance.ToString(valueobject.SerialNo));
                sqlcmd.AddParameter("@HolidayStartTime", DateUtil.Instance.GetFormatString(valueobject.HolidayStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                sqlcmd.AddParameter("@HolidayEndTime", DateUtil.Instance.GetFormatString(valueobject.HolidayEndTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                sqlcmd.AddParameter("@HolidayTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.HolidayTime));
                sqlcmd.AddParameter("@HolidayReason", ConvertUtil.Instance.ToString(valueobject.HolidayReason));
                sqlcmd.AddParameter("@ApplyHolidayStartTime", DateUtil.Instance.GetFormatString(valueobject.ApplyHolidayStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                sqlcmd.AddParameter("@ApplyHolidayEndtime", DateUtil.Instance.GetFormatString(valueobject.ApplyHolidayEndtime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                sqlcmd.AddParameter("@ApplyHolidayTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.ApplyHolidayTime));
                sqlcmd.AddParameter("@ModifyReason", ConvertUtil.Instance.ToString(valueobject.ModifyReason));
                sqlcmd.AddParameter("@ModifyEmployee", ConvertUtil.Instance.ToString(valueobject.ModifyEmployee));
                sqlcmd.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));

                valueobject.CommandParameter = sqlcmd;

                return sqlcmd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DELETE SP
        /// </summary>
        /// <param name="valueobject">EmployeeTimeBreak</param>
        /// <returns></returns>
        public CommandParameter sp_EmployeeTimeBreak_Delete(EmployeeTimeBreak valueobject)
        {
            try
            {
                // Only the three key values are sent. Unlike the insert and update builders, this
                // one does not store the command on the object.
                CommandParameter sqlcmd = new CommandParameter("sp_PB_EmployeeTimeBreak_Delete");

                sqlcmd.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                sqlcmd.AddParameter("@BillSerialNo", ConvertUtil.Instance.ToString(valueobject.BillSerialNo));
                sqlcmd.AddParameter("@SerialNo", ConvertUtil.Instance.ToString(valueobject.SerialNo));

                return sqlcmd;
            }
            catch
            {
                throw;
            }
        }
        #endregion


        #region GetData()
        /// <summary>
        /// 키 값으로 datarow를 가져옴
        /// </summary>
        /// <returns></returns>
        public List<EmployeeTimeBreak> GetData(string starthdate, string endhdate, string billSerialNo, string serialNo)
        {
            try
            {
                // The list holds the single search command from GetParam and is passed to GetProc
                // by ref.
                List<CommandParameter> paramcomlist = new List<CommandParameter>();
                paramcomlist.AddRange(this.GetParam(starthdate, endhdate, billSerialNo, serialNo));
                System.Data.DataSet dataset = this.GetProc(ref paramcomlist);
                // Only the first table of the returned DataSet is mapped; an empty table gives an
                // empty list.
                return FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// GetData()메소드를 실행하기 위한 CommandParameter를 리턴한다
        /// </summary>
        /// <returns></returns>
        public List<CommandParameter> GetParam(string starthdate, string endhdate, string billSerialNo, string serialNo)
        {
            try
            {
                // The employee code is passed as an empty string, so GetData offers no employee
                // filter. The dates and serial numbers go through unchanged.
                List<CommandParameter> cmdparam = new List<CommandParameter> { this.sp_EmployeeTimeBreak_Search(starthdate, endhdate, billSerialNo, serialNo, "") };

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }
        #endregion


        #region Save()
        /// <summary>
        /// valueobject를 참조로해서 CommandParameter에 Insert, Update, Delete
        /// 파라메터 설정 및 프로시저를 실행한다.
        /// </summary>
        /// <param name="valuecmdparam">CommandParameter</param>
        /// <param name="valueobjectlist">EmployeeTimeBreak list</param>
        public List<EmployeeTimeBreak> SaveData(CommandParameter valuecmdparam, List<EmployeeTimeBreak> valueobjectlist)
        {
            try
            {
                // One command is built per object, in list order, before anything runs.
                List<CommandParameter> paramcomlist = new List<CommandParameter>();

                foreach (EmployeeTimeBreak valueobject in valueobjectlist)
                {
                    paramcomlist.Add(this.SaveParam(valuecmdparam, valueobject));
                }
                // All commands go to a single ExecProc call. Any failure there is rethrown, and
                // the list is then not returned.
                this.ExecProc(ref paramcomlist);


                // The same list instance is returned, and RowState values are not changed here.
                // Inserted and updated objects still hold their commands in CommandParameter.
                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// valueobject를 참조로해서 CommandParameter에 Insert, Update, Delete
        /// 파라메터를 설정한 CommandParameter를 Return한다.
        /// </summary>
        /// <param name="valuecmdParam">CommandParameter</param>
        /// <param name="valueobject">EmployeeTimeBreak</param>
        public CommandParameter SaveParam(CommandParameter valuecmdParam, EmployeeTimeBreak valueobject)
        {
            try
            {
                // Starts as an empty CommandParameter. An object whose RowState matches no case
                // below, such as Unchanged, therefore yields this blank command rather than null,
                // and SaveData still adds it to the list it executes.
                Retail.DataAccess.CommandParameter sqlcmd = new CommandParameter();

                // For example, Inserted maps to sp_EmployeeTimeBreak_Insert, the only builder that
                // uses valuecmdParam; Modified and Deleted ignore it.
                switch (valueobject.RowState)
                {
                    case Retail.Object.E_RowState.Inserted:
                        sqlcmd = sp_EmployeeTimeBreak_Insert(valuecmdParam, valueobject);
                        break;
                    case Retail.Object.E_RowState.Modified:
                        sqlcmd = sp_EmployeeTimeBreak_Update(valueobject);
                        break;
                    case Retail.Object.E_RowState.Deleted:
                        sqlcmd = sp_EmployeeTimeBreak_Delete(valueobject);
                        break;
                }

                return sqlcmd;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// valueobject list를 참조로해서 CommandParameter에 Insert, Update, Delete
        /// 파라메터를 설정한 CommandParameter list를 Return한다.
        /// </summary>
        /// <param name="valuecmdparam">CommandParameter</param>
        /// <param name="valueobjectlist">EmployeeTimeBreak list</param>
        public List<CommandParameter> SaveParam(CommandParameter valuecmdparam, List<EmployeeTimeBreak> valueobjectlist)
        {
            try
            {
                // Same per-object dispatch as SaveData, but the commands are returned without
                // being executed.
                List<CommandParameter> paramcomlist = new List<CommandParameter>();

                foreach (EmployeeTimeBreak valueobject in valueobjectlist)
                {
                    paramcomlist.Add(this.SaveParam(valuecmdparam, valueobject));
                }

                return paramcomlist;
            }
            catch
            {
                throw;
            }
        }
        #endregion


        #region FillData()
        /// <summary>
        /// rows가 있는 datatable을 VO list와  mapping하여 Fill
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <returns></returns>
        public List<EmployeeTimeBreak> FillData(DataTable dt)
        {
            try
            {
                List<EmployeeTimeBreak> objectList = new List<EmployeeTimeBreak>();
                // Rows are mapped in table order, each through the DataRow overload.
                foreach (DataRow dr in dt.Rows)
                {
                    objectList.Add(FillData(dr));
                }
                return objectList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 1개의 record를 VO와  mapping하여 Fill
        /// </summary>
        /// <param name="dr">datarow</param>
        /// <returns></returns>
        public EmployeeTimeBreak FillData(DataRow dr)
        {
            // HolidayReasonName is read from the ReasonName column. It and ModifyEmployeeName are
            // only read here; no builder sends either of them back.
            try
            {
                // Maps one break row. Missing columns or failed conversions throw, except for
                // HolidayTime and ApplyHolidayTime, which read as zero when absent.
                EmployeeTimeBreak employeetimebreak = new EmployeeTimeBreak()
                {
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    BillSerialNo = ConvertUtil.Instance.ToString(dr["BillSerialNo"]),
                    SerialNo = ConvertUtil.Instance.ToString(dr["SerialNo"]),
                    HolidayStartTime = ConvertUtil.Instance.ToDateTime(dr["HolidayStartTime"]),
                    HolidayEndTime = ConvertUtil.Instance.ToDateTime(dr["HolidayEndTime"]),
                    HolidayReason = ConvertUtil.Instance.ToString(dr["HolidayReason"]),
                    ApplyHolidayStartTime = ConvertUtil.Instance.ToDateTime(dr["ApplyHolidayStartTime"]),
                    ApplyHolidayEndtime = ConvertUtil.Instance.ToDateTime(dr["ApplyHolidayEndtime"]),
                    HolidayTime = ConvertUtil.Instance.ToTimeSpan(ConvertUtil.Instance.DataRowFieldValue(dr, "HolidayTime")),
                    ApplyHolidayTime = ConvertUtil.Instance.ToTimeSpan(ConvertUtil.Instance.DataRowFieldValue(dr, "ApplyHolidayTime")),
                    ModifyReason = ConvertUtil.Instance.ToString(dr["ModifyReason"]),
                    ModifyEmployee = ConvertUtil.Instance.ToString(dr["ModifyEmployee"]),
                    ModifyEmployeeName = ConvertUtil.Instance.ToString(dr["ModifyEmployeeName"]),
                    HolidayReasonName = ConvertUtil.Instance.ToString(dr["ReasonName"]),
                    Memo = ConvertUtil.Instance.ToString(dr["Memo"])
                };

                // New objects start as Unchanged, so SaveParam builds a real command for them only
                // after the caller sets RowState to Inserted, Modified or Deleted.
                employeetimebreak.RowState = Retail.Object.E_RowState.Unchanged;

                return employeetimebreak;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
