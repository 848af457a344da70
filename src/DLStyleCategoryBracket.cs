/*
 * Builds stored-procedure commands for reading, inserting and updating style category brackets and
 * for reading dimension groups. It maps result rows into StyleCategoryBracket objects and attaches
 * brackets to style items. The get overloads chain down to the three-argument form, filling an
 * omitted style or dimension code with "%" and an omitted level with "0". Insert differs from
 * update in two ways: it takes its style code from another command's parameter, and it sends the
 * dimension code as an output parameter. Merge groups an already loaded bracket list under each
 * style item by matching style code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// 款式分类码
    /// </summary>
    public class DLStyleCategoryBracket : CDataLayerBase
    {
        #region sp_StyleCategoryBracket_Get
        public CommandParameter sp_StyleCategoryBracket_Get()
        {
            try
            {
                return this.sp_StyleCategoryBracket_Get("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_StyleCategoryBracket_Get(string stylecode)
        {
            try
            {
                return this.sp_StyleCategoryBracket_Get(stylecode, "%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_StyleCategoryBracket_Get(string stylecode, string dimensioncode)
        {
            try
            {
                return this.sp_StyleCategoryBracket_Get(stylecode, dimensioncode, "0");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_StyleCategoryBracket_Get(string stylecode, string dimensioncode, string level)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleCategoryBracket_Get");
                commandparameter.AddParameter("@stylecode", stylecode);
                commandparameter.AddParameter("@DimensionCode", dimensioncode);
                commandparameter.AddParameter("@Level", level);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// FillData(CommandParameter) accepts only sp_PB_StyleCategoryBracket_Get, so the results
        /// of this command must be read from its DataSet directly.
        /// </summary>
        public CommandParameter sp_DimensionGroup_Get(string storecode, string itemcode, string dimensioncode1, string dimensioncode2, string dimensioncode3)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_DimensionGroup_Get");
                commandparameter.AddParameter("@StoreCode", storecode);
                commandparameter.AddParameter("@ItemCode", itemcode);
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
        #endregion

        #region sp_StyleCategoryBracket_Insert,sp_StyleCategoryBracket_Update
        public CommandParameter sp_StyleCategoryBracket_Insert(CommandParameter styleitem, StyleCategoryBracket valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleCategoryBracket_Insert");
                // The style code comes from the style item's command through GetSqlParam, not from
                // valueObject.StyleCode. That command must therefore exist first, and any style
                // code on valueObject is not used by this insert.
                commandparameter.AddParameter(styleitem.GetSqlParam("@StyleCode"), "@StyleCode");
                // The dimension code goes in with Output direction, seeded from the item. The
                // command is kept on valueObject so a caller can reach it after execution.
                commandparameter.AddParameter("@DimensionCode", valueObject.DimensionCode, ParameterDirection.Output);

                commandparameter.AddParameter("@Level", valueObject.Level);
                commandparameter.AddParameter("@DimensionName", valueObject.DimensionName);
                commandparameter.AddParameter("@NameSection", valueObject.NameSection);
                commandparameter.AddParameter("@BarcodeSection", valueObject.BarcodeSection);
                commandparameter.AddParameter("@StandardSection", valueObject.StandardSection);
                commandparameter.AddParameter("@SNO", valueObject.SNO);
                commandparameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_StyleCategoryBracket_Update(StyleCategoryBracket valueObject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_StyleCategoryBracket_Update");
                // Update sends every value as a plain input, including the style code from the
                // object itself, so the object must already carry both of its codes.
                commandparameter.AddParameter("@StyleCode", valueObject.StyleCode);
                commandparameter.AddParameter("@DimensionCode", valueObject.DimensionCode);
                commandparameter.AddParameter("@Level", valueObject.Level);
                commandparameter.AddParameter("@DimensionName", valueObject.DimensionName);
                commandparameter.AddParameter("@NameSection", valueObject.NameSection);
                commandparameter.AddParameter("@BarcodeSection", valueObject.BarcodeSection);
                commandparameter.AddParameter("@StandardSection", valueObject.StandardSection);
                commandparameter.AddParameter("@SNO", valueObject.SNO);
                commandparameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                commandparameter.AddParameter("@HIDE", valueObject.HIDE);
                valueObject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region FillData
        /// <summary>
        /// 这部分代码的问题是 如果数据库的struct有所增加，这部分代码需要重写。
        /// </summary>
        public StyleCategoryBracket FillData(DataRow dr)
        {
            try
            {
                // Unlike the store item mapping, there is no null check, so a null row fails on
                // the first column read. Level and SNO are converted to integers, and only
                // Reg_EmployeeName goes through DataRowFieldValue.
                StyleCategoryBracket valueObject = new StyleCategoryBracket()
                {
                    StyleCode = ConvertUtil.Instance.ToString(dr["StyleCode"]),
                    DimensionCode = ConvertUtil.Instance.ToString(dr["DimensionCode"]),
                    Level = ConvertUtil.Instance.ToInt32(dr["Level"]),
                    DimensionName = ConvertUtil.Instance.ToString(dr["DimensionName"]),
                    NameSection = ConvertUtil.Instance.ToString(dr["NameSection"]),
                    BarcodeSection = ConvertUtil.Instance.ToString(dr["BarcodeSection"]),
                    StandardSection = ConvertUtil.Instance.ToString(dr["StandardSection"]),
                    SNO = ConvertUtil.Instance.ToInt32(dr["SNO"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName")
                };

                // Original marks the bracket as loaded and not yet changed.
                valueObject.RowState = E_RowState.Original;
                return valueObject;
            }
            catch
            {
                throw;
            }
        }

        public List<StyleCategoryBracket> FillData(DataTable dt)
        {
            try
            {
                // An empty table yields an empty list, and each row is mapped through
                // FillData(DataRow).
                List<StyleCategoryBracket> valueObjectList = new List<StyleCategoryBracket>();

                foreach (DataRow dr in dt.Rows)
                {
                    StyleCategoryBracket valueObject = this.FillData(dr);
                    valueObjectList.Add(valueObject);
                }

                return valueObjectList;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Accepts only the get procedure's command, which must already have been executed
                // so that its DataSet holds table 0; any other name throws.
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_StyleCategoryBracket_Get":
                        return this.FillData(commandparameter.DataSet.Tables[0]);

                    default:
                        throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Merge
        /// <summary>
        /// 将款式分类码的SQL定义表合并到款式单品列表对象中
        /// </summary>
        public void Merge(List<StyleItem> styleitemlist, List<StyleCategoryBracket> stylecategorybracketlist)
        {
            try
            {
                // Each style item's StyleCategoryBracketList is replaced by a new FindAll result,
                // so its earlier contents are dropped, and a style with no matching brackets gets
                // an empty list. For example, brackets with style codes A, A and B give style A
                // two entries, style B one and style C none. Equals is called on each bracket's
                // StyleCode, so a bracket whose StyleCode is null throws during the comparison.
                styleitemlist.ForEach(delegate(StyleItem styleItem)
                {
                    styleItem.StyleCategoryBracketList = stylecategorybracketlist.FindAll(p => { return p.StyleCode.Equals(styleItem.StyleCode); });
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
