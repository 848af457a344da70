/*
 * Builds the commands that read and save customer point records and maps result rows into POINT
 * objects. Reads go through GetData, which builds an sp_PB_POINT_Get command, runs it with the
 * inherited GetProc and maps the first table. Saves run either in one step through SaveData, or in
 * two steps: a caller executes the commands from GetSaveParam and then calls SetSaveParam. In both
 * cases sp_POINT_InsertUpdate attaches its command to the POINT it was built from, so a new
 * record's LINK_ID can be read back from that command's @LINK_ID after execution.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLPOINT : CDataLayerBase
    {
        public DLPOINT()
            : base()
        {

        }
        /// <summary>
        /// Lets the parameterless constructor pick a default access layer first, then replaces it
        /// with iaccesslayer.
        /// </summary>
        public DLPOINT(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CommandParameter sp_POINT_Get(string customerCode, string billsection, string fdate, string edate)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_POINT_Get");

                param.AddParameter("@Customer_CODE", customerCode);
                param.AddParameter("@BillSection", billsection);
                param.AddParameter("@FDate", fdate);
                param.AddParameter("@EDate", edate);

                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CommandParameter sp_POINT_InsertUpdate(POINT pOINT)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_POINT_InsertUpdate");

                param.AddParameter("@Customer_CODE", pOINT.Customer_CODE);
                param.AddParameter("@BillSection", pOINT.BillSection);
                param.AddParameter("@CreateCHK", pOINT.CreateCHK);
                // When there is no LINK_ID yet, @LINK_ID is sent as a six-character VarChar output
                // parameter so the procedure can return the identifier. An existing LINK_ID is
                // sent as a plain input value.
                if (string.IsNullOrEmpty(pOINT.LINK_ID))
                {
                    param.AddParameter("@LINK_ID", pOINT.LINK_ID, ParameterDirection.Output, SqlDbType.VarChar, 6);
                }
                else
                {
                    param.AddParameter("@LINK_ID", pOINT.LINK_ID);
                }
                param.AddParameter("@HDATE", pOINT.HDATE);
                param.AddParameter("@UpPoint", pOINT.UpPoint);
                param.AddParameter("@DownPoint", pOINT.DownPoint);
                param.AddParameter("@Note", pOINT.Note);
                // The registering employee is always the logged-in employee, never a value taken
                // from pOINT.
                param.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);

                // Keeping the command on the object is what lets SaveData and SetSaveParam read
                // @LINK_ID back after execution.
                pOINT.CommandParameter = param;

                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public object FillData(DataRow dr)
        {
            try
            {
                // A null row yields null rather than an exception.
                if (dr == null) return null;
                // Reg_Employee is filled from the EmployeeName column, so it holds a name rather
                // than the employee code written on save. FormatHDATE is converted to a date and
                // formatted with ToShortDateString, which follows the current culture.
                POINT vo = new POINT
                {
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    CreateCHK = ConvertUtil.Instance.ToString(dr["CreateCHK"]),
                    LINK_ID = ConvertUtil.Instance.ToString(dr["LINK_ID"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    UpPoint = ConvertUtil.Instance.ToString(dr["UpPoint"]),
                    DownPoint = ConvertUtil.Instance.ToString(dr["DownPoint"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["EmployeeName"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),

                    CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName"),
                    UserGroup = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroup"),
                    Phone = ConvertUtil.Instance.DataRowFieldValue(dr, "Phone"),
                    Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address"),
                    UserGroupName = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroupName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"),
                    FormatHDATE = DateUtil.Instance.ToDateTime(dr["FormatHDATE"]).ToShortDateString(),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName")
                };
                // Loaded records start as UNCHANGED, so the save methods skip them unless their
                // state is changed.
                vo.RowState = E_RowState.UNCHANGED;
                return vo;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a List&lt;POINT&gt; typed as object. The cast on each row holds because the
        /// DataRow overload returns a POINT for every non-null row.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<POINT> pointList = new List<POINT>();
                foreach (DataRow dr in dt.Rows)
                {
                    pointList.Add((POINT)FillData(dr));
                }
                return pointList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only sp_PB_POINT_Get commands are accepted, which includes those built by
                // Param_Select.
                if (commandparameter.CommandText == "sp_PB_POINT_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new UTongException("Procedure Name different");
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public object GetData(string customerCode, string billSection, string fdate, string edate)
        {
            try
            {
                List<CommandParameter> paramAList = new List<CommandParameter>();
                paramAList.Add(sp_POINT_Get(customerCode, billSection, fdate, edate));
                DataSet sourceDS = GetProc(ref paramAList);
                return FillData(sourceDS.Tables[0]);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                // obj must be a List<POINT>, otherwise the cast throws. All commands run together
                // in one ExecProc call before any state changes. Then each INSERTED point takes
                // its @LINK_ID from its stored command, and only after that are all points reset
                // to UNCHANGED; resetting first would make the INSERTED check skip every point.
                List<POINT> pointList = (List<POINT>)obj;
                List<CommandParameter> paramAList = new List<CommandParameter>();

                foreach (POINT vo in pointList)
                {
                    CommandParameter cmdParam ;
                    E_RowState rstate = vo.RowState;
                    if (rstate == E_RowState.INSERTED
                        || rstate == E_RowState.EDIT_UPDATED)
                    {
                        cmdParam = sp_POINT_InsertUpdate(vo);
                        paramAList.Add(cmdParam);
                    }
                }
                // The call happens even when the command list is empty, for example when every
                // point is UNCHANGED.
                ExecProc(ref paramAList);

                //state 변경
                pointList.ForEach(p => { if (p.RowState == E_RowState.INSERTED) p.LINK_ID = ((CommandParameter)p.CommandParameter).GetParameterValue("@LINK_ID"); });
                pointList.ForEach(pOINT => pOINT.RowState = E_RowState.UNCHANGED);

                return pointList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Selects records the same way as SaveData but executes nothing; the caller must run the
        /// returned commands before calling SetSaveParam.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<POINT> pointList = (List<POINT>)objlist;
                List<CommandParameter> paramAList = new List<CommandParameter>();
                foreach (POINT vo in pointList)
                {
                    E_RowState rstate = vo.RowState;
                    if (rstate == E_RowState.INSERTED
                        || rstate == E_RowState.EDIT_UPDATED)
                    {
                        paramAList.Add(sp_POINT_InsertUpdate(vo));
                    }
                }

                return paramAList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void SetSaveParam(object objlist)
        {
            try
            {
                List<POINT> pointList = (List<POINT>)objlist;
                // Reads @LINK_ID from each INSERTED point's stored command, so GetSaveParam must
                // have attached the commands and the caller must have executed them. An INSERTED
                // point with no stored command throws here.
                pointList.ForEach(p => { if (p.RowState == E_RowState.INSERTED) p.LINK_ID = ((CommandParameter)p.CommandParameter).GetParameterValue("@LINK_ID"); });
                pointList.ForEach(p => p.RowState = E_RowState.UNCHANGED);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string customerCode, string fdate, string edate)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_POINT_Get");
                param.AddParameter("@Customer_CODE", customerCode);
                param.AddParameter("@FDate", fdate);
                param.AddParameter("@EDate", edate);
                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public object GetData(string customerCode, string fdate, string edate)
        {
            try
            {
                // The separate DLPOINT instance is used only for FillData, which does not touch
                // its access layer; the query itself runs through this instance's AccessLayer.
                DLPOINT dlpoint = new DLPOINT();
                List<CommandParameter> paramAList = new List<CommandParameter>();
                paramAList.Add(Param_Select(customerCode, fdate, edate));
                DataSet sourceDS = GetProc(ref paramAList);

                return (List<POINT>)dlpoint.FillData(sourceDS.Tables[0]);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
