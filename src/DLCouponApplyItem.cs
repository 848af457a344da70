/*
 * Builds stored-procedure parameters for reading and saving the items a voucher applies to, and
 * maps result rows into CouponApplyItem objects. GetData runs sp_PB_CouponApplyItem_Get for one
 * voucher code, in the logged-in employee's language field, and fills a list. Saving happens in
 * two phases. GetSaveParam turns each inserted or changed item into an insert or update parameter
 * and attaches that parameter to the item. Once those parameters have run, SetSaveParam copies the
 * voucher code back from each inserted item's parameter and marks every item Selected. Both phases
 * must receive the same list objects.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Util;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>
    /// CouponApplyItem links a voucher to a target, with an apply basis, a price type and a price,
    /// as the fields below show.
    /// </summary>
    public class DLCouponApplyItem : CDataLayerBase
    {
        #region CommandParameter Methods

        /// <summary>
        /// The language field comes from the logged-in employee.
        /// </summary>
        public CommandParameter sp_CouponApplyItem_Get(string vouchercode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_CouponApplyItem_Get");

                param.AddParameter("@Voucher_CODE", vouchercode);
                // This casts LoginEmployee.Instance to Employee, so a logged-in employee is needed
                // before any read parameter is built.
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return param;
            }
            catch
            {
                throw;
            }
        }
        
        public CommandParameter sp_CouponApplyItem_Insert(CouponApplyItem couponapplyitem)
        {
            try
            {
                // The registering employee is taken from the login rather than from the item, so
                // whatever the item holds for it is not sent.
                CommandParameter param = new CommandParameter("sp_PB_CouponApplyItem_Insert");

                param.AddParameter("@Voucher_CODE", ConvertUtil.Instance.ToString(couponapplyitem.Voucher_CODE));
                param.AddParameter("@TargetCode", ConvertUtil.Instance.ToString(couponapplyitem.TargetCode));
                param.AddParameter("@ApplyBasic", ConvertUtil.Instance.ToString(couponapplyitem.ApplyBasic));
                param.AddParameter("@PriceType", ConvertUtil.Instance.ToString(couponapplyitem.PriceType));
                // ApplyPrice is converted to decimal before it is passed to the procedure.
                param.AddParameter("@ApplyPrice", ConvertUtil.Instance.ToDecimal(couponapplyitem.ApplyPrice));
                param.AddParameter("@RegEmployee", ConvertUtil.Instance.ToString(((Employee)LoginEmployee.Instance).Employee_CODE));

                // The parameter is kept on the item so that SetSaveParam can later read
                // @Voucher_CODE back from it.
                couponapplyitem.CommandParameter = param;
                
                return param;
            }
            catch { throw; }
        }

        public CommandParameter sp_CouponApplyItem_Update(CouponApplyItem couponapplyitem)
        {
            try
            {
                // This takes the same fields as the insert; GetSaveParam sends both modified and
                // deleted items through it.
                CommandParameter param = new CommandParameter("sp_PB_CouponApplyItem_Update");

                param.AddParameter("@Voucher_CODE", ConvertUtil.Instance.ToString(couponapplyitem.Voucher_CODE));
                param.AddParameter("@TargetCode", ConvertUtil.Instance.ToString(couponapplyitem.TargetCode));                
                param.AddParameter("@ApplyBasic", ConvertUtil.Instance.ToString(couponapplyitem.ApplyBasic));
                param.AddParameter("@PriceType", ConvertUtil.Instance.ToString(couponapplyitem.PriceType));
                param.AddParameter("@ApplyPrice", ConvertUtil.Instance.ToString(couponapplyitem.ApplyPrice));
                param.AddParameter("@RegEmployee", ConvertUtil.Instance.ToString(((Employee)LoginEmployee.Instance).Employee_CODE));

                couponapplyitem.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        public CommandParameter sp_CouponApplyItem_Delete(Voucher voucher)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_CouponApplyItem_Delete");

                // This deletes by voucher code alone, so it covers every apply item of that
                // voucher, and the parameter is attached to the Voucher rather than to an item.
                param.AddParameter("@Voucher_CODE", voucher.Voucher_CODE);

                voucher.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        #endregion

        #region database Methods

        /// <summary>
        /// Get 에서 호출되는 함수. 
        /// sp 내에 변수명과 datatable 컬럼명이 맞아야 됨
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row gives null, which FillData(DataTable) casts to a null entry.
                if (dr == null) return null;

                // The fields read through the indexer (Voucher_CODE to Reg_Date, ApplyBasic,
                // PriceType) must exist in the row; the display fields use DataRowFieldValue.
                // ApplyBasicName and PriceTypeName are resolved from the raw codes through
                // UnitCode.
                CouponApplyItem couponapplyitem = new CouponApplyItem
                {
                    Voucher_CODE = ConvertUtil.Instance.ToString(dr["Voucher_CODE"]),
                    TargetCode = ConvertUtil.Instance.ToString(dr["TargetCode"]),
                    ApplyBasic = ConvertUtil.Instance.ToString(dr["ApplyBasic"]),
                    PriceType = ConvertUtil.Instance.ToString(dr["PriceType"]),
                    ApplyPrice = ConvertUtil.Instance.ToString(dr["ApplyPrice"]),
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
                    ItemTargetSection = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTargetSection"),
                    TargetName = ConvertUtil.Instance.DataRowFieldValue(dr, "TargetName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"),
                    ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTypeName"),
                    Manufacture = ConvertUtil.Instance.DataRowFieldValue(dr, "Manufacture"),
                    ManufactureName = ConvertUtil.Instance.DataRowFieldValue(dr, "ManufactureName"),
                    ApplyBasicName = UnitCode<PromotionPrice.UnitCodeApplyBasic>.Name(ConvertUtil.Instance.ToString(dr["ApplyBasic"])),
                    PriceTypeName = UnitCode<PromotionPrice.UnitCodePriceType>.Name(ConvertUtil.Instance.ToString(dr["PriceType"])),
                };
                // Selected marks the item as unchanged since loading, so GetSaveParam skips it
                // until its state changes.
                couponapplyitem.RowState = E_RowState.Selected;

                return couponapplyitem;
            }
            catch { throw; }
        }

        public List<CouponApplyItem> FillData(DataTable dt)
        {
            try
            {
                List<CouponApplyItem> couponapplyitemList = new List<CouponApplyItem>();

                foreach (DataRow dr in dt.Rows)
                {
                    // The cast is needed because the row overload returns object.
                    couponapplyitemList.Add((CouponApplyItem)FillData(dr));
                }
                return couponapplyitemList;
            }
            catch { throw; }
        }


        public List<CouponApplyItem> FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only result sets from the Get procedure are accepted, because the column mapping
                // in FillData matches that procedure's output.
                if (commandparameter.CommandText == "sp_PB_CouponApplyItem_Get")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);

                }
                else
                {
                    // Any other procedure name raises a JalvaNiaException instead of mapping
                    // columns that may not exist.
                    throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="vouchercode"></param>
        /// <returns></returns>
        public object GetData(string vouchercode)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(sp_CouponApplyItem_Get(vouchercode));

                DataSet ds = GetProc(ref paramList);

                // The object returned is a List<CouponApplyItem> built from the first result
                // table.
                return this.FillData(ds.Tables[0]);

            }   catch { throw; }
        }

        public List<CommandParameter> GetSaveParam(object objlist) 
        {
            try
            {
                // The argument must be a List<CouponApplyItem>, or the cast throws
                // InvalidCastException.
                List<CouponApplyItem> couponapplyitemlist = (List<CouponApplyItem>)objlist;
                List<CommandParameter> paramList = new List<CommandParameter>();

                foreach (CouponApplyItem couponapplyitem in couponapplyitemlist)
                {
                    // Parameters come out in the same order as the items, so parameters and items
                    // stay paired after execution.
                    switch (couponapplyitem.RowState)
                    {
                        case E_RowState.Inserted:
                            paramList.Add(this.sp_CouponApplyItem_Insert(couponapplyitem));
                            break;
                        case E_RowState.Modified:
                        case E_RowState.Deleted:
                            // Deleted items are sent to the update procedure rather than the
                            // delete one, which takes a Voucher instead of an item.
                            paramList.Add(this.sp_CouponApplyItem_Update(couponapplyitem));
                            break;
                        // Selected or other states add no parameter, so an unchanged list yields
                        // an empty parameter list.
                        default:
                            continue;
                    }
                }
                return paramList;
            }
            catch { throw; }
        }

        /// <summary>
        /// This must run after the parameters from GetSaveParam have been executed, and on the same
        /// list objects, since it reads values back from the parameters attached to those items.
        /// </summary>
        public void SetSaveParam(object objlist)
        {
            try
            {
                List<CouponApplyItem> couponapplyitemlist = (List<CouponApplyItem>)objlist;
                
                // 신규 Voucher_CODE Setting
                couponapplyitemlist.ForEach(delegate(CouponApplyItem p)
                {
                    // Only inserted items had a parameter attached by the insert builder; calling
                    // GetParameterValue on an item without one would fail.
                    if (p.RowState == E_RowState.Inserted)
                    {
                        // The voucher code is read back from the procedure's @Voucher_CODE
                        // parameter, so a value set by the procedure during the insert reaches the
                        // item.
                        p.Voucher_CODE =
                            ((CommandParameter)p.CommandParameter).GetParameterValue("@Voucher_CODE");
                    }
                });

                // RowState 초기화 (Selected)
                couponapplyitemlist.ForEach(delegate(CouponApplyItem p)
                {
                    // Resetting to Selected has to follow the voucher-code step, which picks items
                    // by their Inserted state; it also stops the next GetSaveParam from saving
                    // them again.
                    p.RowState = E_RowState.Selected;
                });
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Param Method + interface

        public CommandParameter Param_Select()
        {
            try
            {
                // With no code given, "%" is passed as the voucher code.
                return this.Param_Select("%");
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// This builds the same parameters as sp_CouponApplyItem_Get, so its result can be passed
        /// to FillData(CommandParameter), which checks the procedure name.
        /// </summary>
        public CommandParameter Param_Select(string voucherCode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_CouponApplyItem_Get");

                param.AddParameter("@Voucher_CODE", voucherCode);
                param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return param;
            }
            catch
            {
                throw;
            }
        }

        #endregion

    }
}
