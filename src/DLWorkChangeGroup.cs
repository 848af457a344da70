/*
 * Builds WorkChangeGroup objects tied to a WorkChange's key and turns them into insert commands.
 * MakeWorkChange copies the key from the WorkChange and takes the key section, value, count,
 * amount, rate and name from a result row. MakeWorkChangeDummy builds one from caller-supplied
 * strings, with rate "0" and an empty name. Both mark the object Inserted, while FillData marks
 * loaded rows Unchanged. sp_WorkChangeGroup_Insert converts the string fields to the numeric types
 * the procedure takes.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class DLWorkChangeGroup : CDataLayerBase
    {
        #region Sub Function

        /// <summary>
        /// DATAROW => WorkChange VO 변환
        /// </summary>
        /// <param name="workchange"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public WorkChangeGroup MakeWorkChange(WorkChange workchange, DataRow dr)
        {
            
            try
            {
                WorkChangeGroup workChangeGroup = new WorkChangeGroup();
                // Store, POS, date and INO come from the WorkChange, not the row, so the row only
                // needs KeySection, KeyValue, Count, Amount and AmountRate, plus KeyName if
                // present.
                workChangeGroup.Store_CODE = workchange.Store_CODE;
                workChangeGroup.POS_CODE = workchange.POS_CODE;
                workChangeGroup.HDATE = workchange.HDATE;
                workChangeGroup.INO = workchange.INO;
                workChangeGroup.KeySection = ConvertUtil.Instance.ToString(dr["KeySection"]);
                workChangeGroup.KeyValue = ConvertUtil.Instance.ToString(dr["KeyValue"]);
                workChangeGroup.Count = ConvertUtil.Instance.ToString(dr["Count"]);
                workChangeGroup.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
                workChangeGroup.AmountRate = ConvertUtil.Instance.ToString(dr["AmountRate"]);

                // A rate whose text is longer than ten characters is replaced with "0". For
                // example, "12.3456789012" (13 characters) becomes "0", while "12.5" is kept.
                if(workChangeGroup.AmountRate.Length > 10)
                {
                    workChangeGroup.AmountRate = "0";
                }
                
                workChangeGroup.KeyName = ConvertUtil.Instance.DataRowFieldValue(dr, "KeyName");
                workChangeGroup.RowState = E_RowState.Inserted;

                return workChangeGroup;
            }
            catch
            {
                throw;
            }
        }

        public WorkChangeGroup MakeWorkChangeDummy(WorkChange workchange, string keysection, string keyvalue, string count, string amount)
        {
            try
            {
                WorkChangeGroup workChangeGroup = new WorkChangeGroup();
                workChangeGroup.Store_CODE = workchange.Store_CODE;
                workChangeGroup.POS_CODE = workchange.POS_CODE;
                workChangeGroup.HDATE = workchange.HDATE;
                workChangeGroup.INO = workchange.INO;
                // Each string argument is trimmed, so a null argument throws
                // NullReferenceException here.
                workChangeGroup.KeySection = keysection.Trim();
                workChangeGroup.KeyValue = keyvalue.Trim();
                workChangeGroup.Count = count.Trim();
                workChangeGroup.Amount = amount.Trim();
                // A dummy always carries rate "0" and an empty key name, whatever the other
                // arguments are.
                workChangeGroup.AmountRate = "0";
                workChangeGroup.KeyName = String.Empty;
                workChangeGroup.RowState = E_RowState.Inserted;

                return workChangeGroup;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        public CommandParameter sp_WorkChangeGroup_Insert(WorkChangeGroup valueObject)
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_WorkChangeGroup_Insert");
                cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
                // INO and Count are sent as Int32, and Amount and AmountRate as decimal, though
                // the object holds them as strings.
                cp.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueObject.INO));
                cp.AddParameter("@KeySection", ConvertUtil.Instance.ToString(valueObject.KeySection));
                cp.AddParameter("@KeyValue", ConvertUtil.Instance.ToString(valueObject.KeyValue));
                cp.AddParameter("@Count", ConvertUtil.Instance.ToInt32(valueObject.Count));
                cp.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueObject.Amount));
                cp.AddParameter("@AmountRate", ConvertUtil.Instance.ToDecimal(valueObject.AmountRate));
                // The command is attached to the object, as the other data layers do for values
                // read back after execution.
                valueObject.CommandParameter = cp;


                return cp;
            }
            catch
            {
                throw;
            }
        }


        #region FillData 변환
        /// <summary>
        /// Row Data Binding
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public WorkChangeGroup FillData(DataRow dr)
        {
            try
            {
                // There is no null check on the row, and the length check on AmountRate that
                // MakeWorkChange applies is not applied here. Every column except KeyName must be
                // present in the result.
                WorkChangeGroup vo = new WorkChangeGroup();
                vo.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                vo.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                vo.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                vo.INO = ConvertUtil.Instance.ToString(dr["INO"]);
                vo.KeySection = ConvertUtil.Instance.ToString(dr["KeySection"]);
                vo.KeyValue = ConvertUtil.Instance.ToString(dr["KeyValue"]);
                vo.Count = ConvertUtil.Instance.ToString(dr["Count"]);
                vo.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
                vo.AmountRate = ConvertUtil.Instance.ToString(dr["AmountRate"]);
                vo.KeyName = ConvertUtil.Instance.DataRowFieldValue(dr, "KeyName");
                vo.RowState = E_RowState.Unchanged;

                return vo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Table Data Binding
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<WorkChangeGroup> FillData(DataTable dt)
        {
            try
            {
                List<WorkChangeGroup> list = new List<WorkChangeGroup>();
                // Produces one object per row, each marked Unchanged; an empty table gives an
                // empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(this.FillData(dr));
                }

                return list;
            }
            catch
            {
                throw;
            }
        }

        #endregion


    }
}
