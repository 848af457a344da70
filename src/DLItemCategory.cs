/*
 * Loads and saves three-level item categories (large, middle and small) together with the
 * CategoryItem entries that their level fields refer to. GetData sends this class's select and
 * DLCategoryItem's select in one GetProc call and splits the two result tables into two lists.
 * SaveData queues the CategoryItem deletes, inserts and updates, then the category deletes,
 * updates and inserts, and runs them all in one ExecProc call. It then reads the generated codes
 * back into both lists and marks every object Unchanged. When a referenced CategoryItem is itself
 * new, Param_Insert(List, object) and Param_Update bind that level to the item's
 * "@CategoryItem_CODE" parameter and not to its current code.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class DLItemCategory : CDataLayerBase
    {
        /// <summary>
        /// obj is cast with "as", so anything that is not a DataTable becomes null and the loop
        /// then throws NullReferenceException. Reg_Employee is turned into an employee name, and
        /// each row is marked Unchanged so it does not count as a pending change.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable table = obj as DataTable;
                List<ItemCategory> list = new List<ItemCategory>();
                foreach (DataRow row in table.Rows)
                {
                    ItemCategory item = new ItemCategory {
                        CategoryCode = ConvertUtil.Instance.ToString(row["CategoryCode"]),
                        LargeCategory = ConvertUtil.Instance.ToString(row["LargeCategory"]),
                        LargeCategorySNO = ConvertUtil.Instance.ToString(row["LargeCategorySNO"]),
                        MiddleCategory = ConvertUtil.Instance.ToString(row["MiddleCategory"]),
                        MiddleCategorySNO = ConvertUtil.Instance.ToString(row["MiddleCategorySNO"]),
                        SmallCategory = ConvertUtil.Instance.ToString(row["SmallCategory"]),
                        SmallCategorySNO = ConvertUtil.Instance.ToString(row["SmallCategorySNO"]),
                        ViewSection = ConvertUtil.Instance.ToString(row["ViewSection"]),
                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(row["Reg_Employee"])),
                        Reg_Date = ConvertUtil.Instance.ToString(row["Reg_Date"]),
                        HIDE = ConvertUtil.Instance.ToString(row["HIDE"])
                    };
                    item.RowState = E_RowState.Unchanged;
                    list.Add(item);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Relies on the result tables coming back in the order the two selects are added:
        /// Tables[0] holds category rows and Tables[1] holds CategoryItem rows. Swapping the list
        /// entries would feed each table to the wrong FillData. categoryitemlist is replaced
        /// through ref and is not added to.
        /// </summary>
        public object GetData(ref List<CategoryItem> categoryitemlist)
        {
            try
            {
                DLCategoryItem item = new DLCategoryItem();
                List<CommandParameter> cmdParamList = new List<CommandParameter> {
                    this.Param_Select(),
                    item.Param_Select()
                };
                DataSet dataSet = base.GetProc(ref cmdParamList);
                List<ItemCategory> list = (List<ItemCategory>) this.FillData(dataSet.Tables[0]);
                categoryitemlist = (List<CategoryItem>) item.FillData(dataSet.Tables[1]);
                return list;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                ItemCategory category = (ItemCategory) obj;
                // A delete is keyed by CategoryCode alone.
                CommandParameter parameter = new CommandParameter("sp_PB_ItemCategory_Delete");
                parameter.AddParameter("@CategoryCode", category.CategoryCode);
                category.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                ItemCategory category = (ItemCategory) obj;
                CommandParameter parameter = new CommandParameter("sp_PB_ItemCategory_Insert");
                // CategoryCode is a VarChar(6) output, so its value is set by the procedure. This
                // overload sends all three level codes as plain values.
                parameter.AddParameter("@CategoryCode", category.CategoryCode, ParameterDirection.Output, SqlDbType.VarChar, 6);
                parameter.AddParameter("@LargeCategory", category.LargeCategory);
                parameter.AddParameter("@LargeCategorySNO", category.LargeCategorySNO);
                parameter.AddParameter("@MiddleCategory", category.MiddleCategory);
                parameter.AddParameter("@MiddleCategorySNO", category.MiddleCategorySNO);
                parameter.AddParameter("@SmallCategory", category.SmallCategory);
                parameter.AddParameter("@SmallCategorySNO", category.SmallCategorySNO);
                parameter.AddParameter("@ViewSection", category.ViewSection);
                parameter.AddParameter("@HIDE", category.HIDE);
                parameter.AddParameter("@REG_EMPLOYEE", ((Employee) LoginEmployee.Instance).Employee_CODE);
                category.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Used by SaveData for inserts. The level codes may point at CategoryItems that are being
        /// inserted in the same batch.
        /// </summary>
        public CommandParameter Param_Insert(List<CategoryItem> categoryitemlist, object obj)
        {
            try
            {
                ItemCategory category = (ItemCategory) obj;
                CommandParameter parameter = new CommandParameter("sp_PB_ItemCategory_Insert");
                parameter.AddParameter("@CategoryCode", category.CategoryCode, ParameterDirection.Output, SqlDbType.VarChar, 6);
                parameter.AddParameter("@LargeCategorySNO", category.LargeCategorySNO);
                parameter.AddParameter("@MiddleCategorySNO", category.MiddleCategorySNO);
                parameter.AddParameter("@SmallCategorySNO", category.SmallCategorySNO);
                parameter.AddParameter("@ViewSection", category.ViewSection);
                parameter.AddParameter("@HIDE", category.HIDE);
                parameter.AddParameter("@REG_EMPLOYEE", ((Employee) LoginEmployee.Instance).Employee_CODE);
                // Find returns null when no CategoryItem has this code, and item.RowState would
                // then throw. Every level code of the category must therefore be present in
                // categoryitemlist.
                CategoryItem item = categoryitemlist.Find(p => p.CategoryItem_CODE.Equals(category.LargeCategory));
                // A new CategoryItem's code is only known after its own insert runs. For example,
                // if the large level refers to a new item, "@LargeCategory" is bound to that
                // item's "@CategoryItem_CODE" parameter and not to the current code. For this
                // reason SaveData queues the CategoryItem inserts ahead of the category commands.
                if (item.RowState == E_RowState.Insert)
                {
                    parameter.AddParameter(((CommandParameter) item.CommandParameter).GetSqlParam("@CategoryItem_CODE"), "@LargeCategory", ParameterDirection.Input);
                }
                else
                {
                    parameter.AddParameter("@LargeCategory", category.LargeCategory);
                }
                // Same lookup and binding as the large level, here for the middle level.
                item = categoryitemlist.Find(p => p.CategoryItem_CODE.Equals(category.MiddleCategory));
                if (item.RowState == E_RowState.Insert)
                {
                    parameter.AddParameter(((CommandParameter) item.CommandParameter).GetSqlParam("@CategoryItem_CODE"), "@MiddleCategory", ParameterDirection.Input);
                }
                else
                {
                    parameter.AddParameter("@MiddleCategory", category.MiddleCategory);
                }
                // Same lookup and binding as the large level, here for the small level.
                item = categoryitemlist.Find(p => p.CategoryItem_CODE.Equals(category.SmallCategory));
                if (item.RowState == E_RowState.Insert)
                {
                    parameter.AddParameter(((CommandParameter) item.CommandParameter).GetSqlParam("@CategoryItem_CODE"), "@SmallCategory", ParameterDirection.Input);
                }
                else
                {
                    parameter.AddParameter("@SmallCategory", category.SmallCategory);
                }
                category.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select()
        {
            try
            {
                return this.Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string categorycode)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_ItemCategory_Get");
                parameter.AddParameter("@CategoryCode", categorycode);
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works like the insert overload, except that CategoryCode is an input key here because
        /// the row already exists.
        /// </summary>
        public CommandParameter Param_Update(List<CategoryItem> categoryitemlist, object obj)
        {
            try
            {
                ItemCategory category = (ItemCategory) obj;
                CommandParameter parameter = new CommandParameter("sp_PB_ItemCategory_Update");
                parameter.AddParameter("@CategoryCode", category.CategoryCode);
                parameter.AddParameter("@LargeCategorySNO", category.LargeCategorySNO);
                parameter.AddParameter("@MiddleCategorySNO", category.MiddleCategorySNO);
                parameter.AddParameter("@SmallCategorySNO", category.SmallCategorySNO);
                parameter.AddParameter("@ViewSection", category.ViewSection);
                parameter.AddParameter("@HIDE", category.HIDE);
                parameter.AddParameter("@REG_EMPLOYEE", ((Employee) LoginEmployee.Instance).Employee_CODE);
                // As in the insert overload, a level code that is missing from categoryitemlist
                // makes item null and the next line throws.
                CategoryItem item = categoryitemlist.Find(p => p.CategoryItem_CODE.Equals(category.LargeCategory));
                if (item.RowState == E_RowState.Insert)
                {
                    parameter.AddParameter(((CommandParameter) item.CommandParameter).GetSqlParam("@CategoryItem_CODE"), "@LargeCategory", ParameterDirection.Input);
                }
                else
                {
                    parameter.AddParameter("@LargeCategory", category.LargeCategory);
                }
                item = categoryitemlist.Find(p => p.CategoryItem_CODE.Equals(category.MiddleCategory));
                if (item.RowState == E_RowState.Insert)
                {
                    parameter.AddParameter(((CommandParameter) item.CommandParameter).GetSqlParam("@CategoryItem_CODE"), "@MiddleCategory", ParameterDirection.Input);
                }
                else
                {
                    parameter.AddParameter("@MiddleCategory", category.MiddleCategory);
                }
                item = categoryitemlist.Find(p => p.CategoryItem_CODE.Equals(category.SmallCategory));
                if (item.RowState == E_RowState.Insert)
                {
                    parameter.AddParameter(((CommandParameter) item.CommandParameter).GetSqlParam("@CategoryItem_CODE"), "@SmallCategory", ParameterDirection.Input);
                }
                else
                {
                    parameter.AddParameter("@SmallCategory", category.SmallCategory);
                }
                category.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The order of the queues matters. CategoryItem inserts must come before any category
        /// command that binds to their output parameters. Each queue scans the whole list once for
        /// a single RowState. Objects in any other state add no command.
        /// </summary>
        public object SaveData(List<CategoryItem> categoryitemlist, List<ItemCategory> itemcategorylist)
        {
            try
            {
                DLCategoryItem item = new DLCategoryItem();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                categoryitemlist.ForEach(delegate (CategoryItem categoryItem) {
                    if (categoryItem.RowState == E_RowState.Delete)
                    {
                        cmdParamList.Add(item.Param_Delete(categoryItem));
                    }
                });
                categoryitemlist.ForEach(delegate (CategoryItem categoryItem) {
                    if (categoryItem.RowState == E_RowState.Insert)
                    {
                        cmdParamList.Add(item.Param_Insert(categoryItem));
                    }
                });
                categoryitemlist.ForEach(delegate (CategoryItem categoryItem) {
                    if (categoryItem.RowState == E_RowState.Update)
                    {
                        cmdParamList.Add(item.Param_Update(categoryItem));
                    }
                });
                itemcategorylist.ForEach(delegate (ItemCategory itemCategory) {
                    if (itemCategory.RowState == E_RowState.Delete)
                    {
                        cmdParamList.Add(this.Param_Delete(itemCategory));
                    }
                });
                itemcategorylist.ForEach(delegate (ItemCategory itemCategory) {
                    if (itemCategory.RowState == E_RowState.Update)
                    {
                        cmdParamList.Add(this.Param_Update(categoryitemlist, itemCategory));
                    }
                });
                itemcategorylist.ForEach(delegate (ItemCategory itemCategory) {
                    if (itemCategory.RowState == E_RowState.Insert)
                    {
                        cmdParamList.Add(this.Param_Insert(categoryitemlist, itemCategory));
                    }
                });
                // All queued commands are sent in a single call, and a failure is rethrown before
                // any code or RowState in either list changes.
                base.ExecProc(ref cmdParamList);
                // For each inserted CategoryItem, the generated code is read back and put in place
                // of the old code in every category level that still holds it. The item's own
                // CategoryItem_CODE is only changed afterwards, because the inner comparisons need
                // the old value. Every item, including deleted ones that stay in the list, is
                // reset to Unchanged.
                categoryitemlist.ForEach(delegate (CategoryItem categoryItem) {
                    if (categoryItem.RowState == E_RowState.Insert)
                    {
                        string categoryItemCode = ConvertUtil.Instance.ToString(((CommandParameter) categoryItem.CommandParameter).GetParameterValue("@CategoryItem_CODE"));
                        itemcategorylist.ForEach(delegate (ItemCategory p) {
                            if (p.LargeCategory.Equals(categoryItem.CategoryItem_CODE))
                            {
                                p.LargeCategory = categoryItemCode;
                            }
                            if (p.MiddleCategory.Equals(categoryItem.CategoryItem_CODE))
                            {
                                p.MiddleCategory = categoryItemCode;
                            }
                            if (p.SmallCategory.Equals(categoryItem.CategoryItem_CODE))
                            {
                                p.SmallCategory = categoryItemCode;
                            }
                        });
                        categoryItem.CategoryItem_CODE = categoryItemCode;
                    }
                    categoryItem.RowState = E_RowState.Unchanged;
                });
                // Inserted categories receive the CategoryCode that the procedure returns through
                // the output parameter kept on the object by Param_Insert. All categories are then
                // reset to Unchanged.
                itemcategorylist.ForEach(delegate (ItemCategory itemCategory) {
                    if (itemCategory.RowState == E_RowState.Insert)
                    {
                        itemCategory.CategoryCode = ConvertUtil.Instance.ToString(((CommandParameter) itemCategory.CommandParameter).GetParameterValue("@CategoryCode"));
                    }
                    itemCategory.RowState = E_RowState.Unchanged;
                });
                // Returns the same list instance that was passed in, now updated in place.
                return itemcategorylist;
            }
            catch
            {
                throw;
            }
        }
    }
}
