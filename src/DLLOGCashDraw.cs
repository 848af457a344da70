/*
 * Records a log row with a reason code and reason text for the current store, POS, business date
 * and batch, through the stored procedure sp_PB_LOGCashDraw_Insert. MakeModifyLogCashDraw builds
 * the row from the LoginPOS and LoginEmployee singletons and marks it Insert. SaveData can then
 * run the insert directly, or GetSaveParam can hand the same command to a caller's batch. When
 * SaveData runs it, the serial number written by the procedure is copied back through the @SNO
 * output parameter and the row is marked Unchanged.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;

namespace Retail.DataLayer
{
    public class DLLOGCashDraw : CDataLayerBase
    {
        public DLLOGCashDraw()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the given access layer on the base
        /// class.
        /// </summary>
        public DLLOGCashDraw(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }


        public CommandParameter sp_LOGCashDraw_Insert(LOGCashDraw valueObject)
        {

            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_LOGCashDraw_Insert");

                cmdParam.AddParameter("@Store_CODE", valueObject.Store_CODE);
                cmdParam.AddParameter("@POS_CODE", valueObject.POS_CODE);
                cmdParam.AddParameter("@HDATE", valueObject.HDATE);
                // @SNO is declared as an int output; SaveData reads back the value the procedure
                // writes here.
                cmdParam.AddParameter("@SNO", valueObject.SNO, System.Data.ParameterDirection.Output, System.Data.SqlDbType.Int);
                cmdParam.AddParameter("@ReasonCode", valueObject.ReasonCode);
                cmdParam.AddParameter("@ReasonString", valueObject.ReasonString);
                cmdParam.AddParameter("@BatchNumber", ConvertUtil.Instance.ToInt32(valueObject.BatchNumber));
                cmdParam.AddParameter("@Reg_Employee", valueObject.Reg_Employee);

                // The command and its UniqueID are kept on the row so SaveData can find this row's
                // @SNO among the commands in cmdParamList.
                valueObject.CommandParameter = cmdParam;
                valueObject.CmdParamID = cmdParam.UniqueID;

                return cmdParam;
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
                LOGCashDraw logcashdraw = (LOGCashDraw)obj;

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                if (logcashdraw.RowState == E_RowState.Insert)
                {
                    cmdParamList.Add(sp_LOGCashDraw_Insert(logcashdraw));
                }

                // For a row not in the Insert state, the list is still empty when it reaches
                // ExecProc.
                this.ExecProc(ref cmdParamList);

                if (logcashdraw.RowState == E_RowState.Insert)
                {
                    logcashdraw.SNO = GetParameterValue(cmdParamList, logcashdraw.CmdParamID, "@SNO");
                }
                // The state is reset after execution whatever it was before, so a second SaveData
                // call on the same object builds no insert.
                logcashdraw.RowState = E_RowState.Unchanged;

                return logcashdraw;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter GetSaveParam(LOGCashDraw logcashdraw)
        {
            try
            {
                if (logcashdraw.RowState == E_RowState.Insert)
                {
                    return sp_LOGCashDraw_Insert(logcashdraw);
                }
                // Rows in any other state give null, which a caller has to skip before adding the
                // result to a batch.
                return null;
            }
            catch
            {
                throw;
            }
        }
        public LOGCashDraw MakeModifyLogCashDraw(string reasoncode, string reasonstring)
        {
            try
            {
                // SNO starts as "0"; the serial assigned by the procedure only arrives through the
                // @SNO output after SaveData.
                LOGCashDraw modifylogcashdraw = new LOGCashDraw
                {
                    Store_CODE = LoginPOS.Instance.StoreCode,
                    POS_CODE = LoginPOS.Instance.POSCode,
                    HDATE = LoginPOS.Instance.GetBillHDATE(),
                    SNO = "0",
                    ReasonCode = reasoncode,
                    ReasonString = reasonstring,
                    BatchNumber = LoginPOS.Instance.GetBatchNumber(),
                    Reg_Employee = LoginEmployee.Instance.Employee_CODE
                };
                modifylogcashdraw.RowState = E_RowState.Insert;

                return modifylogcashdraw;
            }
            catch
            {
                throw;
            }
        }

    }
}
