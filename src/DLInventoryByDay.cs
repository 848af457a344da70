/*
 * Builds the stored-procedure request for daily inventory and turns its first result table into a
 * list of InventoryByDay objects. GetData wraps one CommandParameter from sp_InventoryByDay_Get in
 * a list, runs it through GetProc and hands Tables[0] to FillData. Param_Select gives the same
 * request with default filters. The date is converted by BizUtil.MakeBillDate, and the language
 * comes from the logged-in employee.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    /// <summary>
    /// 일자별 재고 DL
    /// </summary>
    public class DLInventoryByDay : CDataLayerBase
    {
        /// <summary>
        /// 리스트 읽기 파라매터
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
				// Defaults: "%" for all six text filters and today's date, so a caller can get a
				// complete request without choosing any values.
				return this.sp_InventoryByDay_Get("%", "%", DateTime.Today , "%", "%", "%","%");
            }
            catch
            {
                throw;
            }
        }

		public CommandParameter sp_InventoryByDay_Get(string storeCode, string warehouseCode, DateTime date, string largeCategory, string middleCategory, string smallCategory,string itemCode)
		{
			try
			{
				CommandParameter cp = new CommandParameter("sp_PB_InventoryByDay_Get");
				cp.AddParameter("@Store_CODE", storeCode);
                cp.AddParameter("@Warehouse_CODE", warehouseCode);
                // The DateTime is not sent directly; MakeBillDate converts it first, so the
                // procedure gets whatever form that helper produces.
                cp.AddParameter("@Date", BizUtil.Instance.MakeBillDate(date));
                cp.AddParameter("@Item_CODE", itemCode);
                cp.AddParameter("@LargeCategory", largeCategory);
				cp.AddParameter("@MiddleCategory", middleCategory);
				cp.AddParameter("@SmallCategory", smallCategory);
				cp.AddParameter("@Language", LoginEmployee.Instance.UseLanguageField);

				return cp;
			}
			catch
			{
				throw;
			}
		}

		public object GetData(string storeCode, string warehouseCode, DateTime date, string largeCategory, string middleCategory, string smallCategory, string itemCode)
		{
			try
			{
				List<CommandParameter> list = new List<CommandParameter>();

				list.Add(this.sp_InventoryByDay_Get(storeCode, warehouseCode, date, largeCategory, middleCategory, smallCategory, itemCode));

                // GetProc takes the list by reference and runs each CommandParameter in it; here
                // the list holds exactly one.
                DataSet ds = GetProc(ref list);

				// Only the first result table is read. A DataSet with no tables makes Tables[0]
				// throw.
				return this.FillData(ds.Tables[0]);
			}
			catch
			{
				throw;
			}
		}

		public List<InventoryByDay> FillData(DataTable dt)
		{
			try
			{
				List<InventoryByDay> list = new List<InventoryByDay>();

				foreach (DataRow row in dt.Rows)
				{
					// Every column, quantities and amounts included, is kept as a string through
					// ConvertUtil.ToString, so no numeric parsing happens here.
					InventoryByDay valueobject = new InventoryByDay
					{
						Item_CODE = ConvertUtil.Instance.ToString(row["Item_CODE"]),
                        ItemName = ConvertUtil.Instance.ToString(row["ItemName"]),
						Standard = ConvertUtil.Instance.ToString(row["Standard"]),
						Barcode = ConvertUtil.Instance.ToString(row["Barcode"]),
						UnitName = ConvertUtil.Instance.ToString(row["UnitName"]),
						DESC1 = ConvertUtil.Instance.ToString(row["DESC1"]),
						DESC2 = ConvertUtil.Instance.ToString(row["DESC2"]),
						DESC3 = ConvertUtil.Instance.ToString(row["DESC3"]),
						InventoryQty = ConvertUtil.Instance.ToString(row["InventoryQty"]),
						ItemType = ConvertUtil.Instance.ToString(row["ItemType"]),
						Price = ConvertUtil.Instance.ToString(row["Price"]),
						Sum = ConvertUtil.Instance.ToString(row["Sum"]),
					};

					// Each object gets E_RowState.Original only after all its fields are set.
					valueobject.RowState = E_RowState.Original;

					list.Add(valueobject);
				}

				return list;
			}
			catch
			{
				throw;
			}
		}
	}
}
