/*
 * Loads and saves per-store print settings, each linking a store and bill type to a report code
 * and print count through stored procedures. Param_Select, Param_Insert and Param_Update only
 * build CommandParameter objects. The GetData overloads narrow down to one that runs the select
 * through GetProc, and SaveData batches the insert and update commands for a whole list into one
 * ExecProc call. Rows come back through FillData as ReportPrintSetting objects marked Original.
 */
using System.Data;

using System.Collections.Generic;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;



namespace Retail.DataLayer
{
     public class DLReportPrintSetting : CDataLayerBase
    {

        #region Constructor
        public DLReportPrintSetting()
        {
        }
        /// <summary>
        /// Chains to the parameterless constructor, then stores the access layer on the inherited
        /// AccessLayer property.
        /// </summary>
        public DLReportPrintSetting(IAccessLayer iaccesslayer) : this()
        {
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

        #region Replace Commandparameter 
        public CommandParameter Param_Select()
        {
            try
            {
                // This default passes "%" as the bill type, while the parameterless GetData chain
                // passes an empty string, so the two defaults send different bill types to the
                // procedure.
                return Param_Select("1000", "%", false);
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter Param_Select(string storecode, string billtype, bool printOnly)
        {
            try
            {
                CommandParameter commandParameter = new CommandParameter("sp_PB_ReportPrintSetting_Get");
                commandParameter.AddParameter("@Store_CODE", storecode);
                commandParameter.AddParameter("@BillType", billtype);
				commandParameter.AddParameter("@PrintOnly", printOnly);

                return commandParameter;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter Param_Insert(object obj)
        {
            try
			{
				ReportPrintSetting valueObject = (ReportPrintSetting)obj;
				CommandParameter commandParameter = new CommandParameter("sp_PB_ReportPrintSetting_Insert");
				commandParameter.AddParameter("@Store_CODE", valueObject.Store_CODE);
				commandParameter.AddParameter("@BillType", valueObject.BillType);
				// @INO is an output parameter; SaveData reads it back through the command kept on
				// the object, which is why the command is stored on valueObject below.
				commandParameter.AddParameter("@INO", valueObject.INO, ParameterDirection.Output);
				commandParameter.AddParameter("@ReportCode", valueObject.ReceiptCode);
				// PrintCount is held as a string on the object (FillData fills it with ToString)
				// and becomes an integer only when sent.
				commandParameter.AddParameter("@PrintCount", ConvertUtil.Instance.ToInt32(valueObject.PrintCount));
				// The registering employee comes from the logged-in employee singleton, not from
				// the object.
				commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
				commandParameter.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = commandParameter;

				return commandParameter;
			}
			catch
			{
				throw;
			}
        }
        public CommandParameter Param_Update(object obj)
        {
            try
            {
				ReportPrintSetting valueObject = (ReportPrintSetting)obj;
				CommandParameter commandParameter = new CommandParameter("sp_PB_ReportPrintSetting_Update");
				commandParameter.AddParameter("@Store_CODE", valueObject.Store_CODE);
				commandParameter.AddParameter("@BillType", valueObject.BillType);
				// On update the INO already on the object is sent as an input rather than read
				// back.
				commandParameter.AddParameter("@INO", valueObject.INO);
				commandParameter.AddParameter("@ReportCode", valueObject.ReceiptCode);
				commandParameter.AddParameter("@PrintCount", ConvertUtil.Instance.ToInt32(valueObject.PrintCount));
				commandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
				commandParameter.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = commandParameter;

				return commandParameter;
			}
			catch
			{
				throw;
			}
        }
        #endregion

		#region IDataLayer Members
        public object GetData()
        {
            try
            {
                // The shorter overloads chain down: GetData() supplies store "1000", then an empty
                // bill type, then printOnly false, all ending in the four-argument GetData.
                return GetData("1000");
            }
            catch
            {
                throw;
            }
        }
        public object GetData(string storecode)
        {
            try
            {
                return this.GetData(storecode, "");
            }
            catch
            {
                throw;
            }
        }
        public object GetData(string storecode, string billType)
        {
            try
            {
                return this.GetData(storecode, billType, false);
            }
            catch
            {
                throw;
            }
        }
        public object GetData(string storecode, string billType, bool printOnly)
        {
            try
            {
				List<ReportPrintSetting> valueObjectList = new List<ReportPrintSetting>();
                List<CommandParameter> paramlist = new List<CommandParameter>();

                paramlist.Add(this.Param_Select(storecode, billType, printOnly));

                DataSet dataSet = GetProc(ref paramlist);

                // FillData(object) builds a List<ReportPrintSetting> and returns it as object; the
                // cast only restates that type.
                return (List<ReportPrintSetting>)this.FillData(dataSet.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                // Unlike DLReportFormat.SaveData, the argument is a whole list, and each item
                // contributes at most one command.
                List<ReportPrintSetting> valueObjectList = (List<ReportPrintSetting>)obj;
                List<CommandParameter> paramlist = new List<CommandParameter>();
                foreach (ReportPrintSetting valueObject in valueObjectList)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Inserted:
                            paramlist.Add(this.Param_Insert(valueObject));
                            break;
                        case E_RowState.Modified:
                            paramlist.Add(this.Param_Update(valueObject));
                            break;
                    }
                }

                // All commands go through one ExecProc call; an empty list still reaches it when
                // no item is Inserted or Modified.
                ExecProc(ref paramlist);

                // Output values are read only after execution, and from each item's own stored
                // command, so the order of paramlist does not matter here.
                foreach (ReportPrintSetting valueObject in valueObjectList)
                {
                    if (valueObject.RowState == E_RowState.Inserted)
                    {
                        valueObject.INO = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@INO");
                    }
                }
                // Every item, including ones that produced no command, is reset to Original
                // afterwards.
                valueObjectList.ForEach(delegate(ReportPrintSetting item)
                {
                    item.RowState = E_RowState.Original;
                });
                return valueObjectList;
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
        public object FillData(DataRow dr)
        {
            try
            {
				ReportPrintSetting objecttmp = new ReportPrintSetting();
				// Columns are indexed by name and must all be present; ReportCode lands in
				// ReceiptCode, and every value, PrintCount included, is kept as a string.
				objecttmp.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
				objecttmp.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
				objecttmp.INO = ConvertUtil.Instance.ToString(dr["INO"]);
				objecttmp.ReceiptCode = ConvertUtil.Instance.ToString(dr["ReportCode"]);
				objecttmp.PrintCount = ConvertUtil.Instance.ToString(dr["PrintCount"]);
				objecttmp.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
				objecttmp.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
				objecttmp.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
				// Reg_EmployeeName is read through DataRowFieldValue rather than by indexing the
				// row directly like the other columns.
				objecttmp.Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName");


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
        /// <param name="obj">DataTable</param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                // The cast throws when obj is not a DataTable; an empty table yields an empty
                // list.
                DataTable dt = (DataTable)obj;
				List<ReportPrintSetting> tmpObjectList = new List<ReportPrintSetting>();

                foreach (DataRow dr in dt.Rows)
                {
                    ReportPrintSetting valueObject = (ReportPrintSetting)this.FillData(dr);
                    tmpObjectList.Add(valueObject);
                }

                return tmpObjectList;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
