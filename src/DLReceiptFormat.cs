/*
 * Builds stored-procedure commands that read, insert and update receipt format records, runs them
 * through the base class, and maps the result rows into ReceiptFormat objects. A read goes from
 * GetData to sp_ReceiptFormat_Get, then GetProc, then FillData(DataTable), which calls
 * FillData(DataRow) once per row. A write goes through SaveData: it picks the insert or update
 * builder from the object's RowState, runs ExecProc, copies the new ReceiptCode back on insert and
 * marks the object Selected. Merge attaches loaded formats to print settings by matching
 * ReceiptCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// 영수증 서식 정보 관리
    /// </summary>
    public class DLReceiptFormat : CDataLayerBase
    {
        public DLReceiptFormat()
        {
        }
        /// <summary>
        /// Sets the given access layer on the base class; GetProc and ExecProc run through it. The
        /// parameterless constructor sets nothing here.
        /// </summary>
        public DLReceiptFormat(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch { throw; }
        }

        #region ▶SP Method

        /// <summary>
        /// 영수증 서식 정보 관리
        /// - sp_PB_ReceiptFormat_Get
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_ReceiptFormat_Get()
        {
            try
            {
                // With no store given, this queries the literal store code "1000", the same value
                // that GetData() passes.
                return this.sp_ReceiptFormat_Get("1000");
            }
            catch { throw; }
        }
        public CommandParameter sp_ReceiptFormat_Get(string storecode)
        {
            try
            {
                // This overload always sends true for @IncludeXML.
                return sp_ReceiptFormat_Get(storecode, true);

            }
            catch { throw; }
        }
        public CommandParameter sp_ReceiptFormat_Get(string storecode, bool includexml)
        {
            try
            {

                // This only builds the command. Nothing runs until a list holding it is passed to
                // GetProc. The boolean is turned into a string by ToBoolString before it is sent
                // as @IncludeXML.
                CommandParameter cmdParam = new CommandParameter("sp_PB_ReceiptFormat_Get");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@IncludeXML", ConvertUtil.Instance.ToBoolString(includexml));
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// 영수증 서식 정보 관리
        /// - sp_PB_ReceiptFormat_Insert
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter sp_ReceiptFormat_Insert(ReceiptFormat valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_ReceiptFormat_Insert");
                // @ReceiptCode is an output parameter (VarChar, size 3), so its value comes back
                // from the procedure. SaveData reads it after ExecProc, and the size caps the
                // returned code at three characters.
                cmdParam.AddParameter("@ReceiptCode", valueObject.ReceiptCode, ParameterDirection.Output, SqlDbType.VarChar, 3);
                cmdParam.AddParameter("@ReceiptName", valueObject.ReceiptName);
                cmdParam.AddParameter("@ReceiptType", valueObject.ReceiptType);
                cmdParam.AddParameter("@ReceiptClass", valueObject.ReceiptClass);
                cmdParam.AddParameter("@Store_CODE", valueObject.Store_CODE);
                cmdParam.AddParameter("@Memo", valueObject.Memo);
                // The registering employee is taken from the logged-in employee singleton, not
                // from valueObject.Reg_Employee.
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);

                // Records the command and its UniqueID on the object, which ties the object to the
                // command that will save it.
                valueObject.CommandParameter = cmdParam;
                valueObject.CmdParamID = cmdParam.UniqueID;
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// 영수증 서식 정보 관리
        /// - sp_PB_ReceiptFormat_Update
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter sp_ReceiptFormat_Update(ReceiptFormat valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_ReceiptFormat_Update");
                // Unlike the insert, @ReceiptCode is a plain input here, taken from the object's
                // existing code.
                cmdParam.AddParameter("@ReceiptCode", valueObject.ReceiptCode);
                cmdParam.AddParameter("@ReceiptName", valueObject.ReceiptName);
                cmdParam.AddParameter("@ReceiptType", valueObject.ReceiptType);
                cmdParam.AddParameter("@ReceiptClass", valueObject.ReceiptClass);
                cmdParam.AddParameter("@Store_CODE", valueObject.Store_CODE);
                cmdParam.AddParameter("@Memo", valueObject.Memo);
                // As in the insert, @REG_EMPLOYEE is the current login, so the code sent is that
                // of whoever saves the record.
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = cmdParam;
                valueObject.CmdParamID = cmdParam.UniqueID;
                return cmdParam;
            }
            catch { throw; }
        }

        #endregion

        public object GetData()
        {
            try
            {
                // Works like GetData(storecode) with the fixed "1000" store code, and returns the
                // List<ReceiptFormat> typed as object.
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_ReceiptFormat_Get("1000"));
                // GetProc fills the DataSet. Only its first table is mapped, giving one
                // ReceiptFormat per row.
                DataSet resultDS = base.GetProc(ref cmdParamList);
                return this.FillData(resultDS.Tables[0]);
            }
            catch { throw; }
        }
        public object GetData(string storecode)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_ReceiptFormat_Get(storecode));
                DataSet resultDS = base.GetProc(ref cmdParamList);
                return this.FillData(resultDS.Tables[0]);
            }
            catch { throw; }
        }
        public object SaveData(object obj)
        {
            try
            {
                ReceiptFormat valueObject = (ReceiptFormat)obj;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // If RowState is neither Inserted nor Updated, no command is added. ExecProc then
                // gets an empty list, and the object is still returned marked Selected.
                switch (valueObject.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParamList.Add(sp_ReceiptFormat_Insert(valueObject));
                        break;
                    case E_RowState.Updated:
                        cmdParamList.Add(sp_ReceiptFormat_Update(valueObject));
                        break;
                }

                ExecProc(ref cmdParamList);

                // This check must come before the RowState reset below; after the reset an insert
                // can no longer be told apart. Example: a new format arrives as Inserted, the
                // procedure fills @ReceiptCode, and that value is copied into
                // valueObject.ReceiptCode.
                if (valueObject.RowState == E_RowState.Inserted)
                {
                    // cmdParamList[0] is the insert command, because this branch only runs when
                    // the switch added that single command.
                    valueObject.ReceiptCode = cmdParamList[0].GetParameterValue("@ReceiptCode");
                }

                valueObject.RowState = E_RowState.Selected;
                return valueObject;
            }
            catch { throw; }
        }

        #region ▶Fill Method
        /// <summary>
        /// Adapter ResultDataTable 한개 record(row) values convert To Object member value
        /// </summary>
        /// <param name="dr">ResultDataTable</param>
        /// <returns></returns>
        public ReceiptFormat FillData(DataRow dr)
        {
            try
            {
                // Every column except StoreName and EmployeeName is read with the DataRow indexer,
                // so those columns must exist in the table. The two name columns are read through
                // DataRowFieldValue instead.
                ReceiptFormat valueObject = new ReceiptFormat()
                {
                    ReceiptCode = ConvertUtil.Instance.ToString(dr["ReceiptCode"]),
                    ReceiptName = ConvertUtil.Instance.ToString(dr["ReceiptName"]),
                    ReceiptType = ConvertUtil.Instance.ToString(dr["ReceiptType"]),
                    ReceiptClass = ConvertUtil.Instance.ToString(dr["ReceiptClass"]),
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName")
                };
                // Loaded rows start as Selected. If SaveData gets such an object with its RowState
                // unchanged, it sends no command.
                valueObject.RowState = E_RowState.Selected;
                return valueObject;
            }
            catch { throw; }
        }
        /// <summary>
        /// Adapter ResultDataTable convert To Object Fill
        /// </summary>
        /// <param name="dt">ResultDataTable</param>
        /// <returns></returns>
        public List<ReceiptFormat> FillData(DataTable dt)
        {
            try
            {
                List<ReceiptFormat> valueObject = new List<ReceiptFormat>();
                // An empty table yields an empty list, not null.
                foreach (DataRow dr in dt.Rows)
                {
                    valueObject.Add(FillData(dr));
                }
                return valueObject;
            }
            catch { throw; }
        }
        /// <summary>
        /// Commnad Parameter Object convert To Object Fill
        /// </summary>
        /// <param name="commandparameter">Commnad Parameter Object</param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only results of sp_PB_ReceiptFormat_Get are accepted, and the command name must
                // match exactly. Any other name raises JalvaNiaException. The command's DataSet
                // must already be filled, and only its first table is read.
                if (commandparameter.CommandText == "sp_PB_ReceiptFormat_Get")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch { throw; }
        }
        #endregion

        /// <summary>
        /// key Value를 이용하여 Merge
        /// </summary>
        /// <param name="receiptprintsettinglist"></param>
        /// <param name="receiptformatlist"></param>
        public void Merge(List<ReceiptPrintSetting> receiptprintsettinglist, List<ReceiptFormat> receiptformatlist)
        {
            try
            {
                // For each print setting, Find returns the first format whose ReceiptCode matches,
                // or null when none does. A setting with no match therefore has its ReceiptFormat
                // set to null, and duplicate codes in receiptformatlist resolve to the earliest
                // entry.
                receiptprintsettinglist.ForEach(receiptPrintSetting =>
                {
                    receiptPrintSetting.ReceiptFormat = receiptformatlist.Find(delegate(ReceiptFormat p)
                    {
                        return p.ReceiptCode == receiptPrintSetting.ReceiptCode;
                    });
                });
            }
            catch { throw; }
        }
    }
}
