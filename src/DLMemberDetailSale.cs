/*
 * Reads payment and sales totals for one store, date range and customer, and returns them as
 * MemberDetailSale objects. param_Select builds the command, GetData wraps it in a one-element
 * list, runs it through VarDataLayer.AccessBackoffice.GetProc, and maps the first result table row
 * by row. Every amount is kept as a string.
 */
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLMemberDetailSale : CDataLayerBase
    {
        public CommandParameter param_Select(string Store_CODE, string StartDate, string EndDate, string CustomerCode)
        {
            try
            {
                CommandParameter _cmdParam = new CommandParameter("spView_PB_PeriodCategoryTotals");
                _cmdParam.AddParameter("@Store_CODE", Store_CODE);
                _cmdParam.AddParameter("@StartDate", StartDate);
                _cmdParam.AddParameter("@EndDate", EndDate);
                _cmdParam.AddParameter("@Customer_CODE", CustomerCode);
                _cmdParam.AddParameter("@Language", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return _cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the List&lt;MemberDetailSale&gt; typed as object, so callers must cast it. Only
        /// ds.Tables[0] is read.
        /// </summary>
        public object GetData(string Store_CODE, string StartDate, string EndDate, string CustomerCode)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(this.param_Select(Store_CODE, StartDate, EndDate, CustomerCode));
                DataSet ds = VarDataLayer.AccessBackoffice.GetProc(ref paramList);
                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every listed column must be present in the row, because each one is read through the row
        /// indexer; every value is converted to a string.
        /// </summary>
        public MemberDetailSale FillData(DataRow dr)
        {
            try
            {
                MemberDetailSale valueobject = new MemberDetailSale
                {
                    SalePrice = ConvertUtil.Instance.ToString(dr["SalePrice"]),
                    ShipAmount = ConvertUtil.Instance.ToString(dr["ShipAmount"]),
                    CreditAmount = ConvertUtil.Instance.ToString(dr["CreditAmount"]),
                    VoucherAmount = ConvertUtil.Instance.ToString(dr["VoucherAmount"]),
                    DEPOSIT = ConvertUtil.Instance.ToString(dr["DEPOSIT"]),
                    PaymentCash = ConvertUtil.Instance.ToString(dr["PaymentCash"]),
                    PaymentCheck = ConvertUtil.Instance.ToString(dr["PaymentCheck"]),
                    PaymentCard = ConvertUtil.Instance.ToString(dr["PaymentCard"]),
                    PaymentDebit = ConvertUtil.Instance.ToString(dr["PaymentDebit"]),
                    PaymentStoreCredit = ConvertUtil.Instance.ToString(dr["PaymentStoreCredit"]),
                    PaymentPoint = ConvertUtil.Instance.ToString(dr["PaymentPoint"]),
                    PaymentGift = ConvertUtil.Instance.ToString(dr["PaymentGift"]),
                    PaymentEBT = ConvertUtil.Instance.ToString(dr["PaymentEBT"]),
                    PaymentBank = ConvertUtil.Instance.ToString(dr["PaymentBank"]),
                    PaymentHouseAcct = ConvertUtil.Instance.ToString(dr["PaymentHouseAcct"]),
                    PaymentExtra = ConvertUtil.Instance.ToString(dr["PaymentExtra"]),
                    PaymentOfflineCredit = ConvertUtil.Instance.ToString(dr["PaymentOfflineCredit"]),
                    PaymentETC = ConvertUtil.Instance.ToString(dr["PaymentETC"]),
                    PaymentCardTotal = ConvertUtil.Instance.ToString(dr["PaymentCardTotal"]),
                    StoreCreditPayment = ConvertUtil.Instance.ToString(dr["StoreCreditPayment"]),
                };

                // Original marks a row as it was loaded from the database.
                valueobject.RowState = E_RowState.Original;


                return valueobject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one object for each row, in row order; an empty table gives an empty list.
        /// </summary>
        public List<MemberDetailSale> FillData(DataTable dt)
        {
            try
            {
                List<MemberDetailSale> valuelist = new List<MemberDetailSale>();
                foreach (DataRow dr in dt.Rows)
                {
                    MemberDetailSale valueobject = this.FillData(dr);
                    valuelist.Add(valueobject);
                }
                return valuelist;
            }
            catch
            {
                throw;
            }
        }
    }
}
