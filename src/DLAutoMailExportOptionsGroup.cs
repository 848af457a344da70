/*
 * Reads and saves auto-mail export option groups through stored procedures. The Param_ methods
 * each build a CommandParameter for one procedure. GetData runs the select and passes the first
 * result table to FillData. SaveData picks an insert or update command from the object's RowState,
 * executes it, and copies the generated code back onto the object. Each command is stored on the
 * value object it was built from, and inserts also record the command's UniqueID so the output
 * parameter can be found in the executed list.
 */
using System.Collections.Generic;

using System.Data;
using Retail.DataAccess;
using Retail.Object;
using RENRAVEL.Utils.SQLBackup;
using Retail.Util;


namespace Retail.DataLayer
{
    public class DLAutoMailExportOptionsGroup : CDataLayerBase, IDataLayer
    {
        #region Initialize DataLayer

        public DLAutoMailExportOptionsGroup() { }

        /// <summary>
        /// Chains to the parameterless constructor, then sets the base class AccessLayer that
        /// GetProc and ExecProc use to reach the database.
        /// </summary>
        public DLAutoMailExportOptionsGroup(IAccessLayer iaccesslayer) : this()
        {
            try { AccessLayer = iaccesslayer; }
            catch { throw; }
        }

        #endregion
        #region Command Parameter
        /// <summary>
        /// 자동메일설정(sp_PB_AutoMailExportOptionsGroup_GetAll) Command Parameter
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%" as the group code. The parameterless GetData uses the same value
                // through GetData("%").
                return Param_Select("%");
            }
            catch { throw; }
        }

        /// <summary>
        /// 자동메일설정(sp_PB_AutoMailExportOptionsGroup_GetAll) Command Parameter
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public CommandParameter Param_Select(string code)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_AutoMailExportOptionsGroup_GetAll");
                // The code is passed through as given; a null or empty code is not replaced with
                // "%" here.
                commandParam.AddParameter("@OptionsGroup_Code", code);
                return commandParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 자동메일설정 추가(sp_PB_AutoMailExportOptionsGroup_Insert) Command Parameter
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                // The cast throws InvalidCastException for anything that is not an
                // AutoMailExportOptionsGroup. A null obj gives a null valueobject, which throws
                // NullReferenceException on the first property read below.
                AutoMailExportOptionsGroup valueobject = (AutoMailExportOptionsGroup)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_AutoMailExportOptionsGroup_Insert");
                // Declared InputOutput with VarChar size 32 so the procedure can write the stored
                // group code back into this parameter. SaveData reads that value after execution.
                cmdParam.AddParameter("@OptionsGroup_Code", valueobject.OptionsGroup_Code, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                cmdParam.AddParameter("@Name", valueobject.GName);
                cmdParam.AddParameter("@EmailRecipients", valueobject.EmailRecipients);
                cmdParam.AddParameter("@Title", valueobject.Title);
                cmdParam.AddParameter("@Body", valueobject.Body);
                // The schedule and export-type enums are sent as their integer values with an
                // explicit Int type. FillData casts the same integers back to the enums, so the
                // enum numbering must match what the table stores.
                cmdParam.AddParameter("@AutoMailSendSchedual", (int)valueobject.AutoMailSendSchedual, ParameterDirection.Input, SqlDbType.Int);
                cmdParam.AddParameter("@ExportOptions_Type", (int)valueobject.ExportOptions_Type, ParameterDirection.Input, SqlDbType.Int);
                // The export options are sent as the XML string held on the object, not as a
                // structured value.
                cmdParam.AddParameter("@ExportOptionsBase", valueobject.ExportOptionsBase_XML_String);
                cmdParam.AddParameter("@HIDE", valueobject.HIDE);

                // Keeping the command on the object and its UniqueID in CmdParamID lets SaveData
                // locate this exact command in the executed list and read its output code.
                valueobject.CommandParameter = cmdParam;
                valueobject.CmdParamID = cmdParam.UniqueID;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 자동메일설정 수정(sp_PB_AutoMailExportOptionsGroup_Update) Command Parameter
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                AutoMailExportOptionsGroup valueobject = (AutoMailExportOptionsGroup)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_AutoMailExportOptionsGroup_Update");
                // Unlike the insert, the code here is input only. An update targets an existing
                // group and reads nothing back, so no CmdParamID is recorded.
                cmdParam.AddParameter("@OptionsGroup_Code", valueobject.OptionsGroup_Code, ParameterDirection.Input, SqlDbType.VarChar, 32);
                cmdParam.AddParameter("@Name", valueobject.GName);
                cmdParam.AddParameter("@EmailRecipients", valueobject.EmailRecipients);
                cmdParam.AddParameter("@Title", valueobject.Title);
                cmdParam.AddParameter("@Body", valueobject.Body);
                cmdParam.AddParameter("@AutoMailSendSchedual", (int)valueobject.AutoMailSendSchedual, ParameterDirection.Input, SqlDbType.Int);
                cmdParam.AddParameter("@ExportOptions_Type", (int)valueobject.ExportOptions_Type, ParameterDirection.Input, SqlDbType.Int);
                cmdParam.AddParameter("@ExportOptionsBase", valueobject.ExportOptionsBase_XML_String);
                cmdParam.AddParameter("@HIDE", valueobject.HIDE);

                valueobject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// *** 삭제 기능 없음 ***
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                throw new UTongException(LoginLanguage.Instance.GetValue("5593")); //삭제 기능 없습니다.
            }
            catch
            {
                throw;
            }
        }

        #endregion
        #region IDataLayer interface method
        /// <summary>
        /// get data
        /// </summary>
        /// <returns></returns>
        public object GetData()
        {
            try
            {
                return GetData("%");
            }
            catch { throw; }
        }
        /// <summary>
        /// get data
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public object GetData(string code)
        {
            try
            {
                // A one-command list is run through GetProc. The groups are taken from the first
                // table of the returned DataSet, so the procedure must return at least one result
                // set.
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(Param_Select(code));

                DataSet ds = GetProc(ref paramList);

                // FillData returns object; the cast matches the List of AutoMailExportOptionsGroup
                // that FillData builds.
                return (List<AutoMailExportOptionsGroup>)FillData(ds.Tables[0]);
            }
            catch { throw; }
        }

        /// <summary>
        /// 자동메일 설정 저장
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object SaveData(object obj)
        {
            try
            {
                AutoMailExportOptionsGroup valueobject = (AutoMailExportOptionsGroup)obj;
                List<CommandParameter> paramList = new List<CommandParameter>();

                // Inserted builds an insert command and Modified builds an update. For a state
                // with no case here, no command is added before ExecProc runs.
                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        {
                            paramList.Add(Param_Insert(valueobject));
                            break;
                        }
                    case E_RowState.Modified:
                        {
                            paramList.Add(Param_Update(valueobject));
                            break;
                        }
                    case E_RowState.Deleted:
                        {
                            // 미구현
                            paramList.Add(Param_Update(valueobject));
                            break;
                        }
                }

                ExecProc(ref paramList);

                // RowState still holds its pre-save value at this point, which is why the reset to
                // Unchanged comes after this check. Reversing the two steps would stop inserted
                // objects from receiving their generated code.
                if (valueobject.RowState == E_RowState.Inserted)
                {
                    // Finds the executed insert command by the CmdParamID that Param_Insert set
                    // and reads its @OptionsGroup_Code output. The code that was sent in is
                    // replaced with the value the procedure returned.
                    valueobject.OptionsGroup_Code = GetParameterValue(paramList, valueobject.CmdParamID, "@OptionsGroup_Code");
                }

                // Marking the object Unchanged after a successful save means a second save without
                // edits matches none of the cases above and adds no command.
                valueobject.RowState = E_RowState.Unchanged;


                //ValueObject에 저장 후 Code값 설정 받기 (valueobject.Code = "XX")
                return valueobject;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 데이터를 객체로 초기화한다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                DataTable dataTable = (DataTable)obj;
                // Builds one object per row, in table order. An empty table gives an empty list,
                // not null.
                List<AutoMailExportOptionsGroup> result = new List<AutoMailExportOptionsGroup>();

                foreach (DataRow dr in dataTable.Rows)
                {
                    AutoMailExportOptionsGroup valueObject = new AutoMailExportOptionsGroup();

                    valueObject.OptionsGroup_Code = ConvertUtil.Instance.ToString(dr["OptionsGroup_Code"]);
                    valueObject.GName = ConvertUtil.Instance.ToString(dr["Name"]);
                    valueObject.EmailRecipients = ConvertUtil.Instance.ToString(dr["EmailRecipients"]);
                    valueObject.Title = ConvertUtil.Instance.ToString(dr["Title"]);
                    valueObject.Body = ConvertUtil.Instance.ToString(dr["Body"]);
                    // Integer columns are converted and cast to the enum types. A stored value
                    // with no matching enum member still casts without error.
                    valueObject.AutoMailSendSchedual = (E_AutoMailSendSchedual)ConvertUtil.Instance.ToInt32(dr["AutoMailSendSchedual"]);
                    valueObject.ExportOptions_Type = (E_UGridExportOptions)ConvertUtil.Instance.ToInt32(dr["ExportOptions_Type"]);
                    valueObject.ExportOptionsBase_XML_String = ConvertUtil.Instance.ToString(dr["ExportOptionsBase"]);
                    // HIDE and Reg_Date are kept as strings, not converted.
                    valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                    valueObject.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                    // Loaded objects start Unchanged, so SaveData issues no command for them until
                    // their state is changed.
                    valueObject.RowState = E_RowState.Unchanged;

                    result.Add(valueObject);
                }

                return result;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
