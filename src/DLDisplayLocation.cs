/*
 * Builds stored-procedure commands for display-location records, runs them through the base
 * class's GetProc and ExecProc, and turns result rows back into DisplayLocation objects. Reads go
 * through sp_DisplayLocation_GetList and the FillData overloads, which map each row to an object
 * marked Saved. Writes are chosen by RowState: SaveData and the GetSaveParam overloads turn
 * Inserted objects into insert commands and Modified objects into update commands, and skip the
 * rest. Each write command is also stored on its object. SetSaveParam must run after the commands
 * execute, so that inserted objects pick up the code returned by the procedure before they become
 * Saved.
 */
using System.Collections.Generic;
using Retail.Util;
using Retail.DataAccess;
using System.Data;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>
    /// Derives from CDataLayerBase for GetProc and ExecProc and has no fields of its own, so every
    /// method works only on its arguments and on the objects passed in.
    /// </summary>
    public class DLDisplayLocation : CDataLayerBase
    {
        /// <summary>
        /// 진열위치를 조회합니다.
        /// </summary>
        /// <param name="storecode">매장코드.</param>
        /// <param name="warehouse">창고코드.</param>
        /// <param name="displaylcoation">진열코드.</param>
        /// <param name="itemcode">상품코드.</param>
        /// <returns></returns>
        public CommandParameter sp_DisplayLocation_Get(string storecode, string warehouse,
          string displaylcoation, string itemcode)
        {
            // The bare throw rethrows with the original stack trace. The same pattern wraps every
            // method in this class, so errors from building parameters or from database calls
            // reach the caller unchanged.
            try
            {
                // Only builds the command and does not execute it; the caller passes it on to be
                // run. The four filter values go through as given, and this method does no
                // checking of them.
                CommandParameter cp = new CommandParameter("sp_PB_DisplayLocation_Get");
                cp.AddParameter("@Store_CODE", storecode);
                cp.AddParameter("@Warehouse_CODE", warehouse);
                cp.AddParameter("@DisplayLocationCode", displaylcoation);
                cp.AddParameter("@Item_CODE", itemcode);

                return cp;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 진열위치 목록을 조회합니다.
        /// </summary>
        /// <param name="storecode">매장코드.</param>
        /// <param name="warehouse">창고코드.</param>
        /// <param name="displaylcoation">진열코드.</param>
        /// <param name="itemcode">상품코드.</param>
        /// <returns></returns>
        public CommandParameter sp_DisplayLocation_GetList(string storecode, string warehouse,
          string displaylcoation, string itemcode)
        {
            try
            {
                // Takes the same four parameters as sp_DisplayLocation_Get but names a different
                // procedure. GetData uses this list form, and FillData(CommandParameter) maps
                // either form from its first result table.
                CommandParameter cp = new CommandParameter("sp_PB_DisplayLocation_GetList");
                cp.AddParameter("@Store_CODE", storecode);
                cp.AddParameter("@Warehouse_CODE", warehouse);
                cp.AddParameter("@DisplayLocationCode", displaylcoation);
                cp.AddParameter("@Item_CODE", itemcode);

                return cp;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 매장, 창고별 등록.
        /// </summary>
        /// <param name="valueObject">값객채.</param>
        /// <returns></returns>
        public CommandParameter sp_DisplayLocation_Insert(DisplayLocation valueObject)
        {
            try
            {
                CommandParameter cmd = new CommandParameter("sp_PB_DisplayLocation_Insert");
                cmd.AddParameter("@Store_CODE", valueObject.Store_CODE);
                cmd.AddParameter("@Warehouse_CODE", valueObject.Warehouse_CODE);
                // @DisplayLocationCode is InputOutput, typed VarChar with size 4, so the procedure
                // can write the new row's code back into it; SetSaveParam reads that value after
                // execution.
                cmd.AddParameter("@DisplayLocationCode", valueObject.DisplayLocationCode, ParameterDirection.InputOutput, SqlDbType.VarChar, 4);
                cmd.AddParameter("@Location1", valueObject.Location1);
                cmd.AddParameter("@Location2", valueObject.Location2);
                cmd.AddParameter("@Location3", valueObject.Location3);
                cmd.AddParameter("@Location4", valueObject.Location4);
                cmd.AddParameter("@LocationString", valueObject.LocationString);
                cmd.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                cmd.AddParameter("@HIDE", valueObject.HIDE);
 
                // Keeping the command on the object is what lets SetSaveParam find the output
                // parameter later; without this, an inserted object would not receive its new
                // code.
                valueObject.CommandParameter = cmd;

                return cmd;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 매장, 창고별 수정.
        /// </summary>
        /// <param name="valueObject">값객채.</param>
        /// <returns></returns>
        public CommandParameter sp_DisplayLocation_Update(DisplayLocation valueObject)
        {
            try
            {
                CommandParameter cmd = new CommandParameter("sp_PB_DisplayLocation_Update");
                cmd.AddParameter("@Store_CODE", valueObject.Store_CODE);
                cmd.AddParameter("@Warehouse_CODE", valueObject.Warehouse_CODE);
                // For updates the code is a plain input that identifies the existing row, so
                // nothing is read back.
                cmd.AddParameter("@DisplayLocationCode", valueObject.DisplayLocationCode);
                cmd.AddParameter("@Location1", valueObject.Location1);
                cmd.AddParameter("@Location2", valueObject.Location2);
                cmd.AddParameter("@Location3", valueObject.Location3);
                cmd.AddParameter("@Location4", valueObject.Location4);
                cmd.AddParameter("@LocationString", valueObject.LocationString);
                cmd.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                cmd.AddParameter("@HIDE", valueObject.HIDE);

                // Stored as with inserts, although SetSaveParam reads the command back only for
                // Inserted objects.
                valueObject.CommandParameter = cmd;

                return cmd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 현재 DataRow에서 가져온 내용을 개채의 Properity로 복사.
        /// </summary>
        /// <param name="dr">DataRow 객체.</param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // Every column is read through the DataRow indexer, which throws if a column is
                // missing, so the result set must include all thirteen columns named here,
                // including StoreName and WarehouseName. Reg_Employee holds the name looked up
                // from the employee code in the row, not the code itself.
                DisplayLocation displayLocation = new DisplayLocation
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                    DisplayLocationCode = ConvertUtil.Instance.ToString(dr["DisplayLocationCode"]),
                    LocationString = ConvertUtil.Instance.ToString(dr["LocationString"]),
                    Location1 = ConvertUtil.Instance.ToString(dr["Location1"]),
                    Location2 = ConvertUtil.Instance.ToString(dr["Location2"]),
                    Location3 = ConvertUtil.Instance.ToString(dr["Location3"]),
                    Location4 = ConvertUtil.Instance.ToString(dr["Location4"]),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    StoreName = ConvertUtil.Instance.ToString(dr["StoreName"]),
                    WarehouseName = ConvertUtil.Instance.ToString(dr["WarehouseName"])
                };

                // Marking the object Saved means SaveData and GetSaveParam build no command for it
                // until its state is changed to Inserted or Modified.
                displayLocation.RowState = E_RowState.Saved;

                return displayLocation;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 현재 DataTable에서 가져온 내용을 개채의 Properity로 복사.
        /// </summary>
        /// <param name="dt">DataTable 객체.</param>
        /// <returns>값객채 리스트.</returns>
        public List<DisplayLocation> FillData(DataTable dt)
        {
            try
            {
                List<DisplayLocation> displayLocationList = new List<DisplayLocation>();

                // Produces one object per row, in table order; an empty table gives an empty list,
                // not null.
                foreach (DataRow dr in dt.Rows)
                {
                    DisplayLocation displayLocation = (DisplayLocation)(this.FillData(dr));

                    displayLocationList.Add(displayLocation);
                }

                return displayLocationList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParameter의 조회 결과를 개채의 Properity로 복사.
        /// </summary>
        /// <param name="commandparameter">CommandParameter.</param>
        /// <returns>값객채 리스트.</returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Chooses the mapping by the procedure name the command was built with. Both known
                // names read Tables[0] of the command's DataSet, which must already have been
                // filled by execution; any other name throws UTongException.
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_DisplayLocation_Get":
                        return FillData(commandparameter.DataSet.Tables[0]);
                    case "sp_PB_DisplayLocation_GetList":
                        return FillData(commandparameter.DataSet.Tables[0]);
                    default:
                        throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 진열위치를 조회합니다.
        /// </summary>
        public object GetData(string storecode, string warehouse, string displaylcoation, string itemcode)
        {
            try
            {
                // GetProc takes the command list by ref. Only the first result table is mapped,
                // which gives a List<DisplayLocation> returned as object.
                List<CommandParameter> cmdParams = new List<CommandParameter>();
                cmdParams.Add(sp_DisplayLocation_GetList(storecode, warehouse, displaylcoation, itemcode));
                DataSet ds = this.GetProc(ref cmdParams);

                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 매장, 창고별 저장. 
        /// </summary>
        /// <param name="obj">값객채 리스트.</param>
        /// <returns>값객채 리스트.</returns>
        public object SaveData(object obj)
        {
            try
            {
                // The argument must be a List<DisplayLocation>; anything else throws
                // InvalidCastException before any command is built.
                List<DisplayLocation> valueObjectList = (List<DisplayLocation>)obj;

                List<CommandParameter> cmdParams = new List<CommandParameter>();

                foreach (DisplayLocation valueObject in valueObjectList)
                {
                    // Only Inserted and Modified objects become commands, and Saved objects or any
                    // other state are skipped. For example, a list holding one Inserted, one
                    // Modified and one Saved object yields two commands.
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Inserted:
                            CommandParameter displaylocationInsert = this.sp_DisplayLocation_Insert(valueObject);
                            cmdParams.Add(displaylocationInsert);
                            break;
                        case E_RowState.Modified:
                            CommandParameter displaylocationUpdate = this.sp_DisplayLocation_Update(valueObject);
                            cmdParams.Add(displaylocationUpdate);
                            break;
                    }
                }

                // All collected commands run in one ExecProc call. If it throws, the catch
                // rethrows before any object's state changes, so every RowState stays as it was.
                this.ExecProc(ref cmdParams);

                // Every object is marked Saved, even unchanged ones, once new codes are read back.
                valueObjectList.ForEach(displayLocation => SetSaveParam(displayLocation));

                // Returns the same list instance, with its objects updated in place.
                return valueObjectList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 저장할 CommandParameter의 리스트로 만들어주는 공용펑션.
        /// </summary>
        /// <returns></returns>
        public List<CommandParameter> GetSaveParam(DisplayLocation valueObject)
        {
            try
            {
                List<CommandParameter> cmdParams = new List<CommandParameter>();

                // Returns zero or one command and does not execute it. The caller runs the command
                // and must then call SetSaveParam so that an inserted object receives its new
                // code.
                switch (valueObject.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParams.Add(this.sp_DisplayLocation_Insert(valueObject));
                        break;
                    case E_RowState.Modified:
                        cmdParams.Add(this.sp_DisplayLocation_Update(valueObject));
                        break;
                }

                return cmdParams;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 매장, 창고별 저장해야 하는 리스트를 CommandParameter 형태로 변경해 줍니다. 
        /// </summary>
        /// <param name="valueObjectList">값객채 리스트.</param>
        /// <returns>CommandParameter의 리스트.</returns>
        public List<CommandParameter> GetSaveParam(List<DisplayLocation> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParams = new List<CommandParameter>();

                // Uses the same mapping as SaveData but with no execution and no state changes, so
                // objects keep their RowState until SetSaveParam runs.
                foreach (DisplayLocation valueObject in valueObjectList)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Inserted:
                            cmdParams.Add(this.sp_DisplayLocation_Insert(valueObject));
                            break;
                        case E_RowState.Modified:
                            cmdParams.Add(this.sp_DisplayLocation_Update(valueObject));
                            break;
                    }
                }

                return cmdParams;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 매장, 창고별 저장해야 하는 리스트를 CommandParameter 형태로 변경해 줍니다.
        /// </summary>
        /// <param name="itemparam">CommandParameter.</param>
        /// <param name="objlist">값객채 리스트.</param>
        public List<CommandParameter> GetSaveParam(CommandParameter itemparam, object objlist)
        {
            try
            {
                // Casts objlist the same way SaveData does, so the result matches the list
                // overload.
                List<DisplayLocation> valueObjectList = (List<DisplayLocation>)objlist;

                List<CommandParameter> cmdParams = new List<CommandParameter>();

                foreach (DisplayLocation valueObject in valueObjectList)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Inserted:
                            cmdParams.Add(this.sp_DisplayLocation_Insert(valueObject));
                            break;
                        case E_RowState.Modified:
                            cmdParams.Add(this.sp_DisplayLocation_Update(valueObject));
                            break;
                    }
                }

                return cmdParams;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 매장, 창고별 SetSaveParam. 
        /// </summary>
        /// <param name="valueObject">값객채.</param>
        public void SetSaveParam(DisplayLocation valueObject)
        {
            try
            {
                // The Inserted check must come before RowState is reset below; reversing the two
                // steps would leave inserted objects without the code returned through the output
                // parameter. Calling this before execution would read the parameter before the
                // procedure has set it.
                if (valueObject.RowState == E_RowState.Inserted)
                {
                    valueObject.DisplayLocationCode = valueObject.CommandParameter.GetParameterValue("@DisplayLocationCode");
                }
                
                // Modified objects, and objects in any other state, go straight to Saved.
                valueObject.RowState = E_RowState.Saved;
            }
            catch
            {
                throw;
            }
        }
    }
}
