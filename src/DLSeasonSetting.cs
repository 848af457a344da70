/*
 * Saves and loads season settings together with their seasons. SaveData builds the setting's
 * update-or-insert command, whose @SeasonCode is an InputOutput parameter. It then appends child
 * season commands from DLSeason that read their code from that same command, and returns the list
 * for the caller to execute in that order. After execution, SetSaveParam copies the resulting code
 * back onto the setting and its seasons and marks them all Unchanged. FillData turns rows into
 * settings, working out display names from the option codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLSeasonSetting : CDataLayerBase
    {
        /// <summary>
        /// Used only by SaveData to build the child season commands.
        /// </summary>
        private DLSeason m_DLSeason;

        public DLSeasonSetting()
        {
            try
            {
                m_DLSeason = new DLSeason();
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SeasonSetting_GetList(string month, string seasonName)
        {
            try
            {
                var param = new CommandParameter("sp_PB_SeasonSetting_GetList");
                param.AddParameter("@Month", month);
                param.AddParameter("@SeasonName", seasonName);

                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SeasonSetting_UpdateInsert(SeasonSetting valueobject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_SeasonSetting_UpdateInsert");
                // InputOutput with VarChar length 4 lets the procedure write a season code back
                // into this parameter. SetSaveParam later reads it back with GetParameterValue.
                param.AddParameter("@SeasonCode", valueobject.SeasonCode, ParameterDirection.InputOutput, SqlDbType.VarChar, 4);
                param.AddParameter("@SeasonName", ConvertUtil.Instance.ToString(valueobject.SeasonName));
                param.AddParameter("@SettingOption", ConvertUtil.Instance.ToString(valueobject.SettingOption));
                param.AddParameter("@SettingValue1", ConvertUtil.Instance.ToString(valueobject.SettingValue1));
                param.AddParameter("@SettingValue2", ConvertUtil.Instance.ToString(valueobject.SettingValue2));
                param.AddParameter("@SettingValue3", ConvertUtil.Instance.ToString(valueobject.SettingValue3));
                param.AddParameter("@BeforeAddValue", ConvertUtil.Instance.ToString(valueobject.BeforeAddValue));
                param.AddParameter("@AfterAddValue", ConvertUtil.Instance.ToString(valueobject.AfterAddValue));
                param.AddParameter("@MoonSetting", ConvertUtil.Instance.ToString(valueobject.MoonSetting));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));

                valueobject.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> SaveData(SeasonSetting valueobject)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                CommandParameter seasonSettingParam = new CommandParameter();
                // The command is built, and stored on valueobject, before the state check. Even an
                // Unchanged setting therefore has a command for its seasons to take @SeasonCode
                // from, although that command is not added to the list.
                seasonSettingParam = sp_SeasonSetting_UpdateInsert(valueobject);

                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                    case E_RowState.Modified:
                    case E_RowState.Deleted:
                        paramList.Add(seasonSettingParam);
                        break;
                }
                // SeasonList must not be null; FillData sets it to an empty list. Season commands
                // always follow the setting command in the returned list.
                if (valueobject.SeasonList.Count > 0)
                {
                    paramList.AddRange(m_DLSeason.SaveData(seasonSettingParam, valueobject.SeasonList));
                }
                return paramList;
            }
            catch
            {
                throw;
            }
        }

        public List<SeasonSetting> FillData(DataTable dt)
        {
            try
            {
                List<SeasonSetting> valueobject = new List<SeasonSetting>();

                foreach (DataRow dr in dt.Rows)
                {
                    valueobject.Add(FillData(dr));
                }
                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        public SeasonSetting FillData(DataRow dr)
        {
            try
            {
                SeasonSetting vo = new SeasonSetting
                {
                    SeasonCode = ConvertUtil.Instance.ToString(dr["SeasonCode"]),
                    SeasonName = ConvertUtil.Instance.ToString(dr["SeasonName"]),
                    SettingOption = ConvertUtil.Instance.ToString(dr["SettingOption"]),
                    SettingValue1 = ConvertUtil.Instance.ToString(dr["SettingValue1"]),
                    SettingValue2 = ConvertUtil.Instance.ToString(dr["SettingValue2"]),
                    SettingValue3 = ConvertUtil.Instance.ToString(dr["SettingValue3"]),
                    BeforeAddValue = ConvertUtil.Instance.ToString(dr["BeforeAddValue"]),
                    AfterAddValue = ConvertUtil.Instance.ToString(dr["AfterAddValue"]),
                    MoonSetting = ConvertUtil.Instance.ToString(dr["MoonSetting"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    EmployeeName = ConvertUtil.Instance.ToString(dr["EmployeeName"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    SeasonList = new List<Season>()
                };

                vo.RowState = E_RowState.Unchanged;
                // SettingOption "0" gets text key 5975, and every other value, including empty,
                // gets key 5976.
                vo.SettingOptionName = vo.SettingOption.Equals("0") ? LoginLanguage.Instance.GetValue("5975") : LoginLanguage.Instance.GetValue("5976");

                // Option "1" shows SettingValue1 as a month name through UnitCode<Month>. Any
                // other option formats SettingValue1 as a date with ConvertBillDateShort.
                if (vo.SettingOption.Equals("1"))
                {
                    vo.SettingValue1Name = UnitCode<Month>.Name(vo.SettingValue1);
                }
                else
                {
                    vo.SettingValue1Name = BizUtil.Instance.ConvertBillDateShort(vo.SettingValue1);
                }
                // SettingValue2 and SettingValue3 are always named through the Weeks and OneWeek
                // code lists, whatever the option.
                vo.SettingValue2Name = UnitCode<Weeks>.Name(vo.SettingValue2);
                vo.SettingValue3Name = UnitCode<OneWeek>.Name(vo.SettingValue3);
                // MoonSetting "1" selects key 5139, and anything else selects 2735.
                vo.MoonSettingName = vo.MoonSetting.Equals("1") ? LoginLanguage.Instance.GetValue("5139") : LoginLanguage.Instance.GetValue("2735");

                return vo;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(SeasonSetting valueobject)
        {
            try
            {
                // Call this after the commands from SaveData have run. The setting's SeasonCode is
                // replaced by the @SeasonCode value read from its stored command.
                if (((ValueObjectBase)valueobject).CommandParameter != null)
                {
                    valueobject.SeasonCode = ((CommandParameter)(((ValueObjectBase)valueobject).CommandParameter)).GetParameterValue("@SeasonCode");
                }

                valueobject.SeasonList.ForEach(s =>
                   {
                       // A season that has its own command receives the setting command's
                       // @SeasonCode, and seasons without a command keep their code. Every season
                       // and the setting end Unchanged, so a later SaveData adds no commands for
                       // them.
                       if (((ValueObjectBase)s).CommandParameter != null)
                       {
                           s.SeasonCode = ((CommandParameter)(((ValueObjectBase)valueobject).CommandParameter)).GetParameterValue("@SeasonCode");
                       }
                       s.RowState = E_RowState.Unchanged;
                   });
                valueobject.RowState = E_RowState.Unchanged;
            }
            catch
            {
                throw;
            }
        }
    }
}
