/*
 * Builds the stored-procedure commands for reading and saving stock records and maps the returned
 * rows into Inventory objects. On the read path, GetData has sp_Inventory_Get validate the filters
 * and build the command, runs it through the inherited GetProc, and has FillData turn the first
 * result table into a list. On the save path, GetSaveParam turns each new or edited Inventory into
 * an update command. Once those commands have run, SetSaveParam marks every record unchanged. Row
 * state links the two paths: FillData sets it and GetSaveParam filters on it.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Retail.Object;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLInventory : CDataLayerBase
    {
        public DLInventory()
            : base()
        {
        }
        /// <summary>
        /// Chains to the parameterless constructor, so a default access layer is first chosen from
        /// the POS and back-office flags and then overwritten with iaccesslayer.
        /// </summary>
        public DLInventory(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CommandParameter sp_Inventory_Get(string storeCode, string warehousecode, string itemcode, string itemgroup 
            , string largecategory, string middlecategory, string smallcategory, string manufacture, string quicksearchfield, string quicksearchtext)
        {
            try
            {
                // Only the six item and category filters are checked; store, warehouse and
                // quick-search values do not count. When IsItemAllSearch is set and
                // CheckSearchString returns an empty string, the search is refused with a
                // localized message before any command is built.
                string searchstring = LoginSystem.Instance.CheckSearchString(new string[] { itemcode, itemgroup, largecategory, middlecategory, smallcategory, manufacture });
                if (LoginSystem.Instance.IsItemAllSearch && searchstring.Length == 0)
                {
                    throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                }
                // Only builds the command and executes nothing. Each argument is passed through as
                // given, and the current employee's language field is added last.
                CommandParameter param = new CommandParameter("sp_PB_Inventory_Get");

                param.AddParameter("@Store_CODE", storeCode);
                param.AddParameter("@WareHouseCode", warehousecode);
                param.AddParameter("@Item_CODE", itemcode);
                param.AddParameter("@ItemGroup", itemgroup);
                param.AddParameter("@LargeCategory", largecategory);
                param.AddParameter("@middleCategory", middlecategory);
                param.AddParameter("@smallCategory", smallcategory);
                param.AddParameter("@Manufacture", manufacture);
                param.AddParameter("@SearchField", quicksearchfield);
                param.AddParameter("@SearchText", quicksearchtext);
                param.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CommandParameter sp_Inventory_Update(Inventory valueobject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Inventory_Update");

                param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                param.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                param.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                // BeginQty is converted to a decimal and sent as @EditBeginQty, so the procedure
                // receives the edited opening quantity, not InventoryQty or OrderQty.
                param.AddParameter("@EditBeginQty", ConvertUtil.Instance.ToDecimal(valueobject.BeginQty));
                param.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));

                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CommandParameter sp_Inventory_Update(CommandParameter itemparam, Inventory valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Inventory_Update");

                param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                param.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueObject.Warehouse_CODE));
                param.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                param.AddParameter("@EditBeginQty", ConvertUtil.Instance.ToDecimal(valueObject.BeginQty));
                param.AddParameter("@Note", ConvertUtil.Instance.ToString(valueObject.Note));

                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CommandParameter sp_PB_Inventory_Trigger(string storeCode, string wareHouseCode, string itemCode, int qty)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_Inventory_Trigger");

                param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storeCode));
                param.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(wareHouseCode));
                param.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(itemCode));
                // qty is an int but is sent as a decimal.
                param.AddParameter("@InventoryQty", ConvertUtil.Instance.ToDecimal(qty));

                return param;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Only INSERTED and EDIT_UPDATED records produce a command, and both use the same update
        /// procedure. UNCHANGED and any other state are skipped, so an empty or untouched list
        /// yields an empty command list.
        /// </summary>
        public List<CommandParameter> GetSaveParam(List<Inventory> valueObjectList)
        {
            try
            {
                List<CommandParameter> paramAList = new List<CommandParameter>();

                //INSERT, UPDATE
                foreach (Inventory vo in valueObjectList)
                {
                    E_RowState rstate = vo.RowState;
                    if (rstate == E_RowState.INSERTED || rstate == E_RowState.EDIT_UPDATED)
                    {
                        paramAList.Add(sp_Inventory_Update(vo));
                    }
                }

                return paramAList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Call this only after the commands from GetSaveParam have run. It resets every record to
        /// UNCHANGED, including skipped ones, so GetSaveParam called afterwards would return no
        /// commands.
        /// </summary>
        public void SetSaveParam(List<Inventory> valueObjectList)
        {
            try
            {
                valueObjectList.ForEach(p => p.RowState = E_RowState.UNCHANGED);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a List&lt;Inventory&gt; typed as object; only the first result table is mapped.
        /// </summary>
        public object GetData(string storeCode, string warehousecode, string itemcode, string itemgroup, string largecategory
            , string middlecategory, string smallcategory, string manufacture, string quicksearchfield, string quicksearchtext)
        {
            try
            {
                List<CommandParameter> paramAList = new List<CommandParameter>();

                paramAList.Add(sp_Inventory_Get(storeCode, warehousecode, itemcode, itemgroup, largecategory, middlecategory
                    , smallcategory, manufacture, quicksearchfield, quicksearchtext));

                DataSet sourceDS = GetProc(ref paramAList);
                return FillData(sourceDS.Tables[0]);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public Inventory FillData(DataRow dr)
        {
            try
            {
                // Core columns are read with the DataRow indexer, so each must exist in the
                // result; the name, category and description columns go through DataRowFieldValue
                // instead.
                Inventory vo = new Inventory
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    BeginQty = ConvertUtil.Instance.ToString(dr["BeginQty"]),
                    BeginAmount = ConvertUtil.Instance.ToString(dr["BeginAmount"]),
                    InventoryQty = ConvertUtil.Instance.ToString(dr["InventoryQty"]),
                    CustomerQty = ConvertUtil.Instance.ToString(dr["CustomerQty"]),
                    OrderQty = ConvertUtil.Instance.ToString(dr["OrderQty"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),

                    ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"),
                    Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode"),
                    Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard"),
                    ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType"),
                    UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitName"),

                    DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1"),
                    DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2"),
                    DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3"),

                    LargeCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr, "LargeCategoryName"),
                    ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTypeName"),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    ManufactureName = ConvertUtil.Instance.DataRowFieldValue(dr, "ManufactureName"),

                    HIDE = ConvertUtil.Instance.DataRowFieldValue(dr, "HIDE")
                };
                // A row whose RowCheck value is empty is marked INSERTED, so GetSaveParam will
                // write it even if the user never edited it. For example, a row with RowCheck ""
                // and BeginQty 5 yields an update command with @EditBeginQty 5.
                vo.RowState = ConvertUtil.Instance.DataRowFieldValue(dr, "RowCheck") == string.Empty ? E_RowState.INSERTED : E_RowState.UNCHANGED;
                return vo;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// An empty table gives an empty list; each row goes through the DataRow overload, so row
        /// state is set per row.
        /// </summary>
        public List<Inventory> FillData(DataTable dt)
        {
            try
            {
                List<Inventory> VOL = new List<Inventory>();

                foreach (DataRow dr in dt.Rows)
                {
                    Inventory vo = this.FillData(dr);
                    VOL.Add(vo);
                }

                return VOL;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Accepts only a command for sp_PB_Inventory_Get whose DataSet already holds
                // results. Any other procedure name raises an exception rather than mapping
                // unrelated columns.
                if (commandparameter.CommandText == "sp_PB_Inventory_Get")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new UTongException("Procedure Name different");
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
