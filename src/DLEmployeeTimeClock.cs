// datalayer template 사용 표시
using System.Data;
using Retail.Object;
using Retail.Util;
using Retail.DataAccess;
using System.Collections.Generic;

namespace  Retail.DataLayer
{
    /// <summary>
    /// Builds stored-procedure commands for employee time-clock records and their breaks, runs them
    /// through GetProc and ExecProc inherited from CDataLayerBase, and maps the returned rows to
    /// EmployeeTimeClock objects. Reads go GetData, GetParam, GetProc, FillData, Merge; saves go
    /// SaveData, SaveParam, ExecProc, SetSaveParam. Break commands and break mapping go to a fresh
    /// DLEmployeeTimeBreak each time, and the class has no fields, so nothing carries over between
    /// calls.
    /// </summary>
    public class DLEmployeeTimeClock : CDataLayerBase
    {
        public DLEmployeeTimeClock() : base() { }

        #region sp 파라미터 
        /// <summary>
        /// Only builds the command; nothing runs until it is passed to GetProc or ExecProc. The
        /// three strings go in unconverted.
        /// </summary>
        public CommandParameter sp_EmployeeTimeClock_Get(string hdate, string billSerialNo, string employee)
        {

            // The bare throw in the catch rethrows the original exception with its stack trace
            // intact, so the try block does not change how failures reach the caller; every method
            // in both classes uses the same pattern.
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_EmployeeTimeClock_Get");
                cp.AddParameter("@HDATE", hdate);
                cp.AddParameter("@BillSerialNo", billSerialNo);
                cp.AddParameter("@Employee_CODE", employee);

                return cp;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Passes the store and employee codes unconverted and, like the other sp_ methods, returns
        /// the command without running it.
        /// </summary>
        public CommandParameter sp_Employee_GetList(string storecode, string employee)
        {

            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_Employee_GetList");
                cp.AddParameter("@Store_CODE", storecode);
                cp.AddParameter("@Employee_CODE", employee);

                return cp;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Takes a start and an end HDATE where the Get command takes one; GetParam pairs it with
        /// the break search under the same filters.
        /// </summary>
        public CommandParameter sp_EmployeeTimeClock_Search(string starthdate, string endhdate, string billSerialNo, string employee_CODE)
        {

            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_EmployeeTimeClock_Search");
                cp.AddParameter("@StartHDATE", starthdate);
                cp.AddParameter("@EndHDATE", endhdate);
                cp.AddParameter("@BillSerialNo", billSerialNo);
                cp.AddParameter("@Employee_CODE", employee_CODE);

                return cp;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Maps every stored field of the object onto the insert command: strings through
        /// ConvertUtil.ToString, the four timestamps through DateUtil with one shared format, and
        /// durations through ToIntFromTimeSpan.
        /// </summary>
        public CommandParameter sp_EmployeeTimeClock_Insert(EmployeeTimeClock valueobject)
        {

            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_EmployeeTimeClock_Insert");
                cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                // Output VarChar of size 18: the procedure writes the record's serial number here,
                // and SetSaveParam copies it back into BillSerialNo after ExecProc. The object's
                // current BillSerialNo is passed as the starting value.
                cp.AddParameter("@BillSerialNo", valueobject.BillSerialNo, ParameterDirection.Output, SqlDbType.VarChar, 18);
                cp.AddParameter("@Employee_Code", ConvertUtil.Instance.ToString(valueobject.Employee_CODE));
                cp.AddParameter("@WorkingStartTime", DateUtil.Instance.GetFormatString(valueobject.WorkingStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                cp.AddParameter("@WorkingEndTime", DateUtil.Instance.GetFormatString(valueobject.WorkingEndTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                cp.AddParameter("@ApplyWorkingStartTime", DateUtil.Instance.GetFormatString(valueobject.ApplyWorkingStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                cp.AddParameter("@ApplyWorkingEndTime", DateUtil.Instance.GetFormatString(valueobject.ApplyWorkingEndTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                // Durations reach the procedure as integers, and FillData(DataRow) turns the
                // stored columns back with ToTimeSpan, so the two ConvertUtil helpers must use the
                // same unit for a value to round-trip.
                cp.AddParameter("@TotalWorkingTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.TotalWorkingTime));
                cp.AddParameter("@StandardWorkingTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.StandardWorkingTime));
                cp.AddParameter("@DayOverTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.DayOverTime));
                cp.AddParameter("@WeekOverTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.WeekOverTime));
                cp.AddParameter("@TotalDoubleTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.TotalDoubleTime));
                cp.AddParameter("@TotalHolidayTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.TotalHolidayTime));
                cp.AddParameter("@WorkClose", ConvertUtil.Instance.ToString(valueobject.WorkClose));
                cp.AddParameter("@ModifyReason", ConvertUtil.Instance.ToString(valueobject.ModifyReason));
                cp.AddParameter("@ModifyEmployee", ConvertUtil.Instance.ToString(valueobject.ModifyEmployee));
                // Keeping the command on the object lets SetSaveParam find the output value after
                // ExecProc, and SaveParam passes this same cp to the insert of each new break
                // under this record.
                valueobject.CommandParameter = cp;

                return cp;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Sends the same sixteen parameter names in the same order as the insert, so the two
        /// procedures must accept one parameter set.
        /// </summary>
        public CommandParameter sp_EmployeeTimeClock_Update(EmployeeTimeClock valueobject)
        {

            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_EmployeeTimeClock_Update");
                cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                // Here BillSerialNo is a plain input that, together with HDATE, identifies the
                // existing record; the insert receives it as an output instead.
                cp.AddParameter("@BillSerialNo", ConvertUtil.Instance.ToString(valueobject.BillSerialNo));
                cp.AddParameter("@Employee_Code", ConvertUtil.Instance.ToString(valueobject.Employee_CODE));
                cp.AddParameter("@WorkingStartTime", DateUtil.Instance.GetFormatString(valueobject.WorkingStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                cp.AddParameter("@WorkingEndTime", DateUtil.Instance.GetFormatString(valueobject.WorkingEndTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                cp.AddParameter("@ApplyWorkingStartTime", DateUtil.Instance.GetFormatString(valueobject.ApplyWorkingStartTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                cp.AddParameter("@ApplyWorkingEndTime", DateUtil.Instance.GetFormatString(valueobject.ApplyWorkingEndTime, DateUtil.DateTimeFormat.YearMonthDayHoursMinute));
                cp.AddParameter("@TotalWorkingTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.TotalWorkingTime));
                cp.AddParameter("@StandardWorkingTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.StandardWorkingTime));
                cp.AddParameter("@DayOverTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.DayOverTime));
                cp.AddParameter("@WeekOverTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.WeekOverTime));
                cp.AddParameter("@TotalDoubleTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.TotalDoubleTime));
                cp.AddParameter("@TotalHolidayTime", ConvertUtil.Instance.ToIntFromTimeSpan(valueobject.TotalHolidayTime));
                cp.AddParameter("@WorkClose", ConvertUtil.Instance.ToString(valueobject.WorkClose));
                cp.AddParameter("@ModifyReason", ConvertUtil.Instance.ToString(valueobject.ModifyReason));
                cp.AddParameter("@ModifyEmployee", ConvertUtil.Instance.ToString(valueobject.ModifyEmployee));
                // SetSaveParam checks only that CommandParameter is non-null, so it reads
                // @BillSerialNo back from this update command too.
                valueobject.CommandParameter = cp;

                return cp;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Identifies the record by HDATE and BillSerialNo alone. Unlike insert and update, it
        /// leaves valueobject.CommandParameter as it was.
        /// </summary>
        public CommandParameter sp_EmployeeTimeClock_Delete(EmployeeTimeClock valueobject)
        {

            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_EmployeeTimeClock_Delete");
                cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cp.AddParameter("@BillSerialNo", ConvertUtil.Instance.ToString(valueobject.BillSerialNo));

                return cp;
            }
            catch
            {
                throw;
            }

        }
        #endregion
        /// <summary>
        /// Runs the clock search and the break search in a single GetProc call, then returns the
        /// clocks with their matching breaks attached.
        /// </summary>
        public List<EmployeeTimeClock> GetData(string starthdate, string endhdate, string billSerialNo, string employee_CODE)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.AddRange(GetParam(starthdate, endhdate, billSerialNo, employee_CODE));
                DataSet ds = GetProc(ref paramList);
                return FillData(ds);

            }
            catch { throw; }
        }

        /// <summary>
        /// 기본 조회 파라미터
        /// </summary>
        public List<CommandParameter> GetParam(string starthdate, string endhdate, string billSerialNo, string employee_CODE)
        {
            try
            {
                // FillData(DataSet) expects clock rows in Tables[0] and break rows in Tables[1],
                // which is the order of the two commands here. The break search gets the same
                // filters plus an empty string as its fourth argument.
                return new List<CommandParameter>()
                {
                    sp_EmployeeTimeClock_Search(starthdate,endhdate,billSerialNo,employee_CODE),
                    new DLEmployeeTimeBreak().sp_EmployeeTimeBreak_Search(starthdate,endhdate,billSerialNo,"",employee_CODE)
                };
            }
            catch { throw; }
        }


        /// <summary>
        /// 저장
        /// </summary>
        public List<EmployeeTimeClock> SaveData(List<EmployeeTimeClock> valueobjectList)
        {
            // All commands are built first and run in one ExecProc call. Only after it returns
            // does SetSaveParam copy output serial numbers and reset row states, so if ExecProc
            // throws, every object keeps its pending RowState. The same list instance is returned.
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.AddRange(SaveParam(valueobjectList));
                ExecProc(ref paramList);
                SetSaveParam(valueobjectList);
                return valueobjectList;

            }
            catch { throw; }
        }

        /// <summary>
        /// 저장 파라미터
        /// </summary>
        public List<CommandParameter> SaveParam(List<EmployeeTimeClock> valueobjectList)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();

                // Each record's own command goes into the list ahead of its break commands, so the
                // list interleaves parent and children record by record.
                foreach (EmployeeTimeClock valueobject in valueobjectList)
                {
                    // An Unchanged parent leaves cp empty, so its new breaks keep their own BillSerialNo.
                    CommandParameter cp = new CommandParameter();
                    // Unchanged or any other state falls to default and adds no command, but the
                    // record's breaks are still walked below. Example: an Unchanged record with
                    // one Insert break and one Update break adds exactly two commands, both for
                    // breaks.
                    switch (valueobject.RowState)
                    {
                        case E_RowState.Insert:
                            cp = sp_EmployeeTimeClock_Insert(valueobject);
                            paramList.Add(cp);

                            break;
                        case E_RowState.Update:
                            cp = sp_EmployeeTimeClock_Update(valueobject);
                            paramList.Add(cp);
                            break;
                        case E_RowState.Delete:
                            cp = sp_EmployeeTimeClock_Delete(valueobject);
                            paramList.Add(cp);
                            break;
                        default:
                            break;
                    }

                    // Runs for every record whatever its state, so EmployeeTimeBreakList must not
                    // be null; objects from FillData(DataSet) get a list from Merge.
                    foreach (EmployeeTimeBreak valueobjectBreak in valueobject.EmployeeTimeBreakList)
                    {
                        switch (valueobjectBreak.RowState)
                        {
                            case E_RowState.Insert:
                                // A new break receives the parent's cp, whichever command was
                                // chosen for that record in the switch above.
                                paramList.Add(new DLEmployeeTimeBreak().sp_EmployeeTimeBreak_Insert(cp, valueobjectBreak));

                                break;
                            case E_RowState.Update:
                                paramList.Add(new DLEmployeeTimeBreak().sp_EmployeeTimeBreak_Update(valueobjectBreak));
                                break;
                            case E_RowState.Delete:
                                paramList.Add(new DLEmployeeTimeBreak().sp_EmployeeTimeBreak_Delete(valueobjectBreak));
                                break;
                            default:
                                break;
                        }
                    }
                }
                return paramList;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Runs after ExecProc to copy procedure output back into the objects and mark every record
        /// and break Unchanged. A second SaveData on the same list then builds no commands until
        /// something is edited again.
        /// </summary>
        public void SetSaveParam(List<EmployeeTimeClock> valueobjectlist)
        {
            try
            {
                foreach (EmployeeTimeClock valueobject in valueobjectlist)
                {
                    // Records with no stored command keep their BillSerialNo; an inserted record
                    // takes the serial the procedure wrote into the output parameter.
                    if (valueobject.CommandParameter != null)
                    {
                        valueobject.BillSerialNo = ((CommandParameter)valueobject.CommandParameter).GetParameterValue("@BillSerialNo");
                    }


                    valueobject.EmployeeTimeBreakList.ForEach(delegate (EmployeeTimeBreak i)
                    {
                        // Deleted breaks are skipped, so their identifiers are not overwritten;
                        // the rest take @BillSerialNo and @SerialNo from the command stored on the
                        // break.
                        if (i.CommandParameter != null && i.RowState != E_RowState.Delete)
                        {
                            i.BillSerialNo = ((CommandParameter)i.CommandParameter).GetParameterValue("@BillSerialNo");
                            i.SerialNo = ((CommandParameter)i.CommandParameter).GetParameterValue("@SerialNo");
                        }

                        // Every break, deleted ones included, ends Unchanged; none is removed from
                        // the list.
                        i.RowState = E_RowState.Unchanged;

                    });


                    valueobject.RowState = E_RowState.Unchanged;
                }

            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// DataSet 객체로 조회된 데이터를 ValueObject List로 변환
        /// </summary>
        public List<EmployeeTimeClock> FillData(DataSet ds)
        {
            // Expects at least two tables, clock rows in Tables[0] and break rows in Tables[1]; a
            // set with only one table makes Tables[1] throw IndexOutOfRangeException before any
            // clock row is read.
            try
            {
                List<EmployeeTimeClock> valueobjectList = new List<EmployeeTimeClock>();

                List<EmployeeTimeBreak> valueobjectListBreak = new List<EmployeeTimeBreak>();

                // Break rows are mapped first and held until Merge hands each clock its matching
                // subset.
                valueobjectListBreak = new DLEmployeeTimeBreak().FillData(ds.Tables[1]);


                foreach (DataRow drmain in ds.Tables[0].Rows)
                {
                    valueobjectList.Add(FillData(drmain));
                }
                Merge(valueobjectList, valueobjectListBreak);
                return valueobjectList;
            }
            catch { throw; }
        }

        /// <summary>
        /// DataTable 데이터를 ValueObjectList 로 변환
        /// </summary>
        public List<EmployeeTimeClock> FillData(DataTable dt)
        {
            // Maps clock rows only; Merge is not called, so no breaks are attached.
            try
            {
                List<EmployeeTimeClock> valueObjectList = new List<EmployeeTimeClock>();

                foreach (DataRow drmain in dt.Rows)
                {
                    valueObjectList.Add(FillData(drmain));
                }
                return valueObjectList;
            }
            catch { throw; }
        }

        /// <summary>
        /// DataRow 데이터를 ValueObject 로 변환
        /// </summary>
        public EmployeeTimeClock FillData(DataRow dr)
        {
            // FORMATHDATE goes through ToDateTime and then ToShortDateString, so its text follows
            // the current thread culture, while HDATE keeps the column text. Every column named
            // below must exist in the row, or the DataRow indexer throws ArgumentException.
            try
            {
                // StandardWorkingTime, TotalWorkingTime and TotalHolidayTime are read here as well,
                // so objects loaded by this method carry the stored values for them.
                EmployeeTimeClock valueobject = new EmployeeTimeClock()
                {
                     
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    FORMATHDATE = ConvertUtil.Instance.ToDateTime(dr["FORMATHDATE"]).ToShortDateString(),
                    BillSerialNo = ConvertUtil.Instance.ToString(dr["BillSerialNo"]),
                    Employee_CODE = ConvertUtil.Instance.ToString(dr["Employee_CODE"]),
                    Employee_Name = ConvertUtil.Instance.ToString(dr["Employee_Name"]),
                    WorkingStartTime = ConvertUtil.Instance.ToDateTime(dr["WorkingStartTime"]),
                    WorkingEndTime = ConvertUtil.Instance.ToDateTime(dr["WorkingEndTime"]),
                    ApplyWorkingStartTime = ConvertUtil.Instance.ToDateTime(dr["ApplyWorkingStartTime"]),
                    ApplyWorkingEndTime = ConvertUtil.Instance.ToDateTime(dr["ApplyWorkingEndTime"]),
                    DayOverTime = ConvertUtil.Instance.ToTimeSpan(dr["DayOverTime"]),
                    WeekOverTime = ConvertUtil.Instance.ToTimeSpan(dr["WeekOverTime"]),
                    TotalDoubleTime = ConvertUtil.Instance.ToTimeSpan(dr["TotalDoubleTime"]),
                    TotalWorkingTime = ConvertUtil.Instance.ToTimeSpan(dr["TotalWorkingTime"]),
                    StandardWorkingTime = ConvertUtil.Instance.ToTimeSpan(dr["StandardWorkingTime"]),
                    TotalHolidayTime = ConvertUtil.Instance.ToTimeSpan(dr["TotalHolidayTime"]),
                    
                    WorkClose = ConvertUtil.Instance.ToString(dr["WorkClose"]),
                    ModifyReason = ConvertUtil.Instance.ToString(dr["ModifyReason"]),
                    ModifyEmployee = ConvertUtil.Instance.ToString(dr["ModifyEmployee"]),
                    MODIFYEMPLOYEENAME = ConvertUtil.Instance.ToString(dr["ModifyEmployeeName"]),
                    StoreName = ConvertUtil.Instance.ToString(dr["StoreName"]),
                };
                // Freshly loaded records start Unchanged, so SaveParam emits no command for them
                // until the caller changes RowState.
                valueobject.RowState = E_RowState.Unchanged;
                return valueobject;
            }
            catch { throw; }
        }

        /// <summary>
        /// Replaces each clock's EmployeeTimeBreakList with a new list from FindAll holding the
        /// breaks whose HDATE and BillSerialNo both equal the clock's. Example: clocks (D1, 100)
        /// and (D1, 101) with breaks (D1, 100), (D1, 100), (D2, 100) get two breaks and an empty
        /// list; the D2 break goes to no clock. An unmatched clock gets an empty list, never null,
        /// and each clock scans the whole break list.
        /// </summary>
        public void Merge(List<EmployeeTimeClock> employeeTimeClockList, List<EmployeeTimeBreak> employeeTimeBreakList)
        {
            try
            {
                 
                employeeTimeClockList.ForEach(delegate (EmployeeTimeClock employeeTimeClock)
                {
                    employeeTimeClock.EmployeeTimeBreakList = employeeTimeBreakList.FindAll(e => e.HDATE == employeeTimeClock.HDATE && e.BillSerialNo == employeeTimeClock.BillSerialNo);
                });

            }
            catch { throw; }
        }
    }
}
