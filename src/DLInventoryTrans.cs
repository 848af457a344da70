/*
 * Builds stored-procedure call descriptions (CommandParameter objects) for inventory transfer
 * headers and maps their result rows back into InventoryTrans objects. Reads go through GetData,
 * which batches a header request and a detail request from DLInventoryTransDetail into one GetProc
 * call and hands the DataSet to FillData, which expects the header table first and the detail
 * table second. Saves go through SaveDataParam, which picks an insert or update command by
 * RowState and appends the detail commands built from that same header command. SaveData runs the
 * batch with ExecProc, then SetSaveParam copies output values such as @HNO back onto the objects
 * and resets their row states. Builders that send @Reg_Employee read it from the logged-in
 * employee singleton, so a login must exist before they are called.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
	/// <summary>
	/// Data-layer class whose command builders only describe procedure calls; the base class
	/// GetProc and ExecProc run them. Every catch block here is a bare rethrow, so exceptions reach
	/// callers unchanged with their original stack trace.
	/// </summary>
	public class DLInventoryTrans : CDataLayerBase
	{
		#region CommandParameter 관련

		//호출할 StoreProcedure Parameter Setting
		public CommandParameter spView_InventoryTrans_GetList(string storecode, string startdate, string enddate, string billsection, string state)
        {
            try
            {
				// Unlike the search and save builders, these filter values are passed as given
				// rather than through ConvertUtil.Instance.ToString.
				CommandParameter commandparameter = new CommandParameter("spView_PB_InventoryTrans_GetList");
				commandparameter.AddParameter("@Store_CODE", storecode);
				commandparameter.AddParameter("@StartDate", startdate);
				commandparameter.AddParameter("@EndDate", enddate);
				commandparameter.AddParameter("@BillSection", billsection);
				commandparameter.AddParameter("@State", state);
                
                return commandparameter;
            }
            catch  
            {
                throw;
            }
        }

        /// <summary>
        /// 프로시저 매입입고(출고) 조회
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="state">040(매입입고)</param>
        /// <returns></returns>
        public CommandParameter spView_InventoryTransStoreIn_GetList(string storecode, string startdate, string enddate, string state)
        {
            try
            {
                // The procedure name used here is one of the two that FillData(CommandParameter)
                // accepts, so its result rows are mapped by FillData(DataRow).
                CommandParameter commandparameter = new CommandParameter("spView_PB_InventoryTransStoreIn_GetList");
                commandparameter.AddParameter("@Store_CODE", storecode);
                commandparameter.AddParameter("@StartDate", startdate);
                commandparameter.AddParameter("@EndDate", enddate);
                commandparameter.AddParameter("@State", state);

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

		/// <summary>
		/// Fetches one slip by store, date and number; GetData calls this with empty strings for
		/// billsection and state.
		/// </summary>
		public CommandParameter sp_InventoryTrans_Get(string storecode, string hdate, string hno, string billsection, string state)
        {
            try
            {
				CommandParameter commandparameter = new CommandParameter("sp_PB_InventoryTrans_Get");
				commandparameter.AddParameter("@Store_CODE", storecode);
				commandparameter.AddParameter("@HDATE", hdate);
				commandparameter.AddParameter("@HNO", hno);
				commandparameter.AddParameter("@BillSection", billsection);
				commandparameter.AddParameter("@State", state);

                return commandparameter;
            }
            catch  
            {
                throw;
            }
        }
		/// <summary>
		/// Convenience overload that takes the key and filter values from an existing
		/// InventoryTrans and delegates to the string overload.
		/// </summary>
		public CommandParameter sp_InventoryTrans_Get(InventoryTrans valueobject)
        {
            try
            {
				return sp_InventoryTrans_Get(valueobject.Store_CODE, valueobject.HDATE, valueobject.HNO, valueobject.BillSection, valueobject.State);
            }
            catch  
            {
                throw;
            }
        }

        public CommandParameter sp_InventoryTrans_Search(string storecode, string startdate, string enddate, string hno, string billsection1, string billsection2, string billsection3, string billsection4, string state, string warehousecode, string transferinout, string Dispose)
		{
			try
			{
				// Passes string.Empty as the item code, so @Item_CODE is still sent, just with no
				// item filter value.
				return sp_InventoryTrans_Search(storecode, startdate, enddate, hno, billsection1, billsection2, billsection3, billsection4, state, warehousecode, transferinout, string.Empty, Dispose);
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter sp_InventoryTrans_Search(string storecode, string startdate, string enddate, string hno, string billsection1, string billsection2, string billsection3, string billsection4, string state, string warehousecode, string transferinout, string itemcode, string Dispose)
        {
            try
            {
                // Every filter is normalised through ConvertUtil.Instance.ToString before being
                // added, so callers may pass raw values for any argument.
                CommandParameter commandparameter = new CommandParameter("sp_PB_InventoryTrans_Search");
                commandparameter.AddParameter("@Store_CODE",		ConvertUtil.Instance.ToString(storecode));
				commandparameter.AddParameter("@StartDate",			ConvertUtil.Instance.ToString(startdate));
				commandparameter.AddParameter("@EndDate",			ConvertUtil.Instance.ToString(enddate));
				commandparameter.AddParameter("@HNO",				ConvertUtil.Instance.ToString(hno));
                commandparameter.AddParameter("@BillSection1",		ConvertUtil.Instance.ToString(billsection1));
                commandparameter.AddParameter("@BillSection2",		ConvertUtil.Instance.ToString(billsection2));
                commandparameter.AddParameter("@BillSection3",		ConvertUtil.Instance.ToString(billsection3));
                commandparameter.AddParameter("@BillSection4",		ConvertUtil.Instance.ToString(billsection4));
				commandparameter.AddParameter("@State",				ConvertUtil.Instance.ToString(state));
				commandparameter.AddParameter("@Warehouse_CODE",	ConvertUtil.Instance.ToString(warehousecode));
				commandparameter.AddParameter("@TransferInOut",		ConvertUtil.Instance.ToString(transferinout));
				commandparameter.AddParameter("@Item_CODE",			ConvertUtil.Instance.ToString(itemcode));
				
				// 보조입출고 추가에 의한 구버전 오류 수정
				if (Dispose == "1")
				{
					// Added only when Dispose equals exactly "1"; any other value, including "0",
					// empty or null, leaves @Dispose out of the command entirely.
					commandparameter.AddParameter("@Dispose",		ConvertUtil.Instance.ToString(Dispose));
				}

                return commandparameter;
            }
            catch  
            {
                throw;
            }
        }

		public CommandParameter sp_InventoryTrans_Insert(InventoryTrans valueobject)
        {
            try
            {
                // Builds the insert command; the caller must run it through ExecProc before the
                // generated slip number can be read back.
                CommandParameter commandparameter = new CommandParameter("sp_PB_InventoryTrans_Insert");
				commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
				commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
				// @HNO is an output parameter of VarChar(6): the procedure returns the slip number
				// here, and SetSaveParam reads it back with GetParameterValue("@HNO") after
				// execution. Its input value is valueobject.HNO without conversion.
				commandparameter.AddParameter("@HNO", valueobject.HNO, ParameterDirection.Output, SqlDbType.VarChar, 6);
				commandparameter.AddParameter("@BillSection", ConvertUtil.Instance.ToString(valueobject.BillSection));
				commandparameter.AddParameter("@State", ConvertUtil.Instance.ToString(valueobject.State));
				commandparameter.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
				commandparameter.AddParameter("@AfterStore_CODE", ConvertUtil.Instance.ToString(valueobject.AfterStore_CODE));
				commandparameter.AddParameter("@AfterWarehouse_CODE", ConvertUtil.Instance.ToString(valueobject.AfterWarehouse_CODE));
				commandparameter.AddParameter("@ReasonCode", ConvertUtil.Instance.ToString(valueobject.ReasonCode));
				commandparameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
				commandparameter.AddParameter("@DeliveryDate", ConvertUtil.Instance.ToString(valueobject.DeliveryDate));
                // LoginEmployee.Instance is cast to Employee, so an instance of any other type
                // raises InvalidCastException while the command is being built.
                commandparameter.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
				commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));
				// Insert always sends @Dispose, while the update builder below sends no @Dispose
				// at all.
				commandparameter.AddParameter("@Dispose", ConvertUtil.Instance.ToString(valueobject.Dispose));

				// Stores the command on the object so SetSaveParam can later pull the output @HNO
				// from it.
				valueobject.CommandParameter = commandparameter;
                
                return commandparameter;
            }
            catch  
            {
                throw;
            }
        }
		public CommandParameter sp_InventoryTrans_Update(InventoryTrans valueobject)
        {
            try
            {
				CommandParameter commandparameter = new CommandParameter("sp_PB_InventoryTrans_Update");
				commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
				commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
				commandparameter.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
				commandparameter.AddParameter("@BillSection", ConvertUtil.Instance.ToString(valueobject.BillSection));
				commandparameter.AddParameter("@State", ConvertUtil.Instance.ToString(valueobject.State));
				commandparameter.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(valueobject.Warehouse_CODE));
                commandparameter.AddParameter("@AfterStore_CODE", ConvertUtil.Instance.ToString(valueobject.AfterStore_CODE));
                commandparameter.AddParameter("@AfterWarehouse_CODE", ConvertUtil.Instance.ToString(valueobject.AfterWarehouse_CODE));
				commandparameter.AddParameter("@ReasonCode", ConvertUtil.Instance.ToString(valueobject.ReasonCode));
				commandparameter.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));
                commandparameter.AddParameter("@DeliveryDate", ConvertUtil.Instance.ToString(valueobject.DeliveryDate));
                commandparameter.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
				commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueobject.HIDE));

				// SetSaveParam calls GetParameterValue("@HNO") on this command too, so HNO is
				// reassigned from it after an update as well.
				valueobject.CommandParameter = commandparameter;
                
                return commandparameter;
            }
            catch  
            {
                throw;
            }
        }

		public CommandParameter sp_InventoryTrans_StateUpdate(InventoryTrans valueobject)
		{
			try
			{
				CommandParameter commandparameter = new CommandParameter("sp_PB_InventoryTrans_StateUpdate");
				commandparameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
				commandparameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
				commandparameter.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
				commandparameter.AddParameter("@State", ConvertUtil.Instance.ToString(valueobject.State));
                commandparameter.AddParameter("@AfterWarehouse_CODE", ConvertUtil.Instance.ToString(valueobject.AfterWarehouse_CODE));

				// If this object is later passed to SetSaveParam, its HNO is read from this
				// command.
				valueobject.CommandParameter = commandparameter;

				return commandparameter;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Updates the state of the slips listed in a single billnumberlist string; it touches no
		/// InventoryTrans object, so nothing is written back after execution.
		/// </summary>
		public CommandParameter sp_InventoryTrans_StateUpdateAll(string billnumberlist, string state)
		{
			try
			{
				CommandParameter commandparameter = new CommandParameter("sp_PB_InventoryTrans_StateUpdateAll");
				commandparameter.AddParameter("@BillNumberList", ConvertUtil.Instance.ToString(billnumberlist));
				commandparameter.AddParameter("@State", ConvertUtil.Instance.ToString(state));
                commandparameter.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                
                return commandparameter;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Same list-based pattern as the state update, but it sets the barcode-print value for the
		/// listed slips.
		/// </summary>
		public CommandParameter sp_InventoryTrans_BarcodePrintUpdateAll(string billnumberlist, string barcodeprint)
		{
			try
			{
				CommandParameter commandparameter = new CommandParameter("sp_PB_InventoryTrans_BarcodePrintUpdateAll");
				commandparameter.AddParameter("@BillNumberList", ConvertUtil.Instance.ToString(billnumberlist));
				commandparameter.AddParameter("@BarcodePrint", ConvertUtil.Instance.ToString(barcodeprint));
				commandparameter.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);

				return commandparameter;
			}
			catch
			{
				throw;
			}
		}
		public CommandParameter spView_InventoryTrans_StyleItemReport(string billnumberlist)
        {
            try
            {
                // Report query keyed only by the bill number list string; no mapper here handles
                // this procedure name, since FillData(CommandParameter) throws for it.
                CommandParameter commandparameter = new CommandParameter("spView_PB_InventoryTrans_StyleItemReport");
                commandparameter.AddParameter("@BillNumberList", ConvertUtil.Instance.ToString(billnumberlist));

                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

		#endregion

		#region 조회


		/// <summary>                
		/// 데이터를 조회한다.                
		/// </summary>                
		/// <param name="storecode">매장코드</param>
		/// <param name="hdate">일자</param>
		/// <param name="hno">전표번호</param>
		/// <returns>InventoryTrans</returns>       
		public InventoryTrans GetData(string storecode, string hdate, string hno)
		{
			try
			{
				// Order matters: FillData(DataSet) reads the header from Tables[0] and the details
				// from Tables[1], so the header command must be added before the detail command.
				List<CommandParameter> commandparameterlist = new List<CommandParameter>();
				commandparameterlist.Add(sp_InventoryTrans_Get(storecode, hdate, hno, "", ""));
				DLInventoryTransDetail dl = new DLInventoryTransDetail();
				commandparameterlist.Add(dl.sp_InventoryTransDetail_Get(storecode, hdate, hno));
				// Both queued commands run in one GetProc call, which returns their result sets in
				// one DataSet.
				DataSet ds = base.GetProc(ref commandparameterlist);

				return FillData(ds);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>                
		/// 데이터를 조회한다.                
		/// </summary>                
		/// <param name="valueobject">매장코드와 No</param>
		/// <returns>InventoryTrans</returns>       
		public InventoryTrans GetData(InventoryTrans valueobject)
		{
			// Only the detail lines are reloaded; the header fields of the passed object are kept
			// as they are.
			try
			{
				DLInventoryTransDetail dl = new DLInventoryTransDetail();
				CommandParameter commandparameter = dl.sp_InventoryTransDetail_Get(valueobject.Store_CODE, valueobject.HDATE, valueobject.HNO);
				DataSet ds = base.GetProc(ref commandparameter);
				// Tables[0] is used because only the single detail command was run.
				valueobject.InventoryTransDetailList = dl.FillData(ds.Tables[0]);

				return valueobject;
			}
			catch
			{
				throw;
			}
		}

		#endregion

		#region 저장

		/// <summary>
		/// 저장시 사용할 Parameter를 Return한다
		/// </summary>
		/// <param name="valueobjectlist">InventoryTrans 목록</param>
		/// <returns></returns>
		public List<CommandParameter> SaveDataParam(List<InventoryTrans> valueobjectlist)
		{
			try
			{
				List<CommandParameter> commandparameterlist = new List<CommandParameter>();
				// Each object's commands are appended in list order, header first then its
				// details, so one ExecProc call covers the whole batch.
				valueobjectlist.ForEach(p =>
				{
					commandparameterlist.AddRange(SaveDataParam(p));
				});

				return commandparameterlist;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 저장시 사용할 Parameter를 Return한다
		/// </summary>
		/// <param name="valueobject">InventoryTrans</param>
		/// <returns></returns>
		public List<CommandParameter> SaveDataParam(InventoryTrans valueobject)
		{
			try
			{
				List<CommandParameter> commandparameterlist = new List<CommandParameter>();
				// Placeholder for any RowState other than Added or Modified: the switch then adds
				// no header command, and this blank command is what the detail SaveData receives.
				CommandParameter commandparameter = new CommandParameter();

				switch (valueobject.RowState)
				{
					case E_RowState.Added:
						commandparameter = sp_InventoryTrans_Insert(valueobject);
						commandparameterlist.Add(commandparameter);
						break;
					case E_RowState.Modified:
						commandparameter = sp_InventoryTrans_Update(valueobject);
						commandparameterlist.Add(commandparameter);
						break;
				}

				DLInventoryTransDetail dl = new DLInventoryTransDetail();
				// The header command is passed along with the detail list to
				// DLInventoryTransDetail.SaveData, and the returned detail commands are appended
				// after the header command in the list.
				commandparameterlist.AddRange(dl.SaveData(commandparameter, valueobject.InventoryTransDetailList));

				return commandparameterlist;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// InventoryTrans를 저장한다.
		/// </summary>
		/// <param name="valueobject">InventoryTrans</param>
		public void SaveData(InventoryTrans valueobject)
		{
			try
			{
				List<CommandParameter> commandparameterlist = SaveDataParam(valueobject);
				// If ExecProc throws, SetSaveParam is skipped, so the objects keep their RowState
				// and CommandParameter as they were before the call.
				base.ExecProc(ref commandparameterlist);
				SetSaveParam(valueobject);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>                
		/// InventoryTransList를 한꺼번에 Save한다.                
		/// </summary>                
		/// <param name="valueobjectlist">InventoryTrans 리스트</param>       
		public void SaveData(List<InventoryTrans> valueobjectlist)
		{
			try
			{
				List<CommandParameter> commandparameterlist = SaveDataParam(valueobjectlist);
				base.ExecProc(ref commandparameterlist);
				// Write-back runs only after the whole batch executed, once per object in the
				// original list order.
				valueobjectlist.ForEach(SetSaveParam);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// InventoryTrans 신규,수정,삭제 후 InventoryTransDetail 후처리
		/// </summary>
		public void SetSaveParam(InventoryTrans valueobject)
		{
			// Must run after ExecProc, because the values it reads are the output values filled in
			// by execution.
			try
			{
				// CommandParameter is null when none of the insert, update or state-update
				// builders has been run on this object, and HNO is then left unchanged.
				if (valueobject.CommandParameter != null)
				{
					valueobject.HNO = ((CommandParameter)valueobject.CommandParameter).GetParameterValue("@HNO");
				}

				valueobject.InventoryTransDetailList.ForEach(i =>
				{
					// Deleted detail lines skip the SNO and BillNumber read-back but are still
					// reset to Unchanged below.
					if (i.CommandParameter != null && i.RowState != E_RowState.Deleted)
					{
						i.SNO = ((CommandParameter)i.CommandParameter).GetParameterValue("@SNO");
						i.BillNumber = ((CommandParameter)i.CommandParameter).GetParameterValue("@BillNumber");
					}
					i.RowState = E_RowState.Unchanged;
				});

				// Resetting to Unchanged means a second SaveDataParam call on the same object
				// queues no header command.
				valueobject.RowState = E_RowState.Unchanged;
			}
			catch
			{
				throw;
			}
		}

		#endregion




		#region 데이터매핑

		/// <summary>
		/// Maps one header row. The core columns use the DataRow indexer, which throws
		/// ArgumentException when a column is missing, so every result set passed in must contain
		/// all of them.
		/// </summary>
		public InventoryTrans FillData(DataRow dr)
		{
			try
			{
				InventoryTrans valueobject = new InventoryTrans()
				{
					Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
					HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
					HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
					BillSection = ConvertUtil.Instance.ToString(dr["BillSection"]),
					State = ConvertUtil.Instance.ToString(dr["State"]),
					Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
					AfterStore_CODE = ConvertUtil.Instance.ToString(dr["AfterStore_CODE"]),
					AfterWarehouse_CODE = ConvertUtil.Instance.ToString(dr["AfterWarehouse_CODE"]),
					ReasonCode = ConvertUtil.Instance.ToString(dr["ReasonCode"]),
					BarcodePrint = ConvertUtil.Instance.ToString(dr["BarcodePrint"]),
					Note = ConvertUtil.Instance.ToString(dr["Note"]),
					Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
					Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
					HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
				};

				// Freshly loaded rows are Unchanged, so SaveDataParam adds no header command for
				// them until the caller changes the state.
				valueobject.RowState = E_RowState.Unchanged;

				#region 참조데이터 매핑

				valueobject.FormatHDATE = ConvertUtil.Instance.DataRowFieldValue(dr, "FormatHDATE"); 
				// Reformats the raw value as a short date string in the current culture by first
				// converting it to DateTime.
				valueobject.FormatHDATE = ConvertUtil.Instance.ToDateTime(valueobject.FormatHDATE).ToShortDateString();
                valueobject.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                valueobject.ReasonName = ConvertUtil.Instance.DataRowFieldValue(dr, "ReasonName");
                valueobject.WareHouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WareHouseName");
                valueobject.AfterStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "AfterStoreName");
                valueobject.AfterWareHouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "AfterWareHouseName");
				valueobject.CurrentStoreCode = ConvertUtil.Instance.DataRowFieldValue(dr, "CurrentStoreCode");
				valueobject.CurrentStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "CurrentStoreName");
				valueobject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
				valueobject.ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName");
				valueobject.ItemCount = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemCount");

				valueobject.TargetStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "TargetStoreName");
				valueobject.TargetWareHouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "TargetWareHouseName"); 

				valueobject.ApplyQty = ConvertUtil.Instance.DataRowFieldValue(dr, "ApplyQty");
				// The description names the first item and counts the rest. With ItemCount "3", 3
				// - 1 = 2 is above zero, so the localized format from key "5366" gets ItemName and
				// 2; with ItemCount "1" or "0", the result is ItemName alone.
				if (ConvertUtil.Instance.ToDecimal(valueobject.ItemCount) - 1 <= 0)
				{
					valueobject.ItemDescription = valueobject.ItemName;
				}
				else
				{
					valueobject.ItemDescription = string.Format(LoginLanguage.Instance.GetValue("5366"), valueobject.ItemName, ConvertUtil.Instance.ToDecimal(valueobject.ItemCount) - 1);
				}

				#endregion 

				return valueobject;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns an empty list for a table with no rows, keeping the row order of the table.
		/// </summary>
		public List<InventoryTrans> FillData(DataTable dt)
		{
			try
			{
				List<InventoryTrans> valuebjectlist = new List<InventoryTrans>();
				foreach (DataRow dr in dt.Rows)
				{
					valuebjectlist.Add(FillData(dr));
				}

				return valuebjectlist;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Expects at least two tables: header rows in Tables[0] and detail rows in Tables[1]; a
		/// DataSet with fewer tables fails on the index.
		/// </summary>
		public InventoryTrans FillData(DataSet ds)
		{
			try
			{
				InventoryTrans valueobject = new InventoryTrans();
				List<InventoryTrans> valuebjectlist = FillData(ds.Tables[0]);
				// With no header row the blank InventoryTrans created above is returned, still
				// carrying the detail list from Tables[1]; with several header rows only the first
				// is used.
				if (valuebjectlist.Count > 0)
				{
					valueobject = valuebjectlist[0];
				}

				DLInventoryTransDetail dl = new DLInventoryTransDetail();
				valueobject.InventoryTransDetailList = dl.FillData(ds.Tables[1]);

				return valueobject;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Dispatches on the executed command's procedure name and returns a
		/// List&lt;InventoryTrans&gt; typed as object; the two list procedures share one mapper and
		/// any other name throws UTongException.
		/// </summary>
		public object FillData(CommandParameter commandparameter)
        {
            try
            {
                switch (commandparameter.CommandText)
                {
					case "spView_PB_InventoryTrans_GetList":
					case "spView_PB_InventoryTransStoreIn_GetList":
						return FillData(commandparameter.DataSet.Tables[0]);
					default:
                        throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

		#endregion

	}
}
