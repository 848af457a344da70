/*
 * Stores pause periods of a subscription line (POSD_SUB_Pause) and works out pause state on loaded
 * POSD rows. Param_Insert and sp_PB_POASD_SUB_UPDATE build commands that widen dates to whole
 * days, from 00:00:00 on the start day to 23:59:59 on the end day. SaveData runs inserts only and
 * reads back the generated pause code. FillData maps rows to pauses and marks those that cover the
 * moment of loading, and Merge attaches pauses to each POSD by a six-field key and works out the
 * days remaining.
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
    /// Data layer for POSD_SUB_Pause; it does not implement IDataLayer and has no GetData.
    /// </summary>
    public class DLPOSD_SUB_Pause : CDataLayerBase
    {
        #region [Construct]
        public DLPOSD_SUB_Pause()
        {
        }

        public DLPOSD_SUB_Pause(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion


        #region [Pause Parameters]
        /// <summary>
        /// Ties the pause to its line through Store_CODE, POS_CODE, HDATE, BillType, HNO and SNO,
        /// the same key that Merge matches on.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                POSD_SUB_Pause sub = (POSD_SUB_Pause)obj;

                CommandParameter param = new CommandParameter("sp_PB_POSD_SUB_Pause_Insert");

                // InputOutput VarChar(32), so the procedure can return the generated code;
                // SaveData reads it back using CmdParamID.
                param.AddParameter("@Pause_Code", sub.Pause_Code,
                                    System.Data.ParameterDirection.InputOutput,
                                    System.Data.SqlDbType.VarChar,
                                    32);
                // Start is cut to midnight and end is pushed to 23:59:59, so a pause from the 3rd
                // to the 5th is sent as the 3rd 00:00:00 to the 5th 23:59:59, covering three full
                // days.
                param.AddParameter("@Pause_StartDate", new DateTime(sub.Pause_StartDate.Year, sub.Pause_StartDate.Month, sub.Pause_StartDate.Day, 0, 0, 0));
                param.AddParameter("@Pause_EndDate", new DateTime(sub.Pause_EndDate.Year, sub.Pause_EndDate.Month, sub.Pause_EndDate.Day, 23, 59, 59));

                param.AddParameter("@Store_CODE", sub.Store_CODE);
                param.AddParameter("@POS_CODE", sub.POS_CODE);
                param.AddParameter("@HDATE", sub.HDATE);
                param.AddParameter("@BillType", sub.BillType);
                param.AddParameter("@HNO", sub.HNO);
                param.AddParameter("@SNO", sub.SNO);

                sub.CommandParameter = param;
                sub.CmdParamID = param.UniqueID;
                return param;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the command but neither runs it nor stores it on pOSD. Key fields pass through
        /// ConvertUtil, with SNO as an int, and pOSD.POSD_SUB must not be null. Dates are widened
        /// to whole days as in Param_Insert.
        /// </summary>
        public CommandParameter sp_PB_POASD_SUB_UPDATE(POSD pOSD)
        {
            try
            {
                CommandParameter param;
                param = new CommandParameter("sp_PB_POSD_SUB_Update");
                param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(pOSD.Store_CODE));
                param.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(pOSD.POS_CODE));
                param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(pOSD.HDATE));
                param.AddParameter("@BillType", ConvertUtil.Instance.ToString(pOSD.BillType));
                param.AddParameter("@HNO", ConvertUtil.Instance.ToString(pOSD.HNO));
                param.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(pOSD.SNO));

                param.AddParameter("@Period_ByDay", pOSD.POSD_SUB.Period_ByDay);
                param.AddParameter("@Maximum_PauseCount", pOSD.POSD_SUB.Maximum_PauseCount);
                param.AddParameter("@Maximum_TotalPauseDays", pOSD.POSD_SUB.Maximum_TotalPauseDays);
                param.AddParameter("@CanBe_Paused", pOSD.POSD_SUB.CanBe_Paused);
                param.AddParameter("@StartDate", new DateTime(pOSD.POSD_SUB.StartDate.Year, pOSD.POSD_SUB.StartDate.Month, pOSD.POSD_SUB.StartDate.Day, 0, 0, 0));
                param.AddParameter("@EndDate", new DateTime(pOSD.POSD_SUB.EndDate.Year, pOSD.POSD_SUB.EndDate.Month, pOSD.POSD_SUB.EndDate.Day, 23, 59, 59));
                param.AddParameter("@UserGroup", pOSD.POSD_SUB.UserGroup);
                param.AddParameter("@PauseCounter", pOSD.POSD_SUB.PauseCounter);
                return param;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region [GetData]

        /// <summary>
        /// Only Inserted adds a command; any other state runs ExecProc with an empty list and just
        /// resets the row state.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                POSD_SUB_Pause sub = (POSD_SUB_Pause)obj;

                List<CommandParameter> cmdList = new List<CommandParameter>();

                switch (sub.RowState)
                {
                    case E_RowState.Inserted:
                        CommandParameter param = Param_Insert(sub);
                        cmdList.Add(param);
                        break;
                }
                ExecProc(ref cmdList);
                
                if (sub.RowState == E_RowState.Inserted)
                { 
                    sub.Pause_Code = GetParameterValue(cmdList, sub.CmdParamID, "@Pause_Code");
                }

                sub.RowState = E_RowState.Original;

                return sub;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// IsCurrentlyPaused is worked out once at load time from DateTime.Now, so it is not
        /// refreshed later. A pause from the 3rd 00:00:00 to the 5th 23:59:59 is flagged only when
        /// loaded within that span.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable dtb = (DataTable)obj;
                List<POSD_SUB_Pause> pauses = new List<POSD_SUB_Pause>();
                foreach (DataRow row in dtb.Rows)
                {
                    POSD_SUB_Pause sub = new POSD_SUB_Pause();
                    sub.Pause_Code = ConvertUtil.Instance.ToString(row["Pause_Code"]);
                    sub.Pause_StartDate = DateUtil.Instance.ToDateTime(row["Pause_StartDate"]);
                    sub.Pause_EndDate = DateUtil.Instance.ToDateTime(row["Pause_EndDate"]);
                    sub.IsCurrentlyPaused = sub.Pause_StartDate <= DateTime.Now &&
                                            sub.Pause_EndDate >= DateTime.Now;

                    sub.Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]);
                    sub.POS_CODE = ConvertUtil.Instance.ToString(row["POS_CODE"]);
                    sub.HDATE = ConvertUtil.Instance.ToString(row["HDATE"]);
                    sub.BillType = ConvertUtil.Instance.ToString(row["BillType"]);
                    sub.HNO = ConvertUtil.Instance.ToString(row["HNO"]);
                    sub.SNO = ConvertUtil.Instance.ToInt32(row["SNO"]);

                    sub.RowState = E_RowState.Original;
                    pauses.Add(sub);
                }
                return pauses;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// For each POSD, collects the pauses whose six key fields all match; a POSD with no
        /// matching pause gets an empty list. Each POSD must have a non-null POSD_SUB.
        /// </summary>
        public void Merge(List<POSD> pOSDList, List<POSD_SUB_Pause> pausesList)
        {
            try
            {
                foreach (POSD p in pOSDList)
                {
                    p.POSD_SUB.PausesList = pausesList.FindAll(p1 => p1.Store_CODE == p.Store_CODE &&
                                                                       p1.POS_CODE == p.POS_CODE &&
                                                                       p1.HDATE == p.HDATE &&
                                                                       p1.BillType == p.BillType &&
                                                                       p1.HNO == p.HNO &&
                                                                       p1.SNO == p.SNO);

                    p.POSD_SUB.IsCurrentlyPaused = p.POSD_SUB.PausesList.Any(pause => pause.IsCurrentlyPaused == true);

                    // Adding one second turns the stored 23:59:59 end into the next midnight, so
                    // whole days count in full. For example, the 1st to the 10th gives 10 days,
                    // and a pause from the 3rd to the 5th gives 3, leaving 7. Nothing keeps the
                    // result above zero, and it does not depend on today's date.
                    int regularDays = (p.POSD_SUB.EndDate.AddSeconds(1) - p.POSD_SUB.StartDate).Days;
                    int pausedDays = p.POSD_SUB.PausesList.Sum(sub => (sub.Pause_EndDate.AddSeconds(1) - sub.Pause_StartDate).Days);
                    regularDays = regularDays - pausedDays;
                    p.POSD_SUB.RemainingDays = regularDays;
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
