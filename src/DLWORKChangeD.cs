/*
 * Builds the insert command for WorkChangeD records and converts between those records and data
 * rows. FillData maps stored rows as UNCHANGED. MakeWorkChange creates a new INSERTED record from
 * a WorkChange header, ready for sp_WorkChangeD_Insert, which attaches its command to the record
 * it was built from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Retail.Object;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    /// <summary>
    /// No constructor is declared, so the base parameterless constructor picks the access layer
    /// from the POS and back-office flags.
    /// </summary>
    public class DLWORKChangeD : CDataLayerBase
    {
        public CommandParameter sp_WorkChangeD_Insert(WorkChangeD valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter(
                    "sp_PB_WorkChangeD_Insert");

                param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                param.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
                // INO and the counts are converted to Int32 and the amounts to decimal when the
                // command is built.
                param.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueObject.INO));
                param.AddParameter("@BAS_CODE", ConvertUtil.Instance.ToString(valueObject.BAS_CODE));
                param.AddParameter("@Count", ConvertUtil.Instance.ToInt32(valueObject.Count));
                param.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueObject.Amount));
                param.AddParameter("@InputCount", ConvertUtil.Instance.ToInt32(valueObject.InputCount));
                param.AddParameter("@InputAmount", ConvertUtil.Instance.ToDecimal(valueObject.InputAmount));

                // The command stays on the record, so a caller holding the record can reach it
                // after execution.
                valueObject.CommandParameter = param;

                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public WorkChangeD FillData(DataRow dr)
        {
            try
            {
                // Every column except BasCodeName is read with the DataRow indexer and must be
                // present in the result.
                WorkChangeD vo = new WorkChangeD
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    INO = ConvertUtil.Instance.ToString(dr["INO"]),
                    BAS_CODE = ConvertUtil.Instance.ToString(dr["BAS_CODE"]),
                    Count = ConvertUtil.Instance.ToString(dr["Count"]),
                    Amount = ConvertUtil.Instance.ToString(dr["Amount"]),
                    InputCount = ConvertUtil.Instance.ToString(dr["InputCount"]),
                    InputAmount = ConvertUtil.Instance.ToString(dr["InputAmount"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),

                    BasCodeName = ConvertUtil.Instance.DataRowFieldValue(dr, "BasCodeName")
                };

                vo.RowState = E_RowState.UNCHANGED;

                return vo;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public List<WorkChangeD> FillData(DataTable dt)
        {
            try
            {
                List<WorkChangeD> VOL = new List<WorkChangeD>();

                foreach (DataRow dr in dt.Rows)
                {
                    VOL.Add(FillData(dr));
                }

                return VOL;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the store, POS, date and INO keys from the header, leaves InputCount and
        /// InputAmount unset, and converts count and amount with ConvertUtil.ToString. bascode is
        /// trimmed, so it must not be null; for example, " A01 " becomes "A01".
        /// </summary>
        public WorkChangeD MakeWorkChange(WorkChange workchange, string bascode, object count, object amount)
        {
            try
            {
                WorkChangeD vo = new WorkChangeD
                {
                    Store_CODE = workchange.Store_CODE,
                    POS_CODE = workchange.POS_CODE,
                    HDATE = workchange.HDATE,
                    INO = workchange.INO,
                    BAS_CODE = bascode.Trim(),             
                    Count = ConvertUtil.Instance.ToString(count),
                    Amount = ConvertUtil.Instance.ToString(amount)
                };

                // Marked INSERTED, unlike rows loaded through FillData, which start UNCHANGED.
                vo.RowState = E_RowState.INSERTED;

                return vo;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
