/*
 * Reads rows of card company name, amount and count for one store and POS between a start and end
 * date. sp_POSACDetail_Get builds the parameters, the caller executes them elsewhere, and
 * FillData(CommandParameter) maps the first result table into POSACDetail objects whose fields are
 * all strings.
 */
namespace Retail.DataLayer
{
	using System.Collections.Generic;
	using System.Data;

	using Retail.DataAccess;
	using Retail.Object;
	using Retail.Util;


	public class DLPOSACDetail:CDataLayerBase
	{
		//Parameter Query
		public CommandParameter sp_POSACDetail_Get(string storecode, string poscode, string startdate, string enddate)
		{
			try
			{
				var p = new CommandParameter("sp_PB_POSACDetail_Get");

				p.AddParameter("@Store_CODE", storecode);
				p.AddParameter("@POS_CODE", poscode);
				p.AddParameter("@StartDate", startdate);
				p.AddParameter("@EndDate", enddate);

				return p;
			}
			catch
			{
				throw ;
			}

		}
		public POSACDetail FillData(DataRow dr)
		{
			try
			{
				// A null row yields null instead of an exception.
				if (dr == null) { return null; }
				var obj = new POSACDetail()
				{
					CardCompanyName		= ConvertUtil.Instance.ToString(dr["CardCompanyName"]),
					Amount				= ConvertUtil.Instance.ToString(dr["Amount"]),
					Count				= ConvertUtil.Instance.ToString(dr["Count"])
				};

				obj.RowState = E_RowState.Unchanged;
				return obj;
			}
			catch
			{
				throw;
			}
		}
		public List<POSACDetail> FillData(DataTable dt)
		{
			try
			{
				var ret = new List<POSACDetail>();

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
		public List<POSACDetail> FillData(CommandParameter commandparameter)
		{
			try
			{
				// Parameters from any other procedure are rejected with JalvaNiaException; only
				// the first result table is read.
				if (commandparameter.CommandText == "sp_PB_POSACDetail_Get")
				{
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
