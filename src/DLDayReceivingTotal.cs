/*
 * Reads day receiving totals by building parameters for one stored procedure from store, date
 * range, customer, category and item filters. GetData runs that call through the GetProc inherited
 * from CDataLayerBase and maps the first result table into DayReceivingTotal objects. The
 * parameterless IDataLayer members return null or an empty CommandParameter, and no insert, update
 * or delete parameters are built here.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Retail.Util;
using Retail.Object;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLDayReceivingTotal : CDataLayerBase, IDataLayer
    {
        public DLDayReceivingTotal()
        {
        }

        /// <summary>
        /// Parameterless overload required by IDataLayer; it returns null.
        /// </summary>
        public CommandParameter Param_Select()
        {
            return null;
        }

        public CommandParameter Param_Select(string Store_CODE, string Start_Date, string End_Date, string Customer_CODE,
                                             string LargeCategory, string Item_CODE)
        {
            // The filters are passed through as given, with no null checks. This method has no
            // try/catch, unlike most others.
            CommandParameter cp = new CommandParameter("sp_PB_DayReceivingTotal");

            cp.AddParameter("@Store_CODE", Store_CODE);
            cp.AddParameter("@Start_Date", Start_Date);
            cp.AddParameter("@End_Date", End_Date);
            cp.AddParameter("@Customer_CODE", Customer_CODE);
            cp.AddParameter("@LargeCategory", LargeCategory);
            cp.AddParameter("@Item_CODE", Item_CODE);

            return cp;
        }

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                return new CommandParameter();
            }
            catch
            {
                throw;
            }
        }


        public CommandParameter Param_Insert(CommandParameter purchaseOrderParam, object obj)
        {
            try
            {
                return null;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(object obj)
        {
            return null;
        }

        public CommandParameter Param_Delete(object obj)
        {
            return null;
        }

        public object GetData()
        {
            return null;
        }

        public object GetData(string Store_CODE, string Start_Date, string End_Date, string Customer_CODE,
                              string LargeCategory, string Item_CODE)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();

                paramList.Add(Param_Select(Store_CODE, Start_Date, End_Date, Customer_CODE, LargeCategory, Item_CODE));

                // Uses the base class GetProc, which relies on whatever access setup
                // CDataLayerBase has. DLDailySalesDetail uses the shared back-office accessor
                // instead.
                DataSet ds = GetProc(ref paramList);

                // Only the first result table is mapped. The list comes back typed as object.
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            List<CommandParameter> paramList = new List<CommandParameter>();

            ExecProc(ref paramList);

            return null;
        }

        public object FillData(object obj)
        {
            try
            {
                // A non-DataTable argument throws InvalidCastException. An empty table yields an
                // empty list.
                DataTable dt = (DataTable)obj;
                List<DayReceivingTotal> valueList = new List<DayReceivingTotal>();

                foreach (DataRow dr in dt.Rows)
                {
                    DayReceivingTotal valueObject = new DayReceivingTotal();

                    // HDATE keeps the raw text, while FORMAT_HDATE below holds the parsed date.
                    valueObject.HDATE= ConvertUtil.Instance.ToString(dr["HDATE"]);
                    valueObject.HNO= ConvertUtil.Instance.ToString(dr["HNO"]);
                    valueObject.Store_CODE= ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                    valueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                    valueObject.CustomerName = ConvertUtil.Instance.ToString(dr["CustomerName"]);
                    valueObject.Address = ConvertUtil.Instance.ToString(dr["Address"]);
                    valueObject.Phone = ConvertUtil.Instance.ToString(dr["Phone"]);
                    valueObject.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                    valueObject.ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]);
                    valueObject.UnitName = ConvertUtil.Instance.ToString(dr["UnitName"]);
                    valueObject.Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]);
                    valueObject.Standard = ConvertUtil.Instance.ToString(dr["Standard"]);
                    valueObject.InQty = ConvertUtil.Instance.ToString(dr["InQty"]);
                    valueObject.Price = ConvertUtil.Instance.ToString(dr["Price"]);
                    valueObject.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
                    valueObject.Tax = ConvertUtil.Instance.ToString(dr["Tax"]);
                    valueObject.Total = ConvertUtil.Instance.ToString(dr["Total"]);
                    // DateTime.Parse uses the current culture. Empty or unparseable text throws
                    // FormatException, which aborts the whole list, not just this row.
                    valueObject.FORMAT_HDATE = DateTime.Parse(ConvertUtil.Instance.ToString(dr["FORMAT_HDATE"]));

                    // Marks each row object as freshly loaded before it is added.
                    valueObject.RowState = E_RowState.Original;
                    valueList.Add(valueObject);
                }

                return valueList;
            }
            catch
            {
                throw;
            }
        }
    }
}
