/*
 * Builds stored-procedure command descriptions for tax records and their tax-sheet children, then
 * loads and saves them through the base class's GetProc and ExecProc. GetData sends two select
 * commands in one batch. It maps the first result table to Tax objects and the second to TaxSheet
 * objects, then attaches sheets to taxes by matching Tax_Code. SaveData picks commands from the
 * RowState of the tax and of each sheet, runs them in one ExecProc call, reads the generated code
 * back from the first command, and marks the rows unchanged. Each insert, update or delete builder
 * also stores its command on the Tax it was given.
 */
namespace Retail.DataLayer {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Data;


	using Retail.Object;
	using Retail.DataAccess;

	using Retail.Util;
	using Retail.Resource;
	
	public class DLTax : CDataLayerBase, IDataLayer
	{
		public CommandParameter Param_Select( )
		{
			try
			{
				// Passes "%" as the tax code, so the no-argument form shares one path with the
				// filtered form; sp_PB_Tax_GetAll decides how that value filters rows.
				return Param_Select("%");
			}
			catch
			{
				// The catch only rethrows the same exception with its stack intact, so callers see
				// the original failure; every method here follows this pattern.
				throw;
			}
		}

		public CommandParameter Param_Select( string taxcode )
		{
			try
			{
				CommandParameter cParam = new CommandParameter( "sp_PB_Tax_GetAll" );
				
				cParam.AddParameter( "@Tax_Code", taxcode );				
				return cParam;
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter Param_Insert( object obj )
		{
			try
			{
				Tax tax = (Tax)obj;

				CommandParameter cParam = new CommandParameter( "sp_PB_Tax_Insert" );
				
				// Tax_Code is an output parameter (VarChar, length 2), so the database supplies
				// the code; SaveData reads it back after ExecProc.
				cParam.AddParameter( "@Tax_Code", tax.Tax_Code, ParameterDirection.Output, SqlDbType.VarChar, 2 );
				cParam.AddParameter( "@Name", ConvertUtil.Instance.ToString( tax.Name ) );
				cParam.AddParameter( "@Rate", ConvertUtil.Instance.ToString( tax.Rate ) );
				cParam.AddParameter( "@FixAmount", ConvertUtil.Instance.ToString( tax.FixAmount ) );
				cParam.AddParameter( "@MinAmount", ConvertUtil.Instance.ToString( tax.MinAmount ) );
				cParam.AddParameter( "@MaxAmount", ConvertUtil.Instance.ToString( tax.MaxAmount ) );
				cParam.AddParameter( "@MinOverNoTaxCHK", ConvertUtil.Instance.ToString( tax.MinOverNoTaxCHK ) );
				cParam.AddParameter( "@TaxIncludeTaxCHK", ConvertUtil.Instance.ToString( tax.TaxIncludeTaxCHK ) );
				cParam.AddParameter( "@DollarSheetCHK", ConvertUtil.Instance.ToString( tax.DollarSheetCHK ) );
				cParam.AddParameter( "@Memo", ConvertUtil.Instance.ToString( tax.Memo ) );
				// The registering employee comes from the logged-in session, not from the Tax
				// object; the cast throws if LoginEmployee.Instance is not an Employee.
				cParam.AddParameter( "@Reg_Employee", ( (Employee)LoginEmployee.Instance ).Employee_CODE );
				cParam.AddParameter( "@HIDE", ConvertUtil.Instance.ToString( tax.HIDE ) );
				cParam.AddParameter( "@MRATaxType", ConvertUtil.Instance.ToString( tax.MRATaxType ) );
				tax.CommandParameter = cParam;
				return cParam;
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter Param_Update( object obj )
		{
			try
			{
				Tax tax = (Tax)obj;


				CommandParameter cParam = new CommandParameter( "sp_PB_Tax_Update" );
				
				// Unlike the insert, the update sends Tax_Code as an ordinary input, because an
				// existing row already has its code.
				cParam.AddParameter( "@Tax_Code", ConvertUtil.Instance.ToString( tax.Tax_Code ) );
				cParam.AddParameter( "@Name", ConvertUtil.Instance.ToString( tax.Name ) );
				cParam.AddParameter( "@Rate", ConvertUtil.Instance.ToString( tax.Rate ) );
				cParam.AddParameter( "@FixAmount", ConvertUtil.Instance.ToString( tax.FixAmount ) );
				cParam.AddParameter( "@MinAmount", ConvertUtil.Instance.ToString( tax.MinAmount ) );
				cParam.AddParameter( "@MaxAmount", ConvertUtil.Instance.ToString( tax.MaxAmount ) );
				cParam.AddParameter( "@MinOverNoTaxCHK", ConvertUtil.Instance.ToString( tax.MinOverNoTaxCHK ) );
				cParam.AddParameter( "@TaxIncludeTaxCHK", ConvertUtil.Instance.ToString( tax.TaxIncludeTaxCHK ) );
				cParam.AddParameter( "@DollarSheetCHK", ConvertUtil.Instance.ToString( tax.DollarSheetCHK ) );
				cParam.AddParameter( "@Memo", ConvertUtil.Instance.ToString( tax.Memo ) );
				cParam.AddParameter( "@Reg_Employee", ( (Employee)LoginEmployee.Instance ).Employee_CODE );
				cParam.AddParameter( "@HIDE", ConvertUtil.Instance.ToString( tax.HIDE ) );
				cParam.AddParameter( "@MRATaxType", ConvertUtil.Instance.ToString( tax.MRATaxType ) );
				tax.CommandParameter = cParam;
				return cParam;
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter Param_Delete( object obj )
		{
			try
			{
				Tax tax = (Tax)obj;

				CommandParameter cParam = new CommandParameter( "sp_PB_Tax_Delete" );
				
				cParam.AddParameter( "@Tax_Code", tax.Tax_Code );

				tax.CommandParameter = cParam;
				return cParam;
			}
			catch
			{
				throw;
			}
		}

		public object GetData( )
		{
			try
			{
				return GetData("%");
			}
			catch
			{
				throw;
			}
		}

		public object GetData( string taxcode )
		{
			try
			{
				DLTaxSheet dlTaxSheet = new DLTaxSheet();

				List<CommandParameter> cmdParamList = new List<CommandParameter>();
				// The order matters: GetData reads Tables[0] as taxes and Tables[1] as sheets, so
				// these two commands must stay in this order.
				cmdParamList.Add( Param_Select( taxcode ) );
				cmdParamList.Add( dlTaxSheet.Param_Select( taxcode ) );

				DataSet dsData = GetProc( ref cmdParamList );

				List<Tax> taxlist = (List<Tax>)FillData( dsData.Tables[0] );
				List<TaxSheet> taxsheetlist = (List<TaxSheet>)dlTaxSheet.FillData( dsData.Tables[1] );
				

				Merge( taxlist, taxsheetlist );


				return taxlist;
			}
			catch
			{
				throw;
			}
		}

		public object SaveData( object obj )
		{
			try
			{
				Tax tax = (Tax)obj;
				DLTaxSheet dlTaxSheet = new DLTaxSheet();


				List<CommandParameter> cmdParamList = new List<CommandParameter>();

				switch ( tax.RowState )
				{
					case E_RowState.Inserted:
						// Each child insert gets the parent's command rather than a code, because
						// the new Tax_Code only exists once the parent insert has run.
						CommandParameter taxParam = Param_Insert( tax );
						cmdParamList.Add( taxParam );

						tax.TaxSheetList.ForEach( m_TaxSheet =>
						{
							cmdParamList.Add( dlTaxSheet.Param_Insert( taxParam, m_TaxSheet ) );
						});					
						break;

					case E_RowState.Updated:
						cmdParamList.Add( Param_Update( tax ) );

						tax.TaxSheetList.ForEach( taxSheet =>
						{
							switch ( taxSheet.RowState )
							{
								case E_RowState.Inserted:
									// Here the parent already has a code, so it is passed
									// directly; sheets in any state other than Inserted or Updated
									// add no command.
									cmdParamList.Add( dlTaxSheet.Param_Insert( tax.Tax_Code, taxSheet ) );
									break;
								case E_RowState.Updated:
									cmdParamList.Add( dlTaxSheet.Param_Update( taxSheet ) );
									break;
							}
						});
						break;
					case E_RowState.Deleted:
						cmdParamList.Add( Param_Update( tax ) );
						break;
				}
				// All queued commands run in one call, with the parent's command first in the
				// list.
				ExecProc( ref cmdParamList );
			
				if ( tax.RowState == E_RowState.Inserted )
				{
					// Index 0 is the tax insert command, because it was added before any sheet
					// commands; its output parameter now holds the generated code.
					tax.Tax_Code = cmdParamList[0].GetParameterValue( "@Tax_Code" );
					tax.Name = cmdParamList[0].GetParameterValue( "@Name" );
					tax.RowState = E_RowState.Unchanged;

					tax.TaxSheetList.ForEach( taxSheet =>
					{
						taxSheet.RowState = E_RowState.Unchanged;
					});
				}
				// This runs for every state, so after any successful save the tax reports
				// Unchanged.
				tax.RowState = E_RowState.Unchanged;
				return tax;
			}
			catch
			{
				throw;
			}
		}

		public object FillData( object obj )
		{
			try
			{
				DataRow dr = (DataRow)obj;

				// Reg_Employee is turned from the stored code into a display name through the
				// global employee lookup. HIDE is the only field that gets the extra argument "0".
				Tax tax = new Retail.Object.Tax{
					Tax_Code = ConvertUtil.Instance.ToString( dr[ "Tax_Code" ] ),
					Name = ConvertUtil.Instance.ToString( dr["Name" ] ),
					Rate = ConvertUtil.Instance.ToString( dr[ "Rate" ] ),
					FixAmount  = ConvertUtil.Instance.ToString( dr[ "FixAmount"] ),
					MinAmount  = ConvertUtil.Instance.ToString( dr[ "MinAmount" ] ),
					MaxAmount  = ConvertUtil.Instance.ToString( dr[ "MaxAmount" ] ),
					MinOverNoTaxCHK  = ConvertUtil.Instance.ToString( dr[ "MinOverNoTaxCHK" ] ),
					TaxIncludeTaxCHK  = ConvertUtil.Instance.ToString( dr[ "TaxIncludeTaxCHK" ] ),
					DollarSheetCHK  = ConvertUtil.Instance.ToString( dr[ "DollarSheetCHK" ] ),
					Memo  = ConvertUtil.Instance.ToString( dr[ "Memo" ] ),
					Reg_Employee  = VarObject.g_EmployeeInfo.GetEmployeeName( ConvertUtil.Instance.ToString( dr[ "Reg_Employee" ] ) ),
					Reg_Date  = ConvertUtil.Instance.ToString( dr[ "Reg_Date" ] ),
					HIDE = ConvertUtil.Instance.ToString( dr[ "HIDE" ], "0"),
					MRATaxType = ConvertUtil.Instance.ToString( dr["MRATaxType"])
				};
				// Freshly loaded rows are marked Unchanged, so SaveData builds no commands for
				// them until they are edited.
				tax.RowState = E_RowState.Unchanged;
				return tax;		
			}
			catch
			{
				throw;
			}
		}

		public object FillData( DataTable dt )
		{
			try
			{
				List<Tax> taxlist = new List<Tax>();

				// An empty table yields an empty list; a row missing any of the read columns
				// throws out of the row overload.
				foreach ( DataRow dr in dt.Rows )
				{
					Tax tax = (Tax)FillData( (object)dr );
					taxlist.Add(tax);
				}
				return taxlist;
			}
			catch
			{
				throw;
			}
		}

		public void Merge( List<Tax> taxlist, List<TaxSheet> taxsheetlist )
		{
			try
			{
				taxlist.ForEach( tax =>
					{
						// FindAll always returns a new list, which is empty when no sheet matches.
						// Every tax therefore gets a non-null TaxSheetList, which SaveData's
						// ForEach calls rely on. For example, with 3 taxes and 10 sheets this
						// makes 30 comparisons.
						tax.TaxSheetList = taxsheetlist.FindAll( p => p.Tax_Code == tax.Tax_Code );
					});
			}
			catch
			{
				throw;
			}

		}
	}
}
