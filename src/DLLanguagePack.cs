/*
 * Maps LanguagePack records to and from the database through the sp_PB_LanguagePack_* stored
 * procedures. The sp_ methods only build CommandParameter objects. GetData and SaveData run those
 * objects through the base class's GetProc and ExecProc, and FillData turns the first result table
 * into LanguagePack objects. Each object's RowState decides which command is built, and the
 * command is stored back on the object so the @ID output of an insert can be read after execution.
 * For batch saves, GetSaveParam builds the commands, the caller executes them, and SetSaveParam
 * then copies back new IDs and resets every row to Original.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLLanguagePack : CDataLayerBase
    {
        #region ===== CommandParameter ======= 
        /// <summary>
        /// Builds the single-entry lookup. The current login user's UseLanguageField goes along.
        /// </summary>
        public CommandParameter sp_LanguagePack_Get(string code)
        {
            // Every method here uses the same pattern: a bare throw rethrows the exception with
            // its original stack trace, so callers see exactly what the called code raised.
            try
            {
                CommandParameter cmd = new CommandParameter("sp_PB_LanguagePack_Get");
                cmd.AddParameter("@ID", code);
                // The cast requires LoginEmployee.Instance to be an Employee, or an
                // InvalidCastException is thrown before any database call. The selected language
                // column travels with the lookup.
                cmd.AddParameter("@LanguageField", ((Employee)Retail.Object.LoginEmployee.Instance).UseLanguageField);

                return cmd;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_LanguagePack_GetAll()
        {
            try
            {
                // Takes no parameters, so the full table comes back regardless of the login user's
                // language.
                CommandParameter cmd = new CommandParameter("sp_PB_LanguagePack_GetAll");

                return cmd;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_LanguagePack_Insert(LanguagePack valueObject)
        {
            try
            {

                CommandParameter cmd = new CommandParameter("sp_PB_LanguagePack_Insert");
                // @ID is declared as an output NVarChar of length 5, so the stored procedure
                // supplies the new key. Whatever ID the object held beforehand is only the initial
                // parameter value. SaveData or SetSaveParam reads the generated value back after
                // execution.
                cmd.AddParameter("@ID",valueObject.ID, ParameterDirection.Output, SqlDbType.NVarChar, 5);
                cmd.AddParameter("@TYPE",valueObject.TYPE); 
                cmd.AddParameter("@UserDefine",valueObject.UserDefine); 
                cmd.AddParameter("@Korean",valueObject.Korean); 
                cmd.AddParameter("@English",valueObject.English); 
                cmd.AddParameter("@Arabic",valueObject.Arabic); 
                cmd.AddParameter("@German",valueObject.German); 
                cmd.AddParameter("@Spanish",valueObject.Spanish); 
                cmd.AddParameter("@French",valueObject.French); 
                cmd.AddParameter("@Italian",valueObject.Italian); 
                cmd.AddParameter("@Japanese",valueObject.Japanese); 
                cmd.AddParameter("@Chinese",valueObject.Chinese); 
                cmd.AddParameter("@Thai",valueObject.Thai); 
                cmd.AddParameter("@Memo",valueObject.Memo); 
                cmd.AddParameter("@Reg_Employee",valueObject.Reg_Employee);
                // The login system's language flag is sent as the string "1" or "0" rather than a
                // bool. Only the insert command carries it.
                if (Retail.Object.LoginSystem.Instance.IsSystemLanguage)
                    cmd.AddParameter("@IsSystemLanguage", "1");
                else
                    cmd.AddParameter("@IsSystemLanguage", "0");
                cmd.AddParameter("@LanguageField", ((Employee)Retail.Object.LoginEmployee.Instance).UseLanguageField); 
                // The command is stored on the object so SetSaveParam can later read @ID from it.
                // CmdParamID records the command's UniqueID so SaveData can find this command
                // inside a list with GetParameterValue.
                valueObject.CommandParameter = cmd;
                valueObject.CmdParamID = cmd.UniqueID;

                return cmd;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_LanguagePack_Update(LanguagePack valueObject)
        {
            try
            {
                CommandParameter cmd = new CommandParameter("sp_PB_LanguagePack_Update");
                // Unlike insert, @ID is a plain input here because the row's key already exists.
                // @Insert_Date is sent, which the insert command does not send.
                cmd.AddParameter("@ID",valueObject.ID); 
                cmd.AddParameter("@TYPE",valueObject.TYPE); 
                cmd.AddParameter("@UserDefine",valueObject.UserDefine); 
                cmd.AddParameter("@Korean",valueObject.Korean); 
                cmd.AddParameter("@English",valueObject.English); 
                cmd.AddParameter("@Arabic",valueObject.Arabic); 
                cmd.AddParameter("@German",valueObject.German); 
                cmd.AddParameter("@Spanish",valueObject.Spanish); 
                cmd.AddParameter("@French",valueObject.French); 
                cmd.AddParameter("@Italian",valueObject.Italian); 
                cmd.AddParameter("@Japanese",valueObject.Japanese); 
                cmd.AddParameter("@Chinese",valueObject.Chinese); 
                cmd.AddParameter("@Thai",valueObject.Thai); 
                cmd.AddParameter("@Memo",valueObject.Memo); 
                cmd.AddParameter("@Reg_Employee",valueObject.Reg_Employee); 
                cmd.AddParameter("@Insert_Date",valueObject.Insert_Date); 
                cmd.AddParameter("@LanguageField", ((Employee)Retail.Object.LoginEmployee.Instance).UseLanguageField); 
                // No CmdParamID is recorded because an update produces no output value to look up
                // afterwards.
                valueObject.CommandParameter = cmd;

                return cmd;
            }
            catch
            {
                throw;
            }
        }
        
        public CommandParameter sp_LanguagePack_Delete(LanguagePack valueObject)
        {
            try
            {
                CommandParameter cmd = new CommandParameter("sp_PB_LanguagePack_Delete");
                // Only the key is sent. Neither the language field nor any other column is needed
                // to remove the row.
                cmd.AddParameter("@ID",valueObject.ID); 
                valueObject.CommandParameter = cmd;

                return cmd;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ===== Default Functions =====
        public object GetData()
        {
            try
            {
                List<CommandParameter> commandparam = new List<CommandParameter>();
                commandparam.Add(sp_LanguagePack_GetAll());

                // Uses the list overload of GetProc. An empty first table yields an empty list
                // rather than null.
                DataSet ds = GetProc(ref commandparam);
                return (List<LanguagePack>)FillData(ds.Tables[0]);                
            }
            catch
            {
                throw;
            }
        }

        public LanguagePack GetData(string code)
        {
            try
            {
                CommandParameter commandparam = sp_LanguagePack_Get(code);
                // Uses the single-command overload of GetProc, passed by ref like the list form.
                DataSet ds = GetProc(ref commandparam);
                
                List<LanguagePack> results = (List<LanguagePack>)FillData(ds.Tables[0]);
                // Never returns null. When no row matches, a fresh LanguagePack with default
                // fields is returned, so callers must check its ID rather than test for null.
                return (results != null && results.Count > 0) ? results[0] : new LanguagePack();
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
                LanguagePack valueobject = (LanguagePack)obj;

                List<CommandParameter> listparam = new List<CommandParameter>();

                // Only Inserted, Modified and Deleted add a command. For any other state the list
                // stays empty, yet ExecProc is still called and the state is still reset to
                // Original.
                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:                        
                        listparam.Add(sp_LanguagePack_Insert(valueobject));                        
                        break;                       
                    case E_RowState.Modified:
                        listparam.Add(sp_LanguagePack_Update(valueobject));
                        break;                       
                    case E_RowState.Deleted:
                        listparam.Add(sp_LanguagePack_Delete(valueobject));
                        break;
                }

                ExecProc(ref listparam);

                // The ID is read before RowState is reset, because this check depends on the
                // object still being Inserted. For example, an inserted row with CmdParamID X gets
                // back whatever the procedure wrote into @ID of command X.
                if (valueobject.RowState == E_RowState.Inserted)
                {
                    valueobject.ID = GetParameterValue(listparam, valueobject.CmdParamID, "@ID");
                }

                // After any save, including a delete, the object is marked Original so a second
                // SaveData call builds no command.
                valueobject.RowState = E_RowState.Original;

                return valueobject;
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
                DataTable dt = (DataTable)obj;
                List<LanguagePack> results = new List<LanguagePack>();

                // Every column named in the initializer must exist in the table, since DataRow's
                // string indexer throws ArgumentException for an unknown column.
                foreach (DataRow dr in dt.Rows)
                {
                    LanguagePack valueobject = new LanguagePack()
                    {
                        ID = ConvertUtil.Instance.ToString(dr["ID"]),
                        TYPE = ConvertUtil.Instance.ToString(dr["TYPE"]),
                        UserDefine = ConvertUtil.Instance.ToString(dr["UserDefine"]),
                        Korean = ConvertUtil.Instance.ToString(dr["Korean"]),
                        English = ConvertUtil.Instance.ToString(dr["English"]),
                        Arabic = ConvertUtil.Instance.ToString(dr["Arabic"]),
                        German = ConvertUtil.Instance.ToString(dr["German"]),
                        Spanish = ConvertUtil.Instance.ToString(dr["Spanish"]),
                        French = ConvertUtil.Instance.ToString(dr["French"]),
                        Italian = ConvertUtil.Instance.ToString(dr["Italian"]),
                        Japanese = ConvertUtil.Instance.ToString(dr["Japanese"]),
                        Chinese = ConvertUtil.Instance.ToString(dr["Chinese"]),
                        Thai = ConvertUtil.Instance.ToString(dr["Thai"]),
                        Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
                        Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                        LanguageText = ConvertUtil.Instance.DataRowFieldValue(dr, "LanguageText")
                    };

                    // Freshly loaded rows start as Original so they are skipped by GetSaveParam
                    // until edited.
                    valueobject.RowState = E_RowState.Original;

                    results.Add(valueobject);
                }

                return results;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<LanguagePack> values = (List<LanguagePack>)objlist;
                List<CommandParameter> listparam = new List<CommandParameter>();

                foreach (LanguagePack vo in values)
                {
                    // Deleted rows get no command here, unlike in SaveData. Each Insert or Update
                    // call also stores its command on the item, which SetSaveParam relies on.
                    switch (vo.RowState)
                    {
                        case E_RowState.Inserted:
                            listparam.Add(sp_LanguagePack_Insert(vo));
                            break;
                        case E_RowState.Modified:
                            listparam.Add(sp_LanguagePack_Update(vo));
                            break;
                    }
                }

                return listparam;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(object objlist)
        {
            try
            {
                List<LanguagePack> values = (List<LanguagePack>)objlist;

                // Two separate passes keep the ordering rule: IDs are copied while items are still
                // marked Inserted, and only then is every state cleared. Resetting first would
                // skip all ID reads.
                values.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Inserted)
                    {
                        p.ID = ((CommandParameter)p.CommandParameter).GetParameterValue("@ID");
                    }
                });

                // Every item is reset, including Deleted and Original ones that produced no
                // command.
                values.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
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
