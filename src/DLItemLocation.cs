/*
 * Builds stored-procedure commands for item locations, reads location rows into ItemLocation
 * objects, and prepares or runs saves based on each object's RowState. GetData sends one
 * sp_PB_ItemLocation_GetList command through GetProc and maps the first table. SaveData builds
 * Insert and Update commands, executes them together with ExecProc and resets every object to
 * Search, while GetSaveParam only returns the commands so a caller can execute them in a larger
 * batch and then call SetSaveParam. Each builder attaches its command to the object, which is how
 * SetSaveParam later reads @Item_CODE back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLItemLocation : CDataLayerBase
    {
        #region 조회 파라미터

        /// <summary>
        /// Read command with "%" for all four filter values.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return sp_ItemLocation_GetList("%", "%", "%", "%");
            }
            catch { throw; }
        }

        /// <summary>
        /// The four arguments are added as given, with no ConvertUtil conversion, unlike the image
        /// POSH builder.
        /// </summary>
        public CommandParameter sp_ItemLocation_GetList(string storecode, string warehouse, string itemcode, string displayLocationCode)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemLocation_GetList");
                param.AddParameter("@Store_CODE", storecode);
                param.AddParameter("@Warehouse_CODE", warehouse);
                param.AddParameter("@Item_CODE", itemcode);
                param.AddParameter("@DisplayLocationCode", displayLocationCode);

                return param;
            }
            catch { throw; }
        }
        #endregion

        #region 저장

        /// <summary>
        /// Every value, including Reg_Employee, is taken from the object; the image and message
        /// builders instead take the employee from LoginEmployee.Instance.
        /// </summary>
        public CommandParameter sp_ItemLocation_Insert(ItemLocation valueObject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemLocation_Insert");
                param.AddParameter("@Store_CODE", valueObject.Store_CODE);
                param.AddParameter("@Warehouse_CODE", valueObject.Warehouse_CODE);
                param.AddParameter("@Item_CODE", valueObject.Item_CODE);
                param.AddParameter("@DisplayLocationCode", valueObject.DisplayLocationCode);
                param.AddParameter("@ProcessType", valueObject.ProcessType);
                param.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                param.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }
        public CommandParameter sp_ItemLocation_Insert(CommandParameter itemparam, ItemLocation valueObject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemLocation_Insert");
                param.AddParameter("@Store_CODE", valueObject.Store_CODE);
                param.AddParameter("@Warehouse_CODE", valueObject.Warehouse_CODE);
                param.AddParameter("@Item_CODE", valueObject.Item_CODE);
                param.AddParameter(itemparam.GetSqlParam("@DisplayLocationCode"));
                param.AddParameter("@ProcessType", valueObject.ProcessType);
                param.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                param.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        /// <summary>
        /// Targets sp_PB_ItemLocation_InsertUpdate with the same parameter set as the insert
        /// overload above, so one procedure serves both new and changed rows;
        /// GetSaveParam(CommandParameter, object) uses it for both states.
        /// </summary>
        public CommandParameter sp_ItemLocation_InsertUpdate(CommandParameter displaylocationparam, ItemLocation valueObject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemLocation_InsertUpdate");
                param.AddParameter("@Store_CODE", valueObject.Store_CODE);
                param.AddParameter("@Warehouse_CODE", valueObject.Warehouse_CODE);
                param.AddParameter("@Item_CODE", valueObject.Item_CODE);
                param.AddParameter(displaylocationparam.GetSqlParam("@DisplayLocationCode"));
                param.AddParameter("@ProcessType", valueObject.ProcessType);
                param.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                param.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        public CommandParameter sp_ItemLocation_Update(ItemLocation valueObject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemLocation_Update");
                param.AddParameter("@Store_CODE", valueObject.Store_CODE);
                param.AddParameter("@Warehouse_CODE", valueObject.Warehouse_CODE);
                param.AddParameter("@Item_CODE", valueObject.Item_CODE);
                param.AddParameter("@DisplayLocationCode", valueObject.DisplayLocationCode);
                param.AddParameter("@ProcessType", valueObject.ProcessType);
                param.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                param.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        #endregion

        #region Fill()

        /// <summary>
        /// The eight core columns use the DataRow indexer and must exist in the row, while
        /// descriptive values such as StoreName and ItemName are read through
        /// ConvertUtil.Instance.DataRowFieldValue. The result is typed as object, so
        /// FillData(DataTable) casts it back to ItemLocation.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                var valueobject = new ItemLocation
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    DisplayLocationCode = ConvertUtil.Instance.ToString(dr["DisplayLocationCode"]),
                    ProcessType = ConvertUtil.Instance.ToString(dr["ProcessType"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    WareHouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WareHouseName"),
                    LargeCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr, "LargeCategoryName"),
                    ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"),
                    Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode"),
                    Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard"),
                    ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType"),
                    ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTypeName"),
                    UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitName"),
                    DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1"),
                    DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2"),
                    DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3"),
                };

                return valueobject;
            }
            catch { throw; }
        }

        public List<ItemLocation> FillData(DataTable dt)
        {
            try
            {
                List<ItemLocation> result = new List<ItemLocation>();

                foreach (DataRow dr in dt.Rows)
                {
                    var ItemLocation = (ItemLocation)FillData(dr);

                    result.Add(ItemLocation);
                }
                return result;
            }
            catch { throw; }
        }

        /// <summary>
        /// Only sp_PB_ItemLocation_GetList is accepted; the first table of the command's DataSet is
        /// mapped, and any other command name throws JalvaNiaException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string commandname = commandparameter.CommandText;
                if (commandname == "sp_PB_ItemLocation_GetList")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }

                throw new JalvaNiaException("Procedure Name different");
            }
            catch { throw; }
        }
        #endregion

        #region Action

        /// <summary>
        /// Returns a List&lt;ItemLocation&gt; typed as object, empty when the procedure yields no
        /// rows.
        /// </summary>
        public object GetData(string storecode, string warehouse, string itemcode, string displayLocationCode)
        {
            try
            {
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(sp_ItemLocation_GetList(storecode, warehouse, itemcode, displayLocationCode));

                DataSet recordSet = this.GetProc(ref paramlist);

                return this.FillData(recordSet.Tables[0]);
            }
            catch { throw; }
        }

        /// <summary>
        /// obj must be a List&lt;ItemLocation&gt;, or the cast throws InvalidCastException. Only
        /// Insert and Modified rows produce commands; every other state is skipped. Example: rows
        /// in states Insert, Search and Modified give two commands, sent in one ExecProc call.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                List<ItemLocation> itemlocationlist = (List<ItemLocation>)obj;
                List<CommandParameter> param = new List<CommandParameter>();
                foreach (ItemLocation valueObject in itemlocationlist)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Insert:
                            CommandParameter insertParam = sp_ItemLocation_Insert(valueObject);
                            param.Add(insertParam);
                            break;
                        case E_RowState.Modified:
                            CommandParameter updateParam = sp_ItemLocation_Update(valueObject);
                            param.Add(updateParam);
                            break;
                        default:
                            break;
                    }
                }

                // Called even when no row needed saving, in which case the list passed is empty.
                ExecProc(ref param);

                // Every object, skipped ones included, is set to Search, so a second SaveData on
                // the same list sends nothing; if ExecProc throws, this is not reached and the
                // states stay as they were.
                itemlocationlist.ForEach(itemlocation =>
                {
                    itemlocation.RowState = E_RowState.Search;
                });

                return itemlocationlist;
            }
            catch { throw; }
        }

        /// <summary>
        /// Same state filter as SaveData, but nothing is executed and RowState is left unchanged;
        /// the caller runs the commands and then calls SetSaveParam to finish.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<ItemLocation> itemlocationlist = (List<ItemLocation>)objlist;

                List<CommandParameter> param = new List<CommandParameter>();
                foreach (var itemlocation in itemlocationlist)
                {
                    switch (itemlocation.RowState)
                    {
                        case E_RowState.Insert:
                            param.Add(sp_ItemLocation_Insert(itemlocation));
                            break;
                        case E_RowState.Modified:
                            param.Add(sp_ItemLocation_Update(itemlocation));
                            break;
                        default:
                            break;
                    }
                }

                return param;
            }
            catch { throw; }
        }

        public List<CommandParameter> GetSaveParam(CommandParameter itemparam, object objlist)
        {
            try
            {
                List<ItemLocation> itemlocationlist = (List<ItemLocation>)objlist;

                List<CommandParameter> param = new List<CommandParameter>();
                foreach (var itemlocation in itemlocationlist)
                {
                    E_RowState state = itemlocation.RowState;
                    if (state == E_RowState.Insert || state == E_RowState.Modified)
                    {
                        param.Add(sp_ItemLocation_InsertUpdate(itemparam, itemlocation));
                    }
                }

                return param;
            }
            catch { throw; }
        }

        public void SetSaveParam(object objlist)
        {
            try
            {
                List<ItemLocation> itemlocationlist = (List<ItemLocation>)objlist;

                itemlocationlist.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Insert)
                    {
                        p.Item_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Item_CODE");
                    }
                });

                // States are reset only after the Insert rows have been read back, because that
                // step selects them by RowState.
                itemlocationlist.ForEach(p =>
                {
                    p.RowState = E_RowState.Search;
                });
            }
            catch { throw; }
        }


        #endregion
    }
}
