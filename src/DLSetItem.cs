/*
 * Builds stored-procedure commands to read, insert, update and delete the member rows of composite
 * items, each row linking a parent Item_CODE to a MemberItem with quantity, price, dimension codes
 * and a sequence SNO. Read results become SetItem lists sorted by SNO. For the GetList procedure,
 * MergeSubItem joins the member rows with Item objects from the second and third result tables,
 * and the parent is added as a member row of its own. Merge then attaches set rows to Item
 * objects, choosing the target list by item type. Some insert overloads take item codes from other
 * commands instead of from the value object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLSetItem : CDataLayerBase
    {
        public DLSetItem() { }
        /// <summary>
        /// Stores the access layer used by the base class's data calls; the parameterless
        /// constructor does not set it.
        /// </summary>
        public DLSetItem(IAccessLayer iaccesslayer)
            : this()
        {
            try { this.AccessLayer = iaccesslayer; }
            catch { throw; }
        }
        #region DBMethod
        /// <summary>
        /// Passes "%" for the item code and all three dimension codes to the four-argument
        /// overload; "%" is the SQL LIKE pattern for any text.
        /// </summary>
        public CommandParameter sp_SetItem_Get()
        {
            try
            {
                return sp_SetItem_Get("%", "%", "%", "%");
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_SetItem_Get(string itemcode, string dimensioncode1, string dimensioncode2, string dimensioncode3)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SetItem_Get");
                commandparameter.AddParameter("@Item_CODE", itemcode);
                commandparameter.AddParameter("@DimensionCode1", dimensioncode1);
                commandparameter.AddParameter("@DimensionCode2", dimensioncode2);
                commandparameter.AddParameter("@DimensionCode3", dimensioncode3);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// FillData(CommandParameter) reads the result of this command as three tables: set rows,
        /// member items and the main item.
        /// </summary>
        public CommandParameter sp_SetItem_GetList(string storecode, string itemcode)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SetItem_GetList");
                commandparameter.AddParameter("@StoreCode", storecode);
                commandparameter.AddParameter("@Item_CODE", itemcode);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SetItem_Insert(SetItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SetItem_Insert");
                commandparameter.AddParameter("@Item_CODE", valueObject.Item_CODE);
                commandparameter.AddParameter("@MemberItem", valueObject.MemberItem);
                commandparameter.AddParameter("@MemberQty", ConvertUtil.Instance.ToDecimal(valueObject.MemberQty));
                commandparameter.AddParameter("@MemberPrice", ConvertUtil.Instance.ToDecimal(valueObject.MemberPrice));
                commandparameter.AddParameter("@DimensionCode1", valueObject.DimensionCode1);
                commandparameter.AddParameter("@DimensionCode2", valueObject.DimensionCode2);
                commandparameter.AddParameter("@DimensionCode3", valueObject.DimensionCode3);
                commandparameter.AddParameter("@SNO", valueObject.SNO);
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)(LoginEmployee.Instance)).Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SetItem_Insert(CommandParameter itemparam, SetItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SetItem_Insert");
                commandparameter.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                commandparameter.AddParameter("@MemberItem", valueObject.MemberItem);
                commandparameter.AddParameter("@MemberQty", ConvertUtil.Instance.ToDecimal(valueObject.MemberQty));
                commandparameter.AddParameter("@MemberPrice", ConvertUtil.Instance.ToDecimal(valueObject.MemberPrice));
                commandparameter.AddParameter("@DimensionCode1", valueObject.DimensionCode1);
                commandparameter.AddParameter("@DimensionCode2", valueObject.DimensionCode2);
                commandparameter.AddParameter("@DimensionCode3", valueObject.DimensionCode3);
                commandparameter.AddParameter("@SNO", valueObject.SNO);
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)(LoginEmployee.Instance)).Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SetItem_Insert(CommandParameter itemparam, CommandParameter memberitemparam, SetItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SetItem_Insert");
                commandparameter.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                commandparameter.AddParameter(memberitemparam.GetSqlParam("@Item_CODE"), "@MemberItem");
                commandparameter.AddParameter("@MemberQty", ConvertUtil.Instance.ToDecimal(valueObject.MemberQty));
                commandparameter.AddParameter("@MemberPrice", ConvertUtil.Instance.ToDecimal(valueObject.MemberPrice));
                commandparameter.AddParameter("@DimensionCode1", valueObject.DimensionCode1);
                commandparameter.AddParameter("@DimensionCode2", valueObject.DimensionCode2);
                commandparameter.AddParameter("@DimensionCode3", valueObject.DimensionCode3);
                commandparameter.AddParameter("@SNO", valueObject.SNO);
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)(LoginEmployee.Instance)).Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the same fields as the first Insert overload, all taken from valueObject.
        /// </summary>
        public CommandParameter sp_SetItem_Update(SetItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SetItem_Update");
                commandparameter.AddParameter("@Item_CODE", valueObject.Item_CODE);
                commandparameter.AddParameter("@MemberItem", valueObject.MemberItem);
                commandparameter.AddParameter("@MemberQty", ConvertUtil.Instance.ToDecimal(valueObject.MemberQty));
                commandparameter.AddParameter("@MemberPrice", ConvertUtil.Instance.ToDecimal(valueObject.MemberPrice));
                commandparameter.AddParameter("@DimensionCode1", valueObject.DimensionCode1);
                commandparameter.AddParameter("@DimensionCode2", valueObject.DimensionCode2);
                commandparameter.AddParameter("@DimensionCode3", valueObject.DimensionCode3);
                commandparameter.AddParameter("@SNO", valueObject.SNO);
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)(LoginEmployee.Instance)).Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only Item_CODE and MemberItem are sent, so the delete identifies a member row by that
        /// pair alone; dimension codes and SNO play no part.
        /// </summary>
        public CommandParameter sp_SetItem_Delete(SetItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SetItem_Delete");
                commandparameter.AddParameter("@Item_CODE", valueObject.Item_CODE);
                commandparameter.AddParameter("@MemberItem", valueObject.MemberItem);

                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Method

        #region FillData
        /// <summary>
        /// dr must not be null. Reg_Employee receives the employee's name from
        /// VarObject.g_EmployeeInfo rather than the stored code. The save commands never send that
        /// field, because they record the logged-in employee instead. RowState Original marks the
        /// object as unchanged.
        /// </summary>
        public SetItem FillData(DataRow dr)
        {
            try
            {
                SetItem setitem = new SetItem();
                setitem.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                setitem.MemberItem = ConvertUtil.Instance.ToString(dr["MemberItem"]);
                setitem.MemberQty = ConvertUtil.Instance.ToString(dr["MemberQty"]);
                setitem.MemberPrice = ConvertUtil.Instance.ToString(dr["MemberPrice"]);
                setitem.DimensionCode1 = ConvertUtil.Instance.ToString(dr["DimensionCode1"]);
                setitem.DimensionCode2 = ConvertUtil.Instance.ToString(dr["DimensionCode2"]);
                setitem.DimensionCode3 = ConvertUtil.Instance.ToString(dr["DimensionCode3"]);
                setitem.SNO = ConvertUtil.Instance.ToString(dr["SNO"]);
                setitem.Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"]));
                setitem.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                setitem.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                // DimensionCode1Name, DimensionCode2Name, DimensionCode3Name

                setitem.DimensionCode1Name = ConvertUtil.Instance.DataRowFieldValue(dr, "DimensionCode1Name");
                setitem.DimensionCode2Name = ConvertUtil.Instance.DataRowFieldValue(dr, "DimensionCode2Name");
                setitem.DimensionCode3Name = ConvertUtil.Instance.DataRowFieldValue(dr, "DimensionCode3Name");

                setitem.RowState = E_RowState.Original;
                return setitem;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sorts by SNO with string.CompareTo, so the order is textual, not numeric: "10" comes
        /// before "9". List.Sort is not stable, so rows with an equal SNO may swap places. An empty
        /// table gives an empty list.
        /// </summary>
        public List<SetItem> FillData(DataTable dt)
        {
            try
            {
                List<SetItem> setitemlist = new List<SetItem>();
                foreach (DataRow dr in dt.Rows)
                {
                    SetItem setitem = this.FillData(dr);
                    setitemlist.Add(setitem);
                }

                setitemlist.Sort(delegate(SetItem p1, SetItem p2) { return (p1.SNO.CompareTo(p2.SNO)); });
                return setitemlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Dispatches on the procedure name, and any other name raises UTongException. The return
        /// type is object, so callers cast the result to List&lt;SetItem&gt;.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                switch(commandparameter.CommandText)
                {
                    case "sp_PB_SetItem_Get":
                        return this.FillData(commandparameter.DataSet.Tables[0]);
                    case "sp_PB_SetItem_GetList":
                        List<SetItem> setitemlist = this.FillData(commandparameter.DataSet.Tables[0]);
                        // Member items come from the second table, and the main item from the
                        // first row of the third; that table needs at least one row for the [0]
                        // index.
                        DLItem dlitem = new DLItem();
                        List<Item> itemlist = dlitem.FillData((object)commandparameter.DataSet.Tables[1]);
                        Item itemmain = dlitem.FillData((object)commandparameter.DataSet.Tables[2])[0];

                        // A row for the main item itself is added, with itself as member, quantity
                        // "1" and SNO "~". The main item is also added to itemlist, so
                        // MergeSubItem attaches its Item object to that row just as it does for
                        // real members. Price and dimension codes are not set on this row.
                        setitemlist.Add(new SetItem(){ MemberItem = itemmain.Item_CODE, Item_CODE = itemmain.Item_CODE, MemberQty = "1", SNO = "~" });
                        itemlist.Add(itemmain);
                        MergeSubItem(setitemlist, itemlist);
                        return setitemlist;
                    default:
                        throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each set row gets the first Item whose Item_CODE equals its MemberItem, using
        /// case-sensitive String.Equals. MemberUnitCodeName is looked up from that item's UnitCode
        /// in VarObject.g_BasInfo, and the attached Item is marked Original. Rows without a match
        /// keep their previous MemberItemObject and MemberUnitCodeName.
        /// </summary>
        public void MergeSubItem(List<SetItem> setitemlist, List<Item> itemlist)
        {
            try
            {
                foreach (SetItem setItem in setitemlist)
                { 
                    Item item = itemlist.Find(delegate(Item p) { return p.Item_CODE.Equals(setItem.MemberItem); });

                    if (item != null) 
                    {
                        setItem.MemberItemObject = item;
                        setItem.MemberUnitCodeName = VarObject.g_BasInfo[item.UnitCode];
                        setItem.MemberItemObject.RowState = E_RowState.Original;
                    }
                }

                // Sorts again because FillData(CommandParameter) appends the main-item row after
                // the list was already sorted; without this sort that row would stay last whatever
                // its SNO.
                setitemlist.Sort(delegate (SetItem p1, SetItem p2) { return (p1.SNO.CompareTo(p2.SNO)); });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each item receives the set rows whose Item_CODE matches its own: type "I0107" fills
        /// StyleItemList, "I0105" fills BoxItemList, and any other type fills SetItemList. Only one
        /// list is assigned per item. FindAll returns a new and possibly empty list, never null.
        /// </summary>
        public void Merge(List<Item> itemlist, List<SetItem> setitemlist)
        {
            try
            {
                itemlist.ForEach(item =>
                {
                    switch (item.ItemType)
                    {
                        case "I0107":
                            item.StyleItemList = setitemlist.FindAll(p => p.Item_CODE == item.Item_CODE); 
                            break;
                        case "I0105":
                            item.BoxItemList = setitemlist.FindAll(p => p.Item_CODE == item.Item_CODE); 
                            break;
                        default:
                            item.SetItemList = setitemlist.FindAll(p => p.Item_CODE == item.Item_CODE);
                            break;
                    }
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #endregion
    }
}
