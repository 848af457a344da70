/*
 * Builds stored-procedure commands for stock adjustment documents and their detail lines, runs
 * them through the base class's GetProc, and turns the returned DataSet back into InventoryTrans
 * objects. The sp_ methods only fill a CommandParameter with a procedure name and named
 * parameters. GetData and SaveData collect those commands into a list and pass it to GetProc in
 * one call. Saving walks headers, then their detail lines, then checked serial item rows, choosing
 * insert or update by RowState. Both FillData overloads read headers from table 0 and detail lines
 * from table 1, joined on store code, HDATE and HNO.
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
	/// ( 재고조정, 제품이동, 조립, 분해 ) 데이터 레이어
	/// </summary>
	public class DLInventoryAdjustmentRegister : CDataLayerBase
	{
		#region Select LIST

		/// <summary>
		/// 재고 변동내역 조회 (전체 매장)
		/// </summary>
		public CommandParameter sp_InventoryTrans_Get()
		{
			try
			{
				// Delegates to the three-argument overload, passing "%" as the store code and
				// empty strings for both dates.
				return sp_InventoryTrans_Get("%", "", "");
			}
			catch
			{
				// A bare throw rethrows the original exception with its stack trace intact. Every
				// catch block in this class has this form, so none of them adds any handling.
				throw;
			}
		}
		/// <summary>
		/// 재고조정 조회
		/// </summary>
		public CommandParameter sp_InventoryAdjustment_Get(string storeCode, string LanguageFieldName, object billSection)
		{
			try
			{
				CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryAdjustment_Get");
				cmdParam.AddParameter("@STORE_CODE", storeCode);
				cmdParam.AddParameter("@LanguageFieldName", LanguageFieldName);
                // billSection is typed as object and sent as its ToString() text, so a null
                // billSection throws NullReferenceException here before the command is returned.
                cmdParam.AddParameter("@BillSection", billSection.ToString());
				
				return cmdParam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 재고 변동내역 조회
		/// </summary>
		public CommandParameter sp_InventoryTrans_Get(string storeCode, string startDate, string endDate)
		{
			try
			{
				CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryTrans_Get");
				cmdParam.AddParameter("@STORE_CODE", storeCode);
				cmdParam.AddParameter("@STARTDATE", startDate);
				cmdParam.AddParameter("@ENDDATE", endDate);

                // The language comes from the LoginEmployee singleton rather than from an
                // argument, so the same call gives results that depend on the current login.
                cmdParam.AddParameter("@Language", LoginEmployee.Instance.UseLanguageField);
				
				return cmdParam;
			}
			catch
			{
				throw;
			}
		}

		#endregion

		#region Insert ( 등록 )

		/// <summary>
		/// 재고조정(제품분해 조립 ) 등록
		/// </summary>
		/// <param name="valueobject"></param>
		public CommandParameter sp_InventoryTrans_Insert(InventoryTrans valueobject)
		{
			try
			{
				CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryTrans_Insert");

				// The header command carries only header-level fields; detail lines are sent as
				// separate commands built by sp_InventoryTransDetail_Insert.
				cmdParam.AddParameter("@STORE_CODE", valueobject.Store_CODE);
				cmdParam.AddParameter("@HDATE", valueobject.HDATE);
				// @HNO is declared as an output VarChar of length 6, so the procedure supplies the
				// document number. The overload of sp_InventoryTransDetail_Insert that takes a
				// header command reuses this parameter.
				cmdParam.AddParameter("@HNO", valueobject.HNO, ParameterDirection.Output, SqlDbType.VarChar, 6);

				cmdParam.AddParameter("@BILLSECTION", valueobject.BillSection);
				cmdParam.AddParameter("@REASONCODE", valueobject.ReasonCode);
				cmdParam.AddParameter("@MEMO", valueobject.Note);

				// The registering employee is always taken from the current login, never from the
				// value object.
				cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
				cmdParam.AddParameter("@HIDE", valueobject.HIDE);
				// The command is stored on the value object as well as being returned, so it stays
				// reachable from the object after this call.
				valueobject.CommandParameter = cmdParam;

				return cmdParam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 재고조정(제품분해 조립 ) 세부 등록
		/// </summary>
		/// <param name="valueobject"></param>
		public CommandParameter sp_InventoryTransDetail_Insert(InventoryTransDetail valueobject)
		{
			try
			{
				CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_Insert");

				cmdParam.AddParameter("@STORE_CODE", valueobject.Store_CODE);
				cmdParam.AddParameter("@HDATE", valueobject.HDATE);
				cmdParam.AddParameter("@HNO", valueobject.HNO);
				// @SNO is an output Int of size 4, so the procedure assigns the line number.
				// valueobject.SNO only supplies the initial value.
				cmdParam.AddParameter("@SNO", valueobject.SNO, ParameterDirection.Output, SqlDbType.Int, 4);

				cmdParam.AddParameter("@WAREHOUSECODE", valueobject.Warehouse_CODE);
				cmdParam.AddParameter("@AFTERSTORECODE", valueobject.AfterStore_CODE);
				cmdParam.AddParameter("@AFTERWAREHOUSE", valueobject.AfterWarehouse_CODE);

				cmdParam.AddParameter("@ITEMCODE", valueobject.Item_CODE);
				cmdParam.AddParameter("@IOType", valueobject.IOType);
				cmdParam.AddParameter("@COST", valueobject.Cost);

				cmdParam.AddParameter("@SYSTEMINVENTORY", valueobject.SystemInventory);
				cmdParam.AddParameter("@CHECKINVENTORY", valueobject.CheckInventory);
				cmdParam.AddParameter("@APPLYQTY", valueobject.ApplyQty);

				cmdParam.AddParameter("@MEMO", valueobject.Note);

				cmdParam.AddParameter("@BatchNo", valueobject.BatchNo);
				// BatchNo and batchDetails are passed through exactly as they are on the object.
				cmdParam.AddParameter("@batchDetails", valueobject.batchDetails);

				cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
				
				// @BillNumber is an output VarChar of length 28 that starts as an empty string. It
				// is added to every detail insert and update command in this class.
				cmdParam.AddParameter("@BillNumber", "", ParameterDirection.Output, SqlDbType.VarChar, 28);
				valueobject.CommandParameter = cmdParam;

				return cmdParam;
			}
			catch
			{
				throw;
			}
		}
		public CommandParameter sp_InventoryTransDetail_Insert(InventoryTransDetail valueobject, CommandParameter cParam)
		{
			try
			{
				CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_Insert");

				cmdParam.AddParameter("@STORE_CODE", valueobject.Store_CODE);
				cmdParam.AddParameter("@HDATE", valueobject.HDATE);
				// @HNO is taken from the header command's parameter collection instead of
				// valueobject.HNO. This ties the detail to the header command whose @HNO is an
				// output parameter.
				cmdParam.AddParameter(cParam.GetSqlParam("@HNO"));
				cmdParam.AddParameter("@SNO", valueobject.SNO, ParameterDirection.Output, SqlDbType.Int, 4);

				cmdParam.AddParameter("@WAREHOUSECODE", valueobject.Warehouse_CODE);
				cmdParam.AddParameter("@AFTERSTORECODE", valueobject.AfterStore_CODE);
				cmdParam.AddParameter("@AFTERWAREHOUSE", valueobject.AfterWarehouse_CODE);

				cmdParam.AddParameter("@ITEMCODE", valueobject.Item_CODE);
				cmdParam.AddParameter("@IOType", valueobject.IOType);
				cmdParam.AddParameter("@COST", valueobject.Cost);

				cmdParam.AddParameter("@SYSTEMINVENTORY", valueobject.SystemInventory);
				cmdParam.AddParameter("@CHECKINVENTORY", valueobject.CheckInventory);
				cmdParam.AddParameter("@APPLYQTY", valueobject.ApplyQty);

				cmdParam.AddParameter("@MEMO", valueobject.Note);

				cmdParam.AddParameter("@BatchNo", valueobject.BatchNo);
				cmdParam.AddParameter("@batchDetails", valueobject.batchDetails);

				cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
				
				cmdParam.AddParameter("@BillNumber", "", ParameterDirection.Output, SqlDbType.VarChar, 28);
				valueobject.CommandParameter = cmdParam;

				return cmdParam;
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#region Update ( 수정 )

		/// <summary>
		/// 재고조정(제품분해 조립 ) 수정
		/// </summary>
		/// <param name="valueobject"></param>
		public CommandParameter sp_InventoryTrans_Update(InventoryTrans valueobject)
		{
			try
			{
				CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryTrans_Update");

				cmdParam.AddParameter("@HDATE", valueobject.HDATE);
                // Unlike the insert, @HNO is a plain input here, because an updated header already
                // has its number.
                cmdParam.AddParameter("@HNO", valueobject.HNO);
				cmdParam.AddParameter("@STORE_CODE", valueobject.Store_CODE);

				cmdParam.AddParameter("@BILLSECTION", valueobject.BillSection);
				cmdParam.AddParameter("@REASONCODE", valueobject.ReasonCode);
				cmdParam.AddParameter("@MEMO", valueobject.Note);

				cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
				cmdParam.AddParameter("@HIDE", valueobject.HIDE);

				valueobject.CommandParameter = cmdParam;

				return cmdParam;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 재고조정(제품분해 조립 ) 세부 수정
		/// </summary>
		/// <param name="valueObject"></param>
		public CommandParameter sp_InventoryTransDetail_Update(InventoryTransDetail valueObject)
		{
			try
			{
				CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryTransDetail_Update");

				cmdParam.AddParameter("@STORE_CODE", valueObject.Store_CODE);
				cmdParam.AddParameter("@HDATE", valueObject.HDATE);
				cmdParam.AddParameter("@HNO", valueObject.HNO);
				// @SNO is an input on update. This identifies the existing line, where the insert
				// commands receive it as an output.
				cmdParam.AddParameter("@SNO", valueObject.SNO);

				cmdParam.AddParameter("@WAREHOUSECODE", valueObject.Warehouse_CODE);
				cmdParam.AddParameter("@AFTERSTORECODE", valueObject.AfterStore_CODE);
				cmdParam.AddParameter("@AFTERWAREHOUSE", valueObject.AfterWarehouse_CODE);

				cmdParam.AddParameter("@ITEMCODE", valueObject.Item_CODE);
				cmdParam.AddParameter("@IOType", valueObject.IOType);
				cmdParam.AddParameter("@COST", valueObject.Cost);

				cmdParam.AddParameter("@SYSTEMINVENTORY", valueObject.SystemInventory);
				cmdParam.AddParameter("@CHECKINVENTORY", valueObject.CheckInventory);
				cmdParam.AddParameter("@APPLYQTY", valueObject.ApplyQty);

				cmdParam.AddParameter("@MEMO", valueObject.Note);

				cmdParam.AddParameter("@BatchNo", valueObject.BatchNo);
				cmdParam.AddParameter("@batchDetails", valueObject.batchDetails);

				cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
				
				// The update still declares @BillNumber as an output, matching the insert
				// commands.
				cmdParam.AddParameter("@BillNumber", "", ParameterDirection.Output, SqlDbType.VarChar, 28);

				valueObject.CommandParameter = cmdParam;

				return cmdParam;
			}
			catch
			{
				throw;
			}
		}

		#endregion

		#region CommandParameter를 받아서 GetData 합니다

		/// <summary>
		/// 재고조정 조회
		/// </summary>
		/// <param name="storeCode"></param>
		/// <param name="LanguageFieldName"></param>
		/// <param name="billSection"></param>
		public object GetData(string storeCode, string LanguageFieldName, object billSection)
		{
			try
			{
				List<CommandParameter> cmdParamList = new List<CommandParameter>();
				// Exactly one command goes into the list, so the DataSet passed to FillData holds
				// only that procedure's result tables.
				cmdParamList.Add(sp_InventoryAdjustment_Get(storeCode, LanguageFieldName, billSection));

				DataSet ds = GetProc(ref cmdParamList);

				// The overload without a type is used, so ItemCount is not computed for these
				// rows.
				return FillData(ds);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 재고 변동내역 조회
		/// </summary>
		/// <param name="storeCode"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="type"></param>
		public object GetData(string storeCode, string startDate, string endDate, string type)
		{
			try
			{
				List<CommandParameter> cmdParamList = new List<CommandParameter>();
				cmdParamList.Add(sp_InventoryTrans_Get(storeCode, startDate, endDate));

				DataSet ds = GetProc(ref cmdParamList);

				// type is passed straight to FillData's switch. "KIT" and "MOVE" select special
				// handling, and any other value, including null, takes the default count.
				return FillData(ds, type);
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// 저장 ( 재고조정 , 제품분해 , 제품조립 )
		/// </summary>
		/// <param name="obj"></param>
		public object SaveData(object obj)
		{
			try
			{
				// A null argument, or any object that is not a List<InventoryTrans>, becomes null
				// here and leads to the InvalidCastException below.
				List<InventoryTrans> saveList = obj as List<InventoryTrans>;

				if (saveList == null)
				{
					throw new InvalidCastException();
				}

				// Commands are added in parent-before-child order: a header, then each of its
				// detail lines, each followed by its serial rows. The detail and serial commands
				// are built from commands already in the list.
				List<CommandParameter> cmdParamList = new List<CommandParameter>();
				saveList.ForEach(inventoryTrans =>
				{
					// Only Inserted and Updated headers produce commands. Headers in any other
					// RowState, together with all of their details, add nothing to the batch.
					if (inventoryTrans.RowState.Equals(E_RowState.Inserted))
					{
						CommandParameter cmdParam = sp_InventoryTrans_Insert(inventoryTrans);
						cmdParamList.Add(cmdParam);

						inventoryTrans.InventoryTransDetailList.ForEach(itd =>
						{
							if (itd.RowState.Equals(E_RowState.Inserted))
							{
								// For a new header, new details get the header command so their
								// @HNO is the header's output parameter. Example: header H gets
								// @HNO out, then detail D1 and D2 both carry that same @HNO
								// parameter.
								CommandParameter cmdParamSub = sp_InventoryTransDetail_Insert(itd, cmdParam);
								cmdParamList.Add(cmdParamSub);

								itd.SerialItemTransactionList.ForEach(sit =>
								{
									// Only serial rows that are both Inserted and Checked are
									// saved; unchecked or existing rows are skipped. The detail's
									// command is handed to DLSerialItemTransaction along with the
									// row.
									if (sit.RowState == E_RowState.Inserted && sit.Checked == true)
									{
										CommandParameter cParam = new DLSerialItemTransaction().sp_SerialItemTransaction_Insert(cmdParamSub, sit);
										cmdParamList.Add(cParam);
									}
								});
							}

							else if (itd.RowState.Equals(E_RowState.Updated))
							{
								// Updated details under a new header use the plain update command,
								// which sends itd.HNO rather than the header's @HNO parameter.
								CommandParameter cmdParamSub = sp_InventoryTransDetail_Update(itd);
								cmdParamList.Add(cmdParamSub);

								itd.SerialItemTransactionList.ForEach(sit =>
								{
									if (sit.RowState == E_RowState.Inserted && sit.Checked == true)
									{
										CommandParameter cParam = new DLSerialItemTransaction().sp_SerialItemTransaction_Insert(cmdParamSub, sit);
										cmdParamList.Add(cParam);
									}
								});
							}
						});
					}

					else if (inventoryTrans.RowState.Equals(E_RowState.Updated))
					{
						CommandParameter cmdParam = sp_InventoryTrans_Update(inventoryTrans);
						cmdParamList.Add(cmdParam);

						inventoryTrans.InventoryTransDetailList.ForEach(itd =>
						{
							if (itd.RowState.Equals(E_RowState.Inserted))
							{
								// Under an updated header, a new detail uses the single-argument
								// insert, so its @HNO comes from itd.HNO, since the header already
								// has its number.
								CommandParameter cmdParamSub = sp_InventoryTransDetail_Insert(itd);
								cmdParamList.Add(cmdParamSub);

								itd.SerialItemTransactionList.ForEach(sit =>
								{
									if (sit.RowState == E_RowState.Inserted && sit.Checked == true)
									{
										CommandParameter cParam = new DLSerialItemTransaction().sp_SerialItemTransaction_Insert(cmdParamSub, sit);
										cmdParamList.Add(cParam);
									}
								});
							}

							else if (itd.RowState.Equals(E_RowState.Updated))
							{
								CommandParameter cmdParamSub = sp_InventoryTransDetail_Update(itd);
								cmdParamList.Add(cmdParamSub);

								itd.SerialItemTransactionList.ForEach(sit =>
								{
									if (sit.RowState == E_RowState.Inserted && sit.Checked == true)
									{
										CommandParameter cParam = new DLSerialItemTransaction().sp_SerialItemTransaction_Insert(cmdParamSub, sit);
										cmdParamList.Add(cParam);
									}
								});
							}
						});
					}
				});

				// Every collected command goes to GetProc in one call. With an empty list, or with
				// no Inserted or Updated rows, it is called with no commands.
				return GetProc(ref cmdParamList);
			}
			catch
			{
				throw;
			}
		}

		#endregion

		#region ==================== 멤버 메서드 ====================

		/// <summary>
		/// 데이터 채우기 (특정 컴포넌트에서 사용하는 필드명과 동일하진 않으나, 특별한 이유로 이렇게 처리하도록 한다.)
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="type"></param>
		public object FillData(object obj, string type)
		{
			try
			{
				// A non-DataSet argument becomes null, and the Tables access below then throws
				// NullReferenceException.
				DataSet dataSet = obj as DataSet;

				List<InventoryTrans> inventoryTransList = new List<InventoryTrans>();
				List<InventoryTransDetail> inventoryTransDetailList = new List<InventoryTransDetail>();

				InventoryTrans trans;
				// Table 0 must contain every column read below, including HIDE and Memo. A missing
				// column makes the DataRow indexer throw ArgumentException.
				foreach (DataRow row in dataSet.Tables[0].Rows)
				{
					trans = new InventoryTrans()
					{
						HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
						HNO = ConvertUtil.Instance.ToString(row["HNO"]),
						Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
						BillSection = ConvertUtil.Instance.ToString(row["BillSection"]),
						ReasonCode = ConvertUtil.Instance.ToString(row["ReasonCode"]),
						ReasonName = ConvertUtil.Instance.ToString(row["ReasonName"]),
						Note = ConvertUtil.Instance.ToString(row["Memo"]),

                        //재고조정 현황 수정
                        HIDE = ConvertUtil.Instance.ToString(row["HIDE"]),

                    };

					// Loaded rows are marked Selected, so SaveData ignores them unless their state
					// is later changed to Inserted or Updated.
					trans.RowState = E_RowState.Selected;
					inventoryTransList.Add(trans);
				}

				InventoryTransDetail itd;
				foreach (DataRow row in dataSet.Tables[1].Rows)
				{
					itd = new InventoryTransDetail()
					{
						Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
						HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
						HNO = ConvertUtil.Instance.ToString(row["HNO"]),
						SNO = ConvertUtil.Instance.ToString(row["SNO"]),

						AfterStore_CODE = ConvertUtil.Instance.ToString(row["AfterStore_CODE"]),
						AfterWarehouse_CODE = ConvertUtil.Instance.ToString(row["AfterWareHouse"]),

						Barcode = ConvertUtil.Instance.ToString(row["Barcode"]),
						Cost = ConvertUtil.Instance.ToString(row["Cost"]),
						Warehouse_CODE = ConvertUtil.Instance.ToString(row["Warehouse_CODE"]),
						Item_CODE = ConvertUtil.Instance.ToString(row["Item_CODE"]),
						IOType = ConvertUtil.Instance.ToString(row["IOType"]),
						ItemName = ConvertUtil.Instance.ToString(row["ItemName"]),
						ItemType = ConvertUtil.Instance.ToString(row["ItemType"]),

						SystemInventory = ConvertUtil.Instance.ToString(row["nowQty"]),
						CheckInventory = ConvertUtil.Instance.ToString(row["CheckInventory"]),
						ApplyQty = ConvertUtil.Instance.ToString(row["ApplyQty"]),

						Note = ConvertUtil.Instance.ToString(row["Memo"]),

						BatchNo = ConvertUtil.Instance.ToInt32(row["BatchNo"]),
						batchDetails = ConvertUtil.Instance.ToString(row["batchDetails"]),

						Standard = ConvertUtil.Instance.ToString(row["Standard"]),
						UnitName = ConvertUtil.Instance.ToString(row["UnitName"]),
						DESC1 = ConvertUtil.Instance.ToString(row["DESC1"]),
						DESC2 = ConvertUtil.Instance.ToString(row["DESC2"]),
						DESC3 = ConvertUtil.Instance.ToString(row["DESC3"]),
					};

					itd.RowState = E_RowState.Selected;
					// This assignment replaces the nowQty value set in the initializer, so the
					// SystemInventory column wins. Both columns must still exist in table 1.
					itd.SystemInventory = ConvertUtil.Instance.ToString(row["SystemInventory"]);
					inventoryTransDetailList.Add(itd);
				}

				inventoryTransList.ForEach(it =>
				{
					// Each header gets a new list of the details whose Store_CODE, HDATE and HNO
					// all match, compared with exact case-sensitive string equality. Example:
					// header (S1, D, 000001) collects only the detail rows carrying S1, D and
					// 000001.
					it.InventoryTransDetailList =
						inventoryTransDetailList.FindAll(p => p.Store_CODE.Equals(it.Store_CODE))
										   .FindAll(p => p.HDATE.Equals(it.HDATE))
										   .FindAll(p => p.HNO.Equals(it.HNO));
				});

				switch (type)
				{
					case "KIT":
						inventoryTransList.ForEach(it =>
						{
							// Only headers with BillSection "80" get an ItemCount in this branch;
							// other headers keep whatever ItemCount they were built with.
							if (it.BillSection.Equals("80"))
							{
								// ItemCount takes the ApplyQty of the matching line whose SNO is
								// "1". Example: lines SNO 1 with ApplyQty "5" and SNO 2 with
								// ApplyQty "2" give ItemCount "5". With no SNO "1" line it is "0".
								InventoryTransDetail itdM = inventoryTransDetailList.FindAll(p => p.Store_CODE.Equals(it.Store_CODE))
														 .FindAll(p => p.HDATE.Equals(it.HDATE))
														 .FindAll(p => p.HNO.Equals(it.HNO))
														 .Find(p => p.SNO.Equals("1"));

								if (itdM != null)
								{
									it.ItemCount = itdM.ApplyQty;
								}
								else
								{
									it.ItemCount = "0";
								}
							}
						});
						break;

					case "MOVE":
						inventoryTransList.ForEach(it =>
						{
							// Only BillSection "81" headers are filled here; other headers keep
							// their initial ItemCount.
							if (it.BillSection.Equals("81"))
							{
								// Find returns the first matching detail line, so the header's
								// source warehouse comes from that single line.
								InventoryTransDetail itdM = inventoryTransDetailList.FindAll(p => p.Store_CODE.Equals(it.Store_CODE))
														 .FindAll(p => p.HDATE.Equals(it.HDATE))
														 .Find(p => p.HNO.Equals(it.HNO));

								if (itdM != null)
								{
									it.Warehouse_CODE = itdM.Warehouse_CODE;
									// The warehouse name is looked up in the global store list,
									// first by the header's store and then by warehouse code
									// within that store's WareHouseList.
									it.WareHouseName = VarObject.g_StoreInfo.m_StoreList.Find(p => p.Store_CODE.Equals(it.Store_CODE))
																				   .WareHouseList.Find(p => p.Warehouse_CODE.Equals(it.Warehouse_CODE)).WareHouseName;
								}
								else
								{
									it.Warehouse_CODE = "";
									it.WareHouseName = "";
								}

								// This lookup uses the same predicates as the one above, so it
								// returns the same first line, now read for its destination
								// warehouse.
								itdM = inventoryTransDetailList.FindAll(p => p.Store_CODE.Equals(it.Store_CODE))
														 .FindAll(p => p.HDATE.Equals(it.HDATE))
														 .Find(p => p.HNO.Equals(it.HNO));

								if (itdM != null)
								{
									it.AfterWarehouse_CODE = itdM.AfterWarehouse_CODE;
									// The destination name is searched in the warehouse list of
									// the header's own store, not a store chosen from
									// AfterStore_CODE.
									it.AfterWareHouseName = VarObject.g_StoreInfo.m_StoreList.Find(p => p.Store_CODE.Equals(it.Store_CODE))
																				   .WareHouseList.Find(p => p.Warehouse_CODE.Equals(it.AfterWarehouse_CODE)).WareHouseName;
								}
								else
								{
									it.AfterWarehouse_CODE = "";
									it.AfterWareHouseName = "";
								}

								List<InventoryTransDetail> itdList = inventoryTransDetailList.FindAll(p => p.Store_CODE.Equals(it.Store_CODE))
													.FindAll(p => p.HDATE.Equals(it.HDATE))
													.FindAll(p => p.HNO.Equals(it.HNO));

								if (itdM != null)
								{
									// ItemCount is the number of matching lines. Example: three
									// lines sharing the header's key give "3"; with no line, itdM
									// is null and it becomes "0".
									it.ItemCount = itdList.Count.ToString();
								}
								else
								{
									it.ItemCount = "0";
								}
							}
						});
						break;

					default:
						inventoryTransList.ForEach(it =>
							{
								// Every header's ItemCount is the count of its matching detail
								// lines as a string, with "0" when none match.
								it.ItemCount = inventoryTransDetailList.FindAll(p => p.Store_CODE.Equals(it.Store_CODE))
																 .FindAll(p => p.HDATE.Equals(it.HDATE))
																 .FindAll(p => p.HNO.Equals(it.HNO)).Count.ToString();
							});
						break;
				}

				return inventoryTransList;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 재고조정 데이터 채우기
		/// </summary>
		/// <param name="obj"></param>
		public object FillData(object obj)
		{
			try
			{
				// As in the other overload, a non-DataSet argument leaves dataSet null, and
				// indexing Tables then throws.
				DataSet dataSet = obj as DataSet;

				List<InventoryTrans> inventoryTransList = new List<InventoryTrans>();
				List<InventoryTransDetail> inventoryTransListDetail = new List<InventoryTransDetail>();

				foreach (DataRow row in dataSet.Tables[0].Rows)
				{
					InventoryTrans info = new InventoryTrans()
					{
						Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
						HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
						HNO = ConvertUtil.Instance.ToString(row["HNO"]),

						BillSection = ConvertUtil.Instance.ToString(row["BillSection"]),
						ReasonCode = ConvertUtil.Instance.ToString(row["ReasonCode"]),
						ReasonName = ConvertUtil.Instance.ToString(row["ReasonName"]),

						FormatHDATE = BizUtil.Instance.ConvertBillDateShort(ConvertUtil.Instance.ToString(row["HDATE"])),
					};
					info.RowState = E_RowState.Selected;

					inventoryTransList.Add(info);
				}

				foreach (DataRow row in dataSet.Tables[1].Rows)
				{
					// Detail lines here do not read warehouse, cost, memo or batch columns, so
					// those properties are left at their defaults on objects built by this
					// overload.
					InventoryTransDetail itd = new InventoryTransDetail()
					{
						Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
						HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
						HNO = ConvertUtil.Instance.ToString(row["HNO"]),
						SNO = ConvertUtil.Instance.ToString(row["SNO"]),

						Item_CODE = ConvertUtil.Instance.ToString(row["Item_CODE"]),
						IOType = ConvertUtil.Instance.ToString(row["IOType"]),
						ItemName = ConvertUtil.Instance.ToString(row["ItemName"]),
						Barcode = ConvertUtil.Instance.ToString(row["Barcode"]),

						Standard = ConvertUtil.Instance.ToString(row["Standard"]),
						UnitName = ConvertUtil.Instance.ToString(row["UnitName"]),

						SystemInventory = ConvertUtil.Instance.ToString(row["SystemInventory"]),
						CheckInventory = ConvertUtil.Instance.ToString(row["CheckInventory"]),
						ApplyQty = ConvertUtil.Instance.ToString(row["ApplyQty"]),

						DESC1 = ConvertUtil.Instance.ToString(row["DESC1"]),
						DESC2 = ConvertUtil.Instance.ToString(row["DESC2"]),
						DESC3 = ConvertUtil.Instance.ToString(row["DESC3"]),
					};
					itd.RowState = E_RowState.Selected;

					inventoryTransListDetail.Add(itd);
				}


				inventoryTransList.ForEach(a =>
				{
					// One combined predicate applies the same three-key match as the other
					// overload, again giving each header its own new list.
					a.InventoryTransDetailList = inventoryTransListDetail.FindAll(b => b.Store_CODE.Equals(a.Store_CODE) && b.HDATE.Equals(a.HDATE) && b.HNO.Equals(a.HNO));
				});

				return inventoryTransList;
			}
			catch
			{
				throw;
			}
		}
		#endregion
	}
}
