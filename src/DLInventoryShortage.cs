/*
 * Reads inventory shortage rows, each with stock quantity, optimal level and shortage, through the
 * sp_PB_InventoryShortage_Get procedure. The five-argument GetData builds the command with
 * Param_Select, runs it through GetProc, and maps the first result table into InventoryShortage
 * objects with FillData. The parameterless GetData, SaveData and the Insert, Update and Delete
 * builders all throw NotSupportedException, so reading with explicit filters is the only path that
 * returns data.
 */
using System;
using System.Collections.Generic;

using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;


namespace Retail.DataLayer
{
    public class DLInventoryShortage : CDataLayerBase, IDataLayer
    {
        #region Command Parameter
        /// <summary>
        /// 재고부족조회(sp_PB_InventoryShortage_Get) Command Parameter
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%" for all five filters: store, item, and the three category levels.
                return Param_Select("%", "%", "%", "%", "%");
            }
            catch { throw; }
        }

        /// <summary>
        /// 재고부족조회(sp_PB_InventoryShortage_Get) Command Parameter
        /// </summary>
        /// <param name="storeCode"></param>
        /// <param name="itemCode"></param>
        /// <param name="largeCategory"></param>
        /// <param name="middleCategory"></param>
        /// <param name="smallCategory"></param>
        /// <returns></returns>
        public CommandParameter Param_Select(string storeCode, string itemCode, string largeCategory, string middleCategory, string smallCategory)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_InventoryShortage_Get");
                // Filters are passed through unchanged, in store, item, large, middle, small
                // order. Since all five are strings, callers must keep that argument order.
                commandParam.AddParameter("@Store_CODE", storeCode);
                commandParam.AddParameter("@Item_CODE", itemCode);
                commandParam.AddParameter("@largeCategory", largeCategory);
                commandParam.AddParameter("@middleCategory", middleCategory);
                commandParam.AddParameter("@smallCategory", smallCategory);
                return commandParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// *** 구현안됨 ***
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(object obj)
        {
            // This layer has no write path; requests for insert, update or delete commands get
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        ///  *** 구현안됨 ***
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Update(object obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///  *** 구현안됨 ***
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Delete(object obj)
        {
            throw new NotSupportedException();
        }

        #endregion
        #region IDataLayer interface method
        /// <summary>
        ///  *** 구현안됨 ***
        /// </summary>
        /// <returns></returns>
        public object GetData()
        {
            // Only the filtered overload reads data. This one throws, even though Param_Select()
            // can build an all-"%" command.
            throw new NotSupportedException();
        }

        /// <summary>
        /// get data
        /// </summary>
        /// <param name="storeCode"></param>
        /// <param name="itemCode"></param>
        /// <param name="largeCategory"></param>
        /// <param name="middleCategory"></param>
        /// <param name="smallCategory"></param>
        /// <returns></returns>
        public object GetData(string storeCode, string itemCode, string largeCategory, string middleCategory, string smallCategory)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(Param_Select(storeCode, itemCode, largeCategory, middleCategory, smallCategory));

                // The first table of the result is mapped, so the procedure must return at least
                // one result set.
                DataSet ds = GetProc(ref paramList);

                return FillData(ds.Tables[0]);
            }
            catch { throw; }
        }

        /// <summary>
        ///  *** 구현안됨 ***
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object SaveData(object obj)
        {
            // Saving is not supported, and the object passed in is not inspected.
            throw new NotSupportedException();
        }

        /// <summary>
        ///데이터를 객체로 초기화한다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                // obj must be a DataTable, or the cast throws InvalidCastException. An empty table
                // gives an empty list.
                DataTable dataTable = (DataTable)obj;
                List<InventoryShortage> result = new List<InventoryShortage>();

                foreach (DataRow dr in dataTable.Rows)
                {
                    // Every column is read with the row indexer, so each must exist in the result
                    // set. Quantity, optimal level and shortage are kept as strings, not numbers,
                    // and the Standard column goes to ItemStandard.
                    InventoryShortage valueObject = new InventoryShortage()
                    {
                        Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                        ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]),
                        ItemStandard = ConvertUtil.Instance.ToString(dr["Standard"]),
                        Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]),
                        UnitName = ConvertUtil.Instance.ToString(dr["UnitName"]),
                        DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]),
                        DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]),
                        DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]),
                        InventoryQty = ConvertUtil.Instance.ToString(dr["InventoryQty"]),
                        OptimalLevel = ConvertUtil.Instance.ToString(dr["OptimalLevel"]),
                        Shortage = ConvertUtil.Instance.ToString(dr["Shortage"]),
                        HIDE = ConvertUtil.Instance.ToString(dr["HIDE"])
                    };
                    // Each row is marked Unchanged as freshly loaded data before it is added.
                    valueObject.RowState = E_RowState.Unchanged;
                    result.Add(valueObject);
                }

                return result;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
