/*
 * Builds stored-procedure commands that insert, update or delete the tax lines of a receipt, and
 * turns result rows back into POSTAX objects. Each object's RowState decides which command
 * GetSaveParam builds for it. The receipt key (store, POS, date, bill type, receipt number) comes
 * from the POSTAX object itself or, when one is given, from a header command, so tax lines saved
 * with their header share its key parameters. SetSaveParam then marks every object Original, the
 * state FillData also gives, so a later GetSaveParam builds nothing for them until they change
 * again.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
	public class DLPOSTAX : CDataLayerBase
	{
		#region Procedure Function

		public CommandParameter sp_POSTAX_Insert(CommandParameter headerparam, POSTAX postax)
		{
			// The catch rethrows the exception unchanged, so any failure reaches the caller as it
			// is.
			try
			{
				CommandParameter parameter = new CommandParameter("sp_PB_POSTAX_Insert");
				if (headerparam == null)
				{
					parameter.AddParameter("@Store_CODE", postax.Store_CODE);
					parameter.AddParameter("@POS_CODE", postax.POS_CODE);
					parameter.AddParameter("@HDATE", postax.HDATE);
					parameter.AddParameter("@BillType", postax.BillType);
					parameter.AddParameter("@HNO", postax.HNO);
				}
				else
				{
					parameter.AddParameter(headerparam.GetSqlParam("@Store_CODE"));
					parameter.AddParameter(headerparam.GetSqlParam("@POS_CODE"));
					parameter.AddParameter(headerparam.GetSqlParam("@HDATE"));
					parameter.AddParameter(headerparam.GetSqlParam("@BillType"));
					parameter.AddParameter(headerparam.GetSqlParam("@HNO"));
				}
				// INO is held as text on POSTAX (FillData reads it with ToString) and is sent here
				// as an integer, so "3" goes out as 3.
				parameter.AddParameter("@INO", ConvertUtil.Instance.ToInt32(postax.INO));
				parameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(postax.SNO));
				parameter.AddParameter("@Tax_Code", ConvertUtil.Instance.ToString(postax.Tax_Code));
				// The amounts and Rate are kept as strings on POSTAX and are converted to decimals
				// only when the command is built.
				parameter.AddParameter("@TaxTargetAmount", ConvertUtil.Instance.ToDecimal(postax.TaxTargetAmount));
				parameter.AddParameter("@FullTax", ConvertUtil.Instance.ToDecimal(postax.FullTax));
				parameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(postax.Tax));
				parameter.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(postax.Rate));
				parameter.AddParameter("@MRATaxType", ConvertUtil.Instance.ToString(postax.MRATaxType));
				return parameter;
			}
			catch { throw; }
		}
		/// <summary>
		/// Takes the same parameters as the insert, in the same order. Only the procedure name
		/// differs.
		/// </summary>
		public CommandParameter sp_POSTAX_Update(CommandParameter headerparam, POSTAX postax)
		{
			try
			{
				CommandParameter parameter = new CommandParameter("sp_PB_POSTAX_Update");
				if (headerparam == null)
				{
					parameter.AddParameter("@Store_CODE", postax.Store_CODE);
					parameter.AddParameter("@POS_CODE", postax.POS_CODE);
					parameter.AddParameter("@HDATE", postax.HDATE);
					parameter.AddParameter("@BillType", postax.BillType);
					parameter.AddParameter("@HNO", postax.HNO);
				}
				else
				{
					parameter.AddParameter(headerparam.GetSqlParam("@Store_CODE"));
					parameter.AddParameter(headerparam.GetSqlParam("@POS_CODE"));
					parameter.AddParameter(headerparam.GetSqlParam("@HDATE"));
					parameter.AddParameter(headerparam.GetSqlParam("@BillType"));
					parameter.AddParameter(headerparam.GetSqlParam("@HNO"));
				}
				parameter.AddParameter("@INO", ConvertUtil.Instance.ToInt32(postax.INO));
				parameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(postax.SNO));
				parameter.AddParameter("@Tax_Code", ConvertUtil.Instance.ToString(postax.Tax_Code));
				parameter.AddParameter("@TaxTargetAmount", ConvertUtil.Instance.ToDecimal(postax.TaxTargetAmount));
				parameter.AddParameter("@FullTax", ConvertUtil.Instance.ToDecimal(postax.FullTax));
				parameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(postax.Tax));
				parameter.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(postax.Rate));
				parameter.AddParameter("@MRATaxType", ConvertUtil.Instance.ToString(postax.MRATaxType));
				return parameter;
			}
			catch { throw; }
		}
		/// <summary>
		/// The receipt key and the line's INO and SNO are passed, so only this tax line is removed.
		/// </summary>
		public CommandParameter sp_POSTAX_Delete(CommandParameter headerparam, POSTAX postax)
		{
			try
			{
				CommandParameter parameter = new CommandParameter("sp_PB_POSTAX_Delete");
				if (headerparam == null)
				{
					parameter.AddParameter("@Store_CODE", postax.Store_CODE);
					parameter.AddParameter("@POS_CODE", postax.POS_CODE);
					parameter.AddParameter("@HDATE", postax.HDATE);
					parameter.AddParameter("@BillType", postax.BillType);
					parameter.AddParameter("@HNO", postax.HNO);
				}
				else
				{
					parameter.AddParameter(headerparam.GetSqlParam("@Store_CODE"));
					parameter.AddParameter(headerparam.GetSqlParam("@POS_CODE"));
					parameter.AddParameter(headerparam.GetSqlParam("@HDATE"));
					parameter.AddParameter(headerparam.GetSqlParam("@BillType"));
					parameter.AddParameter(headerparam.GetSqlParam("@HNO"));
				}
				parameter.AddParameter("@INO", ConvertUtil.Instance.ToInt32(postax.INO));
				parameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(postax.SNO));
				return parameter;
			}
			catch { throw; }
		}
		#endregion

		#region Getdata

		public POSTAX FillData(DataRow dr)
		{
			try
			{
				if (dr == null)
					return null;
				// INO is read as text but SNO as an integer. Rate is read as an integer and then
				// left-padded with zeros to three characters: 5 becomes "005" and 12 becomes
				// "012". PadLeft never truncates, so 1234 stays "1234".
				POSTAX postax = new POSTAX
				{
					Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
					POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
					HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
					BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
					HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
					INO = ConvertUtil.Instance.ToString(dr["INO"]),
					SNO = ConvertUtil.Instance.ToInt32(dr["SNO"]),
					Tax_Code = ConvertUtil.Instance.ToString(dr["Tax_Code"]),
					TaxTargetAmount = ConvertUtil.Instance.ToString(dr["TaxTargetAmount"]),
					FullTax = ConvertUtil.Instance.ToString(dr["FullTax"]),
					Tax = ConvertUtil.Instance.ToString(dr["Tax"]),
					Rate = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(dr["Rate"])).PadLeft(3, '0'),
					MRATaxType = ConvertUtil.Instance.ToString(dr["MRATaxType"])
				};
				// A freshly loaded line counts as unchanged, so GetSaveParam builds no command for
				// it until its state is changed.
				postax.RowState = E_RowState.Original;
				return postax;
			}
			catch { throw; }
		}

		/// <summary>
		/// Returns one POSTAX per row, in row order. An empty table gives an empty list.
		/// </summary>
		public List<POSTAX> FillData(DataTable dt)
		{
			try
			{
				List<POSTAX> list = new List<POSTAX>();
				foreach (DataRow dr in dt.Rows)
					list.Add(FillData(dr));
				return list;
			}
			catch { throw; }
		}

		#endregion

		#region Get Save Param

		/// <summary>
		/// Every command gets the same headerparam. Original and any other unlisted state add
		/// nothing, so the result can be shorter than postaxlist, and an empty list comes back
		/// empty.
		/// </summary>
		public List<CommandParameter> GetSaveParam(CommandParameter headerparam, List<POSTAX> postaxlist)
		{
			try
			{
				List<CommandParameter> parameterlist = new List<CommandParameter>();
				foreach (POSTAX postax in postaxlist)
				{
					switch (postax.RowState)
					{
						case E_RowState.Inserted:
							parameterlist.Add(sp_POSTAX_Insert(headerparam, postax));
							break;
						case E_RowState.Modified:
							parameterlist.Add(sp_POSTAX_Update(headerparam, postax));
							break;
						case E_RowState.Deleted:
							parameterlist.Add(sp_POSTAX_Delete(headerparam, postax));
							break;
						default:
							break;
					}
				}
				return parameterlist;
			}
			catch { throw; }
		}
		/// <summary>
		/// Deleted items are reset too and stay in the list, so removing them from the list is left
		/// to the caller.
		/// </summary>
		public void SetSaveParam(List<POSTAX> postaxlist)
		{
			try
			{
				postaxlist.ForEach(p => p.RowState = E_RowState.Original);
			}
			catch { throw; }
		}
		#endregion
	}
}
