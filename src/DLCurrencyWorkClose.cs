/*
 * Builds insert parameters for currency closing rows tied to a WorkChange key (Store_CODE,
 * POS_CODE, HDATE, INO), turns result rows into CurrencyWorkClose objects, and attaches those
 * objects to their WorkChange. MakeWorkChange and MakeWorkChangeDummy create new rows marked
 * Insert that take their key from a WorkChange, while FillData yields rows marked Unchanged. Merge
 * then fills each WorkChange's CurrencyWorkCloseList by matching all four key fields. Amounts are
 * held as strings on the object and become decimals only in the insert parameters.
 */
namespace Retail.DataLayer
{
	using System.Collections.Generic;
	using System.Data;
	
	using Retail.DataAccess;
	using Retail.Object;
	using Retail.Util;

	
	public class DLCurrencyWorkClose:CDataLayerBase
	{

		/// <summary>
		/// Key strings pass through as strings, INO is sent as an int, and the four amounts and the
		/// rate are sent as decimals. The parameter is kept on the object so it can be found again
		/// after execution.
		/// </summary>
		public CommandParameter sp_CurrencyWorkClose_Insert(CurrencyWorkClose valueObject) 
		{ 
			try
			{
				CommandParameter p = new CommandParameter ("sp_PB_CurrencyWorkClose_Insert");
				p.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
				p.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
				p.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
				p.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueObject.INO));
				p.AddParameter("@CurrencyBAS", ConvertUtil.Instance.ToString(valueObject.CurrencyBAS));
				p.AddParameter("@CurrencyAmount", ConvertUtil.Instance.ToDecimal(valueObject.CurrencyAmount));
				p.AddParameter("@InputCurrencyAmount", ConvertUtil.Instance.ToDecimal(valueObject.InputCurrencyAmount));
				p.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueObject.ApplyCurrencyRate));
				p.AddParameter("@BasicAmount", ConvertUtil.Instance.ToDecimal(valueObject.BasicAmount));
				p.AddParameter("@InputBasicAmount", ConvertUtil.Instance.ToDecimal(valueObject.InputBasicAmount));
				

				valueObject.CommandParameter = p;

				return p;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Unlike MakeWorkChange, this takes the key and both Input amounts from the row itself and
		/// marks the result Unchanged, so it stands for a row that is already stored.
		/// </summary>
		public CurrencyWorkClose FillData(DataRow dr)
		{
			try
			{
				var obj = new CurrencyWorkClose()
				{
					Store_CODE				 = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
					POS_CODE				 = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
					HDATE					 = ConvertUtil.Instance.ToString(dr["HDATE"]),
					INO						 = ConvertUtil.Instance.ToString(dr["INO"]),
					CurrencyBAS				 = ConvertUtil.Instance.ToString(dr["CurrencyBAS"]),
					CurrencyAmount			 = ConvertUtil.Instance.ToString(dr["CurrencyAmount"]),
					InputCurrencyAmount		 = ConvertUtil.Instance.ToString(dr["InputCurrencyAmount"]),
					ApplyCurrencyRate		 = ConvertUtil.Instance.ToString(dr["ApplyCurrencyRate"]),
					BasicAmount				 = ConvertUtil.Instance.ToString(dr["BasicAmount"]),
					InputBasicAmount		 = ConvertUtil.Instance.ToString(dr["InputBasicAmount"]),
					CurrencyBASName          = ConvertUtil.Instance.DataRowFieldValue(dr, "CurrencyBASName")
				};

				obj.RowState = E_RowState.Unchanged;

				return obj;
			}
			catch 
			{
				throw;
			}
		}

		/// <summary>
		/// Produces one object per row; an empty table gives an empty list.
		/// </summary>
		public List<CurrencyWorkClose> FillData(DataTable dt)
		{
			try
			{
				var ret = new List<CurrencyWorkClose>();

				foreach (DataRow dr in dt.Rows)
				{
					ret.Add(FillData(dr));
				}
				return ret;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Creates one new closing row per table row, but takes the key from the WorkChange rather
		/// than the table, so every row is re-keyed to this WorkChange. InputCurrencyAmount and
		/// InputBasicAmount are not copied and keep the object's defaults.
		/// </summary>
		public List<CurrencyWorkClose> MakeWorkChange(WorkChange workchange, DataTable dt)
		{
			try
			{
				List<CurrencyWorkClose> ret = new List<CurrencyWorkClose>();

				foreach(DataRow dr in dt.Rows)
				{
					CurrencyWorkClose under = new CurrencyWorkClose();
					under.Store_CODE				= workchange.Store_CODE;
					under.POS_CODE					= workchange.POS_CODE;
					under.HDATE						= workchange.HDATE;
					under.INO						= workchange.INO;
					under.CurrencyBAS				= ConvertUtil.Instance.ToString(dr["CurrencyBAS"]);
					under.CurrencyAmount			= ConvertUtil.Instance.ToString(dr["CurrencyAmount"]);
					under.ApplyCurrencyRate			= ConvertUtil.Instance.ToString(dr["ApplyCurrencyRate"]);
					under.BasicAmount				= ConvertUtil.Instance.ToString(dr["BasicAmount"]);
					under.CurrencyBASName			= ConvertUtil.Instance.DataRowFieldValue(dr, "CurrencyBASName");
					// Marked Insert, in contrast to FillData's Unchanged, so these rows count as
					// not yet stored.
					under.RowState					= E_RowState.Insert;

					ret.Add(under);

				}
				return ret;
				
			}
			catch
			{
				throw;
			}
		}

        //수금입력후 데이터가 없어도 마감데이터를 쌓아주기위해 샘플로 null 데이터를 마련해준다.
        //나머지는 가능한한 쓰지말자.
        public CurrencyWorkClose MakeWorkChangeDummy(WorkChange workchange)
        {
            try
            {
                // Only the four key fields are set; currency and amount fields keep the object's
                // defaults.
                CurrencyWorkClose under = new CurrencyWorkClose()
                {
                    Store_CODE = workchange.Store_CODE,
                    POS_CODE = workchange.POS_CODE,
                    HDATE = workchange.HDATE,
                    INO = workchange.INO
                };
                // Marked Insert, the same as the rows from MakeWorkChange.
                under.RowState = E_RowState.Insert;
                
                return under;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gives each WorkChange its own new list holding every closing row whose Store_CODE,
        /// POS_CODE, HDATE and INO equal its own. A WorkChange with no match gets an empty list,
        /// and a closing row lands in several lists when several WorkChanges share its key.
        /// </summary>
        public void Merge(List<WorkChange> workchangelist, List<CurrencyWorkClose> currencyworkcloselist)
		{
			try
			{
				workchangelist.ForEach(item=>
					{
						item.CurrencyWorkCloseList = currencyworkcloselist.FindAll(
							p => p.Store_CODE == item.Store_CODE
							&& p.POS_CODE == item.POS_CODE
							&& p.HDATE == item.HDATE
							&& p.INO == item.INO);
						if(item.CurrencyWorkCloseList == null) { item.CurrencyWorkCloseList = new List<CurrencyWorkClose>(); }
					});
			}
			catch
			{
				throw;
			}
		}
	}
}
