/*
 * Builds stored-procedure commands for reading and saving shipping records, and maps the returned
 * rows back into SHIPINFOMATION objects. A list query is built by sp_SHIPINFOMATION_GetList, and
 * the DataSet on that same command is later turned into objects by FillData(CommandParameter),
 * which accepts only that procedure's command. Saving goes through GetSaveParam, which picks
 * insert or update from each object's RowState. SetSaveParam then resets objects to Original after
 * a save. The list, insert and update builders read the LoginEmployee singleton, so a logged-in
 * employee must exist before they are called.
 */
using System;
using System.Data;
using Retail.Object;
using Retail.DataAccess;
using System.Windows.Forms;
using Retail.Util;
using System.Collections.Generic;

namespace Retail.DataLayer
{
	/// <summary>
	/// Each builder returns a CommandParameter naming one sp_PB_SHIPINFOMATION procedure, and no
	/// method here executes it.
	/// </summary>
	public class DLSHIPINFORMATION : CDataLayerBase
	{
		public DLSHIPINFORMATION()
		{
		}
		/// <summary>
		/// Stores the given access layer on the base class. The catch rethrows the exception
		/// unchanged, as it does in every method below.
		/// </summary>
		public DLSHIPINFORMATION(IAccessLayer iaccesslayer) : this()
		{
			try
			{
			    AccessLayer	= iaccesslayer;
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter sp_SHIPINFOMATION_GetList(string posCode, string storeCode, string startDate, string endDate,string customerCode,string billtype,string hno)
		{
			try
			{
				CommandParameter commandParameter = new CommandParameter("sp_PB_SHIPINFOMATION_GetList");

				commandParameter.AddParameter("@POS_CODE", posCode);
				commandParameter.AddParameter("@Store_CODE", storeCode);
				commandParameter.AddParameter("@StartDate", startDate);
				commandParameter.AddParameter("@EndDate", endDate);
				commandParameter.AddParameter("@CustomerCODE", customerCode);
				commandParameter.AddParameter("@BillType", billtype);
				commandParameter.AddParameter("@HNO", hno);
				commandParameter.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

				return commandParameter;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// With a null param, the five key columns come from valueObject. Otherwise each key is
		/// copied as the named parameter object from param through GetSqlParam, so a header command
		/// can supply the keys it shares with this record. Key values are added without ConvertUtil
		/// conversion, unlike the data fields below.
		/// </summary>
		public CommandParameter sp_SHIPINFOMATION_Insert(CommandParameter param, SHIPINFOMATION valueObject)
		{
			try
			{
				CommandParameter commandParameter = new CommandParameter("sp_PB_SHIPINFOMATION_Insert");

				if (param == null)
				{
					commandParameter.AddParameter("@Store_CODE", valueObject.Store_CODE);
					commandParameter.AddParameter("@POS_CODE", valueObject.POS_CODE);
					commandParameter.AddParameter("@HDATE", valueObject.HDATE);
					commandParameter.AddParameter("@BillType", valueObject.BillType);
					commandParameter.AddParameter("@HNO", valueObject.HNO);
				}
				else
				{
					commandParameter.AddParameter(param.GetSqlParam("@Store_CODE"));
					commandParameter.AddParameter(param.GetSqlParam("@POS_CODE"));
					commandParameter.AddParameter(param.GetSqlParam("@HDATE"));
					commandParameter.AddParameter(param.GetSqlParam("@BillType"));
					commandParameter.AddParameter(param.GetSqlParam("@HNO"));
				}

				// The remaining data fields always come from valueObject, whichever branch
				// supplied the keys, and each is passed through ConvertUtil.ToString.
				commandParameter.AddParameter("@Customer_CODE"	,	ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
				commandParameter.AddParameter("@FinishCHK"		,	ConvertUtil.Instance.ToString(valueObject.FinishCHK));
				commandParameter.AddParameter("@Customer"		,	ConvertUtil.Instance.ToString(valueObject.Customer));
				commandParameter.AddParameter("@Phone"			,	ConvertUtil.Instance.ToString(valueObject.Phone));
				commandParameter.AddParameter("@Mobile"			,	ConvertUtil.Instance.ToString(valueObject.Mobile));
				commandParameter.AddParameter("@ZIP"			,	ConvertUtil.Instance.ToString(valueObject.ZIP));
				commandParameter.AddParameter("@Address1"		,	ConvertUtil.Instance.ToString(valueObject.Address1));
				commandParameter.AddParameter("@Address2"		,	ConvertUtil.Instance.ToString(valueObject.Address2));
				commandParameter.AddParameter("@CITY"			,	ConvertUtil.Instance.ToString(valueObject.CITY));
				commandParameter.AddParameter("@STATE"			,	ConvertUtil.Instance.ToString(valueObject.STATE));
				commandParameter.AddParameter("@COUNTRY"		,	ConvertUtil.Instance.ToString(valueObject.COUNTRY));
				commandParameter.AddParameter("@ReservationTime",	ConvertUtil.Instance.ToString(valueObject.ReservationTime));
				commandParameter.AddParameter("@StartTime"		,	ConvertUtil.Instance.ToString(valueObject.StartTime));
				commandParameter.AddParameter("@Delivery_EMP"	,	ConvertUtil.Instance.ToString(valueObject.Delivery_EMP));
				commandParameter.AddParameter("@FinishTime"		,	ConvertUtil.Instance.ToString(valueObject.FinishTime));
				commandParameter.AddParameter("@Note"			,	ConvertUtil.Instance.ToString(valueObject.Note));
				// The registering employee is taken from the current login, not from any value on
				// the object.
				commandParameter.AddParameter("@Reg_Employee"	,	LoginEmployee.Instance.EmployeeSelectCode);

				// Keeps the built command on the object, so the caller can match each command to
				// the record it saves.
				valueObject.CommandParameter = commandParameter;

				return commandParameter;
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter sp_SHIPINFOMATION_Update(SHIPINFOMATION valueObject)
		{
			try
			{
				CommandParameter commandParameter = new CommandParameter("sp_PB_SHIPINFOMATION_Update");

				commandParameter.AddParameter("@Store_CODE"		,	ConvertUtil.Instance.ToString(valueObject.Store_CODE));
				commandParameter.AddParameter("@POS_CODE"		,	ConvertUtil.Instance.ToString(valueObject.POS_CODE));
				commandParameter.AddParameter("@HDATE"			,	ConvertUtil.Instance.ToString(valueObject.HDATE));
				commandParameter.AddParameter("@BillType"		,	ConvertUtil.Instance.ToString(valueObject.BillType));
				commandParameter.AddParameter("@HNO"			,	ConvertUtil.Instance.ToString(valueObject.HNO));
				commandParameter.AddParameter("@Customer_CODE"	,	ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
				commandParameter.AddParameter("@FinishCHK"		,	ConvertUtil.Instance.ToString(valueObject.FinishCHK));
				commandParameter.AddParameter("@Customer"		,	ConvertUtil.Instance.ToString(valueObject.Customer));
				commandParameter.AddParameter("@Phone"			,	ConvertUtil.Instance.ToString(valueObject.Phone));
				commandParameter.AddParameter("@Mobile"			,	ConvertUtil.Instance.ToString(valueObject.Mobile));
				commandParameter.AddParameter("@ZIP"			,	ConvertUtil.Instance.ToString(valueObject.ZIP));
				commandParameter.AddParameter("@Address1"		,	ConvertUtil.Instance.ToString(valueObject.Address1));
				commandParameter.AddParameter("@Address2"		,	ConvertUtil.Instance.ToString(valueObject.Address2));
				commandParameter.AddParameter("@CITY"			,	ConvertUtil.Instance.ToString(valueObject.CITY));
				commandParameter.AddParameter("@STATE"			,	ConvertUtil.Instance.ToString(valueObject.STATE));
				commandParameter.AddParameter("@COUNTRY"		,	ConvertUtil.Instance.ToString(valueObject.COUNTRY));
				commandParameter.AddParameter("@ReservationTime",	ConvertUtil.Instance.ToString(valueObject.ReservationTime));
				commandParameter.AddParameter("@StartTime"		,	ConvertUtil.Instance.ToString(valueObject.StartTime));
				commandParameter.AddParameter("@Delivery_EMP"	,	ConvertUtil.Instance.ToString(valueObject.Delivery_EMP));
				commandParameter.AddParameter("@FinishTime"		,	ConvertUtil.Instance.ToString(valueObject.FinishTime));
				commandParameter.AddParameter("@Note"			,	ConvertUtil.Instance.ToString(valueObject.Note));
				commandParameter.AddParameter("@Reg_Employee"	,	LoginEmployee.Instance.EmployeeSelectCode);

				valueObject.CommandParameter = commandParameter;

				return commandParameter;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends only the five keys plus FinishCHK, so this command changes the completion flag
		/// without touching address, time or employee fields.
		/// </summary>
		public CommandParameter sp_SHIPINFOMATION_State_Update(SHIPINFOMATION valueObject)
		{
			try
			{
				CommandParameter commandParameter = new CommandParameter("sp_PB_SHIPINFOMATION_State_Update");

				commandParameter.AddParameter("@Store_CODE"		,	ConvertUtil.Instance.ToString(valueObject.Store_CODE));
				commandParameter.AddParameter("@POS_CODE"		,	ConvertUtil.Instance.ToString(valueObject.POS_CODE));
				commandParameter.AddParameter("@HDATE"			,	ConvertUtil.Instance.ToString(valueObject.HDATE));
				commandParameter.AddParameter("@BillType"		,	ConvertUtil.Instance.ToString(valueObject.BillType));
				commandParameter.AddParameter("@HNO"			,	ConvertUtil.Instance.ToString(valueObject.HNO));
				
				commandParameter.AddParameter("@FinishCHK"		,	ConvertUtil.Instance.ToString(valueObject.FinishCHK));

				valueObject.CommandParameter = commandParameter;

				return commandParameter;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// A null row returns null. The first group of columns is indexed directly with dr["..."],
		/// so each of those columns must exist in the row's table. The display fields (names,
		/// formatted date, Address, ShipAmount) are read through DataRowFieldValue instead.
		/// FORMAT_HDATE is parsed by DateUtil and re-emitted with ToShortDateString, so its text
		/// follows the current culture's short date pattern.
		/// </summary>
		public SHIPINFOMATION FillData(DataRow dr)
		{
			try
			{
				if (dr == null)
				{
					return null;
				}

				var valueObject = new SHIPINFOMATION()
				{
					POS_CODE					= ConvertUtil.Instance.ToString(dr["POS_CODE"]),
					Store_CODE					= ConvertUtil.Instance.ToString(dr["Store_CODE"]),
					HDATE						= ConvertUtil.Instance.ToString(dr["HDATE"]),
					BillType					= ConvertUtil.Instance.ToString(dr["BillType"]),
					HNO							= ConvertUtil.Instance.ToString(dr["HNO"]),
					Customer_CODE				= ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
					FinishCHK					= ConvertUtil.Instance.ToString(dr["FinishCHK"]),
					Customer					= ConvertUtil.Instance.ToString(dr["Customer"]),
					Phone						= ConvertUtil.Instance.ToString(dr["Phone"]),
					Mobile						= ConvertUtil.Instance.ToString(dr["Mobile"]),
					ZIP							= ConvertUtil.Instance.ToString(dr["ZIP"]),
					Address1					= ConvertUtil.Instance.ToString(dr["Address1"]),
					Address2					= ConvertUtil.Instance.ToString(dr["Address2"]),
					CITY						= ConvertUtil.Instance.ToString(dr["CITY"]),
					COUNTY						= ConvertUtil.Instance.ToString(dr["COUNTY"]),
					STATE						= ConvertUtil.Instance.ToString(dr["STATE"]),
					COUNTRY						= ConvertUtil.Instance.ToString(dr["COUNTRY"]),
					ReservationTime				= ConvertUtil.Instance.ToString(dr["ReservationTime"]),
					StartTime					= ConvertUtil.Instance.ToString(dr["StartTime"]),
					Delivery_EMP				= ConvertUtil.Instance.ToString(dr["Delivery_EMP"]),
					FinishTime					= ConvertUtil.Instance.ToString(dr["FinishTime"]),
					Note						= ConvertUtil.Instance.ToString(dr["Note"]),
					Reg_Employee				= ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
					Reg_Date					= ConvertUtil.Instance.ToString(dr["Reg_Date"]),
					FinishCHKName				= UnitCode<SHIPINFOMATION.UnitCodeFinishCHK>.Name(ConvertUtil.Instance.DataRowFieldValue(dr, "FinishCHK")),
					POSUnitName					= ConvertUtil.Instance.DataRowFieldValue(dr, "POSUnitName"),
					StoreName					= ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
					DeliveryEMPName				= ConvertUtil.Instance.DataRowFieldValue(dr, "DeliveryEMPName"),
					EmployeeName				= ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"),
					FORMAT_HDATE				= DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_HDATE")).ToShortDateString(),
					Address						= ConvertUtil.Instance.DataRowFieldValue(dr, "Address"),
					ShipAmount					= ConvertUtil.Instance.DataRowFieldValue(dr, "ShipAmount"),
				};

				// Marks a freshly loaded record as unchanged. GetSaveParam then returns null for
				// it until its state is set to Added, Inserted or Modified.
				valueObject.RowState = E_RowState.Original;

				return valueObject;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Yields one object per row, in table row order. An empty table gives an empty list.
		/// </summary>
		public List<SHIPINFOMATION> FillData(DataTable dt)
		{
			try
			{
				List<SHIPINFOMATION> valueObjectList = new List<SHIPINFOMATION>();

				foreach (DataRow dr in dt.Rows)
				{
					valueObjectList.Add(FillData(dr));
				}

				return valueObjectList;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Reads only the first table of the command's DataSet. A command with any other
		/// CommandText throws JalvaNiaException rather than being mapped.
		/// </summary>
		public List<SHIPINFOMATION> FillData(CommandParameter commandparameter)
		{
			try
			{
				if (commandparameter.CommandText == "sp_PB_SHIPINFOMATION_GetList")
				{
					return FillData(commandparameter.DataSet.Tables[0]);
				}

				throw new JalvaNiaException("Procedure Name different");
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Inserted and Added both produce an insert, passing headerparam through so the keys can
		/// come from the header. Modified produces an update, which ignores headerparam. Any other
		/// state, Original included, returns null.
		/// </summary>
		public CommandParameter GetSaveParam(CommandParameter headerparam, SHIPINFOMATION shipinformation)
		{
			try
			{
				switch (shipinformation.RowState)
				{
					case E_RowState.Inserted:
					case E_RowState.Added:
						return sp_SHIPINFOMATION_Insert(headerparam, shipinformation);
					case E_RowState.Modified:
						return sp_SHIPINFOMATION_Update(shipinformation);
					default:
						return null;
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Null results for unchanged records are added too, so the returned list has one entry per
		/// input record, in the same order. Callers must skip the null entries before running the
		/// commands.
		/// </summary>
		public List<CommandParameter> GetSaveParam(CommandParameter headerparam, List<SHIPINFOMATION> shipinformationlist)
		{
			try
			{
				List<CommandParameter> commandParameterList = new List<CommandParameter>();

				foreach (SHIPINFOMATION valueObject in shipinformationlist)
				{
					commandParameterList.Add(GetSaveParam(headerparam, valueObject));
				}

				return commandParameterList;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Call after the save commands have run, so the next GetSaveParam treats the record as
		/// unchanged.
		/// </summary>
		public void SetSaveParam(SHIPINFOMATION shipinformation)
		{
			try
			{
				shipinformation.RowState = E_RowState.Original;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Applies the single-record reset to every item in the list, in place.
		/// </summary>
		public void SetSaveParam(List<SHIPINFOMATION> shipinformationlist)
		{
			try
			{
				shipinformationlist.ForEach(p =>
				{
					SetSaveParam(p);
				});
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// For each shipping record, assigns POSDList a new list holding the POSD rows that match
		/// all five key fields (Store_CODE, POS_CODE, HDATE, BillType, HNO) and whose
		/// ShippingStatus is "1". For example, a POSD row with matching keys but ShippingStatus "0"
		/// is left out. Each filter calls Equals on the POSD field, so a null key or status on a
		/// POSD row throws NullReferenceException.
		/// </summary>
		private void Merge(List<SHIPINFOMATION> sList, List<POSD> pList)
		{
			try
			{
				sList.ForEach(s =>
				{
					s.POSDList = pList.FindAll(p => p.Store_CODE.Equals(s.Store_CODE))
						.FindAll(p => p.POS_CODE.Equals(s.POS_CODE))
						.FindAll(p => p.HDATE.Equals(s.HDATE))
						.FindAll(p => p.BillType.Equals(s.BillType))
						.FindAll(p => p.HNO.Equals(s.HNO))
						.FindAll(p => p.ShippingStatus.Equals("1"));
				});
			}
			catch
			{
				throw;
			}
		}
	}
}
