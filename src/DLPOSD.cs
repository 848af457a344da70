/*
 * Builds stored-procedure commands for bill line records keyed by Store_CODE, POS_CODE, HDATE,
 * BillType, HNO and SNO, and maps the rows those procedures return back into POSD objects. A
 * caller takes a CommandParameter from one of the sp_ methods, runs it through the access layer,
 * and passes the filled command to FillData(CommandParameter), which picks a mapping by procedure
 * name and reads the first result table. For saving, GetSaveParam turns a list of lines into an
 * ordered list of commands based on each line's RowState, and SetSaveParam then marks every line
 * as Select. Calling SetSaveParam before GetSaveParam would leave no line in a state that produces
 * a command. The Merge overloads attach child lists that were loaded separately to their parent
 * lines by matching key fields, and two factory methods build lines that have no database row
 * behind them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
	/// <summary>
	/// Data Layer Class for POSD
	/// </summary>
	public class DLPOSD : CDataLayerBase
	{
		public DLPOSD()
		{
		}
		// Init instance as a constructor method
		public DLPOSD(IAccessLayer accessLayer)
		{
			try
			{
				// Stores the injected access layer on the base class; the catch only rethrows, so
				// any exception reaches the caller unchanged, as in every method here.
				this.AccessLayer = accessLayer;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Builds the single-line lookup and runs nothing itself. All key parts are passed through
		/// as the caller's strings. The language field comes from the logged-in employee singleton,
		/// so the result depends on who is logged in when the command is built. Once executed, the
		/// command is mapped by FillData(CommandParameter) under the name sp_PB_POSD_Get.
		/// </summary>
		public CommandParameter sp_POSD_Get(string storecode, string poscode, string hdate, string billtype, string hno, string sno)
		{
			try
			{
				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_Get");
				commandparam.AddParameter("@Store_CODE", storecode);
				commandparam.AddParameter("@POS_CODE", poscode);
				commandparam.AddParameter("@HDATE", hdate);
				commandparam.AddParameter("@BillType", billtype);
				commandparam.AddParameter("@HNO", hno);
				commandparam.AddParameter("@SNO", sno);
				commandparam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
				return commandparam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same shape as sp_POSD_Get, but it takes a StartDate and EndDate range in place of a
		/// single HDATE and adds LINKID. The strings go to the procedure unchanged, so any format
		/// rules for the dates belong to the procedure.
		/// </summary>
		public CommandParameter sp_POSD_GetList(string storecode, string poscode, string startdate, string enddate, string billtype, string hno, string sno, string linkid)
		{
			try
			{
				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_GetList");
				commandparam.AddParameter("@Store_CODE", storecode);
				commandparam.AddParameter("@POS_CODE", poscode);
				commandparam.AddParameter("@StartDate", startdate);
				commandparam.AddParameter("@EndDate", enddate);
				commandparam.AddParameter("@BillType", billtype);
				commandparam.AddParameter("@HNO", hno);
				commandparam.AddParameter("@SNO", sno);
				commandparam.AddParameter("@LINKID", linkid);
				commandparam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
				return commandparam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Builds the insert command for one line and has side effects on posd. It fills an empty
		/// tax code, and it keeps the command on posd.CommandParameter. The header key comes from
		/// posd when posdparam is null. Otherwise the same-named parameters of posdparam are
		/// reused, so every line and child saved in one batch carries the header key of that
		/// command rather than the values stored in posd.
		/// </summary>
		public CommandParameter sp_POSD_Insert(CommandParameter posdparam, POSD posd)
		{
			try
			{
				// A line with an empty tax code is saved with "01", and posd itself is changed, so
				// the caller sees the new code afterwards.
				if (ConvertUtil.Instance.ToString(posd.TaxSalesH_CODE) == "")
				{
					posd.TaxSalesH_CODE = "01";
				}

				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_Insert");
				if (posdparam == null)
				{
					commandparam.AddParameter("@Store_CODE", posd.Store_CODE);
					commandparam.AddParameter("@POS_CODE", posd.POS_CODE);
					commandparam.AddParameter("@HDATE", posd.HDATE);
					commandparam.AddParameter("@BillType", posd.BillType);
					commandparam.AddParameter("@HNO", posd.HNO);
				}
				else
				{
					commandparam.AddParameter(posdparam.GetSqlParam("@Store_CODE"));
					commandparam.AddParameter(posdparam.GetSqlParam("@POS_CODE"));
					commandparam.AddParameter(posdparam.GetSqlParam("@HDATE"));
					commandparam.AddParameter(posdparam.GetSqlParam("@BillType"));
					commandparam.AddParameter(posdparam.GetSqlParam("@HNO"));
				}
				// SNO is sent as an integer, while the header key parts in the branch above go
				// through as they are.
				commandparam.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(posd.SNO));
				commandparam.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(posd.Warehouse_CODE));
				commandparam.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(posd.TaxSalesH_CODE));
				commandparam.AddParameter("@ItemType", ConvertUtil.Instance.ToString(posd.ItemType));
				commandparam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(posd.Item_CODE));
				// The boolean is sent as the text "1" or "0", not as a bit value; sp_POSD_Update
				// and FillData use the same convention.
				commandparam.AddParameter("@TaxInclusiveCHK", posd.TaxInclusiveCHK ? "1" : "0");
				commandparam.AddParameter("@Status", ConvertUtil.Instance.ToString(posd.Status));
				commandparam.AddParameter("@ReturnCHK", ConvertUtil.Instance.ToString(posd.ReturnCHK));
				commandparam.AddParameter("@ShippingStatus", ConvertUtil.Instance.ToString(posd.ShippingStatus));
				commandparam.AddParameter("@Quantity", ConvertUtil.Instance.ToDecimal(posd.Quantity));
				commandparam.AddParameter("@Cost", ConvertUtil.Instance.ToDecimal(posd.Cost));
				commandparam.AddParameter("@DefaultPrice", ConvertUtil.Instance.ToDecimal(posd.DefaultPrice));
				commandparam.AddParameter("@DiscountBeforeAmount", ConvertUtil.Instance.ToDecimal(posd.DiscountBeforeAmount));
				commandparam.AddParameter("@DiscountAmount", ConvertUtil.Instance.ToDecimal(posd.DiscountAmount));
				commandparam.AddParameter("@SalesPrice", ConvertUtil.Instance.ToDecimal(posd.SalesPrice));
				commandparam.AddParameter("@SalesFullPrice", ConvertUtil.Instance.ToDecimal(posd.SalesFullPrice));
				commandparam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(posd.Amount));
				commandparam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(posd.Tax));
				commandparam.AddParameter("@NoTAX", ConvertUtil.Instance.ToString(posd.NoTAX));
				commandparam.AddParameter("@NoTAXReasonCode", ConvertUtil.Instance.ToString(posd.NoTAXReasonCode));
				commandparam.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(posd.LINK_ID));
				commandparam.AddParameter("@Memo", ConvertUtil.Instance.ToString(posd.Memo));
				// An output parameter of VarChar(28) starting from an empty string. The
				// procedure's value can be read back through posd.CommandParameter once the batch
				// has run.
				commandparam.AddParameter("@BillNumber", "", ParameterDirection.Output, SqlDbType.VarChar, 28);
				commandparam.AddParameter("@StandardCost", ConvertUtil.Instance.ToDecimal(posd.StandardCost));
				commandparam.AddParameter("@AvgCost", ConvertUtil.Instance.ToDecimal(posd.AvgCost));
				// The BatchNoS property is sent as @BatchNo, and FillData reads the BatchNo column
				// back into BatchNoS, so the two sides stay symmetric.
				commandparam.AddParameter("@BatchNo", ConvertUtil.Instance.ToInt32(posd.BatchNoS));
				commandparam.AddParameter("@batchDetails", ConvertUtil.Instance.ToString(posd.batchDetails));
				// Subscription, locker and reservation values are sent for every inserted line,
				// whatever its item type. POSD_SUB, POSD_LOCK and POSD_Reserv are read without
				// null checks, so they must be set on every POSD passed in.
				commandparam.AddParameter("@Period_ByDay", posd.POSD_SUB.Period_ByDay);
				commandparam.AddParameter("@Maximum_PauseCount", posd.POSD_SUB.Maximum_PauseCount);
				commandparam.AddParameter("@Maximum_TotalPauseDays", posd.POSD_SUB.Maximum_TotalPauseDays);
				commandparam.AddParameter("@CanBe_Paused", posd.POSD_SUB.CanBe_Paused);
				// The date range is widened to whole days. A start at 14:20 becomes 00:00:00 of
				// the same day and an end at 09:10 becomes 23:59:59 of its day, so the end day
				// counts as fully included.
				commandparam.AddParameter("@StartDate", new DateTime(posd.POSD_SUB.StartDate.Year, posd.POSD_SUB.StartDate.Month, posd.POSD_SUB.StartDate.Day,0,0,0));
				commandparam.AddParameter("@EndDate", new DateTime(posd.POSD_SUB.EndDate.Year, posd.POSD_SUB.EndDate.Month, posd.POSD_SUB.EndDate.Day,23,59,59 ));
				commandparam.AddParameter("@UserGroup", posd.POSD_SUB.UserGroup);
				commandparam.AddParameter("@LockerH_Code", posd.POSD_LOCK.LockerH_Code);
				commandparam.AddParameter("@LockerH_Name", posd.POSD_LOCK.LockerH_Name);
				commandparam.AddParameter("@LockerH_Period_ByDay", posd.POSD_LOCK.Period_ByDay);
				// The locker period is widened to whole days in the same way as the subscription
				// dates above.
				commandparam.AddParameter("@LockerH_StartDate", new DateTime(posd.POSD_LOCK.StartDate.Year, posd.POSD_LOCK.StartDate.Month, posd.POSD_LOCK.StartDate.Day,0,0,0));
				commandparam.AddParameter("@LockerH_EndDate", new DateTime(posd.POSD_LOCK.EndDate.Year, posd.POSD_LOCK.EndDate.Month, posd.POSD_LOCK.EndDate.Day,23,59,59));
				commandparam.AddParameter("@LockerD_Length", posd.POSD_LOCK.Length);
				commandparam.AddParameter("@LockerD_Width", posd.POSD_LOCK.Width);
				commandparam.AddParameter("@LockerD_Hight", posd.POSD_LOCK.Hight);

				// Reservation values go through with no conversion. For lines that FillData did
				// not fill as a reservation, these are whatever POSD_Reserv held by default.
				commandparam.AddParameter("@RESERV_StartTime", posd.POSD_Reserv.StartTime);
				commandparam.AddParameter("@RESERV_EndTime", posd.POSD_Reserv.EndTime);
				commandparam.AddParameter("@RESERV_IsCalcPriceBsedOnTime", posd.POSD_Reserv.IsCalcPriceBsedOnTime);
				commandparam.AddParameter("@RESERV_TimeUnitAmount", posd.POSD_Reserv.TimeUnitAmount);
				commandparam.AddParameter("@RESERV_TimeUnitDay", posd.POSD_Reserv.TimeUnitDay);
				commandparam.AddParameter("@RESERV_TimeUnitHoure", posd.POSD_Reserv.TimeUnitHoure);
				commandparam.AddParameter("@RESERV_TimeUnitMinut", posd.POSD_Reserv.TimeUnitMinut);
				commandparam.AddParameter("@RESERV_FreeTimeUnitDay", posd.POSD_Reserv.FreeTimeUnitDay);
				commandparam.AddParameter("@RESERV_FreeTimeUnitHoure", posd.POSD_Reserv.FreeTimeUnitHoure);
				commandparam.AddParameter("@RESERV_FreeTimeUnitMinut", posd.POSD_Reserv.FreeTimeUnitMinut);
				commandparam.AddParameter("@RESERV_DefultTimeUnitDay", posd.POSD_Reserv.DefultTimeUnitDay);
				commandparam.AddParameter("@RESERV_DefultTimeUnitHoure", posd.POSD_Reserv.DefultTimeUnitHoure);
				commandparam.AddParameter("@RESERV_DefultTimeUnitMinut", posd.POSD_Reserv.DefultTimeUnitMinut);
				commandparam.AddParameter("@RESERV_CanChangeDefultTime", posd.POSD_Reserv.CanChangeDefultTime);
				commandparam.AddParameter("@RESERV_CanOverLap", posd.POSD_Reserv.CanOverLap);
				commandparam.AddParameter("@RESERV_MaxOverLap", posd.POSD_Reserv.MaxOverLap);
				commandparam.AddParameter("@RESERV_StartTimeRecurrence", posd.POSD_Reserv.StartTimeRecurrence);
				commandparam.AddParameter("@RESERV_EndTimeRecurrence", posd.POSD_Reserv.EndTimeRecurrence);
				commandparam.AddParameter("@RESERV_TagIndex", posd.POSD_Reserv.TagIndex);
				commandparam.AddParameter("@RESERV_Type", posd.POSD_Reserv.Type);
				commandparam.AddParameter("@RESERV_AllDay", posd.POSD_Reserv.AllDay);
				commandparam.AddParameter("@RESERV_ReminderInfo", posd.POSD_Reserv.ReminderInfo);
				commandparam.AddParameter("@RESERV_RecurrenceInfo", posd.POSD_Reserv.RecurrenceInfo);
				commandparam.AddParameter("@RESERV_ResourceIDs", posd.POSD_Reserv.ResourceIDs);
				commandparam.AddParameter("@RESERV_AppointmentToBeDeleted_UniqueID", posd.POSD_Reserv.AppointmentToBeDeleted_UniqueID);
				commandparam.AddParameter("@RESERV_AppointmentToBeDeleted_Store_Code", posd.POSD_Reserv.AppointmentToBeDeleted_Store_Code);
				commandparam.AddParameter("@RESERV_AppointmentToBeDeleted_POS_Code", posd.POSD_Reserv.AppointmentToBeDeleted_POS_Code);
				commandparam.AddParameter("@RESERV_ReccoranceBillMode", posd.POSD_Reserv.ReccoranceBillMode);
				commandparam.AddParameter("@RESERV_ReccoranceFirstLink_ID", posd.POSD_Reserv.ReccoranceFirstLink_ID);
				commandparam.AddParameter("@RESERV_Pattern_UniqueID", posd.POSD_Reserv.Pattern_UniqueID);
				commandparam.AddParameter("@RESERV_Pattern_Store_Code", posd.POSD_Reserv.Pattern_Store_Code);
				commandparam.AddParameter("@RESERV_Pattern_POS_Code", posd.POSD_Reserv.Pattern_POS_Code);
				// Keeping the command on posd lets the caller read @BillNumber from the line after
				// execution.
				posd.CommandParameter = commandparam;
				return commandparam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Rewrites an existing line. Unlike the insert, every key part is converted from posd, an
		/// empty tax code is not defaulted, and no subscription, locker, reservation or output
		/// parameters are sent, so those values cannot change through this command.
		/// </summary>
		public CommandParameter sp_POSD_Update(POSD posd)
		{
			try
			{
				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_Update");
				commandparam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(posd.Store_CODE));
				commandparam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(posd.POS_CODE));
				commandparam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(posd.HDATE));
				commandparam.AddParameter("@BillType", ConvertUtil.Instance.ToString(posd.BillType));
				commandparam.AddParameter("@HNO", ConvertUtil.Instance.ToString(posd.HNO));
				commandparam.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(posd.SNO));
				commandparam.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(posd.Warehouse_CODE));
				commandparam.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(posd.TaxSalesH_CODE));
				commandparam.AddParameter("@ItemType", ConvertUtil.Instance.ToString(posd.ItemType));
				commandparam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(posd.Item_CODE));
				commandparam.AddParameter("@TaxInclusiveCHK", posd.TaxInclusiveCHK ? "1" : "0");
				commandparam.AddParameter("@Status", ConvertUtil.Instance.ToString(posd.Status));
				commandparam.AddParameter("@ReturnCHK", ConvertUtil.Instance.ToString(posd.ReturnCHK));
				commandparam.AddParameter("@ShippingStatus", ConvertUtil.Instance.ToString(posd.ShippingStatus));
				commandparam.AddParameter("@Quantity", ConvertUtil.Instance.ToDecimal(posd.Quantity));
				commandparam.AddParameter("@Cost", ConvertUtil.Instance.ToDecimal(posd.Cost));
				commandparam.AddParameter("@DefaultPrice", ConvertUtil.Instance.ToDecimal(posd.DefaultPrice));
				commandparam.AddParameter("@DiscountBeforeAmount", ConvertUtil.Instance.ToDecimal(posd.DiscountBeforeAmount));
				commandparam.AddParameter("@DiscountAmount", ConvertUtil.Instance.ToDecimal(posd.DiscountAmount));
				commandparam.AddParameter("@SalesPrice", ConvertUtil.Instance.ToDecimal(posd.SalesPrice));
				commandparam.AddParameter("@SalesFullPrice", ConvertUtil.Instance.ToDecimal(posd.SalesFullPrice));
				commandparam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(posd.Amount));
				commandparam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(posd.Tax));
				commandparam.AddParameter("@NoTAX", ConvertUtil.Instance.ToString(posd.NoTAX));
				commandparam.AddParameter("@NoTAXReasonCode", ConvertUtil.Instance.ToString(posd.NoTAXReasonCode));
				commandparam.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(posd.LINK_ID));
				commandparam.AddParameter("@Memo", ConvertUtil.Instance.ToString(posd.Memo));
				commandparam.AddParameter("@StandardCost", ConvertUtil.Instance.ToDecimal(posd.StandardCost));
				commandparam.AddParameter("@AvgCost", ConvertUtil.Instance.ToDecimal(posd.AvgCost));
				commandparam.AddParameter("@BatchNo", ConvertUtil.Instance.ToInt32(posd.BatchNoS));
				commandparam.AddParameter("@batchDetails", ConvertUtil.Instance.ToString(posd.batchDetails));
				return commandparam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The delete identifies the line by the six-part key plus Item_CODE. The item code is sent
		/// along with SNO rather than in place of it.
		/// </summary>
		public CommandParameter sp_POSD_Delete(POSD posd)
		{
			try
			{
				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_Delete");
				commandparam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(posd.Store_CODE));
				commandparam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(posd.POS_CODE));
				commandparam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(posd.HDATE));
				commandparam.AddParameter("@BillType", ConvertUtil.Instance.ToString(posd.BillType));
				commandparam.AddParameter("@HNO", ConvertUtil.Instance.ToString(posd.HNO));
				commandparam.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(posd.SNO));
				commandparam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(posd.Item_CODE));
				return commandparam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// POSD -> TMID 등록시 사용.
		/// POSD_TMID 는 키값임.
		/// </summary>
		public CommandParameter sp_POSD_Update_TMID(POSD posd, SqlParam sqlparam)
		{
			try
			{
				// Only the line key is taken from posd here.
				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_Update_TMID");
				commandparam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(posd.Store_CODE));
				commandparam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(posd.POS_CODE));
				commandparam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(posd.HDATE));
				commandparam.AddParameter("@BillType", ConvertUtil.Instance.ToString(posd.BillType));
				commandparam.AddParameter("@HNO", ConvertUtil.Instance.ToString(posd.HNO));
				commandparam.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(posd.SNO));
				// The POSD_TMID value comes from the caller's SqlParam, added under that name, and
				// not from posd.POSD_TMID. This lets it carry a value produced by another command
				// in the same batch.
				commandparam.AddParameter(sqlparam, "@POSD_TMID");
				return commandparam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// All four filters are passed to the procedure as they are. The default OrderBy is raw
		/// text that names columns through the aliases A and B, so any replacement must use names
		/// that the procedure's query knows. FillData(CommandParameter) maps this procedure with
		/// fillPOSD_SUB set.
		/// </summary>
		public CommandParameter sp_POSD_SUB_GetList(string storecode = "%", string ItemCode = "%", string UserSQL = "", string OrderBy = "ORDER BY B.UserGroup, B.Name, A.Member_CODE")
		{
			try
			{
				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_SUB_GetList");
				commandparam.AddParameter("@Store_CODE", storecode);
				commandparam.AddParameter("@ItemCode", ItemCode);
				commandparam.AddParameter("@UserSQL", UserSQL);
				commandparam.AddParameter("@OrderBy", OrderBy);
				commandparam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
				return commandparam;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Takes the same arguments as the subscription list but calls the locker procedure.
		/// FillData(CommandParameter) has no case for sp_PB_POSD_Lock_GetList and throws for it, so
		/// its table has to be mapped through FillData(DataTable, ...) with fillPOSD_LOCK set.
		/// </summary>
		public CommandParameter sp_POSD_LOCK_GetList(string storecode = "%", string ItemCode = "%", string UserSQL = "", string OrderBy = "ORDER BY B.UserGroup, B.Name, A.Member_CODE")
		{
			try
			{
				CommandParameter commandparam = new CommandParameter("sp_PB_POSD_Lock_GetList");
				commandparam.AddParameter("@Store_CODE", storecode);
				commandparam.AddParameter("@ItemCode", ItemCode);
				commandparam.AddParameter("@UserSQL", UserSQL);
				commandparam.AddParameter("@OrderBy", OrderBy);
				commandparam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
				return commandparam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Maps one result row to a new POSD. Along the way it derives SalesCost as Amount plus
		/// DiscountAmount (90 and 10 give 100), converts HDATE into HDATE1, and runs one tax-header
		/// query through GetProc. Core columns use the DataRow indexer, which throws when a column
		/// is missing, so every procedure mapped here must return them. All other fields go through
		/// DataRowFieldValue.
		/// </summary>
		public POSD FillData(DataRow dr, bool fillPOSD_SUB = false, bool fillPOSD_LOCK = false, bool filPOSD_RESERV = false)
		{
			try
			{
				// A null row gives a null entry instead of an exception; the list overload adds
				// that null to its result as it is.
				if (dr == null)
				{
					return null;
				}

				if (dr == null)
				{
					return null;
				}

				POSD posd = new POSD();
				posd.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
				posd.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
				posd.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
				posd.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
				posd.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
				posd.SNO = ConvertUtil.Instance.ToInt32(dr["SNO"]);
				posd.Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]);
				posd.TaxSalesH_CODE = ConvertUtil.Instance.ToString(dr["TaxSalesH_CODE"]);
				posd.ItemType = ConvertUtil.Instance.ToString(dr["ItemType"]);
				posd.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
				posd.TaxInclusiveCHK = ConvertUtil.Instance.ToBoolean(dr["TaxInclusiveCHK"]);
				posd.Status = ConvertUtil.Instance.ToString(dr["Status"]);
				posd.ReturnCHK = ConvertUtil.Instance.ToString(dr["ReturnCHK"]);
				posd.ReturnQuantity = ConvertUtil.Instance.ToString(dr["ReturnQuantity"]);
				posd.ShippingStatus = ConvertUtil.Instance.ToString(dr["ShippingStatus"]);
				posd.Quantity = ConvertUtil.Instance.ToString(dr["Quantity"]);
				posd.Cost = ConvertUtil.Instance.ToString(dr["Cost"]);
				posd.DefaultPrice = ConvertUtil.Instance.ToString(dr["DefaultPrice"]);
				posd.SalesPrice = ConvertUtil.Instance.ToString(dr["SalesPrice"]);
				posd.SalesFullPrice = ConvertUtil.Instance.ToString(dr["SalesFullPrice"]);
				posd.DiscountBeforeAmount = ConvertUtil.Instance.ToString(dr["DiscountBeforeAmount"]);
				posd.DiscountAmount = ConvertUtil.Instance.ToString(dr["DiscountAmount"]);
				posd.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
				posd.Tax = ConvertUtil.Instance.ToString(dr["Tax"]);
				posd.NoTAX = ConvertUtil.Instance.ToString(dr["NoTAX"]);
				posd.batchDetails = ConvertUtil.Instance.ToString(dr["batchDetails"]);
				posd.NoTAXReasonCode = ConvertUtil.Instance.ToString(dr["NoTAXReasonCode"]);
				posd.LINK_ID = ConvertUtil.Instance.ToString(dr["LINK_ID"]);
				posd.Memo = ConvertUtil.Instance.ToString(dr["Memo"]);
				// The BatchNo column goes into BatchNoS, the property the insert and update send
				// back as @BatchNo.
				posd.BatchNoS = ConvertUtil.Instance.ToInt32(dr["BatchNo"]);
				// Extension properties
				posd.StyleItemCode = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard");
				// StyleItemCode takes its value from the Standard column, the same column that
				// Item.Standard reads below.
				posd.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
				posd.POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName");
				posd.WarehouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WarehouseName");
				// Item
				posd.Item.Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode");
				// Item.Item_CODE repeats the line's item code, so Merge(List<POSD>, List<Item>)
				// can find the matching Item by the line's Item_CODE.
				posd.Item.Item_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Item_CODE");
				posd.Item.ParentsItemCode = ConvertUtil.Instance.DataRowFieldValue(dr, "ParentsItemCode");
				posd.Item.ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName");
				posd.Item.Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard");
				posd.Item.DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1");
				posd.Item.DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2");
				posd.Item.DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3");
				posd.Item.RentalSection = ConvertUtil.Instance.DataRowFieldValue(dr, "RentalSection");
				posd.Item.RentalType = ConvertUtil.Instance.DataRowFieldValue(dr, "RentalType");
				posd.Item.PointRate = ConvertUtil.Instance.DataRowFieldValue(dr, "PointRate");
				posd.Item.OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "OutPrice");
				posd.Item.MinimumOutPrice = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "MinimumOutPrice"));
				posd.Item.SaleInBackOfficeOnly = ConvertUtil.Instance.DataRowFieldValue(dr, "SaleInBackOfficeOnly");
				posd.Item.MSRP = ConvertUtil.Instance.DataRowFieldValue(dr, "MSRP");
				posd.Item.NotRefund = ConvertUtil.Instance.ToBoolean(ConvertUtil.Instance.DataRowFieldValue(dr, "NotRefund"));
				posd.Item.CommissionProcessType = ConvertUtil.Instance.DataRowFieldValue(dr, "CommisionProcessType");
				string discountuse = ConvertUtil.Instance.DataRowFieldValue(dr, "DiscountUse");
				// A missing or empty DiscountUse column leaves the value the new Item already had,
				// instead of blanking it.
				posd.Item.DiscountUse = discountuse == "" ? posd.Item.DiscountUse : discountuse;
				// Extension properties
				posd.ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTypeName");
				posd.UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitName");
				posd.ManufactureName = ConvertUtil.Instance.DataRowFieldValue(dr, "ManufactureName");
				// Rental
				posd.Rental.RentalBetween = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "RentalBetween"));
				posd.Rental.RentalType = ConvertUtil.Instance.DataRowFieldValue(dr, "RentalType");
				posd.Rental.RentalDate = ConvertUtil.Instance.DataRowFieldValue(dr, "RentalDate");
				posd.Rental.ReturnDate = ConvertUtil.Instance.DataRowFieldValue(dr, "ReturnDate");

				// Extension properties
				posd.HDATE1 = BizUtil.Instance.ConvertBillDate(posd.HDATE);
				
				// POSD -> TMID 사용. (WDB_TM_Mst테이블을 정의할때 쓰인 테이블명+필드명in POSD)
				posd.POSD_TMID = ConvertUtil.Instance.DataRowFieldValue(dr, "POSD_TMID");

				// Sales Cost
				posd.SalesCost = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(posd.Amount) + ConvertUtil.Instance.ToDecimal(posd.DiscountAmount)).Trim();

				// TaxSalesH
				DLTaxSalesH dltax = new DLTaxSalesH();
				// One procedure call per mapped row fetches the tax header for TaxSalesH_CODE
				// through the base class GetProc, so mapping a table of N rows makes N extra
				// database round trips.
				CommandParameter commandparam = dltax.Param_Select(posd.TaxSalesH_CODE);
				DataSet ds = GetProc(ref commandparam);
				
				// Reads the first row of the first table. If the tax code returns no rows,
				// indexing Rows[0] throws and the whole mapping fails.
				posd.TaxAdd = ConvertUtil.Instance.DataRowFieldValue(ds.Tables[0].Rows[0], "TaxAdd");

				// Standard Cost
				posd.StandardCost = ConvertUtil.Instance.DataRowFieldValue(dr, "StandardCost");
				posd.AvgCost = ConvertUtil.Instance.DataRowFieldValue(dr, "AvgCost");
				posd.LastBuyingPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "LastBuyingPrice");

				// The rates come from the in-memory StoreTax list, not from the query above. The
				// detail taxes of every header with this code are flattened into one array.
				Tax[] taxs = StoreTax.Instance.TaxSalesHList.Where(x => x.TaxSalesH_CODE == posd.TaxSalesH_CODE)
														   .SelectMany(x => x.TaxSalesDList)
														   .Select(x => x.Tax)
														   .ToArray();

				// With no matching taxes, TaxRate and TaxName keep the values a new POSD starts
				// with.
				if (taxs.Length > 0)
				{
					// Each rate is formatted with "#.##" and the texts are sorted as strings, then
					// joined with "-". Rates 8.5 and 2 give "2-8.5", 5.125 becomes "5.13", and a
					// zero rate becomes an empty segment. Names are sorted separately, so the nth
					// name need not belong to the nth rate.
					posd.TaxRate = String.Join("-", taxs.Select(x => ConvertUtil.Instance.ToDouble(x.Rate).ToString("#.##").ToString()).OrderBy(m => m));
					posd.TaxName = String.Join("-", taxs.Select(x => x.Name).OrderBy(m => m));
				}
				
				// Extension properties
				// POSD_SUB
				posd.POSD_SUB.Period_ByDay = ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_Period_ByDay");
				posd.POSD_SUB.CanBe_Paused = ConvertUtil.Instance.ToBoolean(ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_CanBe_Paused"));
				posd.POSD_SUB.Maximum_PauseCount = ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_Maximum_PauseCount");
				posd.POSD_SUB.Maximum_TotalPauseDays = ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_Maximum_TotalPauseDays");
				// The dates are parsed by DateUtil from the row's text; any time of day they hold
				// is widened to whole days again when the line is inserted.
				posd.POSD_SUB.StartDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_StartDate"));
				posd.POSD_SUB.EndDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_EndDate"));
				posd.POSD_SUB.UserGroup = ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_UserGroup");
				posd.POSD_SUB.UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_UserGroup")];
				posd.POSD_SUB.PauseCounter = ConvertUtil.Instance.ToInt32(ConvertUtil.Instance.DataRowFieldValue(dr, "SUB_PauseCounter"));


				// Locker fields are filled for every row in the same way, using columns with the
				// LOCK_ prefix.
				posd.POSD_LOCK.LockerH_Code = ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_LockerH_Code");
				posd.POSD_LOCK.LockerH_Name = ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_LockerH_Name");
				posd.POSD_LOCK.Period_ByDay = ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_Period_ByDay");
				posd.POSD_LOCK.StartDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_LockerH_StartDate"));
				posd.POSD_LOCK.EndDate = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_LockerH_EndDate"));
				posd.POSD_LOCK.Length = ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_LockerD_Length");
				posd.POSD_LOCK.Width = ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_LockerD_Width");
				posd.POSD_LOCK.Hight = ConvertUtil.Instance.DataRowFieldValue(dr, "LOCK_LockerD_Hight");


				// Reservations

				if (posd.ItemType == "I0111")
				{
					// Reservation columns are read only for item type I0111. Other lines keep
					// POSD_Reserv's initial values, and those are what sp_POSD_Insert later sends.
					posd.POSD_Reserv.StartTime = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_StartTime"));
					posd.POSD_Reserv.EndTime = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_EndTime"));
					posd.POSD_Reserv.IsCalcPriceBsedOnTime = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_IsCalcPriceBsedOnTime");
					posd.POSD_Reserv.TimeUnitAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_TimeUnitAmount");
					posd.POSD_Reserv.TimeUnitDay = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_TimeUnitDay");
					posd.POSD_Reserv.TimeUnitHoure = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_TimeUnitHoure");
					posd.POSD_Reserv.TimeUnitMinut = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_TimeUnitMinut");
					posd.POSD_Reserv.FreeTimeUnitDay = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_FreeTimeUnitDay");
					posd.POSD_Reserv.FreeTimeUnitHoure = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_FreeTimeUnitHoure");
					posd.POSD_Reserv.FreeTimeUnitMinut = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_FreeTimeUnitMinut");
					posd.POSD_Reserv.DefultTimeUnitDay = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_DefultTimeUnitDay");
					posd.POSD_Reserv.DefultTimeUnitHoure = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_DefultTimeUnitHoure");
					posd.POSD_Reserv.DefultTimeUnitMinut = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_DefultTimeUnitMinut");
					posd.POSD_Reserv.CanChangeDefultTime = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_CanChangeDefultTime");
					posd.POSD_Reserv.CanOverLap = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_CanOverLap");
					posd.POSD_Reserv.MaxOverLap = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_MaxOverLap");
					posd.POSD_Reserv.StartTimeRecurrence = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_StartTimeRecurrence");
					posd.POSD_Reserv.EndTimeRecurrence = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_EndTimeRecurrence");
					posd.POSD_Reserv.TagIndex = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_TagIndex");
					posd.POSD_Reserv.Type = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_Type");
					posd.POSD_Reserv.AllDay = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_AllDay");
					posd.POSD_Reserv.ReminderInfo = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_ReminderInfo");
					posd.POSD_Reserv.RecurrenceInfo = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_RecurrenceInfo");
					posd.POSD_Reserv.ResourceIDs = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_ResourceIDs");
					posd.POSD_Reserv.ReccoranceBillMode = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_ReccoranceBillMode");
					posd.POSD_Reserv.ReccoranceFirstLink_ID = ConvertUtil.Instance.DataRowFieldValue(dr, "RESERV_ReccoranceFirstLink_ID");
				}
				// The non-short-circuit | evaluates both flags, but with plain booleans the result
				// is the same as ||. Category names and BillNumberoo are filled when either flag
				// is set.
				if (fillPOSD_SUB == true | fillPOSD_LOCK == true)
				{
					// Member
					if (fillPOSD_SUB == true)
					{
						// The member is mapped from the same row by DLMember, so these rows must
						// also carry the columns that DLMember's mapping reads.
						posd.POSD_SUB.Member = (Member)(new DLMember()).FillData(dr);
					}
					if (fillPOSD_LOCK == true)
					{
						// When both flags are set, the subscription and locker parts each get
						// their own Member mapped from the same row.
						posd.POSD_LOCK.Member = (Member)(new DLMember()).FillData(dr);
					}

					// Category
					posd.Item.LargeCategoryName = VarObject.g_CategoryInfo.GetLargeCategoryName(ConvertUtil.Instance.DataRowFieldValue(dr, "CategoryCode"));
					// All three category levels come from the same CategoryCode column through the
					// global category lookup.
					posd.Item.MiddleCategoryName = VarObject.g_CategoryInfo.GetMiddleCategoryName(ConvertUtil.Instance.DataRowFieldValue(dr, "CategoryCode"));
					posd.Item.SmallCategoryName = VarObject.g_CategoryInfo.GetSmallCategoryName(ConvertUtil.Instance.DataRowFieldValue(dr, "CategoryCode"));

					// BillNumberApp
					posd.BillNumberoo = ConvertUtil.Instance.DataRowFieldValue(dr, "BillNumberoo");
				}

				// A freshly mapped line is marked Select, so GetSaveParam produces no command for
				// it until its RowState is changed.
				posd.ItemKind = POSD.E_ItemKind.Item;
				posd.RowState = E_RowState.Select;
				return posd;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns one entry per row in table order, including nulls if any row were null. Each row
		/// runs the tax lookup query described in FillData(DataRow).
		/// </summary>
		public List<POSD> FillData(DataTable dt, bool fillPOSD_SUB = false, bool fillPOSD_LOCK = false, bool fillPOSD_RESERV = false)
		{
			try
			{
				List<POSD> posdlist = new List<POSD>();
				foreach (DataRow dr in dt.Rows)
				{
					// The flags are passed through to every row unchanged.
					posdlist.Add(this.FillData(dr, fillPOSD_SUB, fillPOSD_LOCK, fillPOSD_RESERV));
				}
				return posdlist;
			}
			catch
			{
				throw;
			}
		}

		public List<POSD> FillData(CommandParameter commandparameter)
		{
			try
			{
				// Dispatches on the procedure name of a command that has already been executed.
				// Only the first table of its DataSet is read.
				switch (commandparameter.CommandText)
				{
					case "sp_PB_POSD_Get":
						return this.FillData(commandparameter.DataSet.Tables[0]);
					case "sp_PB_POSD_GetList":
						return this.FillData(commandparameter.DataSet.Tables[0]);
					case "sp_PB_POSD_SUB_GetList":
						// Subscription lists are mapped with fillPOSD_SUB set, which adds Member,
						// category names and BillNumberoo to each line.
						return this.FillData(commandparameter.DataSet.Tables[0], true);
					default:
						// Any other procedure name, including the locker list, ends here with an
						// exception.
						throw new JalvaNiaException("Procedure Name different");
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Builds save commands in list order. Each inserted Item line is followed directly by its
		/// own child commands, so a line's insert always comes before its serial transaction,
		/// discounts, commissions and rental. The same posdparam goes to every child, so all
		/// commands share one header key. Lines of other kinds, such as vouchers or received
		/// credits, produce no command.
		/// </summary>
		public List<CommandParameter> GetSaveParam(CommandParameter posdparam, List<POSD> posdlist)
		{
			try
			{
				List<CommandParameter> cmdParamList = new List<CommandParameter>();

				foreach (POSD posd in posdlist)
				{
					switch (posd.RowState)
					{
						case E_RowState.Inserted:
						// Inserted and Insert are treated the same. Select and any other state not
						// listed produce nothing.
						case E_RowState.Insert:
							if (posd.ItemKind == POSD.E_ItemKind.Item)
							{
								cmdParamList.Add(this.sp_POSD_Insert(posdparam, posd));
								// Item detail 이고, POS Mode 라면 (SerialSale Insert 추가)
								if (LoginPOS.Instance.POSMode.Equals(LoginPOS.E_POSMode.Normal) && posd.ItemType.Equals("I0101"))
								{
									cmdParamList.Add(new DLSerialItemTransaction().GetSaveParam(posdparam, posd.serialItemTransaction));
								}
								posd.POSDiscountList.ForEach(p =>
								{
									// A discount is saved only when its SNO text equals the line's
									// SNO as text. SNO 3 matches "3" but not "03".
									if (ConvertUtil.Instance.ToString(posd.SNO).Equals(p.SNO))
									{
										cmdParamList.Add(new DLPOSDiscount().GetSaveParam(posdparam, p));
									}
								});
								foreach (POSDCommission pOSDCommission in posd.POSDCommissionList)
								{
									// Commissions with a zero amount are skipped, so "0" or "0.00"
									// produces no command.
									if (ConvertUtil.Instance.ToDecimal(pOSDCommission.CommissionAmount) != 0)
									{
										cmdParamList.Add(new DLPOSDCommission().GetSaveParam(posdparam, pOSDCommission));
									}
								}

								// A rental record is saved only when the item's RentalSection is
								// exactly "1".
								if (posd.Item.RentalSection.Equals("1"))
								{
									cmdParamList.Add(new DLRental().GetSaveParam(posdparam, posd.Rental));
								}
							}
							break;

						case E_RowState.Update:
							if (posd.ItemKind == POSD.E_ItemKind.Item)
							{
								// Updates and deletes send only the line's own command. Children
								// of updated or deleted lines are not included.
								cmdParamList.Add(this.sp_POSD_Update(posd));
							}
							break;

						case E_RowState.Delete:
							if (posd.ItemKind == POSD.E_ItemKind.Item)
							{
								cmdParamList.Add(this.sp_POSD_Delete(posd));
							}
							break;
					}
				}

				return cmdParamList;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Call this only after the commands from GetSaveParam have been executed. Resetting every
		/// line to Select means the next GetSaveParam call will not save them again.
		/// </summary>
		public void SetSaveParam(List<POSD> posdlist)
		{
			try
			{
				posdlist.ForEach(p => p.RowState = E_RowState.Select);
			}
			catch
			{
				throw;
			}
		}

		public POSD MakePOSDByVoucherEntry(VoucherEntry voucherentry)
		{
			try
			{
				// Builds an in-memory voucher line with no database row behind it. The item name
				// is a language string plus one of two labels, chosen by GiftCardType "A" or
				// otherwise, plus the issue amount rounded to the system's decimal count. The
				// prices are the absolute UseAmount, while Amount and TotalAmount keep its sign,
				// so "-50" gives prices of 50 and an Amount of -50. Because ItemKind is Voucher,
				// GetSaveParam never saves this line.
				return new POSD()
				{
					Item = new Item()
					{
						Barcode = voucherentry.Voucher_CODE,
						ItemName = string.Format("{0}({1} : {2})",
												 LoginLanguage.Instance.GetValue("4097"),
												 voucherentry.GiftCardType == "A" ? LoginLanguage.Instance.GetValue("4092") : LoginLanguage.Instance.GetValue("4384"),
												 ConvertUtil.Instance.RoundAmount(voucherentry.IssueAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1)),
						DESC1 = voucherentry.ExpiryDate,
						DESC2 = voucherentry.IssueAmount,
						DESC3 = voucherentry.UseAmount,
						EBTSection = "0",
						RentalSection = "0",
						DiscountUse = "0",
						PointUse = "0",
					},
					Quantity = voucherentry.Quantity,
					DefaultPrice = Math.Abs(ConvertUtil.Instance.ToDecimal(voucherentry.UseAmount)).ToString(),
					SalesPrice = Math.Abs(ConvertUtil.Instance.ToDecimal(voucherentry.UseAmount)).ToString(),
					Amount = voucherentry.UseAmount,
					TotalAmount = voucherentry.UseAmount,
					BillType = voucherentry.BillType,
					ItemKind = POSD.E_ItemKind.Voucher,
					VoucherEntry = voucherentry,
				};
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Customer -> 예수금.
		/// </summary>
		public POSD GetReceiveCredit(string customercode, string amount, string billtype, POSD.E_ItemKind itemkind)
		{
			try
			{
				// Only the label key changes between cases. The ItemKind check is made first, so a
				// ReceiveCredit line with the rental bill type still gets "5658", and "6298"
				// applies only to other kinds.
				string name = "5657";

				if (itemkind == POSD.E_ItemKind.ReceiveCredit)
				{
					name = "5658";
				}
				else if (billtype == POSH.UnitCodeBillType.Rental.Value)
				{
					name = "6298";
				}

				// The line holds quantity "1", with all four amounts set to the given amount and
				// the customer code in Barcode. Its ItemKind comes from the caller, so
				// GetSaveParam saves it only if that kind is Item.
				return new POSD()
				{
					Item = new Item()
					{
						Barcode = customercode,
						ItemName = LoginLanguage.Instance.GetValue(name),
						EBTSection = "0",
						RentalSection = "0",
						DiscountUse = "0",
						PointUse = "0",
					},
					Quantity = "1",
					DefaultPrice = amount,
					SalesPrice = amount,
					Amount = amount,
					TotalAmount = amount,
					BillType = billtype,
					ItemKind = itemkind,
				};
			}
			catch
			{
				throw;
			}
		}

		public void Merge(List<POSD> pOSDList, List<Item> itemList)
		{
			try
			{
				pOSDList.ForEach(pOSD =>
				{
					// Every line's Item is replaced by the first list entry with the same
					// Item_CODE. Find returns null when none matches, so a line with no match
					// loses its Item.
					pOSD.Item = itemList.Find(p => p.Item_CODE.Equals(pOSD.Item_CODE));
				});
			}
			catch
			{
				throw;
			}
		}

		public void Merge(List<POSD> pOSDList, List<POSDiscount> pOSDiscountList)
		{
			try
			{
				foreach (POSD p in pOSDList)
				{
					// Replaces each line's discount list with a new list of the discounts matching
					// the full six-part key, comparing SNO as text; lines with no discounts get an
					// empty list.
					p.POSDiscountList = pOSDiscountList.FindAll(p1 => p1.Store_CODE == p.Store_CODE &&
																		p1.POS_CODE == p.POS_CODE &&
																		p1.HDATE == p.HDATE &&
																		p1.BillType == p.BillType &&
																		p1.HNO == p.HNO &&
																		p1.SNO == ConvertUtil.Instance.ToString(p.SNO));
				}
			}
			catch
			{
				throw;
			}
		}

		public void Merge(List<POSD> pOSDList, List<SerialItemTransaction> serialItemTransactionlist)
		{
			try
			{
				foreach (POSD p in pOSDList)
				{
					foreach (SerialItemTransaction serialItemTransaction in serialItemTransactionlist)
					{
						// Matches on item code, HDATE, and a Store_CODE that equals both the
						// transaction's Store_CODE and its Target_Store. POS, bill number and SNO
						// are not compared here.
						if (p.Item_CODE == serialItemTransaction.Item_CODE &&
							p.Store_CODE == serialItemTransaction.Store_CODE &&
							p.Store_CODE == serialItemTransaction.Target_Store &&
							p.HDATE == serialItemTransaction.HDATE)
						{
							p.serialItemTransaction = serialItemTransaction;
							p.SerialNo1 = serialItemTransaction.SerialNo1;
							p.SerialNo2 = serialItemTransaction.SerialNo2;
							p.SerialNo3 = serialItemTransaction.SerialNo3;
							p.WarrantExpires = serialItemTransaction.WarrantExpires;
							// Removing the transaction from the caller's list means it goes to
							// only one line. Two lines of the same item therefore receive
							// successive matches. The break right after Remove stops the
							// enumeration before the changed list is read again.
							serialItemTransactionlist.Remove(serialItemTransaction);
							break;
						}
					}
				}
			}
			catch
			{
				throw;
			}
		}

		public void Merge(List<POSD> pOSDList, List<POSDSET> pOSDSETList)
		{
			try
			{
				pOSDList.ForEach(pOSD =>
				{
					// The seven chained filters narrow the set step by step down to the line's
					// full key plus Item_CODE, and SNO is compared as text. A line with no sets
					// gets an empty list.
					pOSD.POSDSETList = pOSDSETList.FindAll(p => p.Store_CODE.Equals(pOSD.Store_CODE))
												  .FindAll(p => p.POS_CODE.Equals(pOSD.POS_CODE))
												  .FindAll(p => p.HDATE.Equals(pOSD.HDATE))
												  .FindAll(p => p.BillType.Equals(pOSD.BillType))
												  .FindAll(p => p.HNO.Equals(pOSD.HNO))
												  .FindAll(p => p.SNO.Equals(ConvertUtil.Instance.ToString(pOSD.SNO)))
												  .FindAll(p => p.Item_CODE.Equals(pOSD.Item_CODE));
				});
			}
			catch
			{
				throw;
			}
		}

		public void Merge(List<POSD> pOSDList, List<POSDCommission> pOSDCommissionList)
		{
			try
			{
				foreach (POSD p in pOSDList)
				{
					foreach (POSDCommission pOSDCommission in pOSDCommissionList)
					{
						// Commissions are appended to the line's existing list rather than
						// replacing it, so calling this twice with the same input adds each
						// commission twice.
						if (p.Store_CODE == pOSDCommission.Store_CODE &&
							p.POS_CODE == pOSDCommission.POS_CODE &&
							p.HDATE == pOSDCommission.HDATE &&
							p.BillType == pOSDCommission.BillType &&
							p.HNO == pOSDCommission.HNO)
						{
							// SNO is compared as text, matching the way GetSaveParam filters
							// discounts by line.
							if (p.SNO.ToString() == pOSDCommission.SNO)
							{
								p.POSDCommissionList.Add(pOSDCommission);
							}
						}
					}
				}
			}
			catch
			{
				throw;
			}
		}

		public void Merge(List<POSD> pOSDList, List<Rental> rentalList)
		{
			try
			{
				pOSDList.ForEach(pOSD =>
				{
					// Narrows the rentals to the line's header key, then takes the first one with
					// an equal SNO. When none matches, Find returns null and replaces the line's
					// Rental.
					pOSD.Rental = rentalList.FindAll(p => p.Store_CODE.Equals(pOSD.Store_CODE))
											.FindAll(p => p.POS_CODE.Equals(pOSD.POS_CODE))
											.FindAll(p => p.HDATE.Equals(pOSD.HDATE))
											.FindAll(p => p.BillType.Equals(pOSD.BillType))
											.FindAll(p => p.HNO.Equals(pOSD.HNO))
											.Find(p => p.SNO.Equals(pOSD.SNO));
				});
			}
			catch
			{
				throw;
			}
		}
	}
}
