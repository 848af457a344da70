/*
 * Maps receipt and report print formats between stored procedures and ReportFormat objects, with
 * two parallel sets of commands: one for the receipt procedures and one for the back-office
 * procedures. Each sp_ method only builds a CommandParameter naming a procedure and its arguments.
 * GetData, GetBackOfficeData, SaveData and SaveBackOfficeData put that command in a list and hand
 * it to the inherited GetProc or ExecProc. Rows read back go through the FillData overloads, which
 * turn a table into a list of ReportFormat objects marked Original. Merge then attaches loaded
 * formats to print settings by matching codes.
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
	/// Data layer for receipt and report print formats.
	/// </summary>
	public class DLReportFormat : CDataLayerBase 
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DLReportFormat()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="iaccesslayer">Access Layer</param>
		public DLReportFormat(IAccessLayer iaccesslayer) : this ()
		{
			// Chains to the parameterless constructor first, then stores the given access layer on
			// the inherited AccessLayer property; the catch rethrows the exception unchanged, as
			// in the other try blocks here.
			try
			{
				this.AccessLayer = iaccesslayer;
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#region CommandParameter 
		/// <summary>
		/// Stored Procedure: sp_PB_ReportFormat_Get
		/// </summary>
		/// <returns>Return a Command Parameter</returns>
		public CommandParameter sp_ReportFormat_Get()
		{
			try
			{
				// The get command carries no arguments, so which formats come back is left
				// entirely to the procedure.
				CommandParameter commandParameter = new CommandParameter("sp_PB_ReportFormat_Get");
				return commandParameter;
			}
			catch
			{
				throw;
			}
		}
		public CommandParameter sp_BackOfficeReportFormat_Get()
		{
			try
			{
				// Same as sp_ReportFormat_Get but names the back-office procedure; its rows go
				// through the same FillData, so it must return the same column names.
				CommandParameter commandParameter = new CommandParameter("sp_PB_BackOfficeReportFormat_Get");
				return commandParameter;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Stored Procedure: sp_PB_ReportFormat_Insert
		/// </summary>
		/// <param name="valueObject">Value Object</param>
		/// <returns>Return a Command Parameter</returns>
		public CommandParameter sp_ReportFormat_Insert(ReportFormat valueObject)
		{
			try
			{
				CommandParameter commandParameter = new CommandParameter("sp_PB_ReportFormat_Insert");
				// @Id is an output parameter typed as a uniqueidentifier; SaveData reads its value
				// back after execution and writes it into ReceiptCode.
				commandParameter.AddParameter("@Id", valueObject.ReceiptCode, ParameterDirection.Output, SqlDbType.UniqueIdentifier);
				commandParameter.AddParameter("@ReportPath", valueObject.ReceiptPath);
				commandParameter.AddParameter("@ReportEngine", valueObject.ReceiptEngine);
				commandParameter.AddParameter("@ReportName", valueObject.ReceiptName);
				commandParameter.AddParameter("@ReportType", valueObject.ReceiptType);
                // These three flags are sent through Convert.ToInt32, and FillData reads the same
                // columns back with ToInt32, so they travel both ways as integers.
                commandParameter.AddParameter("@PrintTaxSummary", Convert.ToInt32(valueObject.PrintTaxSummary));
                commandParameter.AddParameter("@PrintBarcode", Convert.ToInt32(valueObject.PrintBarcode));
                commandParameter.AddParameter("@PrintHeader", Convert.ToInt32(valueObject.PrintHeader));
                commandParameter.AddParameter("@TopMargin", valueObject.TopMargin);
				commandParameter.AddParameter("@BottomMargin", valueObject.BottomMargin);
				commandParameter.AddParameter("@Note", valueObject.Memo);
                // The registering employee is taken from the logged-in employee singleton, not
                // from the object's own Reg_Employee, which is only filled when reading.
                commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
				commandParameter.AddParameter("@ReciptTitle", valueObject.ReciptTitle);
				commandParameter.AddParameter("@UseSequenceNo", valueObject.UseSequenceNo);
				commandParameter.AddParameter("@UseCustomReceiptNo", valueObject.UseCustomReceiptNo);
                // The command and its UniqueID are kept on the object, linking the object to the
                // command that saves it.
                valueObject.CommandParameter = commandParameter;
                valueObject.CmdParamID = commandParameter.UniqueID;
				return commandParameter;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Mirror of sp_ReportFormat_Insert with identical parameters, differing only in the
		/// back-office procedure name; both lists must stay in step with the columns FillData
		/// reads.
		/// </summary>
		public CommandParameter sp_BackOfficeReportFormat_Insert(ReportFormat valueObject)
		{
			try
			{
				CommandParameter commandParameter = new CommandParameter("sp_PB_BackOfficeReportFormat_Insert");
				commandParameter.AddParameter("@Id", valueObject.ReceiptCode, ParameterDirection.Output, SqlDbType.UniqueIdentifier);
				commandParameter.AddParameter("@ReportPath", valueObject.ReceiptPath);
				commandParameter.AddParameter("@ReportEngine", valueObject.ReceiptEngine);
				commandParameter.AddParameter("@ReportName", valueObject.ReceiptName);
				commandParameter.AddParameter("@ReportType", valueObject.ReceiptType);
                commandParameter.AddParameter("@PrintTaxSummary", Convert.ToInt32(valueObject.PrintTaxSummary));
                commandParameter.AddParameter("@PrintBarcode", Convert.ToInt32(valueObject.PrintBarcode));
                commandParameter.AddParameter("@PrintHeader", Convert.ToInt32(valueObject.PrintHeader));
                commandParameter.AddParameter("@TopMargin", valueObject.TopMargin);
				commandParameter.AddParameter("@BottomMargin", valueObject.BottomMargin);
				commandParameter.AddParameter("@Note", valueObject.Memo);
                commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
				commandParameter.AddParameter("@ReciptTitle", valueObject.ReciptTitle);
				commandParameter.AddParameter("@UseSequenceNo", valueObject.UseSequenceNo);
				commandParameter.AddParameter("@UseCustomReceiptNo", valueObject.UseCustomReceiptNo);
                valueObject.CommandParameter = commandParameter;
                valueObject.CmdParamID = commandParameter.UniqueID;
				return commandParameter;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Stored Procedure: sp_PB_ReportFormat_Update
		/// </summary>
		/// <param name="valueObject">Value Object</param>
		/// <returns>Return a Command Parameter</returns>
        public CommandParameter sp_ReportFormat_Update(ReportFormat valueObject)
		{
			try
			{
                CommandParameter commandParameter = new CommandParameter("sp_PB_ReportFormat_Update");
				// Unlike insert, @Id is passed as a plain input here, taking the ReceiptCode
				// already on the object rather than reading one back.
				commandParameter.AddParameter("@Id", valueObject.ReceiptCode);
				commandParameter.AddParameter("@ReportPath", valueObject.ReceiptPath);
				commandParameter.AddParameter("@ReportEngine", valueObject.ReceiptEngine);
				commandParameter.AddParameter("@ReportName", valueObject.ReceiptName);
				commandParameter.AddParameter("@ReportType", valueObject.ReceiptType);
                commandParameter.AddParameter("@PrintTaxSummary", Convert.ToInt32(valueObject.PrintTaxSummary));
                commandParameter.AddParameter("@PrintBarcode", Convert.ToInt32(valueObject.PrintBarcode));
                commandParameter.AddParameter("@PrintHeader", Convert.ToInt32(valueObject.PrintHeader));
                commandParameter.AddParameter("@TopMargin", valueObject.TopMargin);
				commandParameter.AddParameter("@BottomMargin", valueObject.BottomMargin);
				commandParameter.AddParameter("@Note", valueObject.Memo);
                commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
				commandParameter.AddParameter("@ReciptTitle", valueObject.ReciptTitle);
				commandParameter.AddParameter("@UseSequenceNo", valueObject.UseSequenceNo);
				commandParameter.AddParameter("@UseCustomReceiptNo", valueObject.UseCustomReceiptNo);
                valueObject.CommandParameter = commandParameter;
                valueObject.CmdParamID = commandParameter.UniqueID;
				return commandParameter;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Mirror of sp_ReportFormat_Update for the back-office procedure, with the same parameter
		/// list.
		/// </summary>
		public CommandParameter sp_BackOfficeReportFormat_Update(ReportFormat valueObject)
		{
			try
			{
				CommandParameter commandParameter = new CommandParameter("sp_PB_BackOfficeReportFormat_Update");
				commandParameter.AddParameter("@Id", valueObject.ReceiptCode);
				commandParameter.AddParameter("@ReportPath", valueObject.ReceiptPath);
				commandParameter.AddParameter("@ReportEngine", valueObject.ReceiptEngine);
				commandParameter.AddParameter("@ReportName", valueObject.ReceiptName);
				commandParameter.AddParameter("@ReportType", valueObject.ReceiptType);
                commandParameter.AddParameter("@PrintTaxSummary", Convert.ToInt32(valueObject.PrintTaxSummary));
                commandParameter.AddParameter("@PrintBarcode", Convert.ToInt32(valueObject.PrintBarcode));
                commandParameter.AddParameter("@PrintHeader", Convert.ToInt32(valueObject.PrintHeader));
                commandParameter.AddParameter("@TopMargin", valueObject.TopMargin);
				commandParameter.AddParameter("@BottomMargin", valueObject.BottomMargin);
				commandParameter.AddParameter("@Note", valueObject.Memo);
                commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
				commandParameter.AddParameter("@ReciptTitle", valueObject.ReciptTitle);
				commandParameter.AddParameter("@UseSequenceNo", valueObject.UseSequenceNo);
				commandParameter.AddParameter("@UseCustomReceiptNo", valueObject.UseCustomReceiptNo);
                valueObject.CommandParameter = commandParameter;
                valueObject.CmdParamID = commandParameter.UniqueID;
				return commandParameter;
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#region IDataLayer Members
        /// <summary>
        /// Get Value Object
        /// </summary>
        /// <returns></returns>
        public object GetData()
		{
			try
			{
                // A single command goes in the list; only the first table of the DataSet from
                // GetProc is filled, so the result is a List<ReportFormat> returned as object.
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(this.sp_ReportFormat_Get());
                DataSet ds = GetProc(ref paramlist);
				return this.FillData(ds.Tables[0]);
			}
			catch
			{
				throw;
			}
		}
		public object GetBackOfficeData()
		{
			try
			{
                // Same path as GetData, using the back-office get command; FillData(DataTable)
                // handles both result sets.
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(this.sp_BackOfficeReportFormat_Get());
                DataSet ds = GetProc(ref paramlist);
				return this.FillData(ds.Tables[0]);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Save Data
		/// </summary>
		/// <param name="obj">Value Object</param>
		/// <returns></returns>
        public object SaveData(object obj)
		{
			try
			{
				// The cast throws InvalidCastException when obj is not a ReportFormat.
				ReportFormat valueObject = (ReportFormat)obj;
                List<CommandParameter> paramlist = new List<CommandParameter>();
				// Only Inserted and Modified produce a command; any other state leaves paramlist
				// empty, yet ExecProc is still called and the object is still set to Original
				// below.
				switch (valueObject.RowState)
				{
					case E_RowState.Inserted:
						paramlist.Add(this.sp_ReportFormat_Insert(valueObject));
						break;
					case E_RowState.Modified:
						paramlist.Add(this.sp_ReportFormat_Update(valueObject));
						break;
				}

				ExecProc(ref paramlist);

				// The @Id output exists only on the insert command, and paramlist[0] is that
				// command because at most one was added. For example, a newly inserted format gets
				// its key in ReceiptCode before its state is reset.
				if(valueObject.RowState == E_RowState.Inserted)
				{
					valueObject.ReceiptCode = paramlist[0].GetParameterValue("@Id");
				}

				// Resetting after the save means calling SaveData again on the unchanged object
				// adds no insert or update command.
				valueObject.RowState = E_RowState.Original;

				return valueObject;
			}
			catch
			{
				throw;
			}
		}
		public object SaveBackOfficeData(object obj)
		{
			try
			{
				// Same flow as SaveData, using the back-office insert and update commands.
				ReportFormat valueObject = (ReportFormat)obj;
                List<CommandParameter> paramlist = new List<CommandParameter>();
				switch (valueObject.RowState)
				{
					case E_RowState.Inserted:
						paramlist.Add(this.sp_BackOfficeReportFormat_Insert(valueObject));
						break;
					case E_RowState.Modified:
						paramlist.Add(this.sp_BackOfficeReportFormat_Update(valueObject));
						break;
				}

				ExecProc(ref paramlist);

				if(valueObject.RowState == E_RowState.Inserted)
				{
					valueObject.ReceiptCode = paramlist[0].GetParameterValue("@Id");
				}

				valueObject.RowState = E_RowState.Original;

				return valueObject;
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#region IBOSFillable Members

        /// <summary>
        /// Fill Data
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        public ReportFormat FillData(DataRow dr)
		{
			try
			{
                ReportFormat objecttmp = new ReportFormat();
				// Columns are read by name, so both get procedures must return all of them;
				// Report* columns land in the Receipt* properties, Note lands in Memo and
				// ReportEngine becomes an integer.
				objecttmp.ReceiptCode = ConvertUtil.Instance.ToString(dr["Id"]);
				objecttmp.ReceiptPath = ConvertUtil.Instance.ToString(dr["ReportPath"]);
				objecttmp.ReceiptEngine = ConvertUtil.Instance.ToInt32(dr["ReportEngine"]);
				objecttmp.ReceiptName = ConvertUtil.Instance.ToString(dr["ReportName"]);
				objecttmp.ReceiptType = ConvertUtil.Instance.ToString(dr["ReportType"]);
                objecttmp.PrintTaxSummary = ConvertUtil.Instance.ToInt32(dr["PrintTaxSummary"]);
                objecttmp.PrintBarcode = ConvertUtil.Instance.ToInt32(dr["PrintBarcode"]);
                objecttmp.PrintHeader = ConvertUtil.Instance.ToInt32(dr["PrintHeader"]);
                objecttmp.TopMargin = ConvertUtil.Instance.ToDouble(dr["TopMargin"]);
				objecttmp.BottomMargin = ConvertUtil.Instance.ToDouble(dr["BottomMargin"]);
				objecttmp.Memo = ConvertUtil.Instance.ToString(dr["Note"]);
				objecttmp.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
				objecttmp.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
				objecttmp.ReciptTitle = ConvertUtil.Instance.ToString(dr["ReciptTitle"]);
				objecttmp.UseSequenceNo = ConvertUtil.Instance.ToInt32(dr["UseSequenceNo"]);
				objecttmp.UseCustomReceiptNo = ConvertUtil.Instance.ToInt32(dr["UseCustomReceiptNo"]);

                // Loaded objects are marked Original, so SaveData builds no command for them until
                // their state changes.
                objecttmp.RowState = E_RowState.Original;

				return objecttmp;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Fill Data
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns></returns>
        public List<ReportFormat> FillData(DataTable dt)
		{
			try
			{
                List<ReportFormat> objectlist = new List<ReportFormat>();

                // An empty table yields an empty list, not null.
                foreach (DataRow dr in dt.Rows)
                    objectlist.Add(this.FillData(dr));

                return objectlist;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Fill Data
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
		{
			try
			{
				// Dispatches on the procedure name: only the two get procedures have a result set
				// to fill, and any other command name throws.
				string procname = commandparameter.CommandText;

                if (procname == "sp_PB_ReportFormat_Get" || procname == "sp_PB_BackOfficeReportFormat_Get") return this.FillData(commandparameter.DataSet.Tables[0]);
				
				throw (new JalvaNiaException("Procedure Name different"));
			}
			catch
			{
				throw;
			}
        }
		#endregion
		#region Merge
        public void Merge(List<ReceiptPrintSetting> receiptprintsettinglist, List<ReportFormat> reportformatlist)
		{
			try
			{
				// For each setting, List.Find returns the first format whose ReceiptCode equals
				// the setting's ReportCode, or the type's default when none matches. For example,
				// with formats coded A and B, a setting whose ReportCode is B gets the B format.
				// When codes repeat, the earlier entry in reportformatlist wins.
				receiptprintsettinglist.ForEach(delegate(ReceiptPrintSetting receiptPrintSetting)
				{
					receiptPrintSetting.ReportFormat = reportformatlist.Find(
						delegate(ReportFormat p)
						{
							return p.ReceiptCode == receiptPrintSetting.ReportCode;
						});
				});
			}
			catch
			{
				throw;
			}
		}
		#endregion
	}
}
