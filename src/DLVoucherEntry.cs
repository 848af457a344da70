/*
 * Builds stored-procedure commands for voucher entry rows and maps query results back into
 * VoucherEntry objects. The query path runs from sp_VoucherEntry_GetAll, through execution
 * elsewhere, into FillData(CommandParameter), which checks the procedure name and turns the first
 * result table into entries marked Original. The save path runs per entry: GetSaveParam picks
 * insert, update or delete from the entry's RowState, and the insert and update builders store the
 * built command on the entry. After execution, SetSaveParam reads the voucher code back for Added
 * rows and resets the state. Merge then attaches entries to their parent vouchers by voucher code.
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
    /// Each method rebuilds its command from scratch, and the catch blocks only rethrow, so any
    /// exception reaches the caller unchanged.
    /// </summary>
    public class DLVoucherEntry : CDataLayerBase
    {
        /// <summary>
        /// All filters, including the date range, are passed as strings exactly as received, with
        /// no trimming or date conversion.
        /// </summary>
        public CommandParameter sp_VoucherEntry_GetAll(string storeCode, string voucherCode, string customerCode,
            string voucherType, string dateType, string startDate, string endDate, string language)
        {
            try
            {
                // The result of this procedure is the only one that FillData(CommandParameter)
                // accepts, so the two procedure names must stay in step.
                CommandParameter ret = new CommandParameter("sp_PB_VoucherEntry_GetAll");

                ret.AddParameter("@Store_CODE", storeCode);
                ret.AddParameter("@Voucher_CODE", voucherCode);
                ret.AddParameter("@Customer_CODE", customerCode);
                ret.AddParameter("@VoucherType", voucherType);
                ret.AddParameter("@DateType", dateType);
                ret.AddParameter("@StartDate", startDate);
                ret.AddParameter("@EndDate", endDate);
                ret.AddParameter("@Language", language);

                return ret;
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds an insert from values held on the entry itself, with no bill header, including
        /// its own LINK_ID and key fields.
        /// </summary>
        public CommandParameter sp_VoucherEntry_Insert(VoucherEntry valueObject)
        {
            try
            {
                CommandParameter ret = new CommandParameter("sp_PB_VoucherEntry_Insert");
                ret.AddParameter("@Store_CODE", valueObject.Store_CODE);
                ret.AddParameter("@POS_CODE", valueObject.POS_CODE);
                ret.AddParameter("@HDATE", valueObject.HDATE);
                ret.AddParameter("@BillType", valueObject.BillType);
                ret.AddParameter("@HNO", valueObject.HNO);
                ret.AddParameter("@Voucher_CODE", valueObject.Voucher_CODE);
                ret.AddParameter("@Customer_CODE", valueObject.Customer_CODE);
                ret.AddParameter("@VoucherType", valueObject.VoucherType);
                ret.AddParameter("@GiftCardType", valueObject.GiftCardType);
                // ExpiryDate must not be null, because Equals is called on it. An empty value is
                // sent as empty, a value of exactly 8 characters after trimming is sent unchanged,
                // and any other length, such as a 10-character value with separators, is first
                // converted by MakeBillDate.
                if (valueObject.ExpiryDate.Equals(string.Empty) == true)
                {
                    ret.AddParameter("@ExpiryDate", string.Empty);
                }
                else if (valueObject.ExpiryDate.Trim().Length.Equals(8) == false)
                {
                    ret.AddParameter("@ExpiryDate", BizUtil.Instance.MakeBillDate(valueObject.ExpiryDate));
                }
                else
                {
                    ret.AddParameter("@ExpiryDate", valueObject.ExpiryDate);
                }
                ret.AddParameter("@ProcessType", valueObject.ProcessType);
                // Amounts and quantity are converted to decimal and int before binding, while
                // SerialNo is forced to a string.
                ret.AddParameter("@IssueAmount", ConvertUtil.Instance.ToDecimal(valueObject.IssueAmount));
                ret.AddParameter("@UseAmount", ConvertUtil.Instance.ToDecimal(valueObject.UseAmount));
                ret.AddParameter("@ReturnCHK", valueObject.ReturnCHK);
                ret.AddParameter("@LINK_ID", valueObject.LINK_ID);
                ret.AddParameter("@SerialNo", ConvertUtil.Instance.ToString(valueObject.SerialNo));
                ret.AddParameter("@Quantity", ConvertUtil.Instance.ToInt32(valueObject.Quantity));
                ret.AddParameter("@Note", valueObject.Note);
                // The registering employee always comes from the logged-in employee, never from
                // the entry.
                ret.AddParameter("@Reg_Employee", LoginEmployee.Instance.EmployeeSelectCode);

                // Keeping the command on the entry lets SetSaveParam read @Voucher_CODE back after
                // execution.
                valueObject.CommandParameter = ret;

                return ret;
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds an insert for an entry saved with a bill. The five key parameters are copied from
        /// the header command, so the entry shares the bill's store, POS, date, bill type and
        /// number.
        /// </summary>
        public CommandParameter sp_VoucherEntry_Insert(CommandParameter headerparam, VoucherEntry valueObject)
        {
            try
            {
                CommandParameter ret = new CommandParameter("sp_PB_VoucherEntry_Insert");

                ret.AddParameter(headerparam.GetSqlParam("@Store_CODE"));
                ret.AddParameter(headerparam.GetSqlParam("@POS_CODE"));
                ret.AddParameter(headerparam.GetSqlParam("@HDATE"));
                ret.AddParameter(headerparam.GetSqlParam("@BillType"));
                ret.AddParameter(headerparam.GetSqlParam("@HNO"));
                ret.AddParameter("@Customer_CODE", valueObject.Customer_CODE);
                // The voucher code depends on VoucherType. G and C keep the entry's own code, and
                // S builds one. For any other type no @Voucher_CODE parameter is added at all.
                if (valueObject.VoucherType.Equals("G") || valueObject.VoucherType.Equals("C"))
                {
                    ret.AddParameter("@Voucher_CODE", valueObject.Voucher_CODE);
                }
                else if (valueObject.VoucherType.Equals("S"))
                {
                    string voucherID = string.Empty;
                    // For the general member, the code joins the header key values. With store A,
                    // POS 1, date D, bill type B and number 7, it becomes "A-1DB7".
                    if (valueObject.Customer_CODE.Equals(LoginSystem.Instance.GeneralMemberCode) == true)
                    {
                        // 소진기록일 경우 Voucher ID 채우기 
                        voucherID = string.Format("{0}-{1}{2}{3}{4}",
                            headerparam.GetSqlParam("@Store_CODE").Value.ToString(),
                            headerparam.GetSqlParam("@POS_CODE").Value.ToString(),
                            headerparam.GetSqlParam("@HDATE").Value.ToString(),
                            headerparam.GetSqlParam("@BillType").Value.ToString(),
                            headerparam.GetSqlParam("@HNO").Value.ToString()
                        );

                        ret.AddParameter("@Voucher_CODE", voucherID);

                    }
                    else
                    {
                        // 회원이라면 발행아이디는 매장아이디-회원 형태로 입력됨 
                        voucherID = string.Format("{0}-{1}", headerparam.GetSqlParam("@Store_CODE").Value, valueObject.Customer_CODE);
                        ret.AddParameter("@Voucher_CODE", voucherID);
                    }

                }

                ret.AddParameter("@VoucherType", valueObject.VoucherType);
                ret.AddParameter("@GiftCardType", valueObject.GiftCardType);
                if (valueObject.ExpiryDate.Equals(string.Empty) == true)
                {
                    ret.AddParameter("@ExpiryDate", string.Empty);
                }
                else if (valueObject.ExpiryDate.Trim().Length.Equals(8) == false)
                {
                    ret.AddParameter("@ExpiryDate", BizUtil.Instance.MakeBillDate(valueObject.ExpiryDate));
                }
                else
                {
                    ret.AddParameter("@ExpiryDate", valueObject.ExpiryDate);
                }

                ret.AddParameter("@ProcessType", valueObject.ProcessType);
                ret.AddParameter("@IssueAmount", ConvertUtil.Instance.ToDecimal(valueObject.IssueAmount));
                ret.AddParameter("@UseAmount", ConvertUtil.Instance.ToDecimal(valueObject.UseAmount));
                ret.AddParameter("@ReturnCHK", valueObject.ReturnCHK);

                // LINK_ID is not taken from the entry here. The header's @BillNumber parameter is
                // passed with the name @LINK_ID, tying the entry to that bill.
                ret.AddParameter(headerparam.GetSqlParam("@BillNumber"), "@LINK_ID");
                ret.AddParameter("@SerialNo", ConvertUtil.Instance.ToString(valueObject.SerialNo));
                ret.AddParameter("@Quantity", ConvertUtil.Instance.ToInt32(valueObject.Quantity));
                ret.AddParameter("@Note", valueObject.Note);
                ret.AddParameter("@Reg_Employee", LoginEmployee.Instance.EmployeeSelectCode);

                valueObject.CommandParameter = ret;

                return ret;
            }
            catch { throw; }
        }

        /// <summary>
        /// Used for rows marked Modified; rows marked Deleted go through sp_VoucherEntry_Delete.
        /// </summary>
        public CommandParameter sp_VoucherEntry_Update(VoucherEntry valueObject)
        {
            try
            {
                CommandParameter ret = new CommandParameter("sp_PB_VoucherEntry_Update");
                ret.AddParameter("@Store_CODE", valueObject.Store_CODE);
                ret.AddParameter("@POS_CODE", valueObject.POS_CODE);
                ret.AddParameter("@HDATE", valueObject.HDATE);
                ret.AddParameter("@BillType", valueObject.BillType);
                ret.AddParameter("@HNO", valueObject.HNO);
                ret.AddParameter("@Voucher_CODE", valueObject.Voucher_CODE);
                ret.AddParameter("@GiftCardType", valueObject.GiftCardType);
                ret.AddParameter("@VoucherType", valueObject.VoucherType);
                if (valueObject.ExpiryDate.Equals(string.Empty))
                {
                    ret.AddParameter("@ExpiryDate", string.Empty);
                }
                else if (valueObject.ExpiryDate.Trim().Length.Equals(8) == false)
                {
                    ret.AddParameter("@ExpiryDate", BizUtil.Instance.MakeBillDate(valueObject.ExpiryDate));
                }
                else
                {
                    ret.AddParameter("@ExpiryDate", valueObject.ExpiryDate);
                }
                ret.AddParameter("@ProcessType", valueObject.ProcessType);
                // IssueAmount and UseAmount are bound as they are held on the entry, without the
                // decimal conversion used by the insert builders.
                ret.AddParameter("@IssueAmount", valueObject.IssueAmount);
                ret.AddParameter("@UseAmount", valueObject.UseAmount);
                ret.AddParameter("@ReturnCHK", valueObject.ReturnCHK);
                ret.AddParameter("@LINK_ID", valueObject.LINK_ID);
                ret.AddParameter("@SerialNo", ConvertUtil.Instance.ToString(valueObject.SerialNo));
                ret.AddParameter("@Quantity", ConvertUtil.Instance.ToInt32(valueObject.Quantity));
                ret.AddParameter("@Note", valueObject.Note);
                ret.AddParameter("@Reg_Employee", LoginEmployee.Instance.EmployeeSelectCode);

                valueObject.CommandParameter = ret;

                return ret;
            }
            catch { throw; }
        }

        /// <summary>
        /// Rows are identified by store, POS, date, bill type and voucher code; HNO is not part of
        /// the delete key.
        /// </summary>
        public CommandParameter sp_VoucherEntry_Delete(string storeCode, string poscode, string hdate, string billtype, string voucherCode)
        {
            try
            {
                CommandParameter ret = new CommandParameter("sp_PB_VoucherEntry_Delete");

                ret.AddParameter("@Store_CODE", storeCode);
                ret.AddParameter("@POS_CODE", poscode);
                ret.AddParameter("@HDATE", hdate);
                ret.AddParameter("@BillType", billtype);
                ret.AddParameter("@Voucher_CODE", voucherCode);

                return ret;
            }
            catch { throw; }
        }

        /// <summary>
        /// Maps one result row to an entry, returning null for a null row. Most fields go through
        /// DataRowFieldValue, while a few display fields are derived from the raw values.
        /// </summary>
        public VoucherEntry FillData(DataRow dr)
        {
            try
            {
                if (dr == null) return null;

                VoucherEntry ret = new VoucherEntry();

                ret.Store_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE");
                ret.POS_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "POS_CODE");
                ret.HDATE = ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE");
                ret.BillType = ConvertUtil.Instance.DataRowFieldValue(dr, "BillType");
                ret.HNO = ConvertUtil.Instance.DataRowFieldValue(dr, "HNO");
                ret.Voucher_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Voucher_CODE");
                ret.Customer_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Customer_CODE");
                ret.VoucherType = ConvertUtil.Instance.DataRowFieldValue(dr, "VoucherType");
                ret.GiftCardType = ConvertUtil.Instance.DataRowFieldValue(dr, "GiftCardType");
                ret.ExpiryDate = ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryDate");
                ret.ProcessType = ConvertUtil.Instance.DataRowFieldValue(dr, "ProcessType");
                ret.IssueAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "IssueAmount");
                ret.UseAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "UseAmount");
                ret.ReturnCHK = ConvertUtil.Instance.DataRowFieldValue(dr, "ReturnCHK");

                // Only the exact value "0" leaves the name blank; any other value, including an
                // empty one, gets the language text for key 3275.
                if (ret.ReturnCHK == "0")
                {
                    ret.ReturnCHKName = "";
                }
                else
                {
                    ret.ReturnCHKName = LoginLanguage.Instance.GetValue("3275");
                }
                ret.LINK_ID = ConvertUtil.Instance.DataRowFieldValue(dr, "LINK_ID");
                ret.SerialNo = ConvertUtil.Instance.DataRowFieldValue(dr, "SerialNo");
                ret.Quantity = ConvertUtil.Instance.DataRowFieldValue(dr, "Quantity");
                ret.Note = ConvertUtil.Instance.DataRowFieldValue(dr, "Note");
                ret.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                ret.Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date");

                // An empty or missing date shows as "0000-00-00"; otherwise the stored bill date
                // is converted to its short display form.
                ret.HDATE1 = string.IsNullOrEmpty(ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE")) ? "0000-00-00" : BizUtil.Instance.ConvertBillDateShort(ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE"));
                ret.ExpiryDate1 = string.IsNullOrEmpty(ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryDate")) ? "0000-00-00" : BizUtil.Instance.ConvertBillDateShort(ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryDate"));

                //결과화면에 보여줄 소진구분
                if (ret.VoucherType.Equals("C") == true)
                {
                    if (ret.ReturnCHK != "0")
                    {
                        ret.ProcessTypeName = LoginLanguage.Instance.GetValue("3275");  //환급
                    }
                    else
                    {
                        ret.ProcessTypeName = LoginLanguage.Instance.GetValue("4391");  //소진
                    }
                }
                else
                {
                    ret.ProcessTypeName = UnitCode<VoucherEntry.UnitCodeProcessType>.Name(ret.ProcessType);
                }
                ret.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                // The general member gets no display name, so walk-in sales show a blank customer.
                ret.CustomerName = ret.Customer_CODE == LoginSystem.Instance.GeneralMemberCode ? "" : ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");
                ret.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                // This reads the columns directly instead of through DataRowFieldValue, so the
                // ProcessType, UseAmount and IssueAmount columns must exist in the result. When
                // ProcessType is "2" the used amount is shown; any other value shows the issued
                // amount.
                ret.ProcessAmount = ConvertUtil.Instance.ToString(dr["ProcessType"]).Equals("2") ? ConvertUtil.Instance.ToString(dr["UseAmount"]) : ConvertUtil.Instance.ToString(dr["IssueAmount"]);
                ret.POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName");
                // The extra true argument is passed only for BalanceAmount, unlike every other
                // field in this method.
                ret.Balance = ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceAmount", true);

                // Marking loaded rows Original keeps GetSaveParam from producing a command for
                // them until they are changed.
                ret.RowState = E_RowState.Original;
                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Produces one entry per row in table order, and an empty table gives an empty list.
        /// </summary>
        public List<VoucherEntry> FillData(DataTable dt)
        {
            try
            {
                List<VoucherEntry> ret = new List<VoucherEntry>();
                foreach (DataRow dr in dt.Rows)
                {
                    ret.Add(this.FillData(dr));
                }
                return ret;
            }
            catch { throw; }
        }

        /// <summary>
        /// Accepts only a command built by sp_VoucherEntry_GetAll and reads the first table of its
        /// DataSet. Any other procedure name throws instead of mapping an unexpected shape.
        /// </summary>
        public List<VoucherEntry> FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_VoucherEntry_GetAll")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                throw new JalvaNiaException("Procedure Name different");
            }
            catch { throw; }
        }

        /// <summary>
        /// The header command is used only for inserts. Update and delete read their keys from the
        /// entry itself.
        /// </summary>
        public CommandParameter GetSaveParam(CommandParameter headerparam, VoucherEntry voucherentry)
        {
            try
            {
                switch (voucherentry.RowState)
                {
                    // Inserted and Added both go through the header-based insert.
                    case E_RowState.Inserted:
                    case E_RowState.Added:
                        return this.sp_VoucherEntry_Insert(headerparam, voucherentry);
                    case E_RowState.Modified:
                        return this.sp_VoucherEntry_Update(voucherentry);
                    case E_RowState.Deleted:
                        return this.sp_VoucherEntry_Delete(voucherentry.Store_CODE, voucherentry.POS_CODE, voucherentry.HDATE, voucherentry.BillType, voucherentry.Voucher_CODE);
                }
                // Any other state, such as Original, yields null, so callers must skip null
                // commands when collecting a batch.
                return null;
            }
            catch { throw; }
        }

        /// <summary>
        /// Call after the command from GetSaveParam has run. For Added rows the voucher code is
        /// read back from that stored command, which picks up a code built by the insert builder or
        /// returned by the procedure.
        /// </summary>
        public void SetSaveParam(VoucherEntry voucherentry)
        {
            try
            {
                if (voucherentry.RowState == E_RowState.Added)
                {
                    // This needs CommandParameter to have been set by an insert builder; an Added
                    // row that never passed through GetSaveParam has nothing here to read.
                    voucherentry.Voucher_CODE = ((CommandParameter)voucherentry.CommandParameter).GetParameterValue("@Voucher_CODE");
                }
                // Every state, including Deleted, is reset to Original, so the entry will not be
                // saved again.
                voucherentry.RowState = E_RowState.Original;
            }
            catch { throw; }
        }

        /// <summary>
        /// Replaces each voucher's VoucherEntryList with a new list of entries whose Voucher_CODE
        /// matches exactly. A voucher with no matches gets an empty list, and the search scans the
        /// whole entry list once per voucher.
        /// </summary>
        public void Merge(List<Voucher> voucherlist, List<VoucherEntry> voucherentrylist)
        {
            try
            {
                voucherlist.ForEach(voucher =>
                {
                    voucher.VoucherEntryList = voucherentrylist.FindAll(p => p.Voucher_CODE == voucher.Voucher_CODE);
                });
            }
            catch { throw; }
        }
    }
}
