/*
 * Builds stored-procedure commands for substitute-item rows, each holding an item code, a
 * substitute item and a quantity, and maps result rows back to SubstitutesItem objects. The three
 * insert overloads differ only in where @Item_CODE comes from: the object itself, the @Item_CODE
 * parameter of another command, or another command's @MemberItem parameter. Each builder stores
 * its command on valueObject.CommandParameter. After a read, MergeSubstitutesItem links each
 * substitute to the Item it names, and Merge groups substitutes under their owning items.
 */
#region USING

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

#endregion USING

namespace Retail.DataLayer
{
    public class DLSubstitutesItem : CDataLayerBase
    {
        public DLSubstitutesItem() : base() { }
        /// <summary>
        /// Runs the parameterless constructor first, then sets AccessLayer to the caller's access
        /// layer.
        /// </summary>
        public DLSubstitutesItem(IAccessLayer iaccesslayer) : this()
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

        #region Store Procedure

        public CommandParameter sp_SubstitutesItem_Get()
        {
            try
            {
                return sp_SubstitutesItem_Get("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only builds the command for the given item code; "%" is what the parameterless overload
        /// passes.
        /// </summary>
        public CommandParameter sp_SubstitutesItem_Get(string itemcode)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SubstitutesItem_Get");
                commandparameter.AddParameter("@Item_CODE", itemcode);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SubstitutesItem_Insert(SubstitutesItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SubstitutesItem_Insert");
                commandparameter.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                commandparameter.AddParameter("@SubItem", ConvertUtil.Instance.ToString(valueObject.SubItem));
                commandparameter.AddParameter("@SubQty", ConvertUtil.Instance.ToDecimal(valueObject.SubQty));
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SubstitutesItem_Insert(CommandParameter itemparam, SubstitutesItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SubstitutesItem_Insert");
                commandparameter.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                commandparameter.AddParameter("@SubItem", ConvertUtil.Instance.ToString(valueObject.SubItem));
                commandparameter.AddParameter("@SubQty", ConvertUtil.Instance.ToDecimal(valueObject.SubQty));
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SubstitutesItem_Insert1(CommandParameter itemparam, SubstitutesItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SubstitutesItem_Insert");
                commandparameter.AddParameter(itemparam.GetSqlParam("@MemberItem"), "@Item_CODE");
                commandparameter.AddParameter("@SubItem", ConvertUtil.Instance.ToString(valueObject.SubItem));
                commandparameter.AddParameter("@SubQty", ConvertUtil.Instance.ToDecimal(valueObject.SubQty));
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the same five fields as the object-based insert, with both codes taken from the
        /// object.
        /// </summary>
        public CommandParameter sp_SubstitutesItem_Update(SubstitutesItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SubstitutesItem_Update");
                commandparameter.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                commandparameter.AddParameter("@SubItem", ConvertUtil.Instance.ToString(valueObject.SubItem));
                commandparameter.AddParameter("@SubQty", ConvertUtil.Instance.ToDecimal(valueObject.SubQty));
                commandparameter.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SubstitutesItem_Delete(SubstitutesItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SubstitutesItem_Delete");
                commandparameter.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                commandparameter.AddParameter("@SubItem", ConvertUtil.Instance.ToString(valueObject.SubItem));
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        #endregion Store Procedure

        #region Data Handler

        /// <summary>
        /// SubQty stays a string and is read with "0" as the second argument to ToString.
        /// Reg_Employee holds the name returned by g_EmployeeInfo.GetEmployeeName for the row's
        /// code, not the code itself. The object is marked Unchanged.
        /// </summary>
        public SubstitutesItem FillData(DataRow dr)
        {
            try
            {
                SubstitutesItem substitutesItem = new SubstitutesItem
                {
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    SubItem = ConvertUtil.Instance.ToString(dr["SubItem"]),
                    SubQty = ConvertUtil.Instance.ToString(dr["SubQty"], "0"),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"])
                };
                substitutesItem.RowState = E_RowState.Unchanged;
                return substitutesItem;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// obj must be a DataTable, or the cast throws InvalidCastException. The method produces
        /// one SubstitutesItem per row in row order.
        /// </summary>
        public List<SubstitutesItem> FillData(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<SubstitutesItem> SubstitutesItemList = new List<SubstitutesItem>();
                foreach (DataRow dr in dt.Rows)
                {
                    SubstitutesItemList.Add(FillData(dr));
                }
                return SubstitutesItemList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// itemlist must contain an item for every SubItem. Find returns null when none matches,
        /// and reading item.UnitCode then throws. The unit name is looked up in g_BasInfo by the
        /// matched item's UnitCode.
        /// </summary>
        public void MergeSubstitutesItem(List<SubstitutesItem> substitutesitemlist, List<Item> itemlist)
        {
            try
            {
                substitutesitemlist.ForEach(substitutesItem =>
                {
                    Item item = itemlist.Find(p => p.Item_CODE.Equals(substitutesItem.SubItem));
                    substitutesItem.SubItemObject = item;
                    substitutesItem.SubUnitCodeName = VarObject.g_BasInfo[item.UnitCode];
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each item's list is replaced by FindAll over the matching Item_CODE. An item without
        /// substitutes gets an empty list, not null, and a substitute whose code matches no item is
        /// left out of every list.
        /// </summary>
        public void Merge(List<Item> itemlist, List<SubstitutesItem> substitutesitemlist)
        {
            try
            {
                itemlist.ForEach(item =>
                {
                    item.SubstitutesItemList = substitutesitemlist.FindAll(p => p.Item_CODE == item.Item_CODE);
                });
            }
            catch
            {
                throw;
            }
        }

        #endregion Data Handler
    }
}
