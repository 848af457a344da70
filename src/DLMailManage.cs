/*
 * Stores and lists mail records per store and POS, each with an address, title, body, attached
 * file, link id, process type and fail count, through sp_PB_MailManage_GetList and
 * sp_PB_MailManage_InsertUpdate. A read builds the GetList command, the caller executes it, and
 * FillData(CommandParameter) maps the first result table into MailManage objects. A write calls
 * GetSaveParam on one object or a list, which builds one InsertUpdate command for each Insert or
 * Modified object and stores it on that object. After the caller executes the commands,
 * SetSaveParam marks the objects Unchanged. No output parameter is read back on save.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLMailManage : CDataLayerBase
    {
        /// <summary>
        /// sp_MailManage_GetList
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_MailManage_GetList(string storecode, string poscode, string processtype, string failcount)
        {
            try
            {
                // The four-argument form fills the member and link id arguments with string.Empty
                // and delegates to the six-argument form.
                return sp_MailManage_GetList(storecode, poscode, string.Empty, string.Empty, processtype, failcount);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// sp_MailManage_GetList
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_MailManage_GetList(string storecode, string poscode, string membercode, string linkid, string processtype, string failcount)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_MailManage_GetList");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
                // The membercode argument is sent under the parameter name @MemberName.
                cmdParam.AddParameter("@MemberName", ConvertUtil.Instance.ToString(membercode));
                cmdParam.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(linkid));
                cmdParam.AddParameter("@ProcessType", ConvertUtil.Instance.ToString(processtype));
                // failcount arrives as a string and is sent as an int.
                cmdParam.AddParameter("@FailCount", ConvertUtil.Instance.ToInt32(failcount));

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_MailManage_InsertUpdate
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_MailManage_InsertUpdate(MailManage valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_MailManage_InsertUpdate");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                // @SerialNo is a plain input here, so no serial assigned by the procedure is
                // returned to the object.
                cmdParam.AddParameter("@SerialNo", ConvertUtil.Instance.ToInt32(valueObject.SerialNo));
                cmdParam.AddParameter("@MemberName", ConvertUtil.Instance.ToString(valueObject.MemberName));
                cmdParam.AddParameter("@Mail", ConvertUtil.Instance.ToString(valueObject.Mail));
                cmdParam.AddParameter("@Title", ConvertUtil.Instance.ToString(valueObject.Title));
                cmdParam.AddParameter("@Body", ConvertUtil.Instance.ToString(valueObject.Body));
                cmdParam.AddParameter("@AddFile", ConvertUtil.Instance.ToString(valueObject.AddFile));
                cmdParam.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(valueObject.LINK_ID));
                cmdParam.AddParameter("@ProcessType", ConvertUtil.Instance.ToString(valueObject.ProcessType));
                cmdParam.AddParameter("@FailCount", ConvertUtil.Instance.ToInt32(valueObject.FailCount));
                // The registering employee is taken from the logged-in employee, not from
                // valueObject.Reg_Employee, which is only filled when reading.
                cmdParam.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);

                valueObject.CommandParameter = cmdParam;

                return cmdParam;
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
        public MailManage FillData(DataRow dr)
        {
            try
            {
                // A null row gives null; rows taken from a DataTable are never null, so the list
                // overload only ever adds objects.
                if (dr == null) return null;

                // Every column is read with the indexer, so each one must exist in the result set
                // or an exception is thrown. SerialNo and FailCount stay strings here and are
                // converted to int only when saved.
                MailManage mailmanage = new MailManage
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    SerialNo = ConvertUtil.Instance.ToString(dr["SerialNo"]),
                    MemberName = ConvertUtil.Instance.ToString(dr["MemberName"]),
                    Mail = ConvertUtil.Instance.ToString(dr["Mail"]),
                    Title = ConvertUtil.Instance.ToString(dr["Title"]),
                    Body = ConvertUtil.Instance.ToString(dr["Body"]),
                    AddFile = ConvertUtil.Instance.ToString(dr["AddFile"]),
                    LINK_ID = ConvertUtil.Instance.ToString(dr["LINK_ID"]),
                    ProcessType = ConvertUtil.Instance.ToString(dr["ProcessType"]),
                    FailCount = ConvertUtil.Instance.ToString(dr["FailCount"]),
                    InsertDate = ConvertUtil.Instance.ToString(dr["InsertDate"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"])
                };

                return mailmanage;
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
        public List<MailManage> FillData(DataTable dt)
        {
            try
            {
                List<MailManage> valueObjList = new List<MailManage>();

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
                // Only the result of sp_PB_MailManage_GetList is accepted and only its first table
                // is mapped; any other CommandText throws.
                if (commandparameter.CommandText == "sp_PB_MailManage_GetList")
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

        #region 저장 프로시저 파라미터의 생성
        /// <summary>
        /// GetSaveParam
        /// </summary>
        /// <returns></returns>
        public CommandParameter GetSaveParam(MailManage valueObject)
        {
            try
            {
                E_RowState state = valueObject.RowState;
                // Insert and Modified both go to the same InsertUpdate procedure; any other state
                // gives null.
                if (state == E_RowState.Insert || state == E_RowState.Modified)
                {
                    return sp_MailManage_InsertUpdate(valueObject);
                }
                return null;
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
        public List<CommandParameter> GetSaveParam(List<MailManage> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Objects that give null are dropped, so the result can be shorter than the input
                // and its indices need not match. For example, [Insert, Unchanged, Modified] gives
                // two commands.
                valueObjectList.ForEach(p =>
                {
                    CommandParameter param = GetSaveParam(p);
                    if (param != null)
                        cmdParamList.Add(param);
                });

                return cmdParamList;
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
        public void SetSaveParam(MailManage valueObject)
        {
            try
            {
                // Nothing is read back from the executed command; resetting the state is the whole
                // effect.
                valueObject.RowState = E_RowState.Unchanged;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// SetSaveParam
        /// </summary>
        /// <param name="valueObjectList"></param>
        public void SetSaveParam(List<MailManage> valueObjectList)
        {
            try
            {
                // Every object in the list is reset, including those for which GetSaveParam built
                // no command.
                valueObjectList.ForEach(p =>
                {
                    SetSaveParam(p);
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
