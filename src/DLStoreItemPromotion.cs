/*
 * Lists per-store item price settings (price type, apply price, apply flag) together with item
 * details, saves them, and attaches them to Item objects. Reads take two steps:
 * sp_StoreItemPromotion_GetList builds the filtered query, the caller executes it, and
 * FillData(CommandParameter) maps the first result table. Saves go through GetSaveParam, which
 * builds one InsertUpdate command for each Insert or Modified object; after execution,
 * SetSaveParam marks the whole list Unchanged. The two overloads taking itemparam build the same
 * command but take the item code parameter from another command. Merge links each Item to its
 * matching StoreItemPromotion by Item_CODE.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// DL계층의 StoreItemPromotion 클래스
    /// </summary>
    public class DLStoreItemPromotion : CDataLayerBase
    {
        /// <summary>
        /// sp_StoreItemPromotion_GetList
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_StoreItemPromotion_GetList(string storecode, string itemcode, string itemgroup, string largecategory, string middlecategory, string smallcategory, string manufacture, string searchfield, string searchtext)
        {
            try
            {   
                // The filters are passed without ConvertUtil, so null arguments reach AddParameter
                // as they are. @LanguageField comes from the logged-in employee, not from a caller
                // argument.
                CommandParameter cmdParam = new CommandParameter("sp_PB_StoreItemPromotion_GetList");

                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Item_CODE", itemcode);
                cmdParam.AddParameter("@ItemGroup", itemgroup);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);
                cmdParam.AddParameter("@Manufacture", manufacture);
                cmdParam.AddParameter("@SearchField", searchfield);
                cmdParam.AddParameter("@SearchText", searchtext);
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_StoreItemPromotion_InsertUpdate
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_StoreItemPromotion_InsertUpdate(StoreItemPromotion valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_StoreItemPromotion_InsertUpdate");

                // Store, item, price type and apply flag are sent as strings and ApplyPrice as a
                // decimal; the registering employee is the logged-in one.
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                cmdParam.AddParameter("@PriceType", ConvertUtil.Instance.ToString(valueobject.PriceType));
                cmdParam.AddParameter("@ApplyPrice", ConvertUtil.Instance.ToDecimal(valueobject.ApplyPrice));
                cmdParam.AddParameter("@ApplyKB", ConvertUtil.Instance.ToString(valueobject.ApplyKB));
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);

                valueobject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_StoreItemPromotion_InsertUpdate
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_StoreItemPromotion_InsertUpdate(CommandParameter itemparam, StoreItemPromotion valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_StoreItemPromotion_InsertUpdate");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                // Instead of valueobject.Item_CODE, the @Item_CODE parameter object taken from
                // itemparam is added, so this command's item code is tied to that other command's
                // parameter.
                cmdParam.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                cmdParam.AddParameter("@PriceType", ConvertUtil.Instance.ToString(valueobject.PriceType));
                cmdParam.AddParameter("@ApplyPrice", ConvertUtil.Instance.ToDecimal(valueobject.ApplyPrice));
                cmdParam.AddParameter("@ApplyKB", ConvertUtil.Instance.ToString(valueobject.ApplyKB));
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);

                valueobject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_StoreItemPromotion_InsertUpdate
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_StoreItemPromotion_InsertUpdate1(CommandParameter itemparam, StoreItemPromotion valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_StoreItemPromotion_InsertUpdate");

                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                // Takes itemparam's @MemberItem parameter and passes "@Item_CODE" as the name
                // argument, so that parameter is added under the name this procedure reads.
                cmdParam.AddParameter(itemparam.GetSqlParam("@MemberItem"), "@Item_CODE");
                cmdParam.AddParameter("@PriceType", ConvertUtil.Instance.ToString(valueobject.PriceType));
                cmdParam.AddParameter("@ApplyPrice", ConvertUtil.Instance.ToDecimal(valueobject.ApplyPrice));
                cmdParam.AddParameter("@ApplyKB", ConvertUtil.Instance.ToString(valueobject.ApplyKB));
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);

                valueobject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// FillData
        /// </summary>
        /// <returns></returns>
        public StoreItemPromotion FillData(DataRow dr)
        {
            try
            {
                if (dr == null) return null;

                // The first block uses the indexer, so those columns must be present; the second
                // block goes through DataRowFieldValue. PriceType and ApplyKB pass "0" as a second
                // argument to ToString. ApplyPrice stays a string until ToDecimal converts it on
                // save.
                StoreItemPromotion storeitempromotion = new StoreItemPromotion
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    PriceType = ConvertUtil.Instance.ToString(dr["PriceType"], "0"),
                    ApplyPrice = ConvertUtil.Instance.ToString(dr["ApplyPrice"]),
                    ApplyKB = ConvertUtil.Instance.ToString(dr["ApplyKB"], "0"),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),

                    ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"),
                    Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode"),
                    Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard"),
                    ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType"),
                    UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitName"),
                    DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1"),
                    DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2"),
                    DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3"),
                    StoreOutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreOutPrice"),
                    Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName")
                };
                // Loaded rows start as Unchanged, so GetSaveParam skips them until the caller
                // changes their state.
                storeitempromotion.RowState = E_RowState.Unchanged;

                return storeitempromotion;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// FillData
        /// </summary>
        /// <returns></returns>
        public List<StoreItemPromotion> FillData(DataTable dt)
        {
            try
            {
                List<StoreItemPromotion> valueObjList = new List<StoreItemPromotion>();

                foreach (DataRow dr in dt.Rows)
                {
                    valueObjList.Add(FillData(dr));
                }
                return valueObjList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// FillData
        /// </summary>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_StoreItemPromotion_GetList")
                {
                    // Only the result of sp_PB_StoreItemPromotion_GetList is accepted and only its
                    // first table is mapped; any other CommandText throws.
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        #region 저장 프로시저 파라미터의 제작
        /// <summary>
        /// GetSaveParam
        /// </summary>
        /// <returns></returns>
        public List<CommandParameter> GetSaveParam(List<StoreItemPromotion> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (StoreItemPromotion valueObject in valueObjectList)
                {
                    E_RowState state = valueObject.RowState;

                    // Only Insert and Modified rows produce commands, and both use the same
                    // InsertUpdate procedure. For example, [Insert, Unchanged, Modified] gives two
                    // commands.
                    if (state == E_RowState.Insert || state == E_RowState.Modified)
                    {
                        cmdParamList.Add(sp_StoreItemPromotion_InsertUpdate(valueObject));
                    }                    
                }
                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// SetSaveParam
        /// </summary>
        /// <param name="valueObjectList"></param>
        public void SetSaveParam(List<StoreItemPromotion> valueObjectList)
        {
            try
            {
                // Resets every object in the list, including ones GetSaveParam skipped; call it
                // only after the commands have run.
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
        #endregion
        /// <summary>
        /// Merge
        /// </summary>
        /// <param name="itemlist"></param>
        /// <param name="storeitempromotionlist"></param>
        public void Merge(List<Item>itemlist, List<StoreItemPromotion> storeitempromotionlist)
        {
            try
            {
                // For each item, List.Find returns the first promotion whose Item_CODE matches, or
                // null when none does. Any earlier StoreItemPromotion value is therefore
                // overwritten, with null when nothing matches. For example, items A and B with
                // promotions [A1, A2] leave A with A1 and B with null. Each item scans the whole
                // promotion list.
                itemlist.ForEach(p =>
                {
                    p.StoreItemPromotion = storeitempromotionlist.Find(p1 => p1.Item_CODE == p.Item_CODE);
                });
                
            }
            catch
            {
                throw;
            }
        }

    }
}
