/*
 * Records quantity and price modifications by running one insert procedure per new entry and
 * reading back the number each call returns. sp_LOGMODIFY_Insert builds the command and tags the
 * entry with it. SaveData(object) batches those commands, runs them through ExecProc, then copies
 * each @SNO output into its entry by that tag. The single-entry SaveData wraps its argument in a
 * list and returns the same instance, so that instance's SNO and RowState are updated in place.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLLOGMODIFY : CDataLayerBase
    {
        #region CommandParameter
        public CommandParameter sp_LOGMODIFY_Insert(LOGMODIFY valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_LOGMODIFY_Insert");
                param.AddParameter("@Store_CODE", valueObject.Store_CODE);
                param.AddParameter("@POS_CODE", valueObject.POS_CODE);
                param.AddParameter("@HDATE", valueObject.HDATE);
                // @SNO is the only output parameter, declared as Int; whatever it holds after
                // execution is what SaveData copies back into SNO.
                param.AddParameter("@SNO", valueObject.SNO, ParameterDirection.Output, SqlDbType.Int);
                param.AddParameter("@Item_CODE", valueObject.Item_CODE);
                param.AddParameter("@ProcessType", valueObject.ProcessType);
                param.AddParameter("@OriginalQuantity", ConvertUtil.Instance.ToDecimal(valueObject.OriginalQuantity));
                param.AddParameter("@ModifyQuantity", ConvertUtil.Instance.ToDecimal(valueObject.ModifyQuantity));
                param.AddParameter("@OriginalPrice", ConvertUtil.Instance.ToDecimal(valueObject.OriginalPrice));
                param.AddParameter("@ModifyPrice", ConvertUtil.Instance.ToDecimal(valueObject.ModifyPrice));
                param.AddParameter("@BatchNumber", ConvertUtil.Instance.ToInt32(valueObject.BatchNumber));
                param.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                // Storing the command and its UniqueID on the entry is what lets SaveData find
                // this entry's @SNO among all the commands in the batch.
                valueObject.CommandParameter = param;
                valueObject.CmdParamID = param.UniqueID;

                return param;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Save
        public object SaveData(LOGMODIFY logmodify)
        {
            try
            {
                List<LOGMODIFY> lstModify = new List<LOGMODIFY>();
                lstModify.Add(logmodify);
                // A List<LOGMODIFY> is not a LOGMODIFY, so this call binds to the SaveData(object)
                // overload rather than recursing.
                this.SaveData(lstModify);

                return logmodify;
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
                // An argument of any other type fails this cast with InvalidCastException.
                List<LOGMODIFY> lst = (List<LOGMODIFY>)obj;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                lst.ForEach(valueObject =>
                {
                    if (valueObject.RowState == E_RowState.Insert)
                    {
                        cmdParamList.Add(sp_LOGMODIFY_Insert(valueObject));
                    }
                });
                ExecProc(ref cmdParamList);

                // This read has to follow ExecProc, because output values exist only after the
                // procedures run. It must also precede the ReadOnly reset below, or the Insert
                // test would skip every entry.
                lst.ForEach(valueObject =>
                {
                    if (valueObject.RowState == E_RowState.Insert)
                    {
                        valueObject.SNO = this.GetParameterValue(cmdParamList, valueObject.CmdParamID, "@SNO");
                    }
                });

                // Every entry ends ReadOnly, inserted or not, so saving the same list again builds
                // no commands.
                lst.ForEach(p => p.RowState = E_RowState.ReadOnly);

                return lst;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
