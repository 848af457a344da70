/*
 * Builds stored-procedure commands for style items, turns the returned DataSets into StyleItem
 * lists, and saves a style item together with its category-bracket children. Reads pair the style
 * rows with bracket rows, either from two queued queries or from the search procedure's two result
 * sets, and attach brackets to their styles through DLStyleCategoryBracket.Merge. A save queues
 * the style command first and then one command per changed bracket, with the style insert command
 * passed to each bracket insert. After execution, output values are copied back and every row
 * state is reset to Unchanged. GetSaveParam and SetSaveParam split that save into a build half and
 * an apply-results half for a caller that executes the batch itself, while SaveData does both
 * around ExecProc.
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
    public class DLStyleItem : CDataLayerBase
    {
        #region Store Procedure

        /// <summary>
        /// Passes "%" as the style code, the same value GetData() uses for its unfiltered read.
        /// </summary>
        public CommandParameter sp_StyleItem_Get()
        {
            try
            {
                return sp_StyleItem_Get("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only builds the command; nothing runs until a caller hands it to GetProc or ExecProc, as
        /// GetData(string) does together with a bracket query.
        /// </summary>
        public CommandParameter sp_StyleItem_Get(string stylecode)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleItem_Get");
                commandparameter.AddParameter("@StyleCode", stylecode);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Its results are read by SearchData and FillData(CommandParameter), which expect style
        /// rows in table 0 and bracket rows in table 1, and also handle a DataSet with no tables.
        /// </summary>
        public CommandParameter sp_StyleItem_Search(string searchtext, string stylecode)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleItem_Search");
                commandparameter.AddParameter("@SearchText", searchtext);
                commandparameter.AddParameter("@StyleCode", stylecode);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// FillData(CommandParameter) fills this procedure's result from table 0 only, so the
        /// returned styles carry no brackets.
        /// </summary>
        public CommandParameter sp_StyleItem_GetList(string searchtext, string stylecode)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleItem_GetList");
                commandparameter.AddParameter("@StyleCode", stylecode);
                commandparameter.AddParameter("@SearchText", searchtext);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_StyleItem_Insert(StyleItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleItem_Insert");
                commandparameter.AddParameter("@StyleCode", valueObject.StyleCode, ParameterDirection.Output);
                commandparameter.AddParameter("@StyleName", valueObject.StyleName);
                commandparameter.AddParameter("@Memo", valueObject.Memo);
                commandparameter.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_StyleItem_Update(StyleItem valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleItem_Update");
                commandparameter.AddParameter("@StyleCode", valueObject.StyleCode);
                commandparameter.AddParameter("@StyleName", valueObject.StyleName);
                commandparameter.AddParameter("@Memo", valueObject.Memo);
                commandparameter.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);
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
        /// Reg_EmployeeName is read with DataRowFieldValue instead of the row indexer used for the
        /// other columns. The object is marked Unchanged, so GetSaveParam produces no command for
        /// it until its state changes.
        /// </summary>
        public StyleItem FillData(DataRow dr)
        {
            try
            {
                StyleItem styleItem = new StyleItem
                {
                    StyleCode = ConvertUtil.Instance.ToString(dr["StyleCode"]),
                    StyleName = ConvertUtil.Instance.ToString(dr["StyleName"]),
                    Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName")
                };
                styleItem.RowState = E_RowState.Unchanged;
                return styleItem;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Produces one StyleItem per row in row order, and an empty list for an empty table;
        /// brackets are not attached here.
        /// </summary>
        public List<StyleItem> FillData(DataTable dt)
        {
            try
            {
                List<StyleItem> StyleItemList = new List<StyleItem>();
                foreach (DataRow dr in dt.Rows)
                {
                    StyleItem styleItem = FillData(dr);
                    StyleItemList.Add(styleItem);
                }
                return StyleItemList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Dispatches on the procedure name of an already executed command. Get and GetList return
        /// table 0 without brackets. Search returns an empty list when there are no tables, and
        /// otherwise falls out of the switch to the shared fill-and-merge code below. Any other
        /// name throws UTongException. SearchData returns null instead of an empty list for the
        /// same no-table case.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_StyleItem_Get":
                    case "sp_PB_StyleItem_GetList":
                        return FillData(commandparameter.DataSet.Tables[0]);
                    case "sp_PB_StyleItem_Search":
                        if (commandparameter.DataSet.Tables.Count == 0)
                        {
                            return new List<StyleItem>();
                        }
                        // Leaves the switch to reach the merge code below; only the search case
                        // gets there.
                        break;
                    default:
                        throw new UTongException("Procedure Name different");
                }
                // Table 1 must also exist, because Tables[1] throws when the DataSet has only one
                // table.
                List<StyleItem> styleItemList = FillData(commandparameter.DataSet.Tables[0]);
                DLStyleCategoryBracket dLStyleCategoryBracket = new DLStyleCategoryBracket();
                List<StyleCategoryBracket> styleCategoryBracketList = dLStyleCategoryBracket.FillData(commandparameter.DataSet.Tables[1]);
                dLStyleCategoryBracket.Merge(styleItemList, styleCategoryBracketList);
                return styleItemList;
            }
            catch
            {
                throw;
            }
        }

        #endregion Data Handler

        #region 인터페이스 구현

        /// <summary>
        /// Builds but does not execute the save batch; the caller runs the list and then calls
        /// SetSaveParam. The style command sits at index 0, followed by the bracket commands. For a
        /// Modified style, only Added brackets are inserted and Modified ones updated, and the rest
        /// are skipped. Any other parent state yields an empty list, even if brackets were edited.
        /// </summary>
        public List<CommandParameter> GetSaveParam(StyleItem valueObject)
        {
            try
            {
                CommandParameter cmdParam;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                DLStyleCategoryBracket dLStyleCategoryBracket = new DLStyleCategoryBracket();
                switch (valueObject.RowState)
                {
                    case E_RowState.Added:
                        cmdParam = sp_StyleItem_Insert(valueObject);
                        cmdParamList.Add(cmdParam);
                        // Every bracket is inserted here regardless of its own RowState. For
                        // example, an Added style with 2 brackets yields 3 commands: the style
                        // insert, then 2 bracket inserts that each receive that insert command.
                        valueObject.StyleCategoryBracketList.ForEach(p => cmdParamList.Add(dLStyleCategoryBracket.sp_StyleCategoryBracket_Insert(cmdParam, p)));
                        break;
                    case E_RowState.Modified:
                        cmdParam = sp_StyleItem_Update(valueObject);
                        cmdParamList.Add(cmdParam);
                        foreach (StyleCategoryBracket p in valueObject.StyleCategoryBracketList)
                        {
                            switch (p.RowState)
                            {
                                case E_RowState.Added:
                                    cmdParamList.Add(dLStyleCategoryBracket.sp_StyleCategoryBracket_Insert(cmdParam, p));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dLStyleCategoryBracket.sp_StyleCategoryBracket_Update(p));
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                }
                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(StyleItem valueObject)
        {
            try
            {
                if (valueObject.RowState == E_RowState.Added)
                {
                    valueObject.StyleCode = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@StyleCode");
                }
                // The parent is reset before the loop, which is harmless because the loop tests
                // only the children's states. Every child ends Unchanged, including those whose
                // commands were skipped.
                valueObject.RowState = E_RowState.Unchanged;
                valueObject.StyleCategoryBracketList.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Added)
                    {
                        p.StyleCode = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@StyleCode");
                        p.DimensionCode = ((CommandParameter)p.CommandParameter).GetParameterValue("@DimensionCode");
                    }
                    p.RowState = E_RowState.Unchanged;
                });
            }
            catch
            {
                throw;
            }
        }

        #endregion 인터페이스 구현

        /// <summary>
        /// Delegates with "%", the same default used by sp_StyleItem_Get().
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both commands run in one GetProc call. The code reads styles from table 0 and brackets
        /// from table 1, matching the order in which the two commands are queued. The result is a
        /// List&lt;StyleItem&gt; typed as object.
        /// </summary>
        public object GetData(string stylecode)
        {
            try
            {
                DLStyleCategoryBracket dLStyleCategoryBracket = new DLStyleCategoryBracket();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_StyleItem_Get(stylecode));
                cmdParamList.Add(dLStyleCategoryBracket.sp_StyleCategoryBracket_Get(stylecode));
                DataSet dataset = GetProc(ref cmdParamList);
                List<StyleItem> styleItemList = FillData(dataset.Tables[0]);
                List<StyleCategoryBracket> styleCategoryBracketList = dLStyleCategoryBracket.FillData(dataset.Tables[1]);
                dLStyleCategoryBracket.Merge(styleItemList, styleCategoryBracketList);
                return styleItemList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same batch as GetSaveParam, executes it, and applies the results inline
        /// instead of through SetSaveParam.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                CommandParameter cmdParam;
                StyleItem styleItem = (StyleItem)obj;
                DLStyleCategoryBracket dLStyleCategoryBracket = new DLStyleCategoryBracket();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                switch (styleItem.RowState)
                {
                    case E_RowState.Added:
                        cmdParam = sp_StyleItem_Insert(styleItem);
                        cmdParamList.Add(cmdParam);
                        styleItem.StyleCategoryBracketList.ForEach(p => cmdParamList.Add(dLStyleCategoryBracket.sp_StyleCategoryBracket_Insert(cmdParam, p)));
                        break;
                    case E_RowState.Modified:
                        cmdParam = sp_StyleItem_Update(styleItem);
                        cmdParamList.Add(cmdParam);
                        styleItem.StyleCategoryBracketList.ForEach(p =>
                        {
                            switch (p.RowState)
                            {
                                case E_RowState.Added:
                                    cmdParamList.Add(dLStyleCategoryBracket.sp_StyleCategoryBracket_Insert(cmdParam, p));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dLStyleCategoryBracket.sp_StyleCategoryBracket_Update(p));
                                    break;
                                default:
                                    break;
                            }
                        });
                        break;
                }
                ExecProc(ref cmdParamList);
                // RowState still holds the pre-save value here; the resets at the end must stay
                // after these checks, or the output values would never be copied.
                if (styleItem.RowState == E_RowState.Added)
                {
                    // Index 0 is the style insert because it is queued before any bracket command.
                    styleItem.StyleCode = cmdParamList[0].GetParameterValue("@StyleCode");
                }
                styleItem.StyleCategoryBracketList.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Added)
                    {
                        // Copies the parent's code: the code just returned for an Added style, or
                        // the existing code for a Modified one.
                        p.StyleCode = styleItem.StyleCode;
                        p.DimensionCode = ((CommandParameter)p.CommandParameter).GetParameterValue("@DimensionCode");
                    }
                });
                styleItem.RowState = E_RowState.Unchanged;
                styleItem.StyleCategoryBracketList.ForEach(p => p.RowState = E_RowState.Unchanged);
                return styleItem;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the procedure returns no tables, so callers must
        /// check for null. Otherwise it merges styles from table 0 with brackets from table 1.
        /// </summary>
        public List<StyleItem> SearchData(string searchtext, string stylecode)
        {
            try
            {
                DLStyleCategoryBracket dLStyleCategoryBracket = new DLStyleCategoryBracket();
                CommandParameter cmdParam = sp_StyleItem_Search(searchtext, stylecode);
                DataSet dataset = GetProc(ref cmdParam);
                if (dataset.Tables.Count.Equals(0))
                {
                    return null;
                }
                List<StyleItem> styleItemList = FillData(dataset.Tables[0]);
                List<StyleCategoryBracket> styleCategoryBracketList = dLStyleCategoryBracket.FillData(dataset.Tables[1]);
                dLStyleCategoryBracket.Merge(styleItemList, styleCategoryBracketList);
                return styleItemList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each item gets the first style whose StyleCode equals its own, or a new empty StyleItem
        /// when none matches, so item.StyleItem is never null afterwards. Items with the same code
        /// share one StyleItem instance, so an edit made through one item is seen by the others.
        /// </summary>
        public void Merge(List<Item> itemlist, List<StyleItem> styleitemlist)
        {
            try
            {
                itemlist.ForEach(item =>
                {
                    item.StyleItem = styleitemlist.Find(p => p.StyleCode == item.StyleCode);
                    if (item.StyleItem == null)
                    {
                        item.StyleItem = new StyleItem();
                    }
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same rule as Merge, but matches StyleCode2 and fills StyleItem2.
        /// </summary>
        public void Merge2(List<Item> itemlist, List<StyleItem> styleitemlist)
        {
            try
            {
                itemlist.ForEach(item =>
                {
                    item.StyleItem2 = styleitemlist.Find(p => p.StyleCode == item.StyleCode2);
                    if (item.StyleItem2 == null)
                    {
                        item.StyleItem2 = new StyleItem();
                    }
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same rule as Merge, but matches StyleCode3 and fills StyleItem3.
        /// </summary>
        public void Merge3(List<Item> itemlist, List<StyleItem> styleitemlist)
        {
            try
            {
                itemlist.ForEach(item =>
                {
                    item.StyleItem3 = styleitemlist.Find(p => p.StyleCode == item.StyleCode3);
                    if (item.StyleItem3 == null)
                    {
                        item.StyleItem3 = new StyleItem();
                    }
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
