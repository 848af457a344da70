/*
 * Builds stored-procedure commands for inventory transaction detail rows and turns their result
 * rows back into InventoryTransDetail objects. The query builders take store, date and number
 * keys, while the insert, update and delete builders read a detail object and store the built
 * command back on it. SaveData picks one of those builders for each row by its RowState, appends
 * that row's serial-item commands, and returns the whole list for the caller to run.
 * GetInventoryItem and the two GetInventoryStoreItemList overloads run a query through GetProc and
 * merge stock quantities into the caller's list in place. The FillData overloads map a DataRow, a
 * DataTable or a CommandParameter's first result table into objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLInventoryTransDetail : CDataLayerBase
    {
        /// <summary>
        /// Delegates to the string overload using the object's Store_CODE, HDATE and HNO, which
        /// together pick one transaction's detail lines.
        /// </summary>
        public CommandParameter sp_InventoryTransDetail_Get(InventoryTransDetail valueobject)
        {
            try
            {
                return sp_InventoryTransDetail_Get(valueobject.Store_CODE, valueobject.HDATE, valueobject.HNO);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds the three keys under fixed parameter names with no conversion, so they reach the
        /// procedure as the caller passed them.
        /// </summary>
        public CommandParameter sp_InventoryTransDetail_Get(string storecode, string hdate, string hno)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_Get");
                _cmdParam.AddParameter("@Store_CODE", storecode);
                _cmdParam.AddParameter("@HDATE", hdate);
                _cmdParam.AddParameter("@HNO", hno);
                // The user's language field is sent so the procedure returns names in that
                // language.
                _cmdParam.AddParameter("@LanguageFieldName", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// itemparam is a comma-separated item code list, for example "A,B", which GetInventoryItem
        /// builds from its detail list.
        /// </summary>
        public CommandParameter sp_InventoryTrans_ItemGet(string storecode, string warehouse, string itemparam)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_ItemGet");
                _cmdParam.AddParameter("@Store_CODE", storecode);
                _cmdParam.AddParameter("@Warehouse_CODE", warehouse);
                _cmdParam.AddParameter("@ItemParam", itemparam);
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The caller supplies store and warehouse; the second GetInventoryStoreItemList overload
        /// passes "%" for both instead of real codes.
        /// </summary>
        public CommandParameter sp_InventoryTransDetail_ItemGetList(string storecode, string warehouse, string itemcode)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_ItemGetList");
                _cmdParam.AddParameter("@Store_CODE", storecode);
                _cmdParam.AddParameter("@Warehouse_CODE", warehouse);
                _cmdParam.AddParameter("@Item_CODE", itemcode);
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up detail lines by bill number text and also sends the login user's language
        /// field, as the Get command does.
        /// </summary>
        public CommandParameter spView_InventoryTransDetail_BillNoParam(string billnoparam)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("spView_PB_InventoryTransDetail_BillNoParam");
                _cmdParam.AddParameter("@BillNoParam", billnoparam);
                _cmdParam.AddParameter("@LanguageFieldName", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_InventoryTransDetail_Insert(CommandParameter cmdOutParam, InventoryTransDetail valueobject)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_Insert");
                _cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                _cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                // @HNO is not taken from valueobject.HNO; it is fetched by name from cmdOutParam,
                // so the detail line uses the number held by that command.
                _cmdParam.AddParameter(cmdOutParam.GetSqlParam("@HNO"));
                // @SNO is declared as an Int output seeded with the object's SNO; the procedure's
                // value is read back from this parameter once the command has run.
                _cmdParam.AddParameter("@SNO", valueobject.SNO, ParameterDirection.Output, SqlDbType.Int);
                _cmdParam.AddParameter("@BillSection", ConvertUtil.Instance.ToString(valueobject.BillSection));
                _cmdParam.AddParameter("@State", ConvertUtil.Instance.ToString(valueobject.State));
                _cmdParam.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                _cmdParam.AddParameter("@AfterStore_CODE", ConvertUtil.Instance.ToString(valueobject.AfterStore_CODE));
                _cmdParam.AddParameter("@AfterWarehouse_CODE", ConvertUtil.Instance.ToString(valueobject.AfterWarehouse_CODE));
                _cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                _cmdParam.AddParameter("@IOType", ConvertUtil.Instance.ToString(valueobject.IOType));
                _cmdParam.AddParameter("@SystemInventory", ConvertUtil.Instance.ToDecimal(valueobject.SystemInventory));
                _cmdParam.AddParameter("@CheckInventory", ConvertUtil.Instance.ToDecimal(valueobject.CheckInventory));
                _cmdParam.AddParameter("@ApplyQty", ConvertUtil.Instance.ToDecimal(valueobject.ApplyQty));
                _cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                _cmdParam.AddParameter("@BatchNo", ConvertUtil.Instance.ToInt32(valueobject.BatchNo));
                _cmdParam.AddParameter("@batchDetails", ConvertUtil.Instance.ToString(valueobject.batchDetails));
                // MemberQty is sent as @ConvertedQTY, the same pairing FillData reverses when it
                // reads the ConvertedQTY column.
                _cmdParam.AddParameter("@ConvertedQTY", ConvertUtil.Instance.ToString(valueobject.MemberQty));
                _cmdParam.AddParameter("@TotalQTY", ConvertUtil.Instance.ToString(valueobject.TotalQTY));
                // @BillNumber is a VarChar(28) output, so any number the procedure assigns comes
                // back on this parameter and not on the object.
                _cmdParam.AddParameter("@BillNumber", valueobject.BillNumber, ParameterDirection.Output, SqlDbType.VarChar, 28);
                // Storing the command on the object keeps the @SNO and @BillNumber outputs
                // reachable from the row after the batch runs.
                valueobject.CommandParameter = _cmdParam;
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_InventoryTransDetail_Update(InventoryTransDetail valueobject)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_Update");
                _cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                _cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                _cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                _cmdParam.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueobject.SNO));
                _cmdParam.AddParameter("@BillSection", ConvertUtil.Instance.ToString(valueobject.BillSection));
                _cmdParam.AddParameter("@State", ConvertUtil.Instance.ToString(valueobject.State));
                _cmdParam.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                _cmdParam.AddParameter("@AfterStore_CODE", ConvertUtil.Instance.ToString(valueobject.AfterStore_CODE));
                _cmdParam.AddParameter("@AfterWarehouse_CODE", ConvertUtil.Instance.ToString(valueobject.AfterWarehouse_CODE));
                _cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                _cmdParam.AddParameter("@IOType", ConvertUtil.Instance.ToString(valueobject.IOType));
                _cmdParam.AddParameter("@SystemInventory", ConvertUtil.Instance.ToDecimal(valueobject.SystemInventory));
                _cmdParam.AddParameter("@CheckInventory", ConvertUtil.Instance.ToDecimal(valueobject.CheckInventory));
                _cmdParam.AddParameter("@BatchNo", ConvertUtil.Instance.ToInt32(valueobject.BatchNo));
                _cmdParam.AddParameter("@batchDetails", ConvertUtil.Instance.ToString(valueobject.batchDetails));
                _cmdParam.AddParameter("@ApplyQty", ConvertUtil.Instance.ToDecimal(valueobject.ApplyQty));
                _cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                _cmdParam.AddParameter("@ConvertedQTY", ConvertUtil.Instance.ToString(valueobject.MemberQty));
                _cmdParam.AddParameter("@TotalQTY", ConvertUtil.Instance.ToString(valueobject.TotalQTY));
                _cmdParam.AddParameter("@BillNumber", valueobject.BillNumber, ParameterDirection.Output, SqlDbType.VarChar, 28);
                valueobject.CommandParameter = _cmdParam;
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only the four key fields are needed to pick the line to delete; the rest of the object
        /// is ignored.
        /// </summary>
        public CommandParameter sp_InventoryTransDetail_Delete(InventoryTransDetail valueobject)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_Delete");
                _cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                _cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                _cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                _cmdParam.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueobject.SNO));
                valueobject.CommandParameter = _cmdParam;
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills SystemInventory on every item in the list with that item's current quantity from
        /// one batched query, and returns the same list instance.
        /// </summary>
        public List<InventoryTransDetail> GetInventoryItem(string storecode, string warehouse, List<InventoryTransDetail> valueobjectlist)
        {
            try
            {
                Dictionary<string, string> itemList = new Dictionary<string, string>();
                // Starting from null works because += treats a null string as empty: codes A and B
                // give "A,B,". The list must not be empty, since with no items ItemParam stays
                // null and the Remove call below throws.
                string ItemParam = null;
                valueobjectlist.ForEach(Item => ItemParam += Item.Item_CODE + ",");
                // Drops only the final comma, so "A,B," becomes "A,B".
                ItemParam = ItemParam.Remove(ItemParam.LastIndexOf(','), 1);
                CommandParameter cmdParam = this.sp_InventoryTrans_ItemGet(storecode, warehouse, ItemParam);
                DataSet _ds = this.GetProc(ref cmdParam);
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    // Dictionary.Add throws if the result holds the same ItemCode twice, so each
                    // item code must come back at most once.
                    itemList.Add(ConvertUtil.Instance.ToString(dr["ItemCode"]), ConvertUtil.Instance.ToString(dr["NowQty"]));
                }
                // The indexer throws KeyNotFoundException for any item code missing from the
                // result, so every item in the list needs a matching row; NowQty is stored as
                // text.
                valueobjectlist.ForEach(detail => detail.SystemInventory = itemList[detail.Item_CODE]);
                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Queries one item's stock within the given store and warehouse and merges the rows into
        /// valueobjectlist through FillStoreItemList.
        /// </summary>
        public List<InventoryTransDetail> GetInventoryStoreItemList(string storecode, string warehouse, List<InventoryTransDetail> valueobjectlist, InventoryTransDetail inventorytransdetail)
        {
            try
            {
                CommandParameter cmdParam = this.sp_InventoryTransDetail_ItemGetList(storecode, warehouse, inventorytransdetail.Item_CODE);
                DataSet _ds = this.GetProc(ref cmdParam);
                return this.FillStoreItemList(valueobjectlist, inventorytransdetail, _ds);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same merge as the overload above, but sends "%" for store and warehouse instead of real
        /// codes.
        /// </summary>
        public List<InventoryTransDetail> GetInventoryStoreItemList(List<InventoryTransDetail> valueobjectlist, InventoryTransDetail inventorytransdetail)
        {
            try
            {
                CommandParameter cmdParam = this.sp_InventoryTransDetail_ItemGetList("%", "%", inventorytransdetail.Item_CODE);
                DataSet _ds = this.GetProc(ref cmdParam);
                return this.FillStoreItemList(valueobjectlist, inventorytransdetail, _ds);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Merges stock rows for a single item into valueobjectlist and returns that same list. If
        /// ds is null or has no tables, the list comes back unchanged.
        /// </summary>
        public List<InventoryTransDetail> FillStoreItemList(List<InventoryTransDetail> valueobjectlist, InventoryTransDetail inventorytransdetail, DataSet ds)
        {
            try
            {
                if (ds != null && ds.Tables.Count != 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // A match needs the row's store and warehouse plus the template's item
                        // code. With an existing S1/W1 entry for item X and rows S1/W1 and S2/W1,
                        // the first row updates and the second is appended.
                        InventoryTransDetail _inventorytransdetail = valueobjectlist.Find(detail =>
                            detail.Store_CODE == ConvertUtil.Instance.ToString(dr["Store_CODE"])
                            && detail.Warehouse_CODE == ConvertUtil.Instance.ToString(dr["Warehouse_CODE"])
                            && detail.Item_CODE == inventorytransdetail.Item_CODE
                            );
                        if (_inventorytransdetail == null)
                        {
                            // A new entry takes its store, warehouse, names and NowQty from the
                            // row, and every item attribute from the inventorytransdetail
                            // template.
                            _inventorytransdetail = new InventoryTransDetail
                            {
                                Store_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE"),
                                StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                                Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                                WarehouseName = ConvertUtil.Instance.ToString(dr["WareHouseName"]),
                                SystemInventory = ConvertUtil.Instance.ToString(dr["NowQty"]),
                                Barcode = inventorytransdetail.Barcode,
                                BillSection = inventorytransdetail.BillSection,
                                Cost = inventorytransdetail.Cost,
                                DESC1 = inventorytransdetail.DESC1,
                                DESC2 = inventorytransdetail.DESC2,
                                DESC3 = inventorytransdetail.DESC3,
                                IOType = inventorytransdetail.IOType,
                                Item_CODE = inventorytransdetail.Item_CODE,
                                ItemName = inventorytransdetail.ItemName,
                                ItemType = inventorytransdetail.ItemType,
                                Standard = inventorytransdetail.Standard,
                                State = inventorytransdetail.State,
                                TotalAmount = inventorytransdetail.TotalAmount,
                                batchDetails = inventorytransdetail.batchDetails,
                                BatchNo = inventorytransdetail.BatchNo,
                                MemberQty = inventorytransdetail.MemberQty,
                                TotalQTY = inventorytransdetail.TotalQTY
                            };
                            // Adding to the caller's list means later rows in the same loop can
                            // find and update this new entry.
                            valueobjectlist.Add(_inventorytransdetail);
                        }
                        else
                        {
                            // An existing entry keeps all its other fields; only its
                            // SystemInventory is refreshed from NowQty.
                            _inventorytransdetail.SystemInventory = ConvertUtil.Instance.ToString(dr["NowQty"]);
                        }
                    }
                }
                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Turns each row's RowState into at most one detail command, followed by that row's
        /// serial-item commands. Each detail command stays ahead of its own serials in the returned
        /// list.
        /// </summary>
        public List<CommandParameter> SaveData(CommandParameter cmdOutParam, List<InventoryTransDetail> valueobjectlist)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                foreach (InventoryTransDetail valueobject in valueobjectlist)
                {
                    // The empty default command ensures rows in any other state still pass a
                    // non-null command to the serial builder; that command is never added to
                    // paramList.
                    CommandParameter cmdParam = new CommandParameter();
                    switch (valueobject.RowState)
                    {
                        case E_RowState.Created:
                            // cmdOutParam is passed through only to inserts, because they alone
                            // take @HNO from the header command.
                            cmdParam = this.sp_InventoryTransDetail_Insert(cmdOutParam, valueobject);
                            paramList.Add(cmdParam);
                            break;
                        case E_RowState.Modified:
                            cmdParam = this.sp_InventoryTransDetail_Update(valueobject);
                            paramList.Add(cmdParam);
                            break;
                        case E_RowState.Deleted:
                            cmdParam = this.sp_InventoryTransDetail_Delete(valueobject);
                            paramList.Add(cmdParam);
                            break;
                        default:
                            break;
                    }
                    // Runs for every row, including unchanged Original ones, so serial-item
                    // changes are saved even when the detail line itself is not. Null entries from
                    // GetSaveParam are filtered out.
                    paramList.AddRange(new DLSerialItemTransaction().GetSaveParam(cmdParam, valueobject.SerialItemTransactionList).FindAll(p => p != null));
                }

                return paramList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Columns read through the row indexer must exist in the result, while the fields set
        /// after the initializer go through DataRowFieldValue.
        /// </summary>
        public InventoryTransDetail FillData(DataRow dr)
        {
            try
            {
                // DataRow name lookup falls back to a case-insensitive match, so "Warehouse_CODe"
                // and "Item_CODe" resolve against columns spelled with a different case.
                InventoryTransDetail valueobject = new InventoryTransDetail
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    SNO = ConvertUtil.Instance.ToString(dr["SNO"]),
                    BillSection = ConvertUtil.Instance.ToString(dr["BillSection"]),
                    State = ConvertUtil.Instance.ToString(dr["State"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODe"]),
                    AfterStore_CODE = ConvertUtil.Instance.ToString(dr["AfterStore_CODE"]),
                    AfterWarehouse_CODE = ConvertUtil.Instance.ToString(dr["AfterWarehouse_CODE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODe"]),
                    IOType = ConvertUtil.Instance.ToString(dr["IOType"]),
                    SystemInventory = ConvertUtil.Instance.ToDecimal(dr["SystemInventory"]).ToString(),
                    CheckInventory = ConvertUtil.Instance.ToDecimal(dr["CheckInventory"]).ToString(),
                    ApplyQty = ConvertUtil.Instance.ToDecimal(dr["ApplyQty"]).ToString(),
                    BatchNo = ConvertUtil.Instance.ToInt32(dr["BatchNo"]),
                    batchDetails = ConvertUtil.Instance.ToString(dr["batchDetails"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),
                    ExpiryAddReceiving = ConvertUtil.Instance.ToBoolean(dr["ExpiryAddReceiving"]),
                    MemberQty = ConvertUtil.Instance.ToDecimal(dr["ConvertedQTY"]).ToString(),
                    TotalQTY = ConvertUtil.Instance.ToDecimal(dr["TotalQTY"]).ToString()
                };
                // Marking the row Original means SaveData builds no insert, update or delete for
                // it until its state is changed.
                valueobject.RowState = E_RowState.Original;
                valueobject.QtyCheck = ConvertUtil.Instance.DataRowFieldValue(dr, "QtyCheck");
                valueobject.ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName");
                valueobject.Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode");
                valueobject.Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard");
                valueobject.ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType");
                valueobject.UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitName");
                valueobject.SerialMultiSection = ConvertUtil.Instance.DataRowFieldValue(dr, "SerialMultiSection");
                // Cost is filled from the InPrice column.
                valueobject.Cost = ConvertUtil.Instance.DataRowFieldValue(dr, "InPrice");
                valueobject.DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1");
                valueobject.DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2");
                valueobject.DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3");
                valueobject.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                valueobject.WarehouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WareHouseName");
                valueobject.AfterStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "AfterStoreName");
                valueobject.AfterWareHouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "AfterWareHouseName");
                valueobject.OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "OutPrice");

                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one object for each row, in the table's row order; an empty table gives an empty
        /// list.
        /// </summary>
        public List<InventoryTransDetail> FillData(DataTable dt)
        {
            try
            {
                List<InventoryTransDetail> valueobjectlist = new List<InventoryTransDetail>();
                foreach (DataRow dr in dt.Rows)
                {
                    valueobjectlist.Add(this.FillData(dr));
                }
                return valueobjectlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a List&lt;InventoryTransDetail&gt; typed as object, built from the first result
        /// table. Only the Get and BillNoParam procedures are accepted, because their rows carry
        /// the columns FillData(DataRow) reads.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string cmdtxt = commandparameter.CommandText;
                if (
                    cmdtxt == "sp_PB_InventoryTransDetail_Get"
                    || cmdtxt == "spView_PB_InventoryTransDetail_BillNoParam"
                    )
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    // Any other CommandText throws instead of returning a wrongly shaped result.
                    throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
