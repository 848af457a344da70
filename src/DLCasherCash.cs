/*
 * Maps cashier cash rows between CasherCash objects and stored procedures. One method builds the
 * parameters that fetch rows for a store, POS, HDATE and INO key, another builds insert parameters
 * from a CasherCash, and the FillData overloads turn result rows back into objects. Reading takes
 * two steps: the caller executes the CommandParameter from sp_CasherCash_Get elsewhere, then hands
 * it to FillData, which reads the first table of its DataSet. Values are held as strings on the
 * object and become int or decimal only when sent to the database.
 */
namespace Retail.DataLayer
{
	using System.Collections.Generic;
	using System.Data;

	using Retail.DataAccess;
	using Retail.Object;
	using Retail.Util;

	public class DLCasherCash:CDataLayerBase
	{
		//Parameter Query
		public CommandParameter sp_CasherCash_Get(string StoreCode, string PosCode, string Hdate, string Ino)
		{
			try
			{
				
				// The procedure name set here is the one FillData(CommandParameter) compares
				// against, so the two strings must change together.
				var p = new CommandParameter("sp_PB_CasherCash_Get");
				p.AddParameter("@Store_CODE", StoreCode);
				p.AddParameter("@POS_CODE", PosCode);
				p.AddParameter("@HDATE", Hdate);
				p.AddParameter("@INO", Ino);
				// The language field is read from the logged-in employee singleton, so a login
				// must already be in place when this runs.
				p.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
				return p;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Converts the object's string fields to the types the procedure takes, so an INO of "3"
		/// is sent as the int 3 and the amounts and rates go as decimals. The finished parameter is
		/// also stored on the object so later code can find the command that saved it.
		/// </summary>
		public CommandParameter sp_CasherCash_Insert(CasherCash valueObject) 
		{ 
			try
			{
				CommandParameter p = new CommandParameter ("sp_PB_CasherCash_Insert");
				p.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
				p.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
				p.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
				p.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueObject.INO));
				p.AddParameter("@CurrencyCode", ConvertUtil.Instance.ToString(valueObject.CurrencyCode));
				p.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueObject.SNO));
				p.AddParameter("@CurrencyNational", ConvertUtil.Instance.ToString(valueObject.CurrencyNational));
				p.AddParameter("@InputQuantity", ConvertUtil.Instance.ToInt32(valueObject.InputQuantity));
				p.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(valueObject.ApplyCurrencyRate));
				p.AddParameter("@CurrencyRateMethod", ConvertUtil.Instance.ToDecimal(valueObject.CurrencyRateMethod));
				p.AddParameter("@SetAmount", ConvertUtil.Instance.ToDecimal(valueObject.SetAmount));
				p.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueObject.Amount));


				valueObject.CommandParameter = p;

				return p;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Builds one CasherCash from a result row. Every field except SNO comes back as a string,
		/// CurrencyRateMethod and CurrencyCodeName are read through DataRowFieldValue instead of
		/// the row indexer, and the result is marked Unchanged so it counts as already stored.
		/// </summary>
		public CasherCash FillData(DataRow dr)
		{
			try
			{
				var obj = new CasherCash()
				{
					Store_CODE				    = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
					POS_CODE				    = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
					HDATE					    = ConvertUtil.Instance.ToString(dr["HDATE"]),
					INO						    = ConvertUtil.Instance.ToString(dr["INO"]),
					CurrencyCode			    = ConvertUtil.Instance.ToString(dr["CurrencyCode"]),
					SNO						    = ConvertUtil.Instance.ToInt32(dr["SNO"]),
					CurrencyNational		    = ConvertUtil.Instance.ToString(dr["CurrencyNational"]),
					InputQuantity			    = ConvertUtil.Instance.ToString(dr["InputQuantity"]),
					ApplyCurrencyRate		    = ConvertUtil.Instance.ToString(dr["ApplyCurrencyRate"]),
					CurrencyRateMethod		    = ConvertUtil.Instance.DataRowFieldValue(dr, "CurrencyRateMethod"),
					SetAmount				    = ConvertUtil.Instance.ToString(dr["SetAmount"]),
					Amount					    = ConvertUtil.Instance.ToString(dr["Amount"]),
					CurrencyCodeName            = ConvertUtil.Instance.DataRowFieldValue(dr,"CurrencyCodeName")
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
		/// Produces one object per row in table order; an empty table gives an empty list.
		/// </summary>
		public List<CasherCash> FillData(DataTable dt)
		{
			try
			{
				var ret = new List<CasherCash>();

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
		public List<CasherCash> FillData(CommandParameter commandparameter)
		{
			try
			{
				// Only results of the get procedure are accepted; any other CommandText throws
				// JalvaNiaException.
				if (commandparameter.CommandText == "sp_PB_CasherCash_Get")
				{
					// Only the first table of the executed command's DataSet is read.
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
	}
}
