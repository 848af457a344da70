/*
 * Reads and writes commission lines attached to a sales slip. sp_POSDCommission_Get builds the
 * lookup command, and FillData(CommandParameter) turns its first result table into POSDCommission
 * objects, refusing a command built for any other procedure. On save, GetSaveParam yields an
 * insert command only for new lines, keyed by the slip header command's parameters. SetSaveParam
 * then marks a saved line ReadOnly so it is not inserted again. Amounts travel as strings on the
 * object and become decimal or int only when the insert command is built.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLPOSDCommission : CDataLayerBase
    {
        /// <summary>
        /// Every filter, SNO included, is passed as a string exactly as given, and nothing here
        /// converts or checks the values. The language is taken as an argument, unlike the discount
        /// lookups, which read it from the logged-in employee.
        /// </summary>
        public CommandParameter sp_POSDCommission_Get(string storeCode, string poscode, string hdate, string billtype, string hno, string managesection,string sno,string language)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSDCommission_Get");

                Param.AddParameter("@Store_CODE", storeCode);
                Param.AddParameter("@POS_CODE", poscode);
                Param.AddParameter("@HDATE", hdate);
                Param.AddParameter("@BillType", billtype);
                Param.AddParameter("@HNO", hno);
                Param.AddParameter("@ManageSection", managesection);
                Param.AddParameter("@SNO", sno);
                Param.AddParameter("@LanguageField", language);

                return Param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_POSDCommission_Insert(CommandParameter param, POSDCommission valueobject)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSDCommission_Insert");

                // The slip key comes from the header command by name, so a commission line is
                // stored under the same store, POS, date, bill type and HNO as its header.
                Param.AddParameter(param.GetSqlParam("@Store_CODE"));
                Param.AddParameter(param.GetSqlParam("@POS_CODE"));
                Param.AddParameter(param.GetSqlParam("@HDATE"));
                Param.AddParameter(param.GetSqlParam("@BillType"));
                Param.AddParameter(param.GetSqlParam("@HNO"));

                // SNO is a string on the object and is sent as an int here; FillData reads it back
                // as a string.
                Param.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueobject.SNO));
                Param.AddParameter("@ManageSection", ConvertUtil.Instance.ToString(valueobject.ManageSection));
                Param.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                Param.AddParameter("@FixAmount", ConvertUtil.Instance.ToDecimal(valueobject.FixAmount));
                Param.AddParameter("@SaleRate", ConvertUtil.Instance.ToDecimal(valueobject.SaleRate));
                Param.AddParameter("@ProfitRate", ConvertUtil.Instance.ToDecimal(valueobject.ProfitRate));
                Param.AddParameter("@MaxAmount", ConvertUtil.Instance.ToDecimal(valueobject.MaxAmount));
                Param.AddParameter("@CommissionAmount", ConvertUtil.Instance.ToDecimal(valueobject.CommissionAmount));
                // The registering employee comes from the logged-in user, not from the object's
                // Reg_Employee, which is only filled when reading.
                Param.AddParameter("@Reg_Employee", LoginEmployee.Instance.EmployeeSelectCode);
                Param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));

                valueobject.CommandParameter = Param;
                return Param;
            }
            catch
            {
                throw;
            }
        }

        public POSDCommission FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                    return null;

                // Columns from Store_CODE through HIDE go through the DataRow indexer, which
                // throws ArgumentException if the result lacks one of them. The name columns at
                // the end are read with DataRowFieldValue instead.
                POSDCommission Entity = new POSDCommission
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    SNO = ConvertUtil.Instance.ToString(dr["SNO"]),
                    ManageSection = ConvertUtil.Instance.ToString(dr["ManageSection"]),
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    FixAmount = ConvertUtil.Instance.ToString(dr["FixAmount"]),
                    SaleRate = ConvertUtil.Instance.ToString(dr["SaleRate"]),
                    ProfitRate = ConvertUtil.Instance.ToString(dr["ProfitRate"]),
                    MaxAmount = ConvertUtil.Instance.ToString(dr["MaxAmount"]),
                    CommissionAmount = ConvertUtil.Instance.ToString(dr["CommissionAmount"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName"),
                    FormatHDATE = ConvertUtil.Instance.DataRowFieldValue(dr, "FormatHDATE"),
                    CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName")
                };
                // ReadOnly here means a loaded line yields null from GetSaveParam and is never
                // inserted again.
                Entity.RowState = E_RowState.ReadOnly;

                return Entity;
            }
            catch
            {
                throw;
            }
        }

        public List<POSDCommission> FillData(DataTable dt)
        {
            try
            {
                List<POSDCommission> list = new List<POSDCommission>();
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(FillData(dr));
                }

                return list;
            }
            catch
            {
                throw;
            }
        }

        public List<POSDCommission> FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only a command whose CommandText equals the Get procedure name is accepted. For
                // example, a command built by sp_POSDCommission_Insert reaches the throw below.
                if (commandparameter.CommandText == "sp_PB_POSDCommission_Get")
                {
                    // Tables[0] is read directly, so the command's DataSet must already hold the
                    // results before this call.
                    return FillData(commandparameter.DataSet.Tables[0]);
                }

                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null for any state other than Insert or Inserted, so callers must skip null before running
        /// the batch.
        /// </summary>
        public CommandParameter GetSaveParam(CommandParameter param,POSDCommission posdcommission)
        {
            try
            {
                switch (posdcommission.RowState)
                {
                    case E_RowState.Inserted:
                    case E_RowState.Insert:
                        return sp_POSDCommission_Insert(param,posdcommission);
                }
                return null;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(POSDCommission posdcommission)
        {
            try
            {
                // Only the state changes; the CommandParameter stored on the object by
                // sp_POSDCommission_Insert stays attached.
                posdcommission.RowState = E_RowState.ReadOnly;
            }
            catch
            {
                throw;
            }
        }
    }
}
