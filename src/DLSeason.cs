/*
 * Builds commands for reading and saving Season rows, and maps result rows into Season objects.
 * SaveData executes nothing: it returns one sp_PB_Season_UpdateInsert command per changed season.
 * Each of those commands takes its @SeasonCode from a command the caller supplies, which
 * DLSeasonSetting passes as its own setting command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLSeason : CDataLayerBase
    {
        /// <summary>
        /// Builds the read command filtered by season code and year, and returns it for the caller
        /// to execute.
        /// </summary>
        public CommandParameter sp_Season_Get(string seasoncode, string yyyy)
        {
            try
            {
                var param = new CommandParameter("sp_PB_Season_Get");
                param.AddParameter("@SeasonCode", seasoncode);
                param.AddParameter("@YYYY", yyyy);

                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_Season_UpdateInsert(CommandParameter seasonParam, Season valueobject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_Season_UpdateInsert");

                param.AddParameter(seasonParam.GetSqlParam("@SeasonCode"));
                // Dates and flags are passed as strings through ConvertUtil. The registering
                // employee is always the current login.
                param.AddParameter("@YYYY", ConvertUtil.Instance.ToString(valueobject.YYYY));
                param.AddParameter("@BasicDate", ConvertUtil.Instance.ToString(valueobject.BasicDate));
                param.AddParameter("@StartDate", ConvertUtil.Instance.ToString(valueobject.StartDate));
                param.AddParameter("@FinishDate", ConvertUtil.Instance.ToString(valueobject.FinishDate));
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

        public List<CommandParameter> SaveData(CommandParameter seasonParam, List<Season> valueobjectList)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                foreach (Season item in valueobjectList)
                {
                    // Inserted, Modified and Deleted all produce the same update-or-insert
                    // command, and Unchanged seasons are skipped. Example: three seasons with one
                    // Modified give a single command, and an all-Unchanged list gives an empty
                    // result.
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                        case E_RowState.Deleted:
                            {
                                var param = new CommandParameter();

                                param = sp_Season_UpdateInsert(seasonParam, item);
                                paramList.Add(param);
                                break;
                            }
                    }
                }
                return paramList;
            }
            catch
            {
                throw;
            }
        }

        public List<Season> FillData(DataTable dt)
        {
            try
            {
                List<Season> valueobjectList = new List<Season>();

                foreach (DataRow dr in dt.Rows)
                {
                    valueobjectList.Add(FillData(dr));
                }

                return valueobjectList;
            }
            catch
            {
                throw;
            }
        }

        public Season FillData(DataRow dr)
        {
            try
            {
                // Each Format_ field is today's short date in the current culture when its raw
                // column is empty. Otherwise it is the raw value reformatted by
                // ConvertBillDateShort, and the raw strings are kept alongside.
                Season vo = new Season
                {
                    SeasonCode = ConvertUtil.Instance.ToString(dr["SeasonCode"]),
                    YYYY = ConvertUtil.Instance.ToString(dr["YYYY"]),
                    BasicDate = ConvertUtil.Instance.ToString(dr["BasicDate"]),
                    Format_BasicData = ConvertUtil.Instance.ToString(dr["BasicDate"]).Equals("") ? DateTime.Now.ToShortDateString() : BizUtil.Instance.ConvertBillDateShort(dr["BasicDate"]),
                    StartDate = ConvertUtil.Instance.ToString(dr["StartDate"]),
                    Format_StartDate = ConvertUtil.Instance.ToString(dr["StartDate"]).Equals("") ? DateTime.Now.ToShortDateString() : BizUtil.Instance.ConvertBillDateShort(dr["StartDate"]),
                    FinishDate = ConvertUtil.Instance.ToString(dr["FinishDate"]),
                    Format_FinishDate = ConvertUtil.Instance.ToString(dr["FinishDate"]).Equals("") ? DateTime.Now.ToShortDateString() : BizUtil.Instance.ConvertBillDateShort(dr["FinishDate"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"])
                };

                vo.RowState = E_RowState.Unchanged;

                return vo;
            }
            catch
            {
                throw;
            }
        }
    }
}
