/*
 * Maps auto-mail layout option groups between stored procedures and AutoMailLayoutOptionsGroup
 * objects. Each Param_* method builds a CommandParameter that names a procedure and its arguments,
 * and also stores that command on the object's CommandParameter property, so the most recent call
 * wins. GetData runs one select that returns two tables. FillData turns the first table into group
 * objects, and Merge attaches the second table's per-menu rows to them as cloned MenuManager
 * entries. SaveData writes the group first, reads back Group_Code on insert, and only then writes
 * the menu rows keyed by that code, so this order of calls must be kept.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using Retail.Util.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    /// <summary>
    /// Data layer for option groups; the inherited GetProc, ExecProc and GetParameterValue run and
    /// read the commands built here.
    /// </summary>
    public class DLAutoMailLayoutOptionsGroup : CDataLayerBase, IDataLayer
    {
        public DLAutoMailLayoutOptionsGroup()
        {
        }

        /// <summary>
        /// Stores the given access layer on the inherited AccessLayer property so this instance can
        /// run commands without further setup.
        /// </summary>
        public DLAutoMailLayoutOptionsGroup(IAccessLayer iaccesslayer) : this()
        {
            this.AccessLayer = iaccesslayer;
        }

        /// <summary>
        /// Uses "%" as the group code, the same default that GetData() passes down.
        /// </summary>
        public CommandParameter Param_Select()
        {
            return this.Param_Select("%");
        }

        /// <summary>
        /// Builds the select command that GetData runs; its result set must hold both the group
        /// rows and the group-to-menu rows.
        /// </summary>
        public CommandParameter Param_Select(string code)
        {
            CommandParameter oParam = new CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_GetAll");
            oParam.AddParameter("@Group_Code", code);
            return oParam;
        }

        /// <summary>
        /// Builds the insert command from a group object, which must be an
        /// AutoMailLayoutOptionsGroup or the cast throws InvalidCastException.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            CommandParameter oParam;
            AutoMailLayoutOptionsGroup autoMailLayoutOptionsGroup = (AutoMailLayoutOptionsGroup)obj;
            oParam = new CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_Insert");
            // Group_Code is InputOutput, typed VarChar(32), so the procedure can hand back the
            // code it assigns; SaveData reads the value back after execution.
            oParam.AddParameter("@Group_Code", autoMailLayoutOptionsGroup.Group_Code, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
            oParam.AddParameter("@OptionsGroup_Code", autoMailLayoutOptionsGroup.OptionsGroup_Code);
            oParam.AddParameter("@GName", autoMailLayoutOptionsGroup.GName);
            oParam.AddParameter("@DaysBefore", autoMailLayoutOptionsGroup.DaysBefore);
            oParam.AddParameter("@DaysAfter", autoMailLayoutOptionsGroup.DaysAfter);
            oParam.AddParameter("@Store_Code", autoMailLayoutOptionsGroup.Store_Code);
            oParam.AddParameter("@POS_CODE", autoMailLayoutOptionsGroup.POS_CODE);
            oParam.AddParameter("@Customer_CODE", autoMailLayoutOptionsGroup.Customer_CODE);
            oParam.AddParameter("@Employee_Code", autoMailLayoutOptionsGroup.Employee_Code);
            oParam.AddParameter("@Vendor_Code", autoMailLayoutOptionsGroup.Vendor_Code);
            oParam.AddParameter("@Store_Text", autoMailLayoutOptionsGroup.Store_Text);
            oParam.AddParameter("@Customer_Text", autoMailLayoutOptionsGroup.Customer_Text);
            oParam.AddParameter("@Employee_Text", autoMailLayoutOptionsGroup.Employee_Text);
            oParam.AddParameter("@Vendor_Text", autoMailLayoutOptionsGroup.Vendor_Text);
            oParam.AddParameter("@LastSendedTime", autoMailLayoutOptionsGroup.LastSendedTime);
            oParam.AddParameter("@AfterFaileTimes", autoMailLayoutOptionsGroup.AfterFaileTimes);
            oParam.AddParameter("@WaiteHoursAfterFaileTimes", autoMailLayoutOptionsGroup.WaiteHoursAfterFaileTimes);
            oParam.AddParameter("@HIDE", autoMailLayoutOptionsGroup.HIDE);
            autoMailLayoutOptionsGroup.CommandParameter = oParam;
            // Records the command's UniqueID so that SaveData can find this command in its list
            // when it reads the @Group_Code output.
            autoMailLayoutOptionsGroup.CmdParamID = oParam.UniqueID;
            return oParam;
        }

        /// <summary>
        /// Builds the update command with the same fields as the insert, plus the menu list;
        /// Group_Code is input only here and no CmdParamID is recorded.
        /// </summary>
        public CommandParameter Param_Update(object obj)
        {
            CommandParameter oParam;
            AutoMailLayoutOptionsGroup autoMailLayoutOptionsGroup = (AutoMailLayoutOptionsGroup)obj;
            oParam = new CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_Update");
            oParam.AddParameter("@Group_Code", autoMailLayoutOptionsGroup.Group_Code, ParameterDirection.Input, SqlDbType.VarChar, 32);
            oParam.AddParameter("@OptionsGroup_Code", autoMailLayoutOptionsGroup.OptionsGroup_Code);
            oParam.AddParameter("@GName", autoMailLayoutOptionsGroup.GName);
            oParam.AddParameter("@DaysBefore", autoMailLayoutOptionsGroup.DaysBefore);
            oParam.AddParameter("@DaysAfter", autoMailLayoutOptionsGroup.DaysAfter);
            oParam.AddParameter("@Store_Code", autoMailLayoutOptionsGroup.Store_Code);
            oParam.AddParameter("@POS_CODE", autoMailLayoutOptionsGroup.POS_CODE);
            oParam.AddParameter("@Customer_CODE", autoMailLayoutOptionsGroup.Customer_CODE);
            oParam.AddParameter("@Employee_Code", autoMailLayoutOptionsGroup.Employee_Code);
            oParam.AddParameter("@Vendor_Code", autoMailLayoutOptionsGroup.Vendor_Code);
            oParam.AddParameter("@Store_Text", autoMailLayoutOptionsGroup.Store_Text);
            oParam.AddParameter("@Customer_Text", autoMailLayoutOptionsGroup.Customer_Text);
            oParam.AddParameter("@Employee_Text", autoMailLayoutOptionsGroup.Employee_Text);
            oParam.AddParameter("@Vendor_Text", autoMailLayoutOptionsGroup.Vendor_Text);
            oParam.AddParameter("@LastSendedTime", autoMailLayoutOptionsGroup.LastSendedTime);
            oParam.AddParameter("@AfterFaileTimes", autoMailLayoutOptionsGroup.AfterFaileTimes);
            oParam.AddParameter("@WaiteHoursAfterFaileTimes", autoMailLayoutOptionsGroup.WaiteHoursAfterFaileTimes);
            oParam.AddParameter("@HIDE", autoMailLayoutOptionsGroup.HIDE);
            // Sends the group's menus as one comma-joined string of MenuIDs; for example, menus
            // "A" and "B" give "A,B", and an empty list gives an empty string.
            oParam.AddParameter("@MenuManagers", string.Join(",", from M in autoMailLayoutOptionsGroup.MenuManagers
                                                                  select M.MenuID));
            autoMailLayoutOptionsGroup.CommandParameter = oParam;
            return oParam;
        }

        public CommandParameter Param_Delete(object obj)
        {
            // Always throws UTongException with a localized message, so no delete command can be
            // built through this method.
            throw new UTongException(LoginLanguage.Instance.GetValue("5593"));
        }

        /// <summary>
        /// Builds a command that passes only the group code, so it targets every menu row of that
        /// group at once.
        /// </summary>
        public CommandParameter Param_MenuManagers_Delete(object obj)
        {
            AutoMailLayoutOptionsGroup autoMailLayoutOptionsGroup = (AutoMailLayoutOptionsGroup)obj;
            var oParam = new Retail.DataAccess.CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_MenuManagers_Delete");
            oParam.AddParameter("@Group_Code", autoMailLayoutOptionsGroup.Group_Code);
            autoMailLayoutOptionsGroup.CommandParameter = oParam;
            return oParam;
        }

        /// <summary>
        /// Builds a command that links one menu to the group; each menu needs its own command.
        /// </summary>
        public CommandParameter Param_MenuManagers_Insert(object obj, string MenuID)
        {
            AutoMailLayoutOptionsGroup autoMailLayoutOptionsGroup = (AutoMailLayoutOptionsGroup)obj;
            var oParam = new Retail.DataAccess.CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_MenuManagers_Insert");
            oParam.AddParameter("@Group_Code", autoMailLayoutOptionsGroup.Group_Code);
            oParam.AddParameter("@MenuID", MenuID);
            autoMailLayoutOptionsGroup.CommandParameter = oParam;
            return oParam;
        }

        /// <summary>
        /// Builds the per-menu upsert that SaveData issues once for each MenuManager; the send and
        /// fail tracking values are passed through as strings, unchanged.
        /// </summary>
        public CommandParameter Param_MenuManagers_InsertUpdate(object obj, string MenuID, string LastSendedTime, string AutoMailFailCounter, string lastFailTime, string AutoSucessSentCounter)
        {
            AutoMailLayoutOptionsGroup autoMailLayoutOptionsGroup = (AutoMailLayoutOptionsGroup)obj;
            var oParam = new Retail.DataAccess.CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_MenuManagers_InsertUPDATE");
            oParam.AddParameter("@Group_Code", autoMailLayoutOptionsGroup.Group_Code);
            oParam.AddParameter("@MenuID", MenuID);
            oParam.AddParameter("@LastSendedTime", LastSendedTime);
            oParam.AddParameter("@AutoMailFailCounter", AutoMailFailCounter);
            oParam.AddParameter("@lastFailTime", lastFailTime);
            oParam.AddParameter("@AutoSucessSentCounter", AutoSucessSentCounter);
            autoMailLayoutOptionsGroup.CommandParameter = oParam;
            return oParam;
        }

        public object GetData()
        {
            return this.GetData("%");
        }

        /// <summary>
        /// Runs the select, builds groups from Tables[0], and then fills each group's MenuManagers
        /// from Tables[1]; if the result has fewer than two tables, the Tables[1] index throws.
        /// </summary>
        public object GetData(string code)
        {
            List<CommandParameter> list = new List<CommandParameter>();
            list.Add(this.Param_Select(code));
            DataSet proc = this.GetProc(ref list);
            // FillData returns a List<AutoMailLayoutOptionsGroup>, so the "as" cast succeeds for
            // the object it builds.
            var groups = (this.FillData(proc.Tables[0]) as List<AutoMailLayoutOptionsGroup>);
            // Merge looks up menus in this list, which comes from ObjectUtil.CopyObject of
            // SystemMenu's m_AllMenusFromSplash.
            var menuManagers = (List<MenuManager>)ObjectUtil.Instance.CopyObject(SystemMenu.Instance.m_AllMenusFromSplash);
            Merge(groups, menuManagers, proc.Tables[1]);
            return groups;
        }

        /// <summary>
        /// Saves the group row, then every menu row of the group, and finally marks the object
        /// Original; the object must be an AutoMailLayoutOptionsGroup.
        /// </summary>
        public object SaveData(object obj)
        {
            AutoMailLayoutOptionsGroup autoMailLayoutOptionsGroup = (AutoMailLayoutOptionsGroup)obj;
            List<CommandParameter> list = new List<CommandParameter>();
            switch (autoMailLayoutOptionsGroup.RowState)
            {
                case E_RowState.Insert:
                    list.Add(this.Param_Insert(autoMailLayoutOptionsGroup));
                    break;
                case E_RowState.Delete:
                    list.Add(this.Param_Update(autoMailLayoutOptionsGroup));
                    break;
                case E_RowState.Modify:
                    list.Add(this.Param_Update(autoMailLayoutOptionsGroup));
                    break;
            }
            // The group command runs in its own call before the menu commands are built, because
            // on insert those commands need the Group_Code that this call produces.
            this.ExecProc(ref list);
            // RowState is still the caller's value here, since it is reset only at the end; on
            // insert, the procedure's @Group_Code output replaces the object's code.
            if (autoMailLayoutOptionsGroup.RowState == E_RowState.Insert)
            {
                autoMailLayoutOptionsGroup.Group_Code = this.GetParameterValue(list, autoMailLayoutOptionsGroup.CmdParamID, "@Group_Code");
            }
            // One InsertUpdate command per MenuManager, all run in a single ExecProc call; a group
            // with no menus adds no commands to list2.
            List<CommandParameter> list2 = new List<CommandParameter>();
            foreach (MenuManager item in autoMailLayoutOptionsGroup.MenuManagers)
            {
                list2.Add(Param_MenuManagers_InsertUpdate(autoMailLayoutOptionsGroup, item.MenuID, item.LastSendedTime, item.AutoMailFailCounter, item.LastFailTime, item.AutoSucessSentCounter));
            }
            this.ExecProc(ref list2);
            // Marking the object Original after both writes means a repeated SaveData call adds no
            // group command.
            autoMailLayoutOptionsGroup.RowState = E_RowState.Original;
            return autoMailLayoutOptionsGroup;
        }

        /// <summary>
        /// Turns each row of the group table into an object with RowState Original; every field is
        /// read by its column name through ConvertUtil.ToString.
        /// </summary>
        public object FillData(object obj)
        {
            DataTable dataTable = (DataTable)obj;
            List<AutoMailLayoutOptionsGroup> list = new List<AutoMailLayoutOptionsGroup>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                AutoMailLayoutOptionsGroup autoMailLayoutOptionsGroup = new AutoMailLayoutOptionsGroup();
                // A column missing from the table makes the DataRow indexer throw
                // ArgumentException, so the select must return all of these columns, Reg_Date
                // included.
                autoMailLayoutOptionsGroup.Group_Code = ConvertUtil.Instance.ToString(dataRow["Group_Code"]);
                autoMailLayoutOptionsGroup.OptionsGroup_Code = ConvertUtil.Instance.ToString(dataRow["OptionsGroup_Code"]);
                autoMailLayoutOptionsGroup.GName = ConvertUtil.Instance.ToString(dataRow["GName"]);
                autoMailLayoutOptionsGroup.DaysBefore = ConvertUtil.Instance.ToString(dataRow["DaysBefore"]);
                autoMailLayoutOptionsGroup.DaysAfter = ConvertUtil.Instance.ToString(dataRow["DaysAfter"]);
                autoMailLayoutOptionsGroup.Store_Code = ConvertUtil.Instance.ToString(dataRow["Store_Code"]);
                autoMailLayoutOptionsGroup.POS_CODE = ConvertUtil.Instance.ToString(dataRow["POS_CODE"]);
                autoMailLayoutOptionsGroup.Customer_CODE = ConvertUtil.Instance.ToString(dataRow["Customer_CODE"]);
                autoMailLayoutOptionsGroup.Employee_Code = ConvertUtil.Instance.ToString(dataRow["Employee_Code"]);
                autoMailLayoutOptionsGroup.Vendor_Code = ConvertUtil.Instance.ToString(dataRow["Vendor_Code"]);
                autoMailLayoutOptionsGroup.Store_Text = ConvertUtil.Instance.ToString(dataRow["Store_Text"]);
                autoMailLayoutOptionsGroup.Customer_Text = ConvertUtil.Instance.ToString(dataRow["Customer_Text"]);
                autoMailLayoutOptionsGroup.Employee_Text = ConvertUtil.Instance.ToString(dataRow["Employee_Text"]);
                autoMailLayoutOptionsGroup.Vendor_Text = ConvertUtil.Instance.ToString(dataRow["Vendor_Text"]);
                autoMailLayoutOptionsGroup.LastSendedTime = ConvertUtil.Instance.ToString(dataRow["LastSendedTime"]);
                autoMailLayoutOptionsGroup.AfterFaileTimes = ConvertUtil.Instance.ToString(dataRow["AfterFaileTimes"]);
                autoMailLayoutOptionsGroup.WaiteHoursAfterFaileTimes = ConvertUtil.Instance.ToString(dataRow["WaiteHoursAfterFaileTimes"]);
                autoMailLayoutOptionsGroup.HIDE = ConvertUtil.Instance.ToString(dataRow["HIDE"]);
                autoMailLayoutOptionsGroup.Reg_Date = ConvertUtil.Instance.ToString(dataRow["Reg_Date"]);
                autoMailLayoutOptionsGroup.RowState = E_RowState.Original;
                list.Add(autoMailLayoutOptionsGroup);
            }
            return list;
        }

        /// <summary>
        /// Appends MenuManager entries to each group's existing MenuManagers list; it does not
        /// replace the list.
        /// </summary>
        public void Merge(List<AutoMailLayoutOptionsGroup> groups, List<MenuManager> menuManagers, DataTable dt)
        {
            // For each group, takes the rows whose Group_Code matches and projects each into a
            // tuple of MenuID, LastSendedTime, AutoMailFailCounter, LastFailTime and
            // AutoSucessSentCounter. This scans the whole table once per group.
            groups.ForEach(delegate (AutoMailLayoutOptionsGroup G)
            {
                dt.Rows.OfType<DataRow>().Where((DataRow R) => ConvertUtil.Instance.ToString(R["Group_Code"]) == G.Group_Code).Select((DataRow R) => new Tuple<string, string, string, string, string>(ConvertUtil.Instance.ToString(R["MenuID"]), ConvertUtil.Instance.ToString(R["LastSendedTime"]), ConvertUtil.Instance.ToString(R["AutoMailFailCounter"]), ConvertUtil.Instance.ToString(R["LastFailTime"]), ConvertUtil.Instance.ToString(R["AutoSucessSentCounter"]))).ToList().ForEach(delegate (Tuple<string, string, string, string, string> T)
                {
                    // Only the first menu with the same MenuID is used. A row whose MenuID matches
                    // no menu is skipped without error.
                    MenuManager menuManager = menuManagers.FirstOrDefault((MenuManager m) => m.MenuID == T.Item1);
                    if (menuManager != null)
                    {
                        // Cloning gives each group its own MenuManager, so when the same menu
                        // appears in two groups, each keeps its own counters. For example, rows
                        // (G1, A) and (G2, A) give G1 and G2 separate copies of menu A.
                        menuManager = menuManager.DeepClone();
                        menuManager.LastSendedTime = T.Item2;
                        menuManager.AutoMailFailCounter = T.Item3;
                        menuManager.LastFailTime = T.Item4;
                        menuManager.AutoSucessSentCounter = T.Item5;
                        G.MenuManagers.Add(menuManager);
                    }
                });
            });
        }
    }
}
