/*
 * Builds stored-procedure command descriptions for POS work display records and turns query
 * results back into POSWorkDisplay objects. Reads go through the sp_POSWorkDisplay_Get overloads,
 * which all narrow to the two-argument form. Once that command has been executed elsewhere and its
 * DataSet filled, FillData(CommandParameter) turns it into a list by way of FillData(DataTable)
 * and then FillData(DataRow). Saves follow a fixed order. GetSaveParam picks an insert or update
 * command from each object's RowState and stores it on the object. The commands are then executed
 * elsewhere. Last, SetSaveParam copies the display code back and marks the object as Selected.
 */
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Keeps no fields of its own. The state between calls lives on the objects passed in: their
    /// CommandParameter property links a save command to its object from GetSaveParam until
    /// SetSaveParam.
    /// </summary>
    public class DLPOSWorkDisplay : CDataLayerBase
    {
        /// <summary>
        /// CommandParameter 생성
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_POSWorkDisplay_Get()
        {
            try
            {
                // Sends '%' for the display code, and the next overload adds '%' for the section,
                // so a call with no arguments yields a command with both filters set to '%'.
                return sp_POSWorkDisplay_Get("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParameter 생성
        /// </summary>
        /// <param name="displaycode"> </param>
        /// <returns></returns>
        public CommandParameter sp_POSWorkDisplay_Get(string displaycode)
        {
            try
            {
                // Keeps the given code and fills only the section with '%'.
                return sp_POSWorkDisplay_Get(displaycode, "%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParameter 생성
        /// </summary>
        /// <param name="displaycode"> </param>
        /// <param name="displaysection"> </param>
        /// <returns></returns>
        public CommandParameter sp_POSWorkDisplay_Get(string displaycode, string displaysection)
        {
            try
            {
                // Only builds the command and runs nothing. The caller must execute it before
                // FillData(CommandParameter) can read its DataSet.
                CommandParameter Command = new CommandParameter("sp_PB_POSWorkDisplay_Get");
                Command.AddParameter("@DisplayCode", displaycode);
                Command.AddParameter("@DisplaySection", displaysection);
                return Command;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParmater 생성
        /// </summary>
        /// <param name="valueobject"></param>
        /// <returns></returns>
        public CommandParameter sp_POSWorkDisplay_Insert(POSWorkDisplay valueobject)
        {
            try
            {
                CommandParameter Command = new CommandParameter("sp_PB_POSWorkDisplay_Insert");
                // The code is an output parameter of VarChar size 3. The value the procedure sets
                // here is what SetSaveParam copies back into the object after execution.
                Command.AddParameter("@DisplayCode", valueobject.DisplayCode, ParameterDirection.Output, SqlDbType.VarChar, 3);
                Command.AddParameter("@DisplaySection", ConvertUtil.Instance.ToString(valueobject.DisplaySection));
                Command.AddParameter("@DisplayName", ConvertUtil.Instance.ToString(valueobject.DisplayName));
                Command.AddParameter("@UserGroup", ConvertUtil.Instance.ToString(valueobject.UserGroup));
                Command.AddParameter("@IsScrollableMenu", ConvertUtil.Instance.ToString(valueobject.IsScrollableMenu));
                Command.AddParameter("@DisplayClass", ConvertUtil.Instance.ToString(valueobject.DisplayClass));
                Command.AddParameter("@DisplayClass1", ConvertUtil.Instance.ToString(valueobject.DisplayClass1));
                Command.AddParameter("@DisplayClass2", ConvertUtil.Instance.ToString(valueobject.DisplayClass2));
                Command.AddParameter("@DisplayClass3", ConvertUtil.Instance.ToString(valueobject.DisplayClass3));
                Command.AddParameter("@DisplayClass4", ConvertUtil.Instance.ToString(valueobject.DisplayClass4));
                Command.AddParameter("@DisplayClass5", ConvertUtil.Instance.ToString(valueobject.DisplayClass5));
                Command.AddParameter("@DisplayClass6", ConvertUtil.Instance.ToString(valueobject.DisplayClass6));
                Command.AddParameter("@DisplayClass7", ConvertUtil.Instance.ToString(valueobject.DisplayClass7));
                Command.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                // The registering employee always comes from the login session, not from the
                // object, and unlike the other values it is not passed through ConvertUtil.
                Command.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                Command.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                // Storing the command on the object is what lets SetSaveParam find the output
                // value later. Without it, SetSaveParam returns at once.
                valueobject.CommandParameter = Command;
                return Command;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParmater 생성
        /// </summary>
        /// <param name="valueobject"></param>
        /// <returns></returns>
        public CommandParameter sp_POSWorkDisplay_Update(POSWorkDisplay valueobject)
        {
            try
            {
                CommandParameter Command = new CommandParameter("sp_PB_POSWorkDisplay_Update");
                // Here the code is a plain input naming the row to change, and it goes through
                // ConvertUtil like the other fields, unlike in the insert.
                Command.AddParameter("@DisplayCode", ConvertUtil.Instance.ToString(valueobject.DisplayCode));
                Command.AddParameter("@DisplaySection", ConvertUtil.Instance.ToString(valueobject.DisplaySection));
                Command.AddParameter("@DisplayName", ConvertUtil.Instance.ToString(valueobject.DisplayName));
                Command.AddParameter("@UserGroup", ConvertUtil.Instance.ToString(valueobject.UserGroup));
                Command.AddParameter("@IsScrollableMenu", ConvertUtil.Instance.ToString(valueobject.IsScrollableMenu));
                Command.AddParameter("@DisplayClass", ConvertUtil.Instance.ToString(valueobject.DisplayClass));
                Command.AddParameter("@DisplayClass1", ConvertUtil.Instance.ToString(valueobject.DisplayClass1));
                Command.AddParameter("@DisplayClass2", ConvertUtil.Instance.ToString(valueobject.DisplayClass2));
                Command.AddParameter("@DisplayClass3", ConvertUtil.Instance.ToString(valueobject.DisplayClass3));
                Command.AddParameter("@DisplayClass4", ConvertUtil.Instance.ToString(valueobject.DisplayClass4));
                Command.AddParameter("@DisplayClass5", ConvertUtil.Instance.ToString(valueobject.DisplayClass5));
                Command.AddParameter("@DisplayClass6", ConvertUtil.Instance.ToString(valueobject.DisplayClass6));
                Command.AddParameter("@DisplayClass7", ConvertUtil.Instance.ToString(valueobject.DisplayClass7));
                Command.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueobject.Memo));
                Command.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                Command.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
                // Kept on the object for the same reason as in the insert, so SetSaveParam works
                // after either kind of save.
                valueobject.CommandParameter = Command;
                return Command;
            }
            catch
            {
                throw;
            }
        }
        #region Fill
        /// <summary>
        /// valueobject 생성
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // DisableUserEdit and UserGroupName are filled here, but neither save command
                // sends them. UserGroupName is looked up in VarObject.g_BasInfo using the row's
                // user group code.
                POSWorkDisplay valueobject = new POSWorkDisplay
                {
                    DisplayCode = ConvertUtil.Instance.ToString(dr["DisplayCode"]),
                    DisplaySection = ConvertUtil.Instance.ToString(dr["DisplaySection"]),
                    IsScrollableMenu = ConvertUtil.Instance.ToString(dr["IsScrollableMenu"]),
                    DisplayName = ConvertUtil.Instance.ToString(dr["DisplayName"]),
                    UserGroup = ConvertUtil.Instance.ToString(dr["UserGroup"]),
                    UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["UserGroup"])],
                    DisplayClass = ConvertUtil.Instance.ToString(dr["DisplayClass"]),
                    DisplayClass1 = ConvertUtil.Instance.ToString(dr["DisplayClass1"]),
                    DisplayClass2 = ConvertUtil.Instance.ToString(dr["DisplayClass2"]),
                    DisplayClass3 = ConvertUtil.Instance.ToString(dr["DisplayClass3"]),
                    DisplayClass4 = ConvertUtil.Instance.ToString(dr["DisplayClass4"]),
                    DisplayClass5 = ConvertUtil.Instance.ToString(dr["DisplayClass5"]),
                    DisplayClass6 = ConvertUtil.Instance.ToString(dr["DisplayClass6"]),
                    DisplayClass7 = ConvertUtil.Instance.ToString(dr["DisplayClass7"]),
                    Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    DisableUserEdit = ConvertUtil.Instance.ToString(dr["DisableUserEdit"]),
                };
                // Loaded rows start as Selected, so GetSaveParam yields no command for them until
                // their state is changed to Inserted or Updated.
                valueobject.RowState = E_RowState.Selected;
                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List 생성
        /// </summary>
        /// <param name="dt">소스테이블</param>
        /// <returns></returns>
        public object FillData(DataTable dt)
        {
            try
            {
                List<POSWorkDisplay> rtnVal = new List<POSWorkDisplay>();
                // Creates one object per row, in table order. An empty table gives an empty list,
                // which is returned as object, so callers cast it to List<POSWorkDisplay>.
                foreach (DataRow dr in dt.Rows)
                {
                    rtnVal.Add((POSWorkDisplay)FillData(dr));
                }
                return rtnVal;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// value object 생성
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only a Get command is accepted, compared by exact, case-sensitive text. Any
                // other procedure name raises UTongException, which the catch rethrows.
                if (commandparameter.CommandText == "sp_PB_POSWorkDisplay_Get")
                {
                    // Reads only the first table of the command's DataSet, so the command must
                    // already have been executed.
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }


        #endregion
        #region Save
        /// <summary>
        /// CommandParameter 생성
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter GetSaveParam(POSWorkDisplay valueObject)
        {
            try
            {
                // Inserted maps to the insert command and Updated to the update command. Selected
                // or any other state gives null, meaning there is nothing to save.
                switch (valueObject.RowState)
                {
                    case E_RowState.Inserted:
                        return sp_POSWorkDisplay_Insert(valueObject);
                    case E_RowState.Updated:
                        return sp_POSWorkDisplay_Update(valueObject);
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
        /// CommandParameter 생성
        /// </summary>
        /// <param name="valueObjectList"></param>
        /// <returns></returns>
        public List<CommandParameter> GetSaveParam(List<POSWorkDisplay> valueObjectList)
        {
            try
            {
                List<CommandParameter> ltRtnValue = new List<CommandParameter>();

                foreach (POSWorkDisplay valueObject in valueObjectList)
                {
                    CommandParameter Command = GetSaveParam(valueObject);
                    // Null results are dropped, so a list of only Selected objects yields an empty
                    // command list. The output keeps the input order.
                    if (Command != null)
                    {
                        ltRtnValue.Add(Command);
                    }
                }

                return ltRtnValue;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParameter 정보로 Value Object의 PK를 설정한다.
        /// </summary>
        /// <param name="valueObject"></param>
        public void SetSaveParam(POSWorkDisplay valueObject)
        {
            try
            {
                // Objects without a stored command, such as ones never passed through
                // GetSaveParam, are left untouched, RowState included.
                if ((valueObject == null) || (valueObject.CommandParameter == null))
                {
                    return;
                }
                // Copies @DisplayCode back for both inserts and updates. It must run after the
                // command has executed so the value set by the procedure is present.
                valueObject.DisplayCode = valueObject.CommandParameter.GetParameterValue("@DisplayCode");
                // Resetting to Selected means a second GetSaveParam on the same object produces no
                // command.
                valueObject.RowState = E_RowState.Selected;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParameter 정보로 Value Object의 PK를 설정한다.
        /// </summary>
        /// <param name="valueObjectList"></param>
        public void SetSaveParam(List<POSWorkDisplay> valueObjectList)
        {
            try
            {
                // Applies the single-object rule to each entry. Null entries are skipped by that
                // rule, but a null list throws.
                valueObjectList.ForEach(p => SetSaveParam(p));
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
