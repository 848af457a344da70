/*
 * Reads and writes a login log keyed by employee code and program type, through
 * sp_PB_LoginLog_GetLast and sp_PB_LoginLog_InsertUpdate. Reading takes two steps:
 * sp_LoginLog_GetLast builds the command, the caller executes it, and FillData(CommandParameter)
 * turns the first result table into LoginLog objects. Writing follows the same order: GetSaveParam
 * builds the InsertUpdate command and stores it on the object, the caller executes it, and
 * SetSaveParam then copies the returned @SerialNo onto the object and marks it Unchanged.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLLoginLog : CDataLayerBase
    {
        /// <summary>
        /// sp_LoginLog_GetLast
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_LoginLog_GetLast(string employeecode, LoginSystem.E_ProgramType programtype)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_LoginLog_GetLast");

                cmdParam.AddParameter("@EmployeeCode", ConvertUtil.Instance.ToString(employeecode));
                // The enum is handed to GetEnumValue by its name string rather than being cast
                // directly to a number.
                cmdParam.AddParameter("@ProgramType", ObjectUtil.Instance.GetEnumValue(typeof(LoginSystem.E_ProgramType), programtype.ToString()));

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_LoginLog_InsertUpdate
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_LoginLog_InsertUpdate(LoginLog valueObject, string processtype)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_LoginLog_InsertUpdate");

                cmdParam.AddParameter("@Employee_CODE", ConvertUtil.Instance.ToString(valueObject.Employee_CODE));
                cmdParam.AddParameter("@ProgramType", ConvertUtil.Instance.ToString(valueObject.ProgramType));
                // @SerialNo is InputOutput: the object's current serial goes in, and the value the
                // procedure leaves in it is what SetSaveParam reads afterwards.
                cmdParam.AddParameter("@SerialNo", ConvertUtil.Instance.ToInt32(valueObject.SerialNo), ParameterDirection.InputOutput, SqlDbType.Int);
                cmdParam.AddParameter("@IPAddress", ConvertUtil.Instance.ToString(valueObject.IPAddress));
                cmdParam.AddParameter("@PCName", ConvertUtil.Instance.ToString(valueObject.PCName));
                cmdParam.AddParameter("@MacAddress", ConvertUtil.Instance.ToString(valueObject.MacAddress));
                // The process type comes from the caller, not from the object, so the same
                // LoginLog can be sent with different process types.
                cmdParam.AddParameter("@ProcessType", ConvertUtil.Instance.ToString(processtype));

                // The command is kept on the object because SetSaveParam later reads @SerialNo
                // from it; no CmdParamID is set here.
                valueObject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// GetSaveParam
        /// </summary>
        /// <returns></returns>
        public CommandParameter GetSaveParam(LoginLog valueObject, string processtype)
        {
            try
            {
                // Unlike the other save builders, this one builds a command whatever the row state
                // is.
                return sp_LoginLog_InsertUpdate(valueObject, processtype);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// SetSaveParam
        /// </summary>
        /// <returns></returns>
        public void SetSaveParam(LoginLog valueObject)
        {
            try
            {
                // Call this only after the command built by GetSaveParam has been executed, since
                // the serial is read from that same stored command.
                valueObject.SerialNo = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@SerialNo");

                valueObject.RowState = E_RowState.Unchanged;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// FillData
        /// </summary>
        /// <returns></returns>
        public LoginLog FillData(DataRow dr)
        {
            try
            {
                // NowDateTime and DiffCount are read through DataRowFieldValue instead of the
                // indexer used for the other columns, and DiffCount is then converted to int.
                LoginLog loginlog = new LoginLog
                {
                    Employee_CODE = ConvertUtil.Instance.ToString(dr["Employee_CODE"]),
                    ProgramType = ConvertUtil.Instance.ToString(dr["ProgramType"]),
                    SerialNo = ConvertUtil.Instance.ToString(dr["SerialNo"]),
                    State = ConvertUtil.Instance.ToString(dr["State"]),
                    IPAddress = ConvertUtil.Instance.ToString(dr["IPAddress"]),
                    PCName = ConvertUtil.Instance.ToString(dr["PCName"]),
                    MacAddress = ConvertUtil.Instance.ToString(dr["MacAddress"]),
                    StartTime = ConvertUtil.Instance.ToString(dr["StartTime"]),
                    EndTime = ConvertUtil.Instance.ToString(dr["EndTime"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    NowDateTime = ConvertUtil.Instance.DataRowFieldValue(dr, "NowDateTime"),
                    DiffCount = ConvertUtil.Instance.ToInt32(ConvertUtil.Instance.DataRowFieldValue(dr, "DiffCount"))
                };
                loginlog.RowState = E_RowState.Unchanged;

                return loginlog;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// FillData
        /// </summary>
        /// <returns></returns>
        public List<LoginLog> FillData(DataTable dt)
        {
            try
            {
                List<LoginLog> valueObjList = new List<LoginLog>();

                // An empty table gives an empty list, not null.
                foreach (DataRow dr in dt.Rows)
                {
                    valueObjList.Add(FillData(dr));
                }
                return valueObjList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// FillData
        /// </summary>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only the result of sp_PB_LoginLog_GetLast is accepted and only Tables[0] of its
                // DataSet is read; any other CommandText throws.
                if (commandparameter.CommandText == "sp_PB_LoginLog_GetLast")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
