/*
 * Reads and saves monthly inventory figures per store and item. GetData builds the
 * sp_PB_InventoryMonthStock_Get command (which first checks the search filters against login
 * settings), runs it, and maps each row to an InventoryOptimalLevel carrying month columns 0
 * through 12. Saving works on ItemMonthStock objects instead: Inserted or Modified rows become
 * sp_PB_InventoryMonthStock_InsertUpdate commands. SaveData runs these at once, while GetSaveParam
 * only collects them for a caller to execute. After execution, SetSaveParam copies the key values
 * back from each object's command and marks every object Unchanged.
 */
using System;
using System.Collections.Generic;

using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;


namespace Retail.DataLayer
{
    public class DLInventoryMonthStock : CDataLayerBase
    {
        /// <summary>
        /// 해당 월의 재고 조회
        /// </summary>
        /// <param name="storeCode"></param>
        /// <param name="itemcode"></param>
        /// <param name="itemgroup"></param>
        /// <param name="inventorymonth"></param>
        /// <param name="largecategory"></param>
        /// <param name="middlecategory"></param>
        /// <param name="smallcategory"></param>
        /// <param name="manufacture"></param>
        /// <returns></returns>
        public object GetData(string storeCode, string itemcode, string itemgroup, string inventorymonth, string largecategory, string middlecategory, string smallcategory, string manufacture)
        {
            try
            {
                // The filter check in sp_InventoryMonthStock_Get runs while the list is being
                // built, so a rejected search throws before any database call.
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(sp_InventoryMonthStock_Get(
                    storeCode, itemcode, itemgroup, inventorymonth, largecategory, middlecategory, smallcategory, manufacture));

                DataSet ds = GetProc(ref paramList);

                // Maps the first table, so the procedure must return at least one result set. The
                // result is a List of InventoryOptimalLevel returned as object.
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 월재고리스트 저장
        /// </summary>
        /// <param name="obj"></param>
        public void SaveData(object obj)
        {
            try
            {
                // Rows in any other state, such as Unchanged, add no command. Object states and
                // key values are not updated here; SetSaveParam does that.
                List<CommandParameter> paramList = new List<CommandParameter>();

                ((List<ItemMonthStock>)obj).ForEach(itemMonthStock => {
                    // Inserted and Modified rows are sent here, as GetSaveParam also does.
                    if (itemMonthStock.RowState.Equals(E_RowState.Inserted) || itemMonthStock.RowState.Equals(E_RowState.Modified))
                    {
                        paramList.Add(sp_InventoryMonthStock_InsertUpdate(
                            itemMonthStock));
                    }
                });

                // All collected commands are passed to ExecProc together, in list order.
                ExecProc(ref paramList);
            }
            catch
            {
                throw;
            }

        }

        #region 조회 및 저장

        /// <summary>
        /// 해당 월의 재고 조회 Command Parameter
        /// </summary>
        /// <param name="storeCode"></param>
        /// <param name="itemcode"></param>
        /// <param name="itemgroup"></param>
        /// <param name="inventorymonth"></param>
        /// <param name="largecategory"></param>
        /// <param name="middlecategory"></param>
        /// <param name="smallcategory"></param>
        /// <param name="manufacture"></param>
        /// <returns></returns>
        public CommandParameter sp_InventoryMonthStock_Get(string storeCode, string itemcode, string itemgroup, string inventorymonth, string largecategory, string middlecategory, string smallcategory, string manufacture)
        {
            try
            {
                // Every filter except storeCode goes to CheckSearchString, and only the length of
                // the string it returns is used below.
                string checkResult = LoginSystem.Instance.CheckSearchString(itemcode, itemgroup, inventorymonth, largecategory, middlecategory, smallcategory, manufacture);

                // When the login setting IsItemAllSearch is on and that result is empty, the query
                // is refused with a localized UTongException before any command is built. When the
                // setting is off, any filters pass.
                if (LoginSystem.Instance.IsItemAllSearch && checkResult.Length == 0)
                {
                    throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter commandParam = new CommandParameter("sp_PB_InventoryMonthStock_Get");
                commandParam.AddParameter("@Store_CODE", storeCode);
                commandParam.AddParameter("@Item_CODE", itemcode);
                commandParam.AddParameter("@ItemGroup", itemgroup);
                commandParam.AddParameter("@InventoryMonth", inventorymonth);
                commandParam.AddParameter("@largeCategory", largecategory);
                commandParam.AddParameter("@middleCategory", middlecategory);
                commandParam.AddParameter("@smallCategory", smallcategory);
                commandParam.AddParameter("@Manufacture", manufacture);
                // The language field comes from the logged-in user, so callers do not supply it.
                // LoginEmployee.Instance must be an Employee, or this cast throws
                // InvalidCastException.
                commandParam.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return commandParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_InventoryMonthStock_InsertUpdate Command Parameter
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter sp_InventoryMonthStock_InsertUpdate(ItemMonthStock valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryMonthStock_InsertUpdate");

                cmdParam.AddParameter("@Store_CODE", valueObject.Store_CODE);
                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE);
                cmdParam.AddParameter("@InventoryMonth", valueObject.InventoryMonth);
                // Both quantities are converted to decimal before they are sent, whatever form
                // they have on the object.
                cmdParam.AddParameter("@InventoryQty", ConvertUtil.Instance.ToDecimal(valueObject.InventoryQty));
                cmdParam.AddParameter("@ReorderQty", ConvertUtil.Instance.ToDecimal(valueObject.ReorderQty));
                // @Reg_Employee comes from the logged-in Employee, not from the value object.
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);

                ((ValueObjectBase)valueObject).CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_InventoryMonthStock_InsertUpdate(CommandParameter itemparam, ItemMonthStock valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryMonthStock_InsertUpdate");

                cmdParam.AddParameter("@Store_CODE", valueObject.Store_CODE);
                // The @Item_CODE parameter is taken from itemparam through GetSqlParam, not from
                // valueObject.Item_CODE, so every stock row built this way uses the item code held
                // by that other command. All other parameters match the single-argument overload.
                cmdParam.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                cmdParam.AddParameter("@InventoryMonth", valueObject.InventoryMonth);
                cmdParam.AddParameter("@InventoryQty", ConvertUtil.Instance.ToDecimal(valueObject.InventoryQty));
                cmdParam.AddParameter("@ReorderQty", ConvertUtil.Instance.ToDecimal(valueObject.ReorderQty));
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);

                ((ValueObjectBase)valueObject).CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        #endregion


        #region BizObject 속성 Set / ValueObject 속정 Set
		/// <summary>
        /// Select Data -> ValueObject
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row returns null instead of throwing.
                if (dr == null)
                {
                    return null;
                }
                else
                {
                    // Builds an InventoryOptimalLevel, not an ItemMonthStock. Columns read with
                    // the row indexer must exist in the result set, or the indexer throws
                    // ArgumentException; Barcode, Inv00, ReorderQty and HIDE are read through
                    // DataRowFieldValue instead. Month columns map by their two-digit number
                    // (Inv07 goes to InventoryMonth7, Inv00 to InventoryMonth0), and Standard goes
                    // to ItemStandard.
                    InventoryOptimalLevel valueObject = new InventoryOptimalLevel()
                    {
                        Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                        Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                        ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]),
                        ItemStandard = ConvertUtil.Instance.ToString(dr["Standard"]),
                        UnitName = ConvertUtil.Instance.ToString(dr["UnitName"]),
                        DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]),
                        DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]),
                        DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]),
                        InventoryMonth1 = ConvertUtil.Instance.ToString(dr["Inv01"]),
                        InventoryMonth2 = ConvertUtil.Instance.ToString(dr["Inv02"]),
                        InventoryMonth3 = ConvertUtil.Instance.ToString(dr["Inv03"]),
                        InventoryMonth4 = ConvertUtil.Instance.ToString(dr["Inv04"]),
                        InventoryMonth5 = ConvertUtil.Instance.ToString(dr["Inv05"]),
                        InventoryMonth6 = ConvertUtil.Instance.ToString(dr["Inv06"]),
                        InventoryMonth7 = ConvertUtil.Instance.ToString(dr["Inv07"]),
                        InventoryMonth8 = ConvertUtil.Instance.ToString(dr["Inv08"]),
                        InventoryMonth9 = ConvertUtil.Instance.ToString(dr["Inv09"]),
                        InventoryMonth10 = ConvertUtil.Instance.ToString(dr["Inv10"]),
                        InventoryMonth11 = ConvertUtil.Instance.ToString(dr["Inv11"]),
                        InventoryMonth12 = ConvertUtil.Instance.ToString(dr["Inv12"]),
                        Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode"),
                        InventoryMonth0 = ConvertUtil.Instance.DataRowFieldValue(dr, "Inv00"),
                        ReorderQty = ConvertUtil.Instance.DataRowFieldValue(dr, "ReorderQty"),
                        LargeCategory = ConvertUtil.Instance.ToString(dr["LargeCategory"]),
                        MiddleCategory = ConvertUtil.Instance.ToString(dr["MiddleCategory"]),
                        SmallCategory = ConvertUtil.Instance.ToString(dr["SmallCategory"]),
                        LargeCategoryName = ConvertUtil.Instance.ToString(dr["LargeCategoryName"]),
                        MiddleCategoryName = ConvertUtil.Instance.ToString(dr["MiddleCategoryName"]),
                        SmallCategoryName = ConvertUtil.Instance.ToString(dr["SmallCategoryName"]),
                        PublicItem = ConvertUtil.Instance.ToString(dr["PublicItem"]),
                        AdminStore = ConvertUtil.Instance.ToString(dr["AdminStore"]),
                        HIDE = ConvertUtil.Instance.DataRowFieldValue(dr, "HIDE")
                    };

                    // Each loaded object starts in the Unchanged state.
                    valueObject.RowState = E_RowState.Unchanged;
                    return valueObject;
                }
            }
            catch
            {
                throw;
            }
        }

        public object FillData(DataTable dt)
        {
            try
            {
                List<InventoryOptimalLevel> valueObjectList = new List<InventoryOptimalLevel>();

                foreach (DataRow dr in dt.Rows)
                {
                    // The cast holds because FillData(DataRow) returns either an
                    // InventoryOptimalLevel or, for a null row, null.
                    InventoryOptimalLevel valueObject = (InventoryOptimalLevel)FillData(dr);

                    valueObjectList.Add(valueObject);
                }

                return valueObjectList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Command Parameter -> ValueObject
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Chooses the mapping by procedure name. Only sp_PB_InventoryMonthStock_Get is
                // handled, and it reads the first table of the DataSet carried by the command, so
                // that DataSet must already hold the results.
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_InventoryMonthStock_Get":
                        {
                            return FillData(commandparameter.DataSet.Tables[0]);
                        }
                    
                    default:
                        {
                            // Any other procedure name, the InsertUpdate command included, raises
                            // a UTongException instead of returning data.
                            throw new UTongException("Procedure Name different");
                        }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region DB 저장
        /// <summary>
        /// ValueObject to CommandParameter
        /// </summary>
        /// <param name="valueObjectList"></param>
        /// <returns></returns>
        public List<CommandParameter> GetSaveParam(List<ItemMonthStock> valueObjectList)
        {
            try
            {
                // Builds commands without running them, so the caller can execute them together
                // with others. Inserted and Modified both map to the same InsertUpdate procedure,
                // and rows in any other state are skipped. An empty or all-unchanged list
                // therefore gives an empty command list.
                List<CommandParameter> paramList = new List<CommandParameter>();

                foreach (ItemMonthStock valueObject in valueObjectList)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                            {
                                paramList.Add(sp_InventoryMonthStock_InsertUpdate(valueObject));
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

        /// <summary>
        /// ValueObject to CommandParameter
        /// </summary>
        /// <param name="itemparam"></param>
        /// <param name="valueObjectList"></param>
        /// <returns></returns>
        public List<CommandParameter> GetSaveParam(CommandParameter itemparam, List<ItemMonthStock> valueObjectList)
        {
            try
            {
                // Same row selection as the single-argument overload, but each command takes its
                // @Item_CODE from itemparam.
                List<CommandParameter> paramList = new List<CommandParameter>();

                foreach (ItemMonthStock valueObject in valueObjectList)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                            {
                                paramList.Add(sp_InventoryMonthStock_InsertUpdate(itemparam, valueObject));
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
        #endregion

        /// <summary>
        /// 저장 후 ValueObject 속성 설정
        /// </summary>
        /// <param name="valueObjectList"></param>
        public void SetSaveParam(List<ItemMonthStock> valueObjectList)
        {
            try
            {
                // Objects without a CommandParameter, such as those skipped as Unchanged, keep
                // their current values. For the rest, the key values are read back from their own
                // command.
                valueObjectList.ForEach(p =>
                {
                    if (p.CommandParameter != null)
                    {
                        // Store, item and month are copied from the command's parameters as they
                        // stand after execution, so an item code taken from itemparam also reaches
                        // the object.
                        p.Store_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Store_CODE");
                        p.Item_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Item_CODE");
                        p.InventoryMonth = ((CommandParameter)p.CommandParameter).GetParameterValue("@InventoryMonth");
                    }
                });

                // This second pass runs after the copy and resets every object to Unchanged,
                // including those that had no command. Calling this before the commands have run
                // would mark unsaved rows as saved.
                valueObjectList.ForEach(p =>
                {
                    p.RowState = E_RowState.Unchanged;
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
