/*
 * Builds stored-procedure commands for stores and turns their result tables back into Store
 * objects, with warehouses, POS units, a customer policy and a logo attached. Each sp_ method only
 * prepares a CommandParameter with a procedure name and its parameters. GetData, SaveData,
 * SaveBase and SaveUseGroup gather these commands into a list and pass it to the base class's
 * GetProc or ExecProc in one call. On reads, the result tables are converted by the FillData
 * methods of this class and of its sibling data layers, then joined by store code through the
 * Merge overloads. On writes, the row state of the store and of each child chooses which commands
 * are added; output values such as the new store code are read back after execution, and the row
 * states are then reset. Some steps read or replace shared global state in VarObject and
 * LoginEmployee.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using Retail.Util;
using Retail.Object;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    /// <summary>
    /// Data layer for stores. The members marked new hide same-named members of CDataLayerBase, so
    /// they run only when called through a DLStore-typed reference, not through a base-typed one.
    /// </summary>
    public class DLStore : CDataLayerBase
    {
        /// <summary>
        /// Builds the same read command as the overload below, passing "%" as the store code
        /// instead of a specific code.
        /// </summary>
        public CommandParameter sp_Store_GetAll()
        {
            try
            {
                return sp_Store_GetAll("%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Only prepares the command; nothing runs until it is handed to GetProc. GetData does
        /// this, and there the command yields the first result table.
        /// </summary>
        public CommandParameter sp_Store_GetAll(string storecode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Store_GetAll");
                // The code is passed through unchanged, so the procedure decides how "%" or a
                // blank value is matched.
                cmdParam.AddParameter("@StoreCode", storecode);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Prepares the insert command for a new store and stores it on
        /// valueObject.CommandParameter. CustomerPolicy must be non-null, and so must every field
        /// that is trimmed here. Otherwise reading a member of a null reference, or calling Trim on
        /// null, throws NullReferenceException before any command is returned.
        /// </summary>
        public CommandParameter sp_Store_Insert(Store valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Store_Insert");
                // @Type is sent only on insert; the update command below has no such parameter.
                cmdParam.AddParameter("@Type", valueObject.Type);
                cmdParam.AddParameter("@Name", valueObject.Name);
                cmdParam.AddParameter("@Name2", valueObject.Name2);
                cmdParam.AddParameter("@Status", valueObject.Status);
                cmdParam.AddParameter("@UserGroup", valueObject.UserGroup);
                cmdParam.AddParameter("@IDNO", valueObject.IDNO);		
                cmdParam.AddParameter("@AccountNo", valueObject.AccountNo);	
                cmdParam.AddParameter("@CashBillNumber", valueObject.CashBillNumber);
                cmdParam.AddParameter("@Phone", valueObject.Phone);
                cmdParam.AddParameter("@Fax", valueObject.Fax);
                cmdParam.AddParameter("@Mobile", valueObject.Mobile);
                cmdParam.AddParameter("@ZIP", valueObject.ZIP);
                cmdParam.AddParameter("@Address1", valueObject.Address1);
                cmdParam.AddParameter("@Address2", valueObject.Address2);
                cmdParam.AddParameter("@City", valueObject.City);
                cmdParam.AddParameter("@City2", valueObject.City2);
                cmdParam.AddParameter("@State", valueObject.State);
                cmdParam.AddParameter("@Mail", valueObject.Mail);
                cmdParam.AddParameter("@BankNo", valueObject.BankNo);
                cmdParam.AddParameter("@BankName", valueObject.BankName);
                cmdParam.AddParameter("@SNO", valueObject.SNO);
                cmdParam.AddParameter("@SMSCHK", valueObject.SMSCHK);
                cmdParam.AddParameter("@MAILCHK", valueObject.MAILCHK);
                cmdParam.AddParameter("@DMCHK", valueObject.DMCHK);                
                cmdParam.AddParameter("@AdminStore", valueObject.AdminStore);
                cmdParam.AddParameter("@AdminEmployee", valueObject.AdminEmployee);
                cmdParam.AddParameter("@PublicCHK", valueObject.PublicCHK);
                cmdParam.AddParameter("@LinkCode", valueObject.LinkCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@TaxApply", valueObject.TaxApply);
                cmdParam.AddParameter("@TaxID", valueObject.TaxID);
                cmdParam.AddParameter("@Note", valueObject.Note);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);

                // The policy amounts are converted with ConvertUtil.Instance.ToDecimal before
                // being sent, unlike the contract type and level, which are sent as held.
                cmdParam.AddParameter("@CreditLimit", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.CreditLimit));
                cmdParam.AddParameter("@GuaranteeAmount", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.GuaranteeAmount));
                cmdParam.AddParameter("@ContractType", valueObject.CustomerPolicy.ContractType);
                cmdParam.AddParameter("@ContractLevel", valueObject.CustomerPolicy.ContractLevel);

				// The store code is an output parameter of at most 4 characters that the procedure
				// assigns. SaveData and SaveBase read it back from the first command in their list
				// after ExecProc, so this command must stay first there.
				cmdParam.AddParameter("@STORECODE", valueObject.Store_CODE,ParameterDirection.Output,SqlDbType.VarChar,4);
                cmdParam.AddParameter("@CEONAME", valueObject.CEOName.Trim());
                cmdParam.AddParameter("@CEOFirstName", valueObject.CEOFirstName);
                cmdParam.AddParameter("@CEOMiddleName", valueObject.CEOMiddleName);
                cmdParam.AddParameter("@CEOLastName", valueObject.CEOLastName);
                cmdParam.AddParameter("@BUSINESSSTATUS", valueObject.BusinessStatus.Trim());
                cmdParam.AddParameter("@BUSINESSITEM", valueObject.BusinessItem.Trim());
                cmdParam.AddParameter("@DELIVERYCODE", valueObject.DeliveryCode.Trim());
                cmdParam.AddParameter("@DELIVERYSERIALNO", valueObject.DeliverySerialNo.Trim());
                cmdParam.AddParameter("@TaxLocation_CODE", valueObject.TaxLocation_CODE);
                cmdParam.AddParameter("@CashDrawPWD", valueObject.CashDrawPWD);
                // DBTimeDiff is held as a string on the store, and FileStore fills it with
                // ToString. It is converted to an int for the procedure here.
                cmdParam.AddParameter("@DBTimeDiff", ConvertUtil.Instance.ToInt32(valueObject.DBTimeDiff));
                // The registering employee comes from the logged-in session, not from the store
                // object. A store saved by different users therefore sends different values here.
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                ////Extra field
                cmdParam.AddParameter("@STORE_ID", valueObject.CloseSaleRptStoreid.Trim());
                // These values map to columns with different names in FileStore: UseCloseSaleRpt
                // comes from UseCloseReport and CloseSaleRptStoreid from Store_ID. SaleRptLastDate
                // and SaleRptLastCount are read there but never sent here.
                cmdParam.AddParameter("@UseCloseReport", valueObject.UseCloseSaleRpt.Trim());
                cmdParam.AddParameter("@SaleRptLocation", valueObject.CloseSaleRptLocation.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo1", valueObject.CloseSaleRptFileinfo1.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo2", valueObject.CloseSaleRptFileInfo2.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo3", valueObject.CloseSaleRptFileInfo3.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo4", valueObject.CloseSaleRptFileInfo4.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo5", valueObject.CloseSaleRptFileInfo5.Trim());
                cmdParam.AddParameter("@SaleRptFileGubun", valueObject.CloseSaleRptFileGubun.Trim());
                cmdParam.AddParameter("@SaleRptDateQuery", valueObject.CloseSaleRptDateQuery.Trim());
                cmdParam.AddParameter("@ExtraFieldsContent", valueObject.ExtraFieldsContent);
                cmdParam.AddParameter("@String1_250", valueObject.String1_250);
                cmdParam.AddParameter("@String2_250", valueObject.String2_250);
                cmdParam.AddParameter("@String3_250", valueObject.String3_250);
                cmdParam.AddParameter("@String4_250", valueObject.String4_250);
                cmdParam.AddParameter("@String5_250", valueObject.String5_250);
                cmdParam.AddParameter("@String1_4000", valueObject.String1_4000);
                cmdParam.AddParameter("@String2_4000", valueObject.String2_4000);
                cmdParam.AddParameter("@DateTime1", valueObject.DateTime1);
                // Keeping the command on the store leaves it reachable through the store after
                // execution, with its output @STORECODE.
                valueObject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_Store_Update(Store valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Store_Update");
                cmdParam.AddParameter("@Name", valueObject.Name);
                cmdParam.AddParameter("@Name2", valueObject.Name2);
                cmdParam.AddParameter("@Status", valueObject.Status);
                cmdParam.AddParameter("@UserGroup", valueObject.UserGroup);
                cmdParam.AddParameter("@IDNO", valueObject.IDNO);
                cmdParam.AddParameter("@AccountNo", valueObject.AccountNo);
                cmdParam.AddParameter("@CashBillNumber", valueObject.CashBillNumber);
                cmdParam.AddParameter("@Phone", valueObject.Phone);
                cmdParam.AddParameter("@Fax", valueObject.Fax);
                cmdParam.AddParameter("@Mobile", valueObject.Mobile);
                cmdParam.AddParameter("@ZIP", valueObject.ZIP);
                cmdParam.AddParameter("@Address1", valueObject.Address1);
                cmdParam.AddParameter("@Address2", valueObject.Address2);
                cmdParam.AddParameter("@City", valueObject.City);
                cmdParam.AddParameter("@City2", valueObject.City2);
                cmdParam.AddParameter("@State", valueObject.State);
                cmdParam.AddParameter("@Mail", valueObject.Mail);
                cmdParam.AddParameter("@BankNo", valueObject.BankNo);
                cmdParam.AddParameter("@BankName", valueObject.BankName);
                cmdParam.AddParameter("@SNO", valueObject.SNO);
                cmdParam.AddParameter("@SMSCHK", valueObject.SMSCHK);
                cmdParam.AddParameter("@MAILCHK", valueObject.MAILCHK);
                cmdParam.AddParameter("@DMCHK", valueObject.DMCHK);
                cmdParam.AddParameter("@AdminStore", valueObject.AdminStore);
                cmdParam.AddParameter("@AdminEmployee", valueObject.AdminEmployee);
                cmdParam.AddParameter("@PublicCHK", valueObject.PublicCHK);
                cmdParam.AddParameter("@LinkCode", valueObject.LinkCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@TaxApply", valueObject.TaxApply);
                cmdParam.AddParameter("@TaxID", valueObject.TaxID);
                cmdParam.AddParameter("@Note", valueObject.Note);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);

                cmdParam.AddParameter("@CreditLimit", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.CreditLimit));
                cmdParam.AddParameter("@GuaranteeAmount", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.GuaranteeAmount));
                cmdParam.AddParameter("@ContractType", valueObject.CustomerPolicy.ContractType);
                cmdParam.AddParameter("@ContractLevel", valueObject.CustomerPolicy.ContractLevel);

                // Trailing spaces are removed before sending, so a code held as "0012 " is sent as
                // "0012".
                cmdParam.AddParameter("@STORECODE", valueObject.Store_CODE.Trim());
                cmdParam.AddParameter("@CEONAME", valueObject.CEOName.Trim());
                cmdParam.AddParameter("@CEOFirstName", valueObject.CEOFirstName);
                cmdParam.AddParameter("@CEOMiddleName", valueObject.CEOMiddleName);
                cmdParam.AddParameter("@CEOLastName", valueObject.CEOLastName);
				cmdParam.AddParameter("@BUSINESSSTATUS", valueObject.BusinessStatus.Trim());
                cmdParam.AddParameter("@BUSINESSITEM", valueObject.BusinessItem.Trim());
                cmdParam.AddParameter("@DELIVERYCODE", valueObject.DeliveryCode.Trim());
                cmdParam.AddParameter("@DELIVERYSERIALNO", valueObject.DeliverySerialNo.Trim());
                cmdParam.AddParameter("@TaxLocation_CODE", valueObject.TaxLocation_CODE);
                cmdParam.AddParameter("@CashDrawPWD", valueObject.CashDrawPWD);
                cmdParam.AddParameter("@DBTimeDiff", ConvertUtil.Instance.ToInt32(valueObject.DBTimeDiff));
                // As on insert, @REG_EMPLOYEE comes from the current login rather than from the
                // store's Reg_Employee. FileStore fills Reg_Employee with a display name, not a
                // code.
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                ////Extra field

                cmdParam.AddParameter("@STORE_ID", valueObject.CloseSaleRptStoreid.Trim());
                cmdParam.AddParameter("@UseCloseReport", valueObject.UseCloseSaleRpt.Trim());
                cmdParam.AddParameter("@SaleRptLocation", valueObject.CloseSaleRptLocation.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo1", valueObject.CloseSaleRptFileinfo1.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo2", valueObject.CloseSaleRptFileInfo2.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo3", valueObject.CloseSaleRptFileInfo3.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo4", valueObject.CloseSaleRptFileInfo4.Trim());
                cmdParam.AddParameter("@SaleRptFileinfo5", valueObject.CloseSaleRptFileInfo5.Trim());
                cmdParam.AddParameter("@SaleRptFileGubun", valueObject.CloseSaleRptFileGubun.Trim());
                cmdParam.AddParameter("@SaleRptDateQuery", valueObject.CloseSaleRptDateQuery.Trim());
                cmdParam.AddParameter("@ExtraFieldsContent", valueObject.ExtraFieldsContent);
                cmdParam.AddParameter("@String1_250", valueObject.String1_250);
                cmdParam.AddParameter("@String2_250", valueObject.String2_250);
                cmdParam.AddParameter("@String3_250", valueObject.String3_250);
                cmdParam.AddParameter("@String4_250", valueObject.String4_250);
                cmdParam.AddParameter("@String5_250", valueObject.String5_250);
                cmdParam.AddParameter("@String1_4000", valueObject.String1_4000);
                cmdParam.AddParameter("@String2_4000", valueObject.String2_4000);
                cmdParam.AddParameter("@DateTime1", valueObject.DateTime1);

                valueObject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_Store_Delete(Store valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Store_Delete");
                cmdParam.AddParameter("@STORE_CODE", valueObject.Store_CODE);
                valueObject.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads every store matched by "%" along with its children. The result is typed as object,
        /// so callers cast it to List&lt;Store&gt;.
        /// </summary>
        public new object GetData()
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

        /// <summary>
        /// Reads stores, warehouses, POS units and customer policies for one code in a single
        /// GetProc call. Returns a List&lt;Store&gt; with each store's children attached.
        /// </summary>
        public new object GetData(string storecode)
        {
            try
            {
                DLWareHouse dlWareHouse = new DLWareHouse();
                DLPOSUnit dlPOSUnit = new DLPOSUnit();
                DLCustomerPolicy dlcustomerpolicy = new DLCustomerPolicy();

                // The order of this list matches the table indexes read below: store rows in
                // Tables[0], warehouses in Tables[1], POS units in Tables[2] and customer policies
                // in Tables[3]. Adding or moving a command shifts every index that follows.
                List<CommandParameter> cmdParamlist = new List<CommandParameter>();
                cmdParamlist.Add(this.sp_Store_GetAll(storecode));
                cmdParamlist.Add(dlWareHouse.Param_Select(storecode));
                cmdParamlist.Add(dlPOSUnit.Param_Select(storecode));
                cmdParamlist.Add(dlcustomerpolicy.sp_CustomerPolicy_Get(storecode));

                // GetProc takes the list by ref, so it is free to change the list it was given.
                DataSet ds = this.GetProc(ref cmdParamlist);

                // FillData sorts the stores by Name, so the returned list is in name order rather
                // than in the procedure's row order.
                List<Store> storelist = (List<Store>)this.FillData(ds.Tables[0]);
                List<WareHouse> warehouselist = (List<WareHouse>)dlWareHouse.FillData(ds.Tables[1]);
                // Each store receives the warehouses whose Store_CODE equals its own. A warehouse
                // whose code matches no store is not reachable from the result.
                this.Merge(storelist, warehouselist);

                List<POSUnit> unitlist = (List<POSUnit>)dlPOSUnit.FillData(ds.Tables[2]);
                this.Merge(storelist, unitlist);
                // The units and warehouses here are the same objects now held in the stores'
                // lists, so whatever this merge sets on a unit is visible through its store.
                // SaveData reads posUnit.WareHouse after making the same call.
                dlPOSUnit.Merge(unitlist, warehouselist);

                List<CustomerPolicy> cplist = (List<CustomerPolicy>)dlcustomerpolicy.FillData(ds.Tables[3]);
                // A store with no matching policy keeps whatever CustomerPolicy it had after
                // FillData.
                this.Merge(storelist, cplist);

                return storelist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a store, its warehouses and its POS units in one ExecProc call, choosing the
        /// commands from the row states. It then copies generated codes back onto the objects and
        /// marks them all Show. Returns the same Store instance it was given.
        /// </summary>
        public new object SaveData(object obj)
        {
            try
            {
                Store store = (Store)obj;
                DLWareHouse dlWareHouse = new DLWareHouse();
                DLPOSUnit dlPOSUnit = new DLPOSUnit();
                // Links units and warehouses before any command is built, because the unit
                // branches below read posUnit.WareHouse, its RowState and its CommandParameter.
                dlPOSUnit.Merge(store.POSUnitList, store.WareHouseList);

                List<CommandParameter> cmdParamList = new List<CommandParameter>();


                // A store in any other row state, such as Show, adds no commands. ExecProc still
                // runs with the empty list, and the states are still reset below.
                switch (store.RowState)
                {
                    case E_RowState.Insert:
                        // This command must be first in the list, since the new code is read from
                        // cmdParamList[0] after execution.
                        CommandParameter storeParam = sp_Store_Insert(store);
                        cmdParamList.Add(storeParam);
                        // For a new store, every warehouse is inserted regardless of its own
                        // RowState. Each warehouse command is built with the store's command
                        // rather than a store code, because the code does not exist until the
                        // batch runs.
                        store.WareHouseList.ForEach(delegate(WareHouse wareHouse)
                        {
                            cmdParamList.Add(dlWareHouse.Param_Insert(storeParam, wareHouse));
                        });
                        // Units are added only after every warehouse command has been built. Each
                        // unit command receives both the store's command and the command held on
                        // the unit's warehouse.
                        store.POSUnitList.ForEach(delegate(POSUnit posUnit)
                        {
                            cmdParamList.Add(dlPOSUnit.Param_Insert(storeParam, (CommandParameter)posUnit.WareHouse.CommandParameter, posUnit));
                        });
                        break;

                    // For an existing store, each child is handled by its own RowState. Only
                    // Insert and Update add commands, so a child in any other state adds nothing.
                    case E_RowState.Update:
                        cmdParamList.Add(sp_Store_Update(store));
                        store.WareHouseList.ForEach(delegate(WareHouse wareHouse)
                        {
                            switch (wareHouse.RowState)
                            {
                                case E_RowState.Insert:
                                    // A new warehouse under an existing store is given the store's
                                    // known code directly rather than the store's command.
                                    cmdParamList.Add(dlWareHouse.Param_Insert(store.Store_CODE, wareHouse));
                                    break;
                                case E_RowState.Update:
                                    cmdParamList.Add(dlWareHouse.Param_Update(wareHouse));
                                    break;
                            }
                        });
                        store.POSUnitList.ForEach(delegate(POSUnit posUnit)
                        {
                            switch (posUnit.RowState)
                            {
                                case E_RowState.Insert:
                                    // When the unit's warehouse is also new, the warehouse code
                                    // exists only after execution, so the unit is given the
                                    // warehouse's command. Otherwise the unit is built from its
                                    // own fields.
                                    if (posUnit.WareHouse.RowState == E_RowState.Insert)
                                    {
                                        cmdParamList.Add(dlPOSUnit.Param_Insert((CommandParameter)posUnit.WareHouse.CommandParameter, posUnit));
                                    }
                                    else
                                    {
                                        cmdParamList.Add(dlPOSUnit.Param_Insert(posUnit));
                                    }
                                    break;
                                case E_RowState.Update:
                                    if (posUnit.WareHouse.RowState == E_RowState.Insert)
                                    {
                                        cmdParamList.Add(dlPOSUnit.Param_Update((CommandParameter)posUnit.WareHouse.CommandParameter, posUnit));
                                    }
                                    else
                                    {
                                        cmdParamList.Add(dlPOSUnit.Param_Update(posUnit));
                                    }

                                    // When ClearInfo is true, a DeleteStorePOSSetting command for
                                    // the unit is added right after its update command, so it
                                    // comes later in the batch.
                                    if (posUnit.ClearInfo == true)
                                    {
                                        cmdParamList.Add(dlPOSUnit.DeleteStorePOSSetting(posUnit));
                                    }
                                    break;
                            }
                        });
                        break;

                    case E_RowState.Delete:
                        // Deleting issues only the store command; no warehouse or unit commands
                        // are added here.
                        cmdParamList.Add(sp_Store_Delete(store));
                        break;
                }
                // Output values are read afterwards from these same command objects, so the list
                // must not be rebuilt between here and the reads below.
                this.ExecProc(ref cmdParamList);
                if (store.RowState == E_RowState.Insert)
                {
                    // Customer_CODE and Store_CODE both take the generated code. For example, a
                    // returned "0012" is assigned to both properties.
                    store.Customer_CODE = cmdParamList[0].GetParameterValue("@STORECODE");
                    store.Store_CODE = cmdParamList[0].GetParameterValue("@STORECODE");
                }
                foreach (WareHouse warehouse in store.WareHouseList)
                {
                    if (warehouse.RowState == E_RowState.Insert)
                    {
                        warehouse.Store_CODE = store.Store_CODE;
                        // GetParameterValue uses the warehouse's CmdParamID to pick that
                        // warehouse's command out of the executed list and read its
                        // @WAREHOUSECODE.
                        warehouse.Warehouse_CODE = GetParameterValue(cmdParamList, warehouse.CmdParamID, "@WAREHOUSECODE");
                    }
                }
                // Every unit gets the store code, including units that added no command.
                store.POSUnitList.ForEach(delegate(POSUnit posUnit)
                {
                    posUnit.Store_CODE = store.Store_CODE;
                    if (posUnit.RowState == E_RowState.Insert)
                    {
                        posUnit.POS_CODE = ConvertUtil.Instance.ToString(((CommandParameter)posUnit.CommandParameter).GetParameterValue("@POSCODE"));
                    }
                    // Units under a new warehouse take the generated code from the warehouse's own
                    // command. Their Warehouse_CODE then matches the value assigned to that
                    // warehouse above.
                    if (posUnit.WareHouse.RowState == E_RowState.Insert)
                    {
                        posUnit.Warehouse_CODE = ConvertUtil.Instance.ToString(((CommandParameter)posUnit.WareHouse.CommandParameter).GetParameterValue("@WAREHOUSECODE"));	
                    }
                });
                // The states are reset only after all the reads above, because those reads use the
                // Insert state to pick which objects have generated codes. A deleted store is also
                // marked Show here.
                store.RowState = E_RowState.Show;
                store.WareHouseList.ForEach(delegate(WareHouse warehouse)
                {
                    warehouse.RowState = E_RowState.Show;
                });
                store.POSUnitList.ForEach(delegate(POSUnit posUnit)
                {
                    posUnit.RowState = E_RowState.Show;
                });

                return store;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 기본 저장
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object SaveBase(object obj)
        {
            // Saves the store row together with its logo, without warehouse or POS unit commands.
            // store.m_StoreLogo must be non-null in every case, since its RowState is read after
            // execution.
            try
            {
                Store store = (Store)obj;
                DLStoreLogo dlStoreLogo = new DLStoreLogo();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                switch (store.RowState)
                {
                    case E_RowState.Insert:
                        // As in SaveData, the store insert comes first so its output code can be
                        // read from cmdParamList[0]. The logo insert is built from the logo alone,
                        // not from the store's command.
                        CommandParameter storeParam = sp_Store_Insert(store);
                        cmdParamList.Add(storeParam);
                        cmdParamList.Add(dlStoreLogo.Param_Insert(store.m_StoreLogo));
                        break;
                    case E_RowState.Update:
                        cmdParamList.Add(sp_Store_Update(store));
                        // The logo is inserted or updated according to its own state; any other
                        // logo state adds nothing.
                        switch (store.m_StoreLogo.RowState)
                        {
                            case E_RowState.Insert:
                                cmdParamList.Add(dlStoreLogo.Param_Insert(store.m_StoreLogo));
                                break;
                            case E_RowState.Update:
                                cmdParamList.Add(dlStoreLogo.Param_Update(store.m_StoreLogo));
                                break;
                        }
                        break;

                    case E_RowState.Delete:
                        cmdParamList.Add(sp_Store_Delete(store));
                        // Deleting removes both the store and its logo in the same batch.
                        cmdParamList.Add(dlStoreLogo.Param_Delete(store.m_StoreLogo));
                        break;
                }
                this.ExecProc(ref cmdParamList);

                if (store.RowState == E_RowState.Insert)
                {
                    store.Customer_CODE = cmdParamList[0].GetParameterValue("@STORECODE");
                    store.Store_CODE = cmdParamList[0].GetParameterValue("@STORECODE");
                }

                // Unlike SaveData, this leaves the store in Update state rather than Show, so
                // saving the same object again takes the update path.
                store.RowState = E_RowState.Update; // 업데이트를 보여주기 위해서

                // Only a logo that was inserted is marked Show; a logo in any other state keeps
                // it.
                if (store.m_StoreLogo.RowState == E_RowState.Insert)
                {
                    store.m_StoreLogo.RowState = E_RowState.Show;
                }


                return store;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Writes the updated stores in one batch, then swaps each saved object into the global
        /// store list at its old position. Each store in Update state must already be in
        /// VarObject.g_StoreInfo.m_StoreList. If it is missing, FindIndex returns -1 and
        /// RemoveAt(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        public List<Store> SaveUseGroup(object obj)
        {
            try
            {
                List<Store> storeList = (List<Store>)obj;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (Store store in storeList)
                {
                    // Only stores in Update state produce commands, and only those are replaced in
                    // the global list below.
                    switch (store.RowState)
                    {
                        case E_RowState.Update:
                            cmdParamList.Add(sp_Store_Update(store));
                            break;
                    }
                }
                this.ExecProc(ref cmdParamList);

                foreach (Store store in storeList)
                {
                    switch (store.RowState)
                    {
                        case E_RowState.Update:
                            // Matching is by store code, so the first entry with that code is
                            // replaced. For example, a store found at index 3 is removed and the
                            // saved object is inserted back at index 3.
                            int index = VarObject.g_StoreInfo.m_StoreList.FindIndex(delegate(Store p)
                            {
                                return (p.Store_CODE == store.Store_CODE);
                            });
                            VarObject.g_StoreInfo.m_StoreList.RemoveAt(index);
                            VarObject.g_StoreInfo.m_StoreList.Insert(index, store);
                            store.RowState = E_RowState.Show;
                            break;
                    }
                }
                // The login store is looked up again, because the object it referred to may just
                // have been replaced in the list.
                VarObject.g_StoreInfo.m_LoginStore = VarObject.g_StoreInfo.GetStore(LoginEmployee.Instance.Store_CODE);
                return storeList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one Store from a DataRow. DLCustomer.FillDataNew fills the fields shared with
        /// customers, then FileStore adds the store columns and sets the row state to Show.
        /// </summary>
        public new object FillData(object obj)
        {
            try
            {
                DataRow dr = (DataRow)obj;
                Store store = (Store)new DLCustomer().FillDataNew(new Store(), dr);
                
                this.FileStore(store, dr);


                return store;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Converts every row, then sorts by Name with string.CompareTo, which compares using the
        /// current culture. A null Name throws NullReferenceException when CompareTo is called on
        /// it.
        /// </summary>
        public new object FillData(DataTable dt)
        {
            try
            {
                List<Store> list = new List<Store>();
                foreach (DataRow dr in dt.Rows)
                {
                    // dr is typed DataRow, so this call resolves to the object overload above, not
                    // back to this one.
                    Store store = (Store)FillData(dr);
                    list.Add(store);
                }
                list.Sort(delegate(Store p1, Store p2)
                {
                    return p1.Name.CompareTo(p2.Name);
                });

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the store-specific columns onto the store. Every column named here must exist in
        /// the row, since indexing a DataRow by a missing column name throws ArgumentException.
        /// </summary>
        private Store FileStore(Store store, DataRow dr)
        {
            try
            {
                store.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                store.CEOName = ConvertUtil.Instance.ToString(dr["CEOName"]);
                store.CEOFirstName = ConvertUtil.Instance.ToString(dr["CEOFirstName"]);
                store.CEOMiddleName = ConvertUtil.Instance.ToString(dr["CEOMiddleName"]);
                store.CEOLastName = ConvertUtil.Instance.ToString(dr["CEOLastName"]);
				store.BusinessStatus = ConvertUtil.Instance.ToString(dr["BusinessStatus"]);
                store.BusinessItem = ConvertUtil.Instance.ToString(dr["BusinessItem"]);
                store.DeliveryCode = ConvertUtil.Instance.ToString(dr["DeliveryCode"]);
                store.DeliverySerialNo = ConvertUtil.Instance.ToString(dr["DeliverySerialNo"]);
                store.TaxLocation_CODE = ConvertUtil.Instance.ToString(dr["TaxLocation_CODE"]);
                store.CashDrawPWD = ConvertUtil.Instance.ToString(dr["CashDrawPWD"]);
                store.DBTimeDiff = ConvertUtil.Instance.ToString(dr["DBTimeDiff"]);
                // Reg_Employee is set to the employee name found in the global employee info, not
                // to the code stored in the row.
                store.Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"]));
                store.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);

                // DeliveryName is looked up in the global VarObject.g_BasInfo by the row's
                // delivery code.
                store.DeliveryName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["DeliveryCode"])];


                //Extrafield
                store.UseCloseSaleRpt = ConvertUtil.Instance.ToString(dr["UseCloseReport"]);
                store.CloseSaleRptStoreid = ConvertUtil.Instance.ToString(dr["Store_ID"]);
                store.CloseSaleRptLocation = ConvertUtil.Instance.ToString(dr["SaleRptLocation"]);
                store.CloseSaleRptFileinfo1 = ConvertUtil.Instance.ToString(dr["SaleRptFileinfo1"]);
                store.CloseSaleRptFileInfo2 = ConvertUtil.Instance.ToString(dr["SaleRptFileInfo2"]);
                store.CloseSaleRptFileInfo3 = ConvertUtil.Instance.ToString(dr["SaleRptFileInfo3"]);
                store.CloseSaleRptFileInfo4 = ConvertUtil.Instance.ToString(dr["SaleRptFileInfo4"]);
                store.CloseSaleRptFileInfo5 = ConvertUtil.Instance.ToString(dr["SaleRptFileInfo5"]);
                store.CloseSaleRptFileGubun = ConvertUtil.Instance.ToString(dr["SaleRptFileGubun"]);
                store.CloseSaleRptLastDate = ConvertUtil.Instance.ToString(dr["SaleRptLastDate"]);
                store.CloseSaleRptLastCount = ConvertUtil.Instance.ToString(dr["SaleRptLastCount"]);
                store.CloseSaleRptDateQuery = ConvertUtil.Instance.ToString(dr["SaleRptDateQuery"]);
                store.ExtraFieldsContent = ConvertUtil.Instance.ToString(dr["ExtraFieldsContent"]);
                store.String1_250 = ConvertUtil.Instance.ToString(dr["String1_250"]);
                store.String2_250 = ConvertUtil.Instance.ToString(dr["String2_250"]);
                store.String3_250 = ConvertUtil.Instance.ToString(dr["String3_250"]);
                store.String4_250 = ConvertUtil.Instance.ToString(dr["String4_250"]);
                store.String5_250 = ConvertUtil.Instance.ToString(dr["String5_250"]);
                store.String1_4000 = ConvertUtil.Instance.ToString(dr["String1_4000"]);
                store.String2_4000 = ConvertUtil.Instance.ToString(dr["String2_4000"]);
                store.DateTime1 = ConvertUtil.Instance.ToString(dr["DateTime1"]);

                // A freshly loaded store is in Show state, so SaveData adds no commands for it
                // until its state is changed.
                store.RowState = E_RowState.Show;

                return store;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a lighter store list using only DLCustomer.FillCompactData, with no FileStore
        /// columns and no children attached. Like FillData, it sorts the result by Name.
        /// </summary>
        public object FillCompactData(object obj)
        {
            try
            {
                DataTable dataTable = (DataTable)obj;
                List<Store> storeList = new List<Store>();
                DLCustomer dlCustomer = new DLCustomer();

                foreach (DataRow dr in dataTable.Rows)
                {
                    Store store = new Store();
                    store = (Store)dlCustomer.FillCompactData(store, dr);
                    store.RowState = E_RowState.Show;
                    storeList.Add(store);
                }
                storeList.Sort(delegate(Store p1, Store p2)
                {
                    return p1.Name.CompareTo(p2.Name);
                });

                return storeList;
            }
            catch
            {
                throw;
            }
        }

        #region Merge method
        /// <summary>
        /// Replaces each store's WareHouseList with the warehouses whose Store_CODE equals the
        /// store's, using string equality; a store with none gets an empty list. The whole
        /// warehouse list is scanned once per store.
        /// </summary>
        public void Merge(List<Store> storelist, List<WareHouse> warehouselist)
        {
            try
            {
                storelist.ForEach(delegate(Store store)
                {
                    store.WareHouseList = warehouselist.FindAll(delegate(WareHouse p)
                    {
                        return (p.Store_CODE == store.Store_CODE);
                    });
                });
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same join for POS units: each store's POSUnitList is replaced with the units carrying
        /// its code, or with an empty list.
        /// </summary>
        public void Merge(List<Store> storelist, List<POSUnit> posunitlist)
        {
            try
            {
                storelist.ForEach(delegate(Store store)
                {
                    store.POSUnitList = posunitlist.FindAll(delegate(POSUnit p)
                    {
                        return (p.Store_CODE == store.Store_CODE);
                    });
                });
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Policies are matched on Customer_CODE against the store code; when several share a code,
        /// Find keeps only the first.
        /// </summary>
        public void Merge(List<Store> storelist, List<CustomerPolicy> customerpolicylist)
        {
            try
            {
                storelist.ForEach(delegate(Store store)
                {
                    CustomerPolicy cp = customerpolicylist.Find(delegate(CustomerPolicy p)
                    {
                        return (p.Customer_CODE == store.Store_CODE);
                    });
                    // Only a found policy is assigned, so a store without one keeps its current
                    // CustomerPolicy. sp_Store_Insert and sp_Store_Update read that object's
                    // members.
                    if (cp != null)
                    {
                        store.CustomerPolicy = cp;
                    }
                    
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 매장 로고
        /// </summary>
        /// <param name="storelist"></param>
        /// <param name="storelogolist"></param>
        public void Merge(List<Store> storelist, List<StoreLogo> storelogolist)
        {
            // Assigns each store the first logo carrying its code. Find returns null when none
            // matches, leaving m_StoreLogo null, while SaveBase requires a non-null logo. A logo
            // whose Store_CODE is null throws NullReferenceException on Equals.
            try
            {
                storelist.ForEach(delegate(Store store)
                {
                    store.m_StoreLogo = storelogolist.Find(delegate(StoreLogo p)
                    {
                        return (p.Store_CODE.Equals(store.Store_CODE));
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
