/*
 * Builds stored-procedure commands that read, insert, update and change the status of voucher
 * records, runs them through the inherited GetProc and GetDataSetProc calls, and turns the
 * returned tables into Voucher objects. On the read side, a GetData or GetDataAll call builds one
 * or more CommandParameter objects and gets back a DataSet. Table 0 of that DataSet becomes
 * vouchers. In the three-command GetData overloads, tables 1 and 2 become VoucherEntry and
 * CouponApplyItem lists, attached to each voucher by matching Voucher_CODE. On the write side,
 * RowState decides the commands: GetSaveParam builds the command list without running it, SaveData
 * builds and runs it, and SetSaveParam afterwards copies @Voucher_CODE back from the command
 * stored on each inserted voucher and marks the objects Original. The insert, update and status
 * builders store their command on the voucher, which is the state SetSaveParam reads, and take the
 * creator and editor codes from the logged-in employee.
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
    /// Every method wraps its body in try with a bare catch that rethrows, which keeps the original
    /// stack trace and adds no handling, so exceptions from conversion, casting or the data calls
    /// reach the caller unchanged.
    /// </summary>
    public class DLVoucher : CDataLayerBase
    {
        /// <summary>
        /// 전체리스트 SP
        /// </summary>
        public CommandParameter sp_Voucher_GetAll(string storeCode, string voucherCode, string customerCode, string status, string voucherType, string giftcardtype, string couponapplysection, string dateType, string startDate, string endDate, string language)
        {
            try
            {
                // Only builds the command and runs nothing; the eleven values are passed as given
                // with no conversion or defaulting. GetDataAll calls it with fixed defaults and
                // the sixteen-argument GetData forwards its own arguments.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Voucher_GetAll");

                cmdParam.AddParameter("@Store_CODE", storeCode);
                cmdParam.AddParameter("@Voucher_CODE", voucherCode);
                cmdParam.AddParameter("@Customer_CODE", customerCode);
                cmdParam.AddParameter("@Status", status);
                cmdParam.AddParameter("@VoucherType", voucherType);
                cmdParam.AddParameter("@GiftCardType", giftcardtype);
                cmdParam.AddParameter("@CouponApplySection", couponapplysection);
                cmdParam.AddParameter("@DateType", dateType);
                cmdParam.AddParameter("@StartDate", startDate);
                cmdParam.AddParameter("@EndDate", endDate);
                cmdParam.AddParameter("@Language", language);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 입력 SP
        /// </summary>
        public CommandParameter sp_Voucher_Insert(Voucher valueObject)
        {
            try
            {
                // Each value passes through ConvertUtil before it is added: text and date fields
                // through ToString, the four amounts through ToDecimal and the two coupon
                // quantities through ToInt32. @Voucher_CODE is sent even for a new voucher, and
                // SetSaveParam later reads this same parameter back to learn the code.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Voucher_Insert");

                cmdParam.AddParameter("@Voucher_CODE", ConvertUtil.Instance.ToString(valueObject.Voucher_CODE));
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueObject.Status));
                cmdParam.AddParameter("@VoucherType", ConvertUtil.Instance.ToString(valueObject.VoucherType));
                cmdParam.AddParameter("@GiftCardType", ConvertUtil.Instance.ToString(valueObject.GiftCardType));
                cmdParam.AddParameter("@IssueDate", ConvertUtil.Instance.ToString(valueObject.IssueDate));
                cmdParam.AddParameter("@ExpiryDate", ConvertUtil.Instance.ToString(valueObject.ExpiryDate));
                cmdParam.AddParameter("@IssueAmount", ConvertUtil.Instance.ToDecimal(valueObject.IssueAmount));
                cmdParam.AddParameter("@AddAmount", ConvertUtil.Instance.ToDecimal(valueObject.AddAmount));
                cmdParam.AddParameter("@UseAmount", ConvertUtil.Instance.ToDecimal(valueObject.UseAmount));
                cmdParam.AddParameter("@BalanceAmount", ConvertUtil.Instance.ToDecimal(valueObject.BalanceAmount));
                cmdParam.AddParameter("@CouponIssueQty", ConvertUtil.Instance.ToInt32(valueObject.CouponIssueQty));
                cmdParam.AddParameter("@CouponBackQty", ConvertUtil.Instance.ToInt32(valueObject.CouponBackQty));
                cmdParam.AddParameter("@CouponApplySection", ConvertUtil.Instance.ToString(valueObject.CouponApplySection));
                cmdParam.AddParameter("@CouponItemTargetSection", ConvertUtil.Instance.ToString(valueObject.CouponItemTargetSection));
                cmdParam.AddParameter("@CouponDuplicateSection", ConvertUtil.Instance.ToString(valueObject.CouponDuplicateSection));
                cmdParam.AddParameter("@FirstDate", ConvertUtil.Instance.ToString(valueObject.FirstDate));
                cmdParam.AddParameter("@LastDate", ConvertUtil.Instance.ToString(valueObject.LastDate));
                // Creator and last editor both come from the logged-in employee, not from the
                // voucher object.
                cmdParam.AddParameter("@FirstEmployee", ConvertUtil.Instance.ToString((LoginEmployee.Instance as Employee).Employee_CODE)); //append.
                cmdParam.AddParameter("@LastEmployee", ConvertUtil.Instance.ToString((LoginEmployee.Instance as Employee).Employee_CODE)); //append.
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));

                // Keeping the command on the voucher is what lets SetSaveParam read @Voucher_CODE
                // back from it after the save; without this assignment SetSaveParam would find no
                // command or one from an earlier call.
                valueObject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 수정 SP
        /// </summary>
        public CommandParameter sp_Voucher_Update(Voucher valueObject)
        {
            try
            {
                // Sends the same parameter names in the same order as the insert builder; the two
                // differ only in procedure name and in how FirstDate and LastDate are turned into
                // text.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Voucher_Update");
                cmdParam.AddParameter("@Voucher_CODE", ConvertUtil.Instance.ToString(valueObject.Voucher_CODE));
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueObject.Status));
                cmdParam.AddParameter("@VoucherType", ConvertUtil.Instance.ToString(valueObject.VoucherType));
                cmdParam.AddParameter("@GiftCardType", ConvertUtil.Instance.ToString(valueObject.GiftCardType));
                cmdParam.AddParameter("@IssueDate", ConvertUtil.Instance.ToString(valueObject.IssueDate));
                cmdParam.AddParameter("@ExpiryDate", ConvertUtil.Instance.ToString(valueObject.ExpiryDate));
                cmdParam.AddParameter("@IssueAmount", ConvertUtil.Instance.ToDecimal(valueObject.IssueAmount));
                cmdParam.AddParameter("@AddAmount", ConvertUtil.Instance.ToDecimal(valueObject.AddAmount));
                cmdParam.AddParameter("@UseAmount", ConvertUtil.Instance.ToDecimal(valueObject.UseAmount));
                cmdParam.AddParameter("@BalanceAmount", ConvertUtil.Instance.ToDecimal(valueObject.BalanceAmount));
                cmdParam.AddParameter("@CouponIssueQty", ConvertUtil.Instance.ToInt32(valueObject.CouponIssueQty));
                cmdParam.AddParameter("@CouponBackQty", ConvertUtil.Instance.ToInt32(valueObject.CouponBackQty));
                cmdParam.AddParameter("@CouponApplySection", ConvertUtil.Instance.ToString(valueObject.CouponApplySection));
                cmdParam.AddParameter("@CouponItemTargetSection", ConvertUtil.Instance.ToString(valueObject.CouponItemTargetSection));
                cmdParam.AddParameter("@CouponDuplicateSection", ConvertUtil.Instance.ToString(valueObject.CouponDuplicateSection));
                // Both dates are formatted as "yyyy-MM-dd HH:mm:ss" with the trailing Z removed.
                cmdParam.AddParameter("@FirstDate", string.Format("{0:u}", valueObject.FirstDate).Trim('Z'));
                cmdParam.AddParameter("@LastDate", string.Format("{0:u}", valueObject.LastDate).Trim('Z'));
                cmdParam.AddParameter("@FirstEmployee", ConvertUtil.Instance.ToString((LoginEmployee.Instance as Employee).Employee_CODE)); //append.
                cmdParam.AddParameter("@LastEmployee", ConvertUtil.Instance.ToString((LoginEmployee.Instance as Employee).Employee_CODE)); //append.
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));

                // Same hand-off as in the insert builder, though SetSaveParam reads @Voucher_CODE
                // back only for vouchers still marked Inserted.
                valueObject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 중복체크 SP
        /// </summary>
        public CommandParameter sp_MasterOverlap_Get(string code, string section, string largecategory, string middlecategory, string smallcategory)
        {
            try
            {
                // Within this class only GetDataByVoucher calls this, passing empty strings for
                // all three category levels.
                CommandParameter cmdParam = new CommandParameter("sp_PB_MasterOverlap_Get");
                cmdParam.AddParameter("@Code", code);
                cmdParam.AddParameter("@Section", section);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// ValueObject를 DataRow에서 꺼낸 정보로 채워주는 메서드
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row yields null rather than an exception, so callers that cast with as
                // get null back.
                if (dr == null)
                    return null;

                // Most columns go through DataRowFieldValue, but Status and CouponApplySection are
                // also read with the DataRow indexer, which throws ArgumentException when a column
                // is absent, so the result set must contain both. Each Name property is looked up
                // from its raw code through the matching Voucher.UnitCode Name call.
                Voucher valueObject = new Voucher
                {
                    Voucher_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Voucher_CODE"),
                    Customer_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Customer_CODE"),
                    Store_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE", true),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName", true),
                    Status = ConvertUtil.Instance.DataRowFieldValue(dr, "Status"),
                    StatusName = Voucher.UnitCodeStatus.Name(ConvertUtil.Instance.ToString(dr["Status"])),
                    VoucherType = ConvertUtil.Instance.DataRowFieldValue(dr, "VoucherType"),
                    GiftCardType = ConvertUtil.Instance.DataRowFieldValue(dr, "GiftCardType"),
                    IssueDate = ConvertUtil.Instance.DataRowFieldValue(dr, "IssueDate"),
                    ExpiryDate = ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryDate"),
                    IssueAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "IssueAmount"),
                    AddAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "AddAmount"),
                    UseAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "UseAmount"),
                    BalanceAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceAmount"),
                    CouponIssueQty = ConvertUtil.Instance.DataRowFieldValue(dr, "CouponIssueQty"),
                    CouponBackQty = ConvertUtil.Instance.DataRowFieldValue(dr, "CouponBackQty"),
                    CouponApplySection = ConvertUtil.Instance.ToString(dr["CouponApplySection"]),
                    CouponApplySectionName = Voucher.UnitCodeCouponApplySection.Name(ConvertUtil.Instance.DataRowFieldValue(dr, "CouponApplySection")),
                    CouponItemTargetSection = ConvertUtil.Instance.DataRowFieldValue(dr, "CouponItemTargetSection"),
                    CouponItemTargetSectionName = Voucher.UnitCodeCouponItemTargetSection.Name(ConvertUtil.Instance.DataRowFieldValue(dr, "CouponItemTargetSection")),
                    CouponDuplicateSection = ConvertUtil.Instance.DataRowFieldValue(dr, "CouponDuplicateSection"),
                    CouponDuplicateSectionName = Voucher.UnitCodeCouponDuplicateSection.Name(ConvertUtil.Instance.DataRowFieldValue(dr, "CouponDuplicateSection")),
                    FirstDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FirstDate")),
                    LastDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "LastDate")),
                    FirstEmployee = ConvertUtil.Instance.DataRowFieldValue(dr, "FirstEmployee"),
                    FirstEmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "FirstEmployeeName"),
                    LastEmployee = ConvertUtil.Instance.DataRowFieldValue(dr, "LastEmployee"),
                    Memo = ConvertUtil.Instance.DataRowFieldValue(dr, "Memo"),
                    UserGroup = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroup"),
                    UserGroupName = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroupName"),
                    Phone = ConvertUtil.Instance.DataRowFieldValue(dr, "Phone"),
                    Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address")
                };

                // When the voucher's customer is the system-wide general member code, the name is
                // left empty; any other code copies the CustomerName column.
                valueObject.CustomerName = valueObject.Customer_CODE == LoginSystem.Instance.GeneralMemberCode ? "" : ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");

                // A null issue date becomes DateTime.MinValue, earlier than any real date, so the
                // property always holds a value.
                if (ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_IssueDate") == null)
                {
                    valueObject.FORMAT_IssueDate = DateTime.MinValue;
                }
                else
                {
                    valueObject.FORMAT_IssueDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_IssueDate"));
                }

                // An empty expiry string becomes DateTime.MaxValue, so a voucher with no expiry
                // compares as later than any real date; any other value goes through
                // DateUtil.ToDateTime.
                if (ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_ExpiryDate") == "")
                {
                    valueObject.FORMAT_ExpiryDate = DateTime.MaxValue;
                }
                else
                {
                    valueObject.FORMAT_ExpiryDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_ExpiryDate"));
                }

                #region - 회수율 -

                // Recovery rate as a whole percentage, CouponBackQty * 100 / CouponIssueQty in
                // integer arithmetic, which truncates: 3 returned of 8 issued gives 300 / 8 = 37,
                // shown as "37%". An empty or zero back quantity gives "0%" without reading the
                // issued quantity; otherwise both must parse as integers and the issued quantity
                // must be nonzero.
                if (string.IsNullOrEmpty(valueObject.CouponBackQty) || int.Parse(valueObject.CouponBackQty) == 0)
                {
                    valueObject.Withdraw = "0%";
                }
                else
                {
                    valueObject.Withdraw = string.Format("{0}%", int.Parse(valueObject.CouponBackQty) * 100 / int.Parse(valueObject.CouponIssueQty));
                }

                #endregion


                // Freshly loaded vouchers start as Original, so the save builders, which act only
                // on Inserted, Modified or Deleted states, ignore them until they are edited.
                valueObject.RowState = E_RowState.Original;

                return valueObject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ValueObjectList를 DataTable에서 꺼낸 정보로 채워주는 메서드
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<Voucher> valueObjectList = new List<Voucher>();

                // Rows map one-to-one in table order; an empty table yields an empty list, not
                // null.
                foreach (DataRow dr in dt.Rows)
                {
                    valueObjectList.Add(FillData(dr) as Voucher);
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
                // Dispatch is by procedure name: only a command built for sp_PB_Voucher_GetAll is
                // accepted, and its DataSet must already be filled, as GetDataAll does through
                // GetDataSetProc; any other name raises UTongException.
                if (commandparameter.CommandText == "sp_PB_Voucher_GetAll")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storeCode, string voucherCode, string customerCode, string status, string voucherType, string giftcardtype, string couponapplysection, string couponitemtargetsection, string couponduplicatesection, string largecategory, string vendorcode, string itemcode, string dateType, string startDate, string endDate, string language)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Only the voucher select runs, so the vouchers come from table 0 through the
                // DataTable overload and get no VoucherEntry or CouponApplyItem lists attached
                // here.
                cmdParamList.Add(sp_Voucher_GetAll(storeCode, voucherCode, customerCode, status, voucherType, giftcardtype, couponapplysection, dateType, startDate, endDate, language));

                DataSet ds = GetProc(ref cmdParamList);

                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveParam(Voucher valueObject)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                DLCouponApplyItem dlCouponApplyItem = new DLCouponApplyItem();

                // Only Inserted and Modified vouchers produce commands; any other state returns an
                // empty list. The voucher command is always added before its apply-item commands.
                switch (valueObject.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParamList.Add(sp_Voucher_Insert(valueObject));
                        // A new voucher inserts every item in its list whatever the item's own
                        // RowState, and the list must not be null, since ForEach is called on it
                        // directly.
                        valueObject.CouponApplyItemList.ForEach(couponApplyItem =>
                        {
                            cmdParamList.Add(dlCouponApplyItem.sp_CouponApplyItem_Insert(couponApplyItem));
                        });
                        break;
                    case E_RowState.Modified:
                        cmdParamList.Add(sp_Voucher_Update(valueObject));
                        // All apply items of the voucher are deleted before the loop re-adds them.
                        // Items marked Inserted, Modified or Selected are inserted again after this
                        // delete.
                        cmdParamList.Add(dlCouponApplyItem.sp_CouponApplyItem_Delete(valueObject));
                        valueObject.CouponApplyItemList.ForEach(couponApplyItem =>
                        {
                            // Modified items also go through the insert builder rather than an
                            // update, because the delete added above leaves no stored row to
                            // update.
                            switch (couponApplyItem.RowState)
                            {
                                case E_RowState.Inserted:
                                case E_RowState.Selected:
                                    cmdParamList.Add(dlCouponApplyItem.sp_CouponApplyItem_Insert(couponApplyItem));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dlCouponApplyItem.sp_CouponApplyItem_Insert(couponApplyItem));
                                    break;
                            }
                        });
                        break;
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                // The argument must be a List<Voucher>, or the cast throws InvalidCastException.
                // Unlike the single-voucher overload, this one builds voucher commands only, with
                // no apply-item commands.
                List<Voucher> valueObjectList = (List<Voucher>)objlist;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (Voucher valueObject in valueObjectList)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Inserted:
                            cmdParamList.Add(sp_Voucher_Insert(valueObject));
                            break;
                        // Deleted vouchers get the same full update as Modified ones; this
                        // overload builds no delete or status command.
                        case E_RowState.Modified:
                        case E_RowState.Deleted:
                            cmdParamList.Add(sp_Voucher_Update(valueObject));
                            break;
                    }
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }


        public object GetDataByVoucher(string code, string section)
        {
            try
            {
                List<CommandParameter> cmdList = new List<CommandParameter>();

                // Runs the duplicate lookup for one code and section with blank category filters
                // and returns GetProc's DataSet as is, leaving its reading to the caller.
                cmdList.Add(sp_MasterOverlap_Get(code, section, string.Empty, string.Empty, string.Empty));

                return GetProc(ref cmdList);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 저장 실패 시 State가 꼬리는 경우를 방지하기 위한 메서드
        /// </summary>
        public void SetSaveParam(Voucher valueObject)
        {
            try
            {
                // Only inserted vouchers take their code back, from @Voucher_CODE on the command
                // stored by sp_Voucher_Insert, so this must run after that command has executed; a
                // voucher with no stored command throws NullReferenceException here.
                if (valueObject.RowState == E_RowState.Inserted)
                {
                    valueObject.Voucher_CODE = (valueObject.CommandParameter as CommandParameter).GetParameterValue("@Voucher_CODE");
                }

                // Every voucher ends as Original whatever its previous state, so a second save
                // builds no commands for it until it is edited again.
                valueObject.RowState = E_RowState.Original;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(object objlist)
        {
            try
            {
                List<Voucher> valueObjectList = (List<Voucher>)objlist;
                // Two passes: all codes are copied while RowState still reads Inserted, then every
                // state is reset. Resetting first would skip the copy, because the Inserted check
                // would no longer match.
                valueObjectList.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Inserted)
                    {
                        p.Voucher_CODE = (p.CommandParameter as CommandParameter).GetParameterValue("@Voucher_CODE");
                    }
                });
                valueObjectList.ForEach(p => { p.RowState = E_RowState.Original; });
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
                // Default search: "%" for store, voucher code, gift card type, status, customer,
                // item, start date and end date, "G" as voucher type, "I" as date type, the
                // logged-in employee's language and useOnly false.
                return Param_Select("%", "%" , "G", "%", "%", "%", "%", "I", "%", "%", (LoginEmployee.Instance as Employee).UseLanguageField, false);
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string storeCode, string voucherCode, string voucherType, string giftcardtype, string status, string customerCode, string itemCode, string dateType, string startDate, string endDate, string language, bool useOnly)
        {
            try
            {
                // Same procedure as sp_Voucher_GetAll but a different parameter set: @Item_CODE
                // and @UseOnly are added and @CouponApplySection is absent.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Voucher_GetAll");

                cmdParam.AddParameter("@Store_CODE", storeCode);
                cmdParam.AddParameter("@Voucher_CODE", voucherCode);
                cmdParam.AddParameter("@VoucherType", voucherType);
                cmdParam.AddParameter("@GiftCardType", giftcardtype);
                cmdParam.AddParameter("@Status", status);
                cmdParam.AddParameter("@Customer_CODE", customerCode);
                cmdParam.AddParameter("@Item_CODE", itemCode);
                cmdParam.AddParameter("@DateType", dateType);
                cmdParam.AddParameter("@StartDate", startDate);
                cmdParam.AddParameter("@EndDate", endDate);
                cmdParam.AddParameter("@Language", language);
                cmdParam.AddParameter("@UseOnly", ConvertUtil.Instance.ToBoolString(useOnly));

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string storeCode, string voucherCode, string voucherType, string giftcardtype, string status, string customerCode, string itemCode, string dateType, string startDate, string endDate, string language, bool useOnly, string mode)
        {
            try
            {
                // Sends the same eleven parameter names as sp_Voucher_GetAll rather than the
                // @Item_CODE and @UseOnly set of the twelve-argument overload.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Voucher_GetAll");

                cmdParam.AddParameter("@Store_CODE", storeCode);
                cmdParam.AddParameter("@Voucher_CODE", voucherCode);
                cmdParam.AddParameter("@Customer_CODE", customerCode);
                cmdParam.AddParameter("@Status", status);
                cmdParam.AddParameter("@VoucherType", voucherType);
                cmdParam.AddParameter("@GiftCardType", giftcardtype);
                cmdParam.AddParameter("@CouponApplySection", ConvertUtil.Instance.ToBoolString(useOnly));
                cmdParam.AddParameter("@DateType", dateType);
                cmdParam.AddParameter("@StartDate", startDate);
                cmdParam.AddParameter("@EndDate", endDate);
                cmdParam.AddParameter("@Language", language);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Status_Update(object obj)
        {
            try
            {
                // A non-Voucher argument, including null, yields a null command and changes
                // nothing.
                CommandParameter cmdParam = null;

                Voucher valueObject = obj as Voucher;

                if (valueObject != null)
                {
                    cmdParam = new CommandParameter("sp_PB_Voucher_Status_Update");
                    // Unlike the insert and update builders, these values go to AddParameter
                    // unconverted, straight from the voucher properties.
                    cmdParam.AddParameter("@Voucher_CODE", valueObject.Voucher_CODE);
                    cmdParam.AddParameter("@Status", valueObject.Status);
                    cmdParam.AddParameter("@LastEmployee", (LoginEmployee.Instance as Employee).Employee_CODE); //append.

                    valueObject.CommandParameter = cmdParam;
                }

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storeCode, string voucherCode, string voucherType, string giftcardtype, string status, string customerCode, string itemCode, string dateType, string startDate, string endDate, string language, bool useOnly)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Three commands are passed to one GetProc call: vouchers, their entries, then
                // apply items for voucherCode. FillData(object) reads the result tables in exactly
                // this order, as tables 0, 1 and 2.
                cmdParamList.Add(Param_Select(storeCode, voucherCode, voucherType, giftcardtype, status, customerCode, itemCode, dateType, startDate, endDate, language, useOnly));

                cmdParamList.Add(new DLVoucherEntry().sp_VoucherEntry_GetAll(storeCode, voucherCode, customerCode, voucherType, dateType, startDate, endDate, language));
                cmdParamList.Add(new DLCouponApplyItem().Param_Select(voucherCode));

                DataSet ds = GetProc(ref cmdParamList);

                // ds is a DataSet, which has no dedicated overload, so this call binds to
                // FillData(object), the path that also merges entries and apply items.
                return FillData(ds);
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storeCode, string voucherCode, string voucherType, string giftcardtype, string status, string customerCode, string itemCode, string dateType, string startDate, string endDate, string language, bool useOnly, string mode)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Same three-command read as the overload above, except that the voucher select
                // comes from the thirteen-argument Param_Select.
                cmdParamList.Add(Param_Select(storeCode, voucherCode, voucherType, giftcardtype, status, customerCode, itemCode, dateType, startDate, endDate, language, useOnly, mode));

                cmdParamList.Add(new DLVoucherEntry().sp_VoucherEntry_GetAll(storeCode, voucherCode, customerCode, voucherType, dateType, startDate, endDate, language));
                cmdParamList.Add(new DLCouponApplyItem().Param_Select(voucherCode));

                DataSet ds = GetProc(ref cmdParamList);

                return FillData(ds);
            }
            catch
            {
                throw;
            }
        }


        public List<Voucher> GetDataAll(string vouchercode, string vouchertype, string status)
        {
            try
            {
                // Fixed start and end dates with date type "I", "%" for store, customer, gift card
                // type and apply section, and the logged-in employee's language; only code, type
                // and status come from the caller.
                CommandParameter cmdParam = sp_Voucher_GetAll("%", vouchercode, "%", status, vouchertype, "%", "%", "I", "19000101", "21000101", (LoginEmployee.Instance as Employee).UseLanguageField);

                // The next call reads cmdParam.DataSet.Tables[0], so this step must leave the
                // result on the command passed by reference.
                GetDataSetProc(ref cmdParam);

                // FillData returns a List<Voucher> typed as object, and the as cast recovers it as
                // that list.
                return FillData(cmdParam) as List<Voucher>;
            }
            catch
            {
                throw;
            }
        }


        public object SaveData(object obj)
        {
            try
            {
                // Anything other than a List<Voucher>, including null, returns null without
                // running any command.
                List<Voucher> paramList = obj as List<Voucher>;
                if (paramList == null)
                {
                    return null;
                }
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Unlike GetSaveParam, this path saves apply items one by one and deletes none. A
                // new voucher inserts only items marked Inserted, and a modified voucher updates
                // only items marked Modified. A Deleted voucher gets the status update instead of
                // a full update.
                paramList.ForEach(voucher =>
                {
                    switch (voucher.RowState)
                    {
                        case E_RowState.Inserted:

                            cmdParamList.Add(sp_Voucher_Insert(voucher));

                            if (voucher.CouponApplyItemList != null)
                            {
                                voucher.CouponApplyItemList.ForEach(couponApplyItem =>
                                {
                                    if (couponApplyItem.RowState == E_RowState.Inserted)
                                    {
                                        cmdParamList.Add(new DLCouponApplyItem().sp_CouponApplyItem_Insert(couponApplyItem));
                                    }
                                });
                            }

                            break;
                        case E_RowState.Modified:

                            cmdParamList.Add(sp_Voucher_Update(voucher));

                            if (voucher.CouponApplyItemList != null)
                            {
                                voucher.CouponApplyItemList.ForEach(couponApplyItem =>
                                {
                                    if (couponApplyItem.RowState == E_RowState.Modified)
                                    {
                                        cmdParamList.Add(new DLCouponApplyItem().sp_CouponApplyItem_Update(couponApplyItem));
                                    }
                                });
                            }
                            break;
                        case E_RowState.Deleted:
                            // Param_Status_Update cannot return null here, because voucher is
                            // already a Voucher.
                            cmdParamList.Add(Param_Status_Update(voucher));
                            break;
                    }
                });

                // Runs all collected commands in one GetProc call and returns its result; RowState
                // and Voucher_CODE on the objects are left as they were, since SetSaveParam is not
                // called here.
                return GetProc(ref cmdParamList);
            }
            catch
            {
                throw;
            }
        }

        #region - Fill Data -

        public object FillData(object obj)
        {
            try
            {
                // The cast throws InvalidCastException for anything but a DataSet; tables 0 and 1
                // must exist, and table 2 is optional.
                DataSet ds = (DataSet)obj;

                List<Voucher> voucherList = new List<Voucher>();

                // 1번 테이블
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Voucher voucher = FillData(dr) as Voucher;
                    voucher.RowState = E_RowState.Original;
                    voucherList.Add(voucher);
                }

                List<CouponApplyItem> couponApplyItemList = new List<CouponApplyItem>();

                List<VoucherEntry> voucherEntryList = new DLVoucherEntry().FillData(ds.Tables[1]);
                // Without a third table every voucher still gets an apply-item list, an empty one,
                // because the empty list created above is merged instead.
                if (ds.Tables.Count > 2)
                {
                    couponApplyItemList = new DLCouponApplyItem().FillData(ds.Tables[2]);
                }

                Merge(voucherList, voucherEntryList, couponApplyItemList);

                return voucherList;
            }
            catch
            {
                throw;
            }
        }

        public void Merge(Voucher voucher, List<VoucherEntry> voucherEntryList, List<CouponApplyItem> couponApplyItemList)
        {
            try
            {
                // Exact, case-sensitive string match on Voucher_CODE. FindAll returns a new list
                // each time, so the voucher's lists are separate from the source lists while the
                // child objects are shared. A child with a null Voucher_CODE makes Equals throw.
                voucher.VoucherEntryList = voucherEntryList.FindAll(p => p.Voucher_CODE.Equals(voucher.Voucher_CODE));
                voucher.CouponApplyItemList = couponApplyItemList.FindAll(p => p.Voucher_CODE.Equals(voucher.Voucher_CODE));
            }
            catch
            {
                throw;
            }
        }

        private void Merge(List<Voucher> voucherList, List<VoucherEntry> voucherEntryList, List<CouponApplyItem> couponApplyItemList)
        {
            try
            {
                // Same matching as the public single-voucher Merge, applied to each voucher in
                // turn; every voucher scans both child lists in full, so the work grows with
                // vouchers times children.
                voucherList.ForEach(voucher => {
                    voucher.VoucherEntryList = voucherEntryList.FindAll(p => p.Voucher_CODE.Equals(voucher.Voucher_CODE));
                });
                voucherList.ForEach(voucher => {
                    voucher.CouponApplyItemList = couponApplyItemList.FindAll(p => p.Voucher_CODE.Equals(voucher.Voucher_CODE));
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
