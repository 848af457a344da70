/*
 * Loads and saves menu definitions through stored procedures. Each query method builds a
 * CommandParameter, runs it through a base-class executor, and maps the result rows to MenuManager
 * objects marked Identical. Only the Select methods also attach a LanguagePack and a
 * MenuFormManager built from the same row. Saving works in two modes. A single insert chains three
 * commands through output parameters and then copies the generated IDs back into the objects. A
 * batch save turns each menu into delete or update commands by RowState and runs them all in one
 * ExecProc call.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLMenuManager : CDataLayerBase
    {

        /// <summary>
        /// 메뉴 전체 조회
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public CommandParameter sp_MenuManager_GetAll(string section)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_MenuManager_GetAll");
                commandparameter.AddParameter("@MenuSection", section);
                commandparameter.AddParameter("@LanguageFieldName", ((Employee)(LoginEmployee.Instance)).UseLanguageField);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Form 설정용 메뉴 전체 조회
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_MenuManager_GetFormLayout()
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_MenuManager_GetFormLayoutMenu");
                commandparameter.AddParameter("@LanguageFieldName", ((Employee)(LoginEmployee.Instance)).UseLanguageField);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Data Row를 MenuManager 객체로 변환 처리
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public MenuManager FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }
                else
                {
                    MenuManager valueobject = new MenuManager
                    {
                        MenuID = ConvertUtil.Instance.ToString(dr["MenuID"]),
                        MenuSection = ConvertUtil.Instance.ToString(dr["MenuSection"]),
                        LanguageID = ConvertUtil.Instance.ToString(dr["LanguageID"]),
                        ParentsID = ConvertUtil.Instance.ToString(dr["ParentsID"]),
                        UseManage = ConvertUtil.Instance.ToString(dr["UseManage"]),
                        LEVEL = ConvertUtil.Instance.ToString(dr["LEVEL"]),
                        SNO = ConvertUtil.Instance.ToString(dr["SNO"]),
                        UIClass = ConvertUtil.Instance.ToString(dr["UIClass"]),
                        UIModule = ConvertUtil.Instance.ToString(dr["UIModule"]),
                        ExpansionCode = ConvertUtil.Instance.ToString(dr["ExpansionCode"]),
                        MEMO = ConvertUtil.Instance.ToString(dr["MEMO"]),
                        TitleName = ConvertUtil.Instance.DataRowFieldValue(dr, "TitleName"),
                        AutoMailSendStrategy = ConvertUtil.Instance.DataRowFieldValue(dr, "AutoMailSendStrategy")
                    };
                    // Marking the object Identical shows it matches the database as loaded;
                    // callers change RowState to request a save.
                    valueobject.RowState = E_RowState.Identical;
                    return valueobject;
                }
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Data Table을 MenuManager 객체로 변환
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<MenuManager> FillData(DataTable dt)
        {
            try
            {
                List<MenuManager> menumanagerlist = new List<MenuManager>();
                foreach (DataRow dr in dt.Rows)
                {
                    menumanagerlist.Add(FillData(dr));
                }
                return menumanagerlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Command Paramete을 ValueObject로 변환
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string commandtext = commandparameter.CommandText;

                if (commandtext == "sp_PB_MenuManager_GetAll" || commandtext == "sp_PB_MenuManager_GetFormLayoutMenu")
                {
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

        /// <summary>
        /// 메뉴 전체 조회
        /// </summary>
        /// <returns></returns>
        public List<MenuManager> GetFormLayoutMenu()
        {
            try
            {
                CommandParameter commandparameter = sp_MenuManager_GetFormLayout();
                GetDataSetProc(ref commandparameter);
                return (List<MenuManager>)FillData(commandparameter);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 메뉴 전체 조회
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public List<MenuManager> Select_MenuManager_All(string section)
        {
            try
            {
                CommandParameter commandParameter = sp_MenuManager_GetAll(section);
                DataTable dt = GetProc(ref commandParameter).Tables[0];

                List<MenuManager> menumanagerlist = new List<MenuManager>();
                foreach (DataRow dr in dt.Rows)
                {
                    MenuManager mymenumanager = new MenuManager();
                    mymenumanager.MenuID = ConvertUtil.Instance.ToString(dr["MenuID"]);
                    mymenumanager.MenuSection = ConvertUtil.Instance.ToString(dr["MenuSection"]);
                    mymenumanager.LanguageID = ConvertUtil.Instance.ToString(dr["LanguageID"]);
                    mymenumanager.ParentsID = ConvertUtil.Instance.ToString(dr["ParentsID"]);
                    mymenumanager.UseManage = ConvertUtil.Instance.ToString(dr["UseManage"]);
                    mymenumanager.LEVEL = ConvertUtil.Instance.ToString(dr["LEVEL"]);
                    mymenumanager.SNO = ConvertUtil.Instance.ToString(dr["SNO"]);
                    mymenumanager.UIModule = ConvertUtil.Instance.ToString(dr["UIModule"]);
                    mymenumanager.UIClass = ConvertUtil.Instance.ToString(dr["UIClass"]);
                    mymenumanager.ExpansionCode = ConvertUtil.Instance.ToString(dr["ExpansionCode"]);
                    mymenumanager.MEMO = ConvertUtil.Instance.ToString(dr["MEMO"]);
                    mymenumanager.AutoMailSendStrategy = ConvertUtil.Instance.DataRowFieldValue(dr, "AutoMailSendStrategy");

                    mymenumanager.RowState = E_RowState.Identical;


                    //LanguagePack
                    LanguagePack mylanguagepack = new LanguagePack();
                    mylanguagepack.ID = ConvertUtil.Instance.ToString(dr["LanguageID"]);
                    mylanguagepack.TYPE = "M";
                    // The pack's indexer is keyed by the employee's language field name, so only
                    // that one language slot is filled from TitleName.
                    mylanguagepack[((Employee)(LoginEmployee.Instance)).UseLanguageField] = ConvertUtil.Instance.ToString(dr["TitleName"]);
                    mylanguagepack.RowState = E_RowState.Identical;
                    mymenumanager.m_LanguagePack = mylanguagepack;

                    //MenuForm
                    MenuFormManager mymenuformmanager = new MenuFormManager();
                    mymenuformmanager.MenuID = ConvertUtil.Instance.ToString(dr["MenuID"]);
                    // The form manager's MenuSection is read from the MenuFormSection column, not
                    // from MenuSection.
                    mymenuformmanager.MenuSection = ConvertUtil.Instance.ToString(dr["MenuFormSection"]);
                    mymenuformmanager.FormSection = ConvertUtil.Instance.ToString(dr["FormSection"]);
                    mymenuformmanager.MultiFormSection = ConvertUtil.Instance.ToString(dr["MultiFormSection"]);
                    mymenuformmanager.FormParameter = ConvertUtil.Instance.ToString(dr["FormParameter"]);
                    mymenuformmanager.MenuImage = ConvertUtil.Instance.ToString(dr["MenuImage"]);

                    mymenuformmanager.RowState = E_RowState.Identical;                    

                    mymenumanager.m_MenuFormManager = mymenuformmanager;


                    menumanagerlist.Add(mymenumanager);
                }
                return menumanagerlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 직원의 권한별 메뉴
        /// </summary>
        /// <param name="employeecode"></param>
        /// <returns></returns>
        public List<MenuManager> Select_EmplayeeMenuManager(string employeecode)
        {
            try
            {
                CommandParameter commandParameter = sp_MenuManager_GetAll("M");
                DataTable dt = GetProc(ref commandParameter).Tables[0];

                List<MenuManager> menumanagerlist = new List<MenuManager>();
                foreach (DataRow dr in dt.Rows)
                {
                    MenuManager mymenumanager = new MenuManager();
                    mymenumanager.MenuID = ConvertUtil.Instance.ToString(dr["MenuID"]);
                    mymenumanager.MenuSection = ConvertUtil.Instance.ToString(dr["MenuSection"]);
                    mymenumanager.LanguageID = ConvertUtil.Instance.ToString(dr["LanguageID"]);
                    mymenumanager.ParentsID = ConvertUtil.Instance.ToString(dr["ParentsID"]);
                    mymenumanager.UseManage = ConvertUtil.Instance.ToString(dr["UseManage"]);
                    mymenumanager.LEVEL = ConvertUtil.Instance.ToString(dr["LEVEL"]);
                    mymenumanager.SNO = ConvertUtil.Instance.ToString(dr["SNO"]);
                    mymenumanager.UIClass = ConvertUtil.Instance.ToString(dr["UIClass"]);
                    mymenumanager.UIModule = ConvertUtil.Instance.ToString(dr["UIModule"]);
                    mymenumanager.ExpansionCode = ConvertUtil.Instance.ToString(dr["ExpansionCode"]);
                    mymenumanager.MEMO = ConvertUtil.Instance.ToString(dr["MEMO"]);
                    mymenumanager.AutoMailSendStrategy = ConvertUtil.Instance.DataRowFieldValue(dr, "AutoMailSendStrategy");

                    mymenumanager.RowState = E_RowState.Identical;

                    //LanguagePack
                    LanguagePack mylanguagepack = new LanguagePack();
                    mylanguagepack.ID = ConvertUtil.Instance.ToString(dr["LanguageID"]);
                    mylanguagepack.TYPE = "M";
                    mylanguagepack[((Employee)(LoginEmployee.Instance)).UseLanguageField] = ConvertUtil.Instance.ToString(dr["TitleName"]);
                    mylanguagepack.RowState = E_RowState.Identical;
                    mymenumanager.m_LanguagePack = mylanguagepack;

                    //MenuForm
                    MenuFormManager mymenuformmanager = new MenuFormManager();
                    mymenuformmanager.MenuID = ConvertUtil.Instance.ToString(dr["MenuID"]);
                    mymenuformmanager.MenuSection = ConvertUtil.Instance.ToString(dr["MenuFormSection"]);
                    mymenuformmanager.FormSection = ConvertUtil.Instance.ToString(dr["FormSection"]);
                    mymenuformmanager.MultiFormSection = ConvertUtil.Instance.ToString(dr["MultiFormSection"]);
                    mymenuformmanager.FormParameter = ConvertUtil.Instance.ToString(dr["FormParameter"]);
                    mymenuformmanager.MenuImage = ConvertUtil.Instance.ToString(dr["MenuImage"]);

                    mymenuformmanager.RowState = E_RowState.Identical;                    

                    mymenumanager.m_MenuFormManager = mymenuformmanager;

                    menumanagerlist.Add(mymenumanager);
                }
                return menumanagerlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 메뉴 저장을 위한 파라메터 일괄 작성
        /// </summary>
        /// <param name="menuvalue"></param>
        /// <returns></returns>
        public List<CommandParameter> List_ManuManager_Insert(MenuManager menuvalue)
        {
            try
            {
                List<CommandParameter> comparalist = new List<CommandParameter>();
                DLLanguagePack myDL = new DLLanguagePack();

                //LanguagePack
                CommandParameter cp = myDL.sp_LanguagePack_Insert(menuvalue.m_LanguagePack);
                comparalist.Add(cp);
                               
                //MenuManager
                CommandParameter mcp = new CommandParameter("sp_PB_MenuManager_Insert");
                // @MenuID is declared as a VarChar(6) output, so the procedure can return the
                // stored menu ID, which is read back after execution.
                mcp.AddParameter("@MenuID", menuvalue.MenuID, ParameterDirection.Output, System.Data.SqlDbType.VarChar, 6);
                mcp.AddParameter("@MenuSection", menuvalue.MenuSection);
                mcp.AddParameter(cp.GetSqlParam("@ID"), "@LanguageID");
                mcp.AddParameter("@ParentsID", menuvalue.ParentsID);
                mcp.AddParameter("@LEVEL", menuvalue.LEVEL);
                mcp.AddParameter("@SNO", menuvalue.SNO);
                mcp.AddParameter("@UIClass", menuvalue.UIClass);
                mcp.AddParameter("@UIModule", menuvalue.UIModule);
                mcp.AddParameter("@ExpansionCode", menuvalue.ExpansionCode);
                mcp.AddParameter("@MEMO", menuvalue.MEMO);
                menuvalue.CommandParameter = mcp;
                // Storing the command's UniqueID lets Excute_ManuManager_Insert find this command
                // in the executed list and read its @MenuID output.
                menuvalue.CmdParamID = mcp.UniqueID;
                comparalist.Add(mcp);

                //MenuFormManager
                CommandParameter fmcp = new CommandParameter("sp_PB_MenuFormManager_Insert");
                // Passes the menu command's @MenuID parameter itself, so the form row is keyed by
                // the ID the menu insert returns.
                fmcp.AddParameter(mcp.GetSqlParam("@MenuID"));
                fmcp.AddParameter("@MenuSection", menuvalue.m_MenuFormManager.MenuSection);
                fmcp.AddParameter("@FormSection", menuvalue.m_MenuFormManager.FormSection);
                fmcp.AddParameter("@MultiFormSection", menuvalue.m_MenuFormManager.MultiFormSection);
                fmcp.AddParameter("@FormParameter", menuvalue.m_MenuFormManager.FormParameter);
                fmcp.AddParameter("@MenuImage", menuvalue.m_MenuFormManager.MenuImage);
                menuvalue.CommandParameter = mcp;
                comparalist.Add(fmcp);

                return comparalist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 메뉴 저장을 위한 파라메터 일괄 작성
        /// </summary>
        /// <param name="menuvalue"></param>
        /// <returns></returns>
        public CommandParameter List_Update_MenuManager(MenuManager menuvalue)
        {
            try
            {
                //MenuManager
                CommandParameter mcp = new CommandParameter("sp_PB_MenuManager_Update");
                mcp.AddParameter("@MenuID", menuvalue.MenuID);
                mcp.AddParameter("@MenuSection", menuvalue.MenuSection);
                mcp.AddParameter("@LanguageID", menuvalue.LanguageID);
                mcp.AddParameter("@ParentsID", menuvalue.ParentsID);
                mcp.AddParameter("@UseManage", menuvalue.UseManage);
                mcp.AddParameter("@LEVEL", menuvalue.LEVEL);
                mcp.AddParameter("@SNO", menuvalue.SNO);
                mcp.AddParameter("@UIClass", menuvalue.UIClass);
                mcp.AddParameter("@UIModule", menuvalue.UIModule);
                mcp.AddParameter("@ExpansionCode", menuvalue.ExpansionCode);
                mcp.AddParameter("@MEMO", menuvalue.MEMO);
                menuvalue.CommandParameter = mcp;
                return mcp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 메뉴 저장을 위한 파라메터 일괄 작성
        /// </summary>
        /// <param name="menuformvalue"></param>
        /// <returns></returns>
        public CommandParameter List_Update_MenuFormManager(MenuFormManager menuformvalue)
        {
            try
            {
                //MenuFormManager
                CommandParameter fmcp = new CommandParameter("sp_PB_MenuFormManager_Update");
                fmcp.AddParameter("@MenuID", menuformvalue.MenuID);
                fmcp.AddParameter("@MenuSection", menuformvalue.MenuSection);
                fmcp.AddParameter("@FormSection", menuformvalue.FormSection);
                fmcp.AddParameter("@MultiFormSection", menuformvalue.MultiFormSection);
                fmcp.AddParameter("@FormParameter", menuformvalue.FormParameter);
                fmcp.AddParameter("@MenuImage", menuformvalue.MenuImage);
                menuformvalue.CommandParameter = fmcp;
                return fmcp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 메뉴 저장을 위한 파라메터 일괄 작성
        /// </summary>
        /// <param name="menuvalue"></param>
        /// <returns></returns>
        public CommandParameter List_Delete_MenuManager(MenuManager menuvalue)
        {
            try
            {
                CommandParameter mcp = new CommandParameter("sp_PB_MenuManager_Delete");
                mcp.AddParameter("@MenuID", menuvalue.MenuID);
                menuvalue.CommandParameter = mcp;
                return mcp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 프로시져 파라메터 일괄 실행
        /// </summary>
        /// <param name="menuvalue"></param>
        public void Excute_ManuManager_Insert(MenuManager menuvalue)
        {
            try
            {
                List<CommandParameter> comparalist = List_ManuManager_Insert(menuvalue);
                ExecProc(ref comparalist);

                menuvalue.MenuID = GetParameterValue(comparalist, menuvalue.CmdParamID, "@MenuID");
                menuvalue.m_LanguagePack.ID = GetParameterValue(comparalist, menuvalue.m_LanguagePack.CmdParamID, "@ID");
                menuvalue.LanguageID = menuvalue.m_LanguagePack.ID;
                menuvalue.m_MenuFormManager.MenuID = menuvalue.MenuID;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 프로시져 파라메터 일괄 실행
        /// </summary>
        /// <param name="menulist"></param>
        public void Excute_MenuManager_Batch(List<MenuManager> menulist)
        {
            try
            {
                List<CommandParameter> comparalist = new List<CommandParameter>();

                foreach (MenuManager mymenumanager in menulist)
                {
                    // Only Deleted is tested, so added rows are also sent to the update
                    // procedures; new menus go through Excute_ManuManager_Insert instead.
                    if (mymenumanager.RowState == E_RowState.Deleted)
                    {
                        //Menu
                        CommandParameter mcp = List_Delete_MenuManager(mymenumanager);
                        comparalist.Add(mcp);

                        //LanguagePack
                        DLLanguagePack myDL = new DLLanguagePack();
                        comparalist.Add(myDL.sp_LanguagePack_Delete(mymenumanager.m_LanguagePack));
                    }
                    else
                    {
                        //LanguagePack
                        DLLanguagePack myDL = new DLLanguagePack();
                        comparalist.Add(myDL.sp_LanguagePack_Update(mymenumanager.m_LanguagePack));

                        //Menu
                        CommandParameter mcp = List_Update_MenuManager(mymenumanager);
                        comparalist.Add(mcp);

                        //MenuForm
                        CommandParameter fmcp = List_Update_MenuFormManager(mymenumanager.m_MenuFormManager);
                        comparalist.Add(fmcp);

                    }
                }

                // All commands run after the loop in list order, so a failure midway raises from
                // this one call for the whole batch.
                ExecProc(ref comparalist);

            }
            catch
            {
                throw;
            }

        }
        
    }
}
