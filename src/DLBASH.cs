/*
 * Builds stored-procedure commands for BASH records (select, insert, update, delete) and runs them
 * through the inherited GetProc and ExecProc. GetData batches three selects into one call: its
 * own, DLBASF's and DLBASD's. It maps the three result tables in that order and attaches the child
 * rows to each BASH by matching BASH_CODE. SaveData picks one command from the object's RowState
 * and executes it. After an insert it copies the output language IDs back, then resets the state
 * to None. Select, insert and update all read the language field from the LoginEmployee singleton,
 * so a logged-in Employee must exist before they are called.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLBASH : CDataLayerBase, IDataLayer
    {
        public DLBASH()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the given access layer in the
        /// inherited AccessLayer property.
        /// </summary>
        public DLBASH(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {

                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%%" as the code, the same value GetData() uses when no code is given.
                return Param_Select("%%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string bashcode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_BASH_GetAll");
                cmdParam.AddParameter("@BASH_CODE", bashcode);
                // The cast throws InvalidCastException if LoginEmployee.Instance is not an
                // Employee, so a session must be set up first.
                cmdParam.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return cmdParam;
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
                // With "as", a non-BASH argument becomes null, and the next line then throws
                // NullReferenceException rather than InvalidCastException.
                BASH basH = obj as BASH;

                CommandParameter cmdParam = new CommandParameter("sp_PB_BASH_Insert");
                cmdParam.AddParameter("@BASH_CODE", basH.BASH_CODE);
                // Title_LangID is an output parameter (VarChar, size 5) that the procedure fills;
                // SaveData reads it back through GetParameterValue once the command has run.
                cmdParam.AddParameter("@Title_LangID", basH.Title_LangID, ParameterDirection.Output, System.Data.SqlDbType.VarChar, 5);
                cmdParam.AddParameter("@Title_Name", basH.Title_Name);
                cmdParam.AddParameter("@CodeType", basH.CodeType);
                cmdParam.AddParameter("@AddSection", basH.AddSection);
                cmdParam.AddParameter("@Description_LangID", basH.Description_LangID, ParameterDirection.Output, System.Data.SqlDbType.VarChar, 5);
                cmdParam.AddParameter("@Description_Name", basH.Description_Name);
                cmdParam.AddParameter("@Reg_Employee", basH.Reg_Employee);
                cmdParam.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                // The system-language flag is sent as the string "1" or "0", not as a bool.
                cmdParam.AddParameter("@IsSystemLanguage", LoginSystem.Instance.IsSystemLanguage ? "1" : "0");
                // Keeping the command and its UniqueID on the object lets SaveData find this exact
                // command in the executed list and read its output values.
                basH.CommandParameter = cmdParam;
                basH.CmdParamID = cmdParam.UniqueID;

                return cmdParam;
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
                BASH basH = (BASH)obj;

                // Unlike insert, the language IDs go in as ordinary inputs and no IsSystemLanguage
                // flag is sent, so nothing is read back after an update.
                CommandParameter cmdParam = new CommandParameter("sp_PB_BASH_Update");
                cmdParam.AddParameter("@BASH_CODE", basH.BASH_CODE);
                cmdParam.AddParameter("@Title_LangID", basH.Title_LangID);
                cmdParam.AddParameter("@Title_Name", basH.Title_Name);
                cmdParam.AddParameter("@CodeType", basH.CodeType);
                cmdParam.AddParameter("@AddSection", basH.AddSection);
                cmdParam.AddParameter("@Description_LangID", basH.Description_LangID);
                cmdParam.AddParameter("@Description_Name", basH.Description_Name);
                cmdParam.AddParameter("@Reg_Employee", basH.Reg_Employee);
                cmdParam.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return cmdParam;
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
                BASH basH = (BASH)obj;

                // Deletion needs only the key.
                CommandParameter cmdParam = new CommandParameter("sp_PB_BASH_Delete");
                cmdParam.AddParameter("@BASH_CODE", basH.BASH_CODE);

                return cmdParam;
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
                return GetData("%%");
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string bashcode)
        {
            try
            {
                // The helpers only build parameters and map tables here; all three selects run in
                // the single GetProc call below.
                DLBASF dlbasf = new DLBASF();
                DLBASD dlbasd = new DLBASD();

                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // The order of this list sets the table order in the result set: Tables[0] is
                // BASH, [1] is BASF, [2] is BASD. Reordering these adds breaks the casts below.
                cmdParamList.Add(Param_Select(bashcode));
                cmdParamList.Add(dlbasf.Param_Select(bashcode));
                cmdParamList.Add(dlbasd.sp_BASD_GetAll(bashcode));

                var dataset = GetProc(ref cmdParamList);

                var basHList = (List<BASH>)FillData(dataset.Tables[0]);
                var basFList = (List<BASF>)dlbasf.FillData(dataset.Tables[1]);
                var basDList = dlbasd.FillData(dataset.Tables[2]);

                // FindAll returns a new list, empty when nothing matches, so each BASH ends up
                // with non-null child lists. A header with code "A" gets only the BASF and BASD
                // rows whose BASH_CODE is "A".
                Merge(basHList, basFList);
                Merge(basHList, basDList);

                return basHList;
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
                // A non-BASH argument yields null here, and reading RowState on the next lines
                // then throws NullReferenceException.
                BASH basH = obj as BASH;

                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                CommandParameter cmdParam;

                // For any state other than Created, Modified or Deleted, no command is added and
                // ExecProc is called with an empty list. The object is still returned with
                // RowState set to None.
                switch (basH.RowState)
                {
                    case E_RowState.Created:
                        cmdParam = Param_Insert(basH);
                        cmdParamList.Add(cmdParam);
                        break;
                    case E_RowState.Modified:
                        cmdParam = Param_Update(basH);
                        cmdParamList.Add(cmdParam);
                        break;
                    case E_RowState.Deleted:
                        cmdParam = Param_Delete(basH);
                        cmdParamList.Add(cmdParam);

                        break;
                }

                ExecProc(ref cmdParamList);

                // Only inserts declare the language IDs as output parameters, so only they are
                // read back, using the CmdParamID stored by Param_Insert.
                if (basH.RowState == E_RowState.Created)
                {
                    basH.Title_LangID = GetParameterValue(cmdParamList, basH.CmdParamID, "@Title_LangID");
                    basH.Description_LangID = GetParameterValue(cmdParamList, basH.CmdParamID, "@Description_LangID");
                }

                // This is reached only if ExecProc did not throw; on failure the object keeps its
                // previous RowState.
                basH.RowState = E_RowState.None;

                return basH;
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
                // Expects a DataTable; any other argument becomes null and fails at dt.Rows.
                DataTable dt = obj as DataTable;
                List<BASH> basHList = new List<BASH>();
                foreach (DataRow dr in dt.Rows)
                {
                    // Some column names differ from the properties: TitleName feeds Title_Name and
                    // DescName feeds Description_Name. Reg_Employee holds the name returned by
                    // GetEmployeeName for the stored value, not the raw column value.
                    BASH basH = new BASH()
                    {
                        BASH_CODE = ConvertUtil.Instance.ToString(dr["BASH_CODE"]),
                        Title_LangID = ConvertUtil.Instance.ToString(dr["Title_LangID"]),
                        Title_Name = ConvertUtil.Instance.ToString(dr["TitleName"]),
                        CodeType = ConvertUtil.Instance.ToString(dr["CodeType"]),
                        AddSection = ConvertUtil.Instance.ToString(dr["AddSection"]),
                        Description_LangID = ConvertUtil.Instance.ToString(dr["Description_LangID"]),
                        Description_Name = ConvertUtil.Instance.ToString(dr["DescName"]),
                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                        Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"])
                    };
                    // Rows loaded from the database start unchanged, so SaveData sends nothing for
                    // them until their state is changed.
                    basH.RowState = E_RowState.None;
                    basHList.Add(basH);
                }
                return basHList;
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<BASH> bashlist, List<BASF> basflist)
        {
            try
            {
                // Replaces each header's BASF list outright, so calling this again overwrites any
                // earlier assignment.
                bashlist.ForEach(basH =>
                {
                    basH.m_ListBasF = basflist.FindAll(p => p.BASH_CODE == basH.BASH_CODE);
                });
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<BASH> bashlist, List<BASD> basdlist)
        {
            try
            {
                // Same matching as the BASF overload, applied to BASD rows.
                bashlist.ForEach(basH =>
                {
                    basH.m_ListBasD = basdlist.FindAll(p => p.BASH_CODE == basH.BASH_CODE);
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
