/*
 * Builds stored-procedure commands for the detail rows of classification codes (BASD objects) and
 * runs them through the base class. Reads go from GetData through sp_BASD_GetAll and
 * GetDataSetProc to the FillData overloads, which turn the first result table into BASD objects
 * marked Viewed. Saves choose an insert, update or delete command from each object's RowState and
 * execute the commands with ExecProc. They then copy server-written output values back into
 * inserted objects, matched by CmdParamID, and reset RowState to Viewed. GetSaveParam and
 * SetSaveParam split that save path in two for callers that run the commands themselves, so
 * GetSaveParam must come before execution and SetSaveParam after it.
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
    /// Holds no fields of its own and inherits GetDataSetProc, ExecProc, ExecSqlParam and
    /// GetParameterValue from CDataLayerBase; each builder reads the logged-in employee and
    /// language settings from the LoginEmployee and LoginSystem singletons at the moment it runs.
    /// </summary>
    public class DLBASD : CDataLayerBase
    {

        /// <summary>
        /// SQL 파라메터를 반환합니다.
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_BASD_GetAll()
        {
            try
            {
                // Passes "%" as the classification code, and the one-argument overload then adds
                // "%" for the detail code, so both codes go to the procedure as "%".
                return sp_BASD_GetAll("%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// SQL 파라메터를 반환합니다.
        /// </summary>
        /// <returns>The sp_ BAS D_ get all.</returns>
        /// <param name="bashcode">Bashcode.</param>
        public CommandParameter sp_BASD_GetAll(string bashcode)
        {
            try
            {
                // A call with one string binds to this overload rather than to the two-argument
                // one with the optional basCode, because C# prefers the candidate that needs no
                // default value; it forwards to the two-argument version explicitly.
                return sp_BASD_GetAll(bashcode, "%");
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
        /// <param name="basCode">분류상세코드</param>
        /// <returns></returns>
        public CommandParameter sp_BASD_GetAll(string bashcode, string basCode = "%")
        {
            try
            {
                // FillData(CommandParameter) compares CommandText against this exact procedure
                // name, so renaming the procedure means changing both places.
                CommandParameter commandParameter = new CommandParameter("sp_PB_BASD_GetAll");
                commandParameter.AddParameter("@BASH_CODE", bashcode);
                commandParameter.AddParameter("@BAS_CODE", basCode);
                // The value is captured when the command is built, so a command created before a
                // language change still carries the old field.
                commandParameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_BASD_Insert(BASD valueObject)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_BASD_Insert");
                // BAS_CODE, BASD_CODE and Name are output parameters (varchar 5, 3 and 5); the
                // object's current values are sent in, and SaveData or SetSaveParam copies the
                // values the procedure writes back into the object after execution.
                commandParameter.AddParameter("@BAS_CODE", valueObject.BAS_CODE, ParameterDirection.Output, SqlDbType.VarChar, 5);
                commandParameter.AddParameter("@BASH_CODE", valueObject.BASH_CODE);
                commandParameter.AddParameter("@BASD_CODE", valueObject.BASD_CODE, ParameterDirection.Output, SqlDbType.VarChar, 3);
                commandParameter.AddParameter("@Name", valueObject.Name, ParameterDirection.Output, SqlDbType.VarChar, 5);
                commandParameter.AddParameter("@Name_basd", valueObject.Name_basd);
                commandParameter.AddParameter("@HIDE", valueObject.HIDE);
                commandParameter.AddParameter("@Field1", valueObject.Field1);
                commandParameter.AddParameter("@Field2", valueObject.Field2);
                commandParameter.AddParameter("@Field3", valueObject.Field3);
                commandParameter.AddParameter("@Field4", valueObject.Field4);
                commandParameter.AddParameter("@Field5", valueObject.Field5);
                commandParameter.AddParameter("@Field6", valueObject.Field6);
                commandParameter.AddParameter("@Field7", valueObject.Field7);
                commandParameter.AddParameter("@Field8", valueObject.Field8);
                commandParameter.AddParameter("@Field9", valueObject.Field9);
                commandParameter.AddParameter("@Field10", valueObject.Field10);
                commandParameter.AddParameter("@Field11", valueObject.Field11);
                commandParameter.AddParameter("@Field12", valueObject.Field12);
                commandParameter.AddParameter("@Field13", valueObject.Field13);
                commandParameter.AddParameter("@Field14", valueObject.Field14);
                commandParameter.AddParameter("@Field15", valueObject.Field15);
                commandParameter.AddParameter("@Field16", valueObject.Field16);
                commandParameter.AddParameter("@Field17", valueObject.Field17);
                commandParameter.AddParameter("@Field18", valueObject.Field18);
                commandParameter.AddParameter("@Field19", valueObject.Field19);
                commandParameter.AddParameter("@Field20", valueObject.Field20);
                // The login's employee code is sent as the registering employee, while the
                // object's Reg_EmployeeName is filled from the login's Name three lines below.
                commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                commandParameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                // The system-language flag is sent as the string "1" or "0" rather than as a
                // boolean; the update command does not send it.
                commandParameter.AddParameter("@IsSystemLanguage", (LoginSystem.Instance.IsSystemLanguage ? "1" : "0"));
                valueObject.Reg_EmployeeName = LoginEmployee.Instance.Name;

                // Storing the command on the object lets SetSaveParam read the output values
                // later, and CmdParamID is the key SaveData passes to GetParameterValue to find
                // this command among the others in a batch.
                valueObject.CommandParameter = commandParameter;
                valueObject.CmdParamID = commandParameter.UniqueID;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_BASD_Update(BASD valueObject)
        {
            try
            {
                // Every key goes in as a plain input and CmdParamID is not set, because SaveData
                // and SetSaveParam read output values back only for inserted rows.
                CommandParameter commandParameter = new CommandParameter("sp_PB_BASD_Update");
                commandParameter.AddParameter("@BAS_CODE", valueObject.BAS_CODE);
                commandParameter.AddParameter("@BASH_CODE", valueObject.BASH_CODE);
                commandParameter.AddParameter("@basD_CODE", valueObject.BASD_CODE);
                commandParameter.AddParameter("@Name", valueObject.Name);
                commandParameter.AddParameter("@Name_basd", valueObject.Name_basd);
                commandParameter.AddParameter("@Field1", valueObject.Field1);
                commandParameter.AddParameter("@Field2", valueObject.Field2);
                commandParameter.AddParameter("@Field3", valueObject.Field3);
                commandParameter.AddParameter("@Field4", valueObject.Field4);
                commandParameter.AddParameter("@Field5", valueObject.Field5);
                commandParameter.AddParameter("@Field6", valueObject.Field6);
                commandParameter.AddParameter("@Field7", valueObject.Field7);
                commandParameter.AddParameter("@Field8", valueObject.Field8);
                commandParameter.AddParameter("@Field9", valueObject.Field9);
                commandParameter.AddParameter("@Field10", valueObject.Field10);
                commandParameter.AddParameter("@Field11", valueObject.Field11);
                commandParameter.AddParameter("@Field12", valueObject.Field12);
                commandParameter.AddParameter("@Field13", valueObject.Field13);
                commandParameter.AddParameter("@Field14", valueObject.Field14);
                commandParameter.AddParameter("@Field15", valueObject.Field15);
                commandParameter.AddParameter("@Field16", valueObject.Field16);
                commandParameter.AddParameter("@Field17", valueObject.Field17);
                commandParameter.AddParameter("@Field18", valueObject.Field18);
                commandParameter.AddParameter("@Field19", valueObject.Field19);
                commandParameter.AddParameter("@Field20", valueObject.Field20);
                // The current login's code is sent here, not the Reg_Employee that FillData loaded
                // from the row.
                commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                commandParameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                commandParameter.AddParameter("@HIDE", valueObject.HIDE);
                valueObject.Reg_EmployeeName = LoginEmployee.Instance.Name;

                // The command is kept on the object as for inserts, although SetSaveParam reads
                // nothing back for modified rows.
                valueObject.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_BASD_Delete(BASD valueObject)
        {
            try
            {
                // Deletion is keyed on BAS_CODE alone; BASH_CODE and BASD_CODE are not sent.
                CommandParameter commandParameter = new CommandParameter("sp_PB_BASD_Delete");
                commandParameter.AddParameter("@BAS_CODE", valueObject.BAS_CODE);

                valueObject.CommandParameter = commandParameter;

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }

        public BASD FillData(DataRow dr)
        {
            try
            {
                // Each column is read by name through the row indexer, so the result table must
                // contain every one of these columns or the indexer throws. Name_basd comes from
                // the TitleName column, BASD_CODE is read with "0" as an extra argument to
                // ToString, and only Reg_EmployeeName goes through DataRowFieldValue.
                BASD basD = new BASD()
                {
                    BAS_CODE = ConvertUtil.Instance.ToString(dr["BAS_CODE"]),
                    BASH_CODE = ConvertUtil.Instance.ToString(dr["BASH_CODE"]),
                    BASD_CODE = ConvertUtil.Instance.ToString(dr["BASD_CODE"], "0"),
                    Name = ConvertUtil.Instance.ToString(dr["Name"]),
                    Name_basd = ConvertUtil.Instance.ToString(dr["TitleName"]),
                    Field1 = ConvertUtil.Instance.ToString(dr["Field1"]),
                    Field2 = ConvertUtil.Instance.ToString(dr["Field2"]),
                    Field3 = ConvertUtil.Instance.ToString(dr["Field3"]),
                    Field4 = ConvertUtil.Instance.ToString(dr["Field4"]),
                    Field5 = ConvertUtil.Instance.ToString(dr["Field5"]),
                    Field6 = ConvertUtil.Instance.ToString(dr["Field6"]),
                    Field7 = ConvertUtil.Instance.ToString(dr["Field7"]),
                    Field8 = ConvertUtil.Instance.ToString(dr["Field8"]),
                    Field9 = ConvertUtil.Instance.ToString(dr["Field9"]),
                    Field10 = ConvertUtil.Instance.ToString(dr["Field10"]),
                    Field11 = ConvertUtil.Instance.ToString(dr["Field11"]),
                    Field12 = ConvertUtil.Instance.ToString(dr["Field12"]),
                    Field13 = ConvertUtil.Instance.ToString(dr["Field13"]),
                    Field14 = ConvertUtil.Instance.ToString(dr["Field14"]),
                    Field15 = ConvertUtil.Instance.ToString(dr["Field15"]),
                    Field16 = ConvertUtil.Instance.ToString(dr["Field16"]),
                    Field17 = ConvertUtil.Instance.ToString(dr["Field17"]),
                    Field18 = ConvertUtil.Instance.ToString(dr["Field18"]),
                    Field19 = ConvertUtil.Instance.ToString(dr["Field19"]),
                    Field20 = ConvertUtil.Instance.ToString(dr["Field20"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName"),
                };

                // Marking the object Viewed means GetSaveParam returns null for it and SaveData
                // adds no command until the caller sets another RowState.
                basD.RowState = E_RowState.Viewed;

                return basD;
            }
            catch
            {
                throw;
            }
        }

        public List<BASD> FillData(DataTable dt)
        {
            try
            {
                // Rows are converted in table order, and an empty table gives an empty list rather
                // than null.
                List<BASD> basDList = new List<BASD>();

                foreach (DataRow row in dt.Rows)
                    basDList.Add(this.FillData(row));

                return basDList;
            }
            catch { throw; }
        }

        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Filling is refused for a command that ran any other procedure, which throws
                // UTongException; only Tables[0] of the returned DataSet is read.
                if (commandparameter.CommandText == "sp_PB_BASD_GetAll")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                    throw new UTongException("Procedure Name different");
            }
            catch { throw; }
        }

        /// <summary>
        /// 코드 정보의 커맨드를 반환
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter GetSaveParam(BASD valueObject)
        {
            try
            {
                // Only Inserted, Modified and Deleted produce a command; Viewed and any other
                // state return null, which the list overload filters out.
                switch (valueObject.RowState)
                {
                    case E_RowState.Inserted:
                        return this.sp_BASD_Insert (valueObject);

                    case E_RowState.Modified:
                        return this.sp_BASD_Update (valueObject);

                    case E_RowState.Deleted:
                        return this.sp_BASD_Delete (valueObject);

                    default:
                        return null;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 코드 정보의 커맨드 리스트를 반환
        /// </summary>
        /// <param name="valueObjectList"></param>
        /// <returns></returns>
        public List<CommandParameter> GetSaveParam(List<BASD> valueObjectList)
        {
            try
            {
                List<CommandParameter> commandParamList = new List<CommandParameter>();

                foreach (BASD valueObject in valueObjectList)
                {
                    // Each call also stores the command on its object, which SetSaveParam needs
                    // once the commands have run.
                    CommandParameter commandParameter = this.GetSaveParam(valueObject);

                    // Skipping nulls means the result can be shorter than the input: three objects
                    // of which one is Viewed give two commands, still in input order.
                    if (commandParameter != null)
                        commandParamList.Add(commandParameter);
                }

                return commandParamList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 입력된 코드 정보 객체에 DB 저장용 파라메터로 부터 Value 값을 Set.
        /// </summary>
        /// <param name="valueObject"></param>
        public void SetSaveParam(BASD valueObject)
        {
            try
            {
                // Only inserts take values back, read from the output parameters of the command
                // that sp_BASD_Insert stored on the object, so this must follow execution of the
                // commands from GetSaveParam.
                if (valueObject.RowState == E_RowState.Inserted)
                {
                    valueObject.BAS_CODE = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@BAS_CODE");
                    valueObject.BASD_CODE = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@BASD_CODE");
                    valueObject.Name = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@Name");
                }

                // Every object, deleted ones included, is reset to Viewed, and Reg_Employee is
                // overwritten with the login's Name rather than the employee code that was sent to
                // the procedure.
                valueObject.RowState = E_RowState.Viewed;
                valueObject.Reg_Employee = LoginEmployee.Instance.Name;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 입력된 코드 정보 객체리스트에 DB 저장용 파라메터로 부터 Value 값을 Set.
        /// </summary>
        /// <param name="valueObjectList"></param>
        public void SetSaveParam(List<BASD> valueObjectList)
        {
            try
            {
                // Objects are handled in list order; an exception from one stops the loop and
                // leaves the later objects with their old RowState.
                valueObjectList.ForEach(delegate(BASD p)
                {
                    SetSaveParam(p);
                });
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            // Uses the same "%" defaults as sp_BASD_GetAll, passed on through GetData(string).
            return this.GetData("%");
        }

        public object GetData(string bashcode)
        {
            return this.GetData(bashcode,"%");
        }

        public object GetData(string bashcode, string basCode)
        {
            try
            {
                List<CommandParameter> CommandParamList = new List<CommandParameter>();
                CommandParamList.Add(this.sp_BASD_GetAll(bashcode, basCode));
                // The list is passed by ref, and GetDataSetProc is expected to fill the command's
                // DataSet, which FillData then reads from the first and only entry.
                this.GetDataSetProc(ref CommandParamList);

                // The cast holds because FillData(CommandParameter) returns a List<BASD> for this
                // procedure, but the method still hands it back typed as object.
                return (List<BASD>)FillData(CommandParamList[0]);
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
                // obj must be a BASD; for any other type the as operator yields null and the
                // RowState switch below throws NullReferenceException.
                BASD basd = obj as BASD;

                List<CommandParameter> CommandParamList = new List<CommandParameter>();

                // A Viewed object matches no case, so ExecProc receives an empty list.
                switch (basd.RowState)
                {
                    case E_RowState.Inserted:
                        CommandParamList.Add(this.sp_BASD_Insert(basd));
                        break;

                    case E_RowState.Modified:
                        CommandParamList.Add(this.sp_BASD_Update(basd));
                        break;

                    case E_RowState.Deleted:
                        CommandParamList.Add(this.sp_BASD_Delete(basd));
                        break;
                }

                // The list is passed by ref, and the output parameters are read from it only after
                // this call returns.
                this.ExecProc(ref CommandParamList);

                // Output values are copied before RowState is reset because this check depends on
                // the object still being Inserted. For example, a new row sent with empty codes
                // gets back the BAS_CODE, BASD_CODE and Name the procedure assigned.
                if (basd.RowState == E_RowState.Inserted)
                {
                    basd.BAS_CODE = this.GetParameterValue(CommandParamList, basd.CmdParamID, "@BAS_CODE");
                    basd.BASD_CODE = this.GetParameterValue(CommandParamList, basd.CmdParamID, "@BASD_CODE");
                    basd.Name = this.GetParameterValue(CommandParamList, basd.CmdParamID, "@Name");
                }

                // Runs for every row state here, deleted included, and only after the output
                // values are copied, so a new row's generated BAS_CODE is the one left out of the
                // reset.
                UpdateDefaultCurrency(basd);
                basd.RowState = E_RowState.Viewed;
                basd.Reg_Employee = LoginEmployee.Instance.Name;
                return basd;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All rows' commands are executed together in one ExecProc call. Inserted and modified
        /// rows then go through UpdateDefaultCurrency, as in the single-row save.
        /// </summary>
        public List<BASD> SaveData(List<BASD> basdlist)
        {
            try
            {
                List<CommandParameter> CommandParamList = new List<CommandParameter>();

                foreach (BASD basd in basdlist)
                {
                    switch (basd.RowState)
                    {
                        case E_RowState.Inserted:
                            // Each insert sets the object's CmdParamID, which is how its output
                            // values are found again after the batch has run.
                            CommandParamList.Add(this.sp_BASD_Insert(basd));
                            break;

                        case E_RowState.Modified:
                            CommandParamList.Add(this.sp_BASD_Update(basd));
                            break;

                        case E_RowState.Deleted:
                            CommandParamList.Add(this.sp_BASD_Delete(basd));
                            break;
                    }
                }

                this.ExecProc(ref CommandParamList);

                foreach (BASD valueObj in basdlist)
                {
                    if (valueObj.RowState == E_RowState.Inserted)
                    {
                        valueObj.BAS_CODE = this.GetParameterValue(CommandParamList, valueObj.CmdParamID, "@BAS_CODE");
                        valueObj.BASD_CODE = this.GetParameterValue(CommandParamList, valueObj.CmdParamID, "@BASD_CODE");
                        valueObj.Name = this.GetParameterValue(CommandParamList, valueObj.CmdParamID, "@Name");
                    }

                    // Deleted rows skip the currency update here, unlike in the single-object
                    // SaveData.
                    if (valueObj.RowState == E_RowState.Inserted || valueObj.RowState == E_RowState.Modified)
                        UpdateDefaultCurrency(valueObj);

                    // RowState is reset last because both checks above depend on it.
                    valueObj.RowState = E_RowState.Viewed;
                    valueObj.Reg_Employee = LoginEmployee.Instance.Name;
                }

                return basdlist;
            }
            catch
            {
                throw;

            }
        }

        /// <summary>
        /// 기본통화 처리함수
        /// 기본통화 field4 를 1로 처리하면 다른 통화의 field4 를 0으로 처리하는 함수
        /// </summary>
        private void UpdateDefaultCurrency(BASD basD)
        {
            // Only rows with BASH_CODE "CA" and Field4 "1" trigger the update; both comparisons
            // are exact, case-sensitive string matches.
            if (basD.BASH_CODE == "CA" &&  basD.Field4 == "1")
            {
                // Plain SQL rather than a stored procedure: it sets Field4 to '0' on every other
                // CA row and stamps those rows with the login's code and the server time. For
                // example, if KRW has Field4 1 and USD has 0, saving USD with Field4 "1" turns KRW
                // to '0'.
                var sqlparam = new CommandParameter();
                sqlparam.CommandText += " UPDATE PB_BASD ";
                sqlparam.CommandText += " SET  Field4 = '0' ";
                sqlparam.CommandText += "        ,Reg_Employee = @Reg_Employee ";
                sqlparam.CommandText += "        ,Reg_Date = GETDATE()";
                sqlparam.CommandText += " WHERE BASH_CODE = 'CA'";
                sqlparam.CommandText += "   AND BAS_CODE <>  @BAS_CODE";
                sqlparam.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                sqlparam.AddParameter("@BAS_CODE", basD.BAS_CODE);

                // Executed as a separate call after the main ExecProc, not as part of that command
                // list.
                this.ExecSqlParam(ref sqlparam);
            }
        }
    }
}
