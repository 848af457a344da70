/*
 * Builds stored-procedure commands for monthly purchase and sale totals per store and customer,
 * and turns their result tables back into PurchaseSaleTotal objects. Reads go through
 * sp_PurchaseSaleTotal_Get or sp_UnCollectedList_Get and run through the base class GetProc. Each
 * row is then mapped by FillData(DataRow), which marks the object Inserted or Unchanged. Saving is
 * a three-step cycle: GetSaveParam builds a trigger command for every Inserted or Modified object,
 * the caller executes those commands, and SetSaveParam then marks every object Unchanged. Calling
 * SetSaveParam before GetSaveParam would leave nothing to save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;



namespace Retail.DataLayer
{
    /// <summary>
    /// PB_PurchaseSaleTotal DataLayer
    /// </summary>
    public class DLPurchaseSaleTotal : CDataLayerBase
    {
        /// <summary>
        /// sp_PurchaseSaleTotal_Get [PurchaseSaleTotal_Get]
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_PurchaseSaleTotal_Get(string storecode, string customercode, string yyyymm)
        {
            // Each method wraps its body in try with a bare catch and throw, which rethrows the
            // same exception with its stack trace intact, so the wrapper does not change what
            // callers see.
            try
            {
                // Only builds the read command; nothing runs here. The three strings are passed
                // through unchanged, with no trimming or null check.
                CommandParameter param = new CommandParameter("sp_PB_PurchaseSaleTotal_Get");
                param.AddParameter("@Store_CODE", storecode);
                param.AddParameter("@Customer_CODE", customercode);
                param.AddParameter("@YYYYMM", yyyymm);

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the uncollected-list read command for one store and month, filtered by type and
        /// customer code, after a guard against unrestricted searches.
        /// </summary>
        public CommandParameter sp_UnCollectedList_Get(string storecode, string yyyymm, string type, string customercode)
        {
            try
            {
                // The guard refuses a "C" request with an empty customer code when the login
                // system's IsVendorAllSearch flag is set, and checks "M" the same way against
                // IsMemberAllSearch. For example, type "C" with customercode "" and the flag true
                // throws before any command is built. A null customercode passes, because null
                // does not equal "". Any other type skips both checks.
                if (type == "C" && customercode == "" && LoginSystem.Instance.IsVendorAllSearch)
                {
                    // The message is the localized text looked up by key from LoginLanguage, and
                    // it leaves through the bare rethrow below.
                    throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                }
                if (type == "M" && customercode == "" && LoginSystem.Instance.IsMemberAllSearch)
                {
                    throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter param = new CommandParameter("sp_PB_UnCollectedList_Get");
                param.AddParameter("@Store_CODE", storecode);
                param.AddParameter("@YYYYMM", yyyymm);
                param.AddParameter("@Type", type);
                // The customer code is sent even when it is empty, so an empty string reaches the
                // procedure whenever the guard lets it through.
                param.AddParameter("@CustomerCode", customercode);
                // Sends the login employee's language field so the procedure can pick localized
                // names.
                param.AddParameter("@LanguageFieldName", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return param;
            }
            catch
            {
                throw;
            }
        }
                
        
        
        /// <summary>
        /// sp_PurchaseSaleTotal_Trigger [PurchaseSaleTotal_Trigger]
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_PurchaseSaleTotal_Trigger(PurchaseSaleTotal valueobject)
        {
            try
            {
                // Builds the save command from the object's fields. The codes and the note go
                // through ConvertUtil.ToString, and the amounts go through ConvertUtil.ToDecimal
                // because FillData stores amounts as text. How blank or non-numeric text converts
                // is up to ConvertUtil.
                CommandParameter param = new CommandParameter("sp_PB_PurchaseSaleTotal_Trigger");
                param.AddParameter("@Store_CODE", Retail.Util.ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                param.AddParameter("@Customer_CODE", Retail.Util.ConvertUtil.Instance.ToString(valueobject.Customer_CODE));
                param.AddParameter("@YYYYMM", Retail.Util.ConvertUtil.Instance.ToString(valueobject.YYYYMM));
                param.AddParameter("@OutAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.OutAmount));
                param.AddParameter("@GiftCardOutAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.GiftCardOutAmount));
                param.AddParameter("@ShipAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.ShipAmount));
                param.AddParameter("@CollectAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.CollectAmount));
                param.AddParameter("@InAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.InAmount));
                param.AddParameter("@PaymentAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.PaymentAmount));
                param.AddParameter("@OutTaxAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.OutTaxAmount));
                param.AddParameter("@InTaxAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.InTaxAmount));
                param.AddParameter("@Note", Retail.Util.ConvertUtil.Instance.ToString(valueobject.Note));

                // Keeps the command on the object so that, after execution, the caller can reach
                // this object's own command and read parameter values back from it.
                valueobject.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }
        
        
        
        /// <summary>
        /// sp_PurchaseSaleTotal_Trigger [PurchaseSaleTotal_Trigger]
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_PurchaseSaleTotal_Trigger(CommandParameter param, PurchaseSaleTotal valueobject)
        {
            try
            {
                CommandParameter param_local = new CommandParameter("sp_PB_PurchaseSaleTotal_Trigger");
                param_local.AddParameter("@Store_CODE", Retail.Util.ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                // This is the only difference from the single-argument overload: @Customer_CODE
                // reuses the SqlParameter named @MEMBERCODE from another command instead of
                // valueobject.Customer_CODE. GetSqlParam is called here, so that command must
                // already carry a @MEMBERCODE parameter.
                param_local.AddParameter(param.GetSqlParam("@MEMBERCODE"), "@Customer_CODE", ParameterDirection.Input);
                param_local.AddParameter("@YYYYMM", Retail.Util.ConvertUtil.Instance.ToString(valueobject.YYYYMM));
                param_local.AddParameter("@OutAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.OutAmount));
                param_local.AddParameter("@GiftCardOutAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.GiftCardOutAmount));
                param_local.AddParameter("@ShipAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.ShipAmount));
                param_local.AddParameter("@CollectAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.CollectAmount));
                param_local.AddParameter("@InAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.InAmount));
                param_local.AddParameter("@PaymentAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.PaymentAmount));
                param_local.AddParameter("@OutTaxAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.OutTaxAmount));
                param_local.AddParameter("@InTaxAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueobject.InTaxAmount));
                param_local.AddParameter("@Note", Retail.Util.ConvertUtil.Instance.ToString(valueobject.Note));

                // As in the other overload, the new command is stored on the object and replaces
                // any command set earlier.
                valueobject.CommandParameter = param_local;

                return param_local;
            }
            catch
            {
                throw;
            }
        }        
        
        /// <summary>
        /// 데이타레이어에서 사용하기 용이한 vo 변환 처리
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public PurchaseSaleTotal FillData(DataRow dr)
        {
            try
            {
                // A null row gives null instead of an object, so direct callers must handle a null
                // result.
                if (dr == null)
                    return null;

                // dr[...] throws ArgumentException if a column is absent, so every table mapped
                // here, from either read procedure, must carry the eleven columns read that way.
                // ShipAmount and the remaining fields are read through
                // ConvertUtil.DataRowFieldValue instead.
                PurchaseSaleTotal m = new PurchaseSaleTotal()
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    YYYYMM = ConvertUtil.Instance.ToString(dr["YYYYMM"]),
                    OutAmount = ConvertUtil.Instance.ToString(dr["OutAmount"]),
                    GiftCardOutAmount = ConvertUtil.Instance.ToString(dr["GiftCardOutAmount"]),
                    ShipAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "ShipAmount"),
                    CollectAmount = ConvertUtil.Instance.ToString(dr["CollectAmount"]),
                    InAmount = ConvertUtil.Instance.ToString(dr["InAmount"]),
                    PaymentAmount = ConvertUtil.Instance.ToString(dr["PaymentAmount"]),
                    OutTaxAmount = ConvertUtil.Instance.ToString(dr["OutTaxAmount"]),
                    InTaxAmount = ConvertUtil.Instance.ToString(dr["InTaxAmount"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),

                    Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date"),
                    UserGroup = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroup"),
                    Customer_NAME = ConvertUtil.Instance.DataRowFieldValue(dr, "Customer_NAME"),
                    IDNO = ConvertUtil.Instance.DataRowFieldValue(dr, "IDNO"),
                    AccountNo = ConvertUtil.Instance.DataRowFieldValue(dr, "AccountNo"),
                    Phone = ConvertUtil.Instance.DataRowFieldValue(dr, "Phone"),

                    Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address"),
                    UserGroupName = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroupName"),

                    LastMonth_UnPaid = ConvertUtil.Instance.DataRowFieldValue(dr, "LastMonth_UnPaid"),
                    NowMonth_UnPaid = ConvertUtil.Instance.DataRowFieldValue(dr, "NowMonth_UnPaid"),
                    LastMonth_InAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "LastMonth_InAmount"),
                    LastMonth_PaymentAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "LastMonth_PaymentAmount"),
                    Balance = ConvertUtil.Instance.DataRowFieldValue(dr, "Balance"),

                    Type = ConvertUtil.Instance.DataRowFieldValue(dr, "Type"),
                };

                // An empty CheckRow value marks the object Inserted, and anything else marks it
                // Unchanged. For example, CheckRow "" makes the object Inserted, so GetSaveParam
                // emits a trigger command for it even if nothing was edited. CheckRow "Y" makes it
                // Unchanged, so it is skipped until it is set Modified.
                m.RowState = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckRow") == "" ? E_RowState.Inserted : E_RowState.Unchanged;
                
                return m;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이타테이블을 List 데이타로 처리
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<PurchaseSaleTotal> FillData(DataTable dt)
        {
            try
            {
                List<PurchaseSaleTotal> PurchaseSaleTotal_list = new List<PurchaseSaleTotal>();
                // Creates one object per row in table order; an empty table gives an empty list,
                // not null.
                foreach (DataRow dr in dt.Rows)
                {
                    PurchaseSaleTotal_list.Add(FillData(dr));
                }
                return PurchaseSaleTotal_list;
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
                string commandtext = commandparameter.CommandText;

                // Dispatches on the command text the command was created with. Both read
                // procedures map only the first table of the command's DataSet through
                // FillData(DataTable).
                if (commandtext == "sp_PB_PurchaseSaleTotal_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                else if (commandtext == "sp_PB_UnCollectedList_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }

                // Reached for any other procedure name, including the trigger procedure.
                throw new UTongException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }


        public List<CommandParameter> GetSaveParam(List<PurchaseSaleTotal> valueObjectList)
        {
            try
            {
                List<CommandParameter> rtn = new List<CommandParameter>();
                foreach (PurchaseSaleTotal valueobject in valueObjectList)
                {
                    // Only Inserted and Modified objects produce a command and every other state
                    // is skipped, so a list with no changes yields an empty list.
                    E_RowState state = valueobject.RowState;

                    if (state == E_RowState.Inserted || state == E_RowState.Modified)
                    {
                        // Each call also stores the new command on its object, overwriting any
                        // earlier one.
                        rtn.Add(sp_PurchaseSaleTotal_Trigger(valueobject));
                    }
                }

                return rtn;
            }
            catch
            {
                throw;
            }
        }
        
        public void SetSaveParam(List<PurchaseSaleTotal> valueObjectList)
        {
            try
            {
                // Marks every object Unchanged whatever its prior state. Run it only after the
                // commands from GetSaveParam have executed, because a GetSaveParam call after this
                // would return nothing.
                valueObjectList.ForEach(p => { p.RowState = E_RowState.Unchanged; });
            }
            catch
            {
                throw;
            }
        }


        public object GetData(string Store_CODE, string Customer_CODE, string YYYYMM)
        {
            try
            {
                // Runs the read for one store, customer and month through the base class GetProc,
                // which takes the list by ref. It maps the first returned table into a
                // List<PurchaseSaleTotal>, returned typed as object.
                List<CommandParameter> parameterlist = new List<CommandParameter>();
                parameterlist.Add(sp_PurchaseSaleTotal_Get(Store_CODE, Customer_CODE, YYYYMM));

                DataSet dataset = GetProc(ref parameterlist);

                return FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        } //end method    
    }

}
