/*
 * Builds and runs the stored-procedure commands for BASF objects, each keyed by BASH_CODE and
 * BASF_NO. GetData runs the select built by Param_Select and turns its first result table into a
 * list through FillData. SaveData picks the insert, update or delete builder from RowState,
 * executes the command with ExecProc and, for inserts, copies back the Field_LangID the procedure
 * returns. Every builder stores its command on the object, and inserts also record the command's
 * UniqueID so that output value can be found afterwards.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Members take object and cast with as, so passing the wrong type gives null and fails at the
    /// first member access.
    /// </summary>
    public class DLBASF : CDataLayerBase, IDataLayer
    {
        /// <summary>
        /// SQL 파라메터를 반환합니다.
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%%" as the classification code, and GetData always uses this
                // parameterless form, so reads through GetData carry no code filter.
                return Param_Select("%%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SQL 파라메터를 반환합니다.
        /// </summary>
        /// <param name="bashcode">분류코드</param>
        /// <returns></returns>
        public CommandParameter Param_Select(string bashcode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_BASF_GetAll");
                param.AddParameter("@BASH_CODE", bashcode);
                // The login's language field is captured when the command is built.
                param.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                BASF basF = obj as BASF;

                CommandParameter commandParameter = new CommandParameter("sp_PB_BASF_Insert");
                commandParameter.AddParameter("@BASH_CODE", basF.BASH_CODE);
                commandParameter.AddParameter("@BASF_NO", basF.BASF_NO);
                // Field_LangID is an int output parameter; SaveData copies the value the procedure
                // writes into the object after execution, using the CmdParamID recorded below.
                commandParameter.AddParameter("@Field_LangID", basF.Field_LangID, ParameterDirection.Output, SqlDbType.Int);
                commandParameter.AddParameter("@Field_Name", basF.Field_Name);
                commandParameter.AddParameter("@DataLength", basF.DataLength);
                commandParameter.AddParameter("@DataType", basF.DataType);
                // Reg_Employee is taken from the object, not from the login as in the BASD
                // commands.
                commandParameter.AddParameter("Reg_Employee", basF.Reg_Employee);
                commandParameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                commandParameter.AddParameter("@IsSystemLanguage", (LoginSystem.Instance.IsSystemLanguage ? "1" : "0"));

                basF.CommandParameter = commandParameter;
                basF.CmdParamID = commandParameter.UniqueID;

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
                BASF basF = obj as BASF;

                CommandParameter commandParameter = new CommandParameter("sp_PB_BASF_Update");
                commandParameter.AddParameter("@BASH_CODE", basF.BASH_CODE);
                commandParameter.AddParameter("@BASF_NO", basF.BASF_NO);
                // Update sends Field_LangID as a plain input and sets no CmdParamID, because only
                // inserts read a value back.
                commandParameter.AddParameter("@Field_LangID", basF.Field_LangID);
                commandParameter.AddParameter("@Field_Name", basF.Field_Name);
                commandParameter.AddParameter("@DataLength", basF.DataLength);
                commandParameter.AddParameter("@DataType", basF.DataType);
                commandParameter.AddParameter("Reg_Employee", basF.Reg_Employee);
                commandParameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                basF.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                BASF basF = obj as BASF;

                CommandParameter commandParameter = new CommandParameter("sp_PB_BASF_Delete");
                // Rows are identified by BASH_CODE and BASF_NO together, in both update and
                // delete.
                commandParameter.AddParameter("@BASH_CODE", basF.BASH_CODE);
                commandParameter.AddParameter("@BASF_NO", basF.BASF_NO);

                basF.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            try
            {
                List<CommandParameter> CommandParamList = new List<CommandParameter>();
                CommandParamList.Add(this.Param_Select());
                this.GetDataSetProc(ref CommandParamList);

                // Only the first table of the single command's DataSet is filled into objects, and
                // the List<BASF> is returned typed as object.
                return FillData(CommandParamList[0].DataSet.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                BASF basF = obj as BASF;

                List<CommandParameter> CommandParamList = new List<CommandParameter>();

                // A Viewed object matches no case, so no command is added before ExecProc runs.
                switch (basF.RowState)
                {
                    case E_RowState.Inserted:
                        CommandParamList.Add(this.Param_Insert(basF));
                        break;

                    case E_RowState.Modified:
                        CommandParamList.Add(this.Param_Update(basF));
                        break;

                    case E_RowState.Deleted:
                        CommandParamList.Add(this.Param_Delete(basF));
                        break;
                }

                this.ExecProc(ref CommandParamList);

                // The value is read while RowState is still Inserted; unlike DLBASD.SaveData,
                // Reg_Employee is left unchanged.
                if (basF.RowState == E_RowState.Inserted)
                {
                    basF.Field_LangID = this.GetParameterValue(CommandParamList, basF.CmdParamID, "@Field_LangID");
                }

                basF.RowState = E_RowState.Viewed;
                return basF;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(object obj)
        {
            try
            {
                // obj must be a DataTable; for any other type dt is null and reading dt.Rows
                // throws NullReferenceException.
                DataTable dt = obj as DataTable;

                List<BASF> basFs = new List<BASF>();

                foreach (DataRow dr in dt.Rows)
                {
                    // Reg_Employee holds the employee name that VarObject.g_EmployeeInfo looks up
                    // from the stored code, so objects filled here carry that name into the
                    // Reg_Employee parameter of Param_Update; BASF_NO and DataLength are read with
                    // "0" as an extra argument.
                    BASF basF = new BASF()
                    {
                        BASH_CODE = ConvertUtil.Instance.ToString(dr["BASH_CODE"]),
                        BASF_NO = ConvertUtil.Instance.ToString(dr["BASF_NO"], "0"),
                        Field_LangID = ConvertUtil.Instance.ToString(dr["Field_LangID"]),
                        Field_Name = ConvertUtil.Instance.ToString(dr["Field_Name"]),
                        DataLength = ConvertUtil.Instance.ToString(dr["DataLength"], "0"),
                        DataType = ConvertUtil.Instance.ToString(dr["DataType"]),
                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                        Reg_Date = Retail.Util.ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    };

                    // New objects start Viewed, so saving one without changing its RowState sends
                    // no command.
                    basF.RowState = E_RowState.Viewed;

                    basFs.Add(basF);
                }

                return basFs;
            }
            catch { throw; }
        }
    }
}
