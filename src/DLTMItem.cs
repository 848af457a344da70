/*
 * Builds insert commands for tax-invoice item lines and maps item result rows into TMItem objects.
 * DLTMHeader uses it in two places: FillData(DataTable) converts the item table of a header query,
 * and GetSaveParam(CommandParameter, List) turns a new header's visible items into insert
 * commands. Each insert is bound to its header through the header command's @HNumber parameter
 * rather than a number on the item.
 */
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    /// <summary>
    /// 영업관리 세금계산서 상세 내역 DataLayer(TMDetail)
    /// </summary>
    public class DLTMItem : CDataLayerBase
    {
        #region UPDATE, INSERT, DELETE COMMAND
        /// <summary>
        /// TMItem INSERT
        /// </summary>
        /// <param name="headerparam"></param>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        private CommandParameter sp_TMItem_Insert(CommandParameter headerparam, TMItem valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_TMItem_Insert");

                // The header command's @HNumber parameter is added instead of the item's own
                // HNumber, because for a new header that number is an output of the header insert
                // and is only known once the batch runs.
                param.AddParameter(headerparam.GetSqlParam("@HNumber"));
                param.AddParameter("@SNO", valueObject.SNO);
                param.AddParameter("@ItemName", valueObject.ItemName);
                param.AddParameter("@Standard", valueObject.Standard);
                // Quantity, price, amount and tax are converted to decimal; SNO, ItemName and
                // Standard go through as the VO holds them.
                param.AddParameter("@Quantity", ConvertUtil.Instance.ToDecimal(valueObject.Quantity));
                param.AddParameter("@Price", ConvertUtil.Instance.ToDecimal(valueObject.Price));
                param.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueObject.Amount));
                param.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueObject.Tax));

                valueObject.CommandParameter = param;
                return param;
            }
            catch { throw; }
        }

        /// <summary>
        /// TMItem UPDATE
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        private CommandParameter sp_TMItem_Update(TMItem valueObject)
        {
            try
            {

                return null;
            }
            catch { throw; }
        }

        #endregion

        #region FILLDATA : DataRow, DataTable -> HeaderList

        /// <summary>
        /// TMItem FillData(VO)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private TMItem FillData(DataRow dr)
        {
            try
            {
                TMItem valueObject = new TMItem();

                valueObject.HNumber = ConvertUtil.Instance.DataRowFieldValue(dr, "HNumber");
                // SNO is read with the DataRow indexer and converted to an int, while every other
                // column goes through DataRowFieldValue and stays as returned.
                valueObject.SNO = ConvertUtil.Instance.ToInt32(dr["SNO"]);
                valueObject.ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName");
                valueObject.Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard");
                valueObject.Quantity = ConvertUtil.Instance.DataRowFieldValue(dr, "Quantity");
                valueObject.Price = ConvertUtil.Instance.DataRowFieldValue(dr, "Price");
                valueObject.Amount = ConvertUtil.Instance.DataRowFieldValue(dr, "Amount");
                valueObject.Tax = ConvertUtil.Instance.DataRowFieldValue(dr, "Tax");

                // Loaded items are marked Original, a state GetSaveParam rejects; only items in
                // the Added state can be saved through this class.
                valueObject.RowState = E_RowState.Original;
                return valueObject;
            }
            catch { throw; }
        }

        /// <summary>
        /// TMItem FillData(List)
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<TMItem> FillData(DataTable dt)
        {
            try
            {
                List<TMItem> tmitemlist = new List<TMItem>();

                foreach (DataRow dr in dt.Rows)
                    tmitemlist.Add(this.FillData(dr));

                return tmitemlist;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region SAVE FUNCTION

        /// <summary>
        /// Save Param
        /// </summary>
        /// <param name="headerparam"></param>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        private CommandParameter GetSaveParam(CommandParameter headerparam, TMItem valueObject)
        {
            try
            {
                // Only Added items produce a command; any other state throws "Wrong Process", so
                // one item in another state stops the whole list.
                switch (valueObject.RowState)
                {
                    // 신규
                    case E_RowState.Added:
                        return this.sp_TMItem_Insert(headerparam, valueObject);
                    default:
                        throw new JalvaNiaException("Wrong Process");
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Save Param(List)
        /// </summary>
        /// <param name="headerparam"></param>
        /// <param name="valueObjectList"></param>
        /// <returns></returns>
        public List<CommandParameter> GetSaveParam(CommandParameter headerparam, List<TMItem> valueObjectList)
        {
            try
            {
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                // Items are converted in list order against the same header command; a null
                // command is left out, and an empty list yields an empty command list.
                foreach (TMItem tmitem in valueObjectList)
                {
                    var Command = GetSaveParam(headerparam, tmitem);
                    if (Command != null)
                    {
                        commandparameterlist.Add(Command);
                    }
                }

                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }
        #endregion

    }
}
