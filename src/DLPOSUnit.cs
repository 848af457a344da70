/*
 * Builds stored-procedure commands for reading, inserting and updating POS units, turns result
 * rows into POSUnit objects, and saves a unit together with its device list. GetData sends the
 * unit select and the DLPOSDevice select in one batch, fills both result tables, then hands the
 * two lists to DLPOSDevice.Merge. SaveData picks insert or update from RowState and queues the
 * unit command ahead of its device commands. It runs them with one ExecProc call, then copies the
 * output POS code back and resets row states. Every Param_Insert/Param_Update stores its command
 * on the POSUnit's CommandParameter, which is how SaveData later reads the generated code.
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
    /// Data layer for POS units; it reuses DLPOSDevice for the child device rows and relies on the
    /// base class AccessLayer for execution.
    /// </summary>
    public class DLPOSUnit : CDataLayerBase, IDataLayer
    {
        public DLPOSUnit()
        { }
        /// <summary>
        /// The access layer set here is the one GetProc and ExecProc use for this instance.
        /// </summary>
        public DLPOSUnit(IAccessLayer iaccesslayer)
            : this()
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

        #region DataLayer Member

        /// <summary>
        /// Passes "%" as the store code; the next overload then adds "%%" for the POS code, and
        /// both reach sp_PB_POSUnit_Get unchanged.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter Param_Select(string storecode)
        {
            try
            {
                return Param_Select(storecode, "%%");
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter Param_Select(string storecode, string posunit)
        {
            try
            {
                CommandParameter commandparam = new CommandParameter("sp_PB_POSUnit_Get");
                commandparam.AddParameter("@STORECODE", storecode);
                commandparam.AddParameter("@POS_CODE", posunit);
                return commandparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes an object so it fits the IDataLayer shape; anything other than a POSUnit fails the
        /// cast with InvalidCastException. POS_CODE, POSName and HIDE are trimmed, so a null in any
        /// of them throws NullReferenceException before a command is built.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                POSUnit posunit = (POSUnit)obj;
                CommandParameter commandparam = new CommandParameter("sp_PB_POSUnit_Insert");

                commandparam.AddParameter("@STORECODE", posunit.Store_CODE);
                // @POSCODE is declared as a VarChar(2) output: the trimmed current code goes in,
                // and whatever the procedure writes back is read by SaveData after execution, so a
                // returned code longer than two characters cannot arrive.
                commandparam.AddParameter("@POSCODE", posunit.POS_CODE.Trim(), ParameterDirection.Output, SqlDbType.VarChar, 2);
                commandparam.AddParameter("@POSNAME", posunit.POSName.Trim());
                commandparam.AddParameter("@WAREHOUSECODE", posunit.Warehouse_CODE);
                commandparam.AddParameter("@MacAddress", posunit.MacAddress);
                commandparam.AddParameter("@POSSearch", posunit.POSSearch);
                commandparam.AddParameter("@CustomerSearch", posunit.CustomerSearch);
                // The registering employee always comes from the logged-in session, never from the
                // POSUnit, so the Reg_Employee value loaded by FillData is not written back.
                commandparam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                commandparam.AddParameter("@HIDE", posunit.HIDE.Trim());
                commandparam.AddParameter("@ExtraFieldsContent", posunit.ExtraFieldsContent);
                commandparam.AddParameter("@String1_250", posunit.String1_250);
                commandparam.AddParameter("@String2_250", posunit.String2_250);
                commandparam.AddParameter("@String3_250", posunit.String3_250);
                commandparam.AddParameter("@String1_4000", posunit.String1_4000);
                commandparam.AddParameter("@String2_4000", posunit.String2_4000);
                commandparam.AddParameter("@String3_4000", posunit.String3_4000);
                commandparam.AddParameter("@DateTime1", posunit.DateTime1);
                commandparam.AddParameter("@DateTime2", posunit.DateTime2);
                commandparam.AddParameter("@Bool1", posunit.Bool1);
                // SaveData reads the output @POSCODE through this reference, so this assignment
                // must stay for inserts to learn their new code.
                posunit.CommandParameter = commandparam;

                return commandparam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(CommandParameter warehouseparam, POSUnit posunit)
        {
            try
            {
                CommandParameter commandparam = new CommandParameter("sp_PB_POSUnit_Insert");

                commandparam.AddParameter("@STORECODE", posunit.Store_CODE);
                commandparam.AddParameter("@POSCODE", posunit.POS_CODE.Trim(), ParameterDirection.Output, SqlDbType.VarChar, 2);
                commandparam.AddParameter("@POSNAME", posunit.POSName.Trim());
                commandparam.AddParameter(warehouseparam.GetSqlParam("@WAREHOUSECODE"), "@WAREHOUSECODE");
                commandparam.AddParameter("@MacAddress", posunit.MacAddress);
                commandparam.AddParameter("@POSSearch", posunit.POSSearch);
                commandparam.AddParameter("@CustomerSearch", posunit.CustomerSearch);
                commandparam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                commandparam.AddParameter("@HIDE", posunit.HIDE.Trim());
                commandparam.AddParameter("@ExtraFieldsContent", posunit.ExtraFieldsContent);
                commandparam.AddParameter("@String1_250", posunit.String1_250);
                commandparam.AddParameter("@String2_250", posunit.String2_250);
                commandparam.AddParameter("@String3_250", posunit.String3_250);
                commandparam.AddParameter("@String1_4000", posunit.String1_4000);
                commandparam.AddParameter("@String2_4000", posunit.String2_4000);
                commandparam.AddParameter("@String3_4000", posunit.String3_4000);
                commandparam.AddParameter("@DateTime1", posunit.DateTime1);
                commandparam.AddParameter("@DateTime2", posunit.DateTime2);
                commandparam.AddParameter("@Bool1", posunit.Bool1);
                posunit.CommandParameter = commandparam;

                return commandparam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(CommandParameter storeparam, CommandParameter warehouseparam, POSUnit posunit)
        {
            try
            {
                CommandParameter commandparam = new CommandParameter("sp_PB_POSUnit_Insert");

                // Unlike the warehouse line, this AddParameter call passes no name, so the
                // parameter is added as it is found in storeparam under @STORECODE.
                commandparam.AddParameter(storeparam.GetSqlParam("@STORECODE"));
                commandparam.AddParameter("@POSCODE", posunit.POS_CODE.Trim(), ParameterDirection.Output, SqlDbType.VarChar, 2);
                commandparam.AddParameter("@POSNAME", posunit.POSName.Trim());
                commandparam.AddParameter(warehouseparam.GetSqlParam("@WAREHOUSECODE"), "@WAREHOUSECODE");
                commandparam.AddParameter("@MacAddress", posunit.MacAddress);
                commandparam.AddParameter("@POSSearch", posunit.POSSearch);
                commandparam.AddParameter("@CustomerSearch", posunit.CustomerSearch);
                commandparam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                commandparam.AddParameter("@HIDE", posunit.HIDE.Trim());
                commandparam.AddParameter("@ExtraFieldsContent", posunit.ExtraFieldsContent);
                commandparam.AddParameter("@String1_250", posunit.String1_250);
                commandparam.AddParameter("@String2_250", posunit.String2_250);
                commandparam.AddParameter("@String3_250", posunit.String3_250);
                commandparam.AddParameter("@String1_4000", posunit.String1_4000);
                commandparam.AddParameter("@String2_4000", posunit.String2_4000);
                commandparam.AddParameter("@String3_4000", posunit.String3_4000);
                commandparam.AddParameter("@DateTime1", posunit.DateTime1);
                commandparam.AddParameter("@DateTime2", posunit.DateTime2);
                commandparam.AddParameter("@Bool1", posunit.Bool1);
                posunit.CommandParameter = commandparam;

                return commandparam;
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
                POSUnit posunit = (POSUnit)obj;
                CommandParameter commandparam = new CommandParameter("sp_PB_POSUnit_Update");

                commandparam.AddParameter("@STORECODE", posunit.Store_CODE);
                commandparam.AddParameter("@POSCODE", posunit.POS_CODE.Trim());
                commandparam.AddParameter("@POSNAME", posunit.POSName.Trim());
                commandparam.AddParameter("@WAREHOUSECODE", posunit.Warehouse_CODE);
                commandparam.AddParameter("@MacAddress", posunit.MacAddress);
                commandparam.AddParameter("@IPAddress", posunit.IPAddress);
                commandparam.AddParameter("@POSSearch", posunit.POSSearch);
                commandparam.AddParameter("@CustomerSearch", posunit.CustomerSearch);
                commandparam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                commandparam.AddParameter("@HIDE", posunit.HIDE.Trim());
                commandparam.AddParameter("@MacAddressChange", posunit.MacAddressChange);
                commandparam.AddParameter("@ExtraFieldsContent", posunit.ExtraFieldsContent);
                commandparam.AddParameter("@String1_250", posunit.String1_250);
                commandparam.AddParameter("@String2_250", posunit.String2_250);
                commandparam.AddParameter("@String3_250", posunit.String3_250);
                commandparam.AddParameter("@String1_4000", posunit.String1_4000);
                commandparam.AddParameter("@String2_4000", posunit.String2_4000);
                commandparam.AddParameter("@String3_4000", posunit.String3_4000);
                commandparam.AddParameter("@DateTime1", posunit.DateTime1);
                commandparam.AddParameter("@DateTime2", posunit.DateTime2);
                commandparam.AddParameter("@Bool1", posunit.Bool1);
                posunit.CommandParameter = commandparam;

                return commandparam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(CommandParameter warehouseparam, POSUnit posunit)
        {
            try
            {
                CommandParameter commandparam = new CommandParameter("sp_PB_POSUnit_Update");

                commandparam.AddParameter("@STORECODE", posunit.Store_CODE);
                commandparam.AddParameter("@POSCODE", posunit.POS_CODE.Trim());
                commandparam.AddParameter("@POSNAME", posunit.POSName.Trim());
                commandparam.AddParameter(warehouseparam.GetSqlParam("@WAREHOUSECODE"), "@WAREHOUSECODE");
                commandparam.AddParameter("@MacAddress", posunit.MacAddress);
                commandparam.AddParameter("@IPAddress", posunit.IPAddress);
                commandparam.AddParameter("@POSSearch", posunit.POSSearch);
                commandparam.AddParameter("@CustomerSearch", posunit.CustomerSearch);
                commandparam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                commandparam.AddParameter("@HIDE", posunit.HIDE.Trim());
                commandparam.AddParameter("@MacAddressChange", posunit.MacAddressChange);
                commandparam.AddParameter("@ExtraFieldsContent", posunit.ExtraFieldsContent);
                commandparam.AddParameter("@String1_250", posunit.String1_250);
                commandparam.AddParameter("@String2_250", posunit.String2_250);
                commandparam.AddParameter("@String3_250", posunit.String3_250);
                commandparam.AddParameter("@String1_4000", posunit.String1_4000);
                commandparam.AddParameter("@String2_4000", posunit.String2_4000);
                commandparam.AddParameter("@String3_4000", posunit.String3_4000);
                commandparam.AddParameter("@DateTime1", posunit.DateTime1);
                commandparam.AddParameter("@DateTime2", posunit.DateTime2);
                commandparam.AddParameter("@Bool1", posunit.Bool1);
                posunit.CommandParameter = commandparam;

                return commandparam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Units are not deleted through this layer; DeleteStorePOSSetting builds the only
        /// delete-type command here, and it targets a different procedure.
        /// </summary>
        public CommandParameter Param_Delete(object obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a List&lt;POSUnit&gt; boxed as object; callers must cast it.
        /// </summary>
        public object GetData()
        {
            try
            {                
                DLPOSDevice dlposdevice = new DLPOSDevice();

                // Result tables come back in the order the commands are listed, so Tables[0] holds
                // units and Tables[1] holds devices; reordering these adds would make each
                // FillData read the wrong table.
                List<CommandParameter> cmdList = new List<CommandParameter>();
                cmdList.Add(Param_Select());
                cmdList.Add(dlposdevice.Param_Select());

                DataSet ds = base.GetProc(ref cmdList);

                List<POSUnit> posunitlist = (List<POSUnit>)FillData(ds.Tables[0]);

                List<POSDevice> posdevicelist = (List<POSDevice>)dlposdevice.FillData(ds.Tables[1]);

                // The merge gets the same list instance that is returned, so anything it sets on
                // the units shows up in the result.
                dlposdevice.Merge(posunitlist, posdevicelist);

                return posunitlist;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Commands are queued unit first, devices after, and run by one ExecProc call. A RowState
        /// other than Insert or Update queues nothing, yet ExecProc still runs and the row states
        /// are still reset to Original.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                CommandParameter cmdParam;
                POSUnit posunit = (POSUnit)obj;
                DLPOSDevice dlposdevice = new DLPOSDevice();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                switch (posunit.RowState)
                {
                    case E_RowState.Insert:
                        // cmdParam is kept in a local because each device insert below is built
                        // from it, linking every new device to the unit's insert command.
                        cmdParam = Param_Insert(posunit);
                        cmdParamList.Add(cmdParam);

                        posunit.POSDeviceList.ForEach(p => cmdParamList.Add(dlposdevice.Param_Insert(cmdParam, p)));
                        break;
                    case E_RowState.Update:
                        cmdParamList.Add(Param_Update(posunit));

                        // On update, only devices marked Insert or Update get a command; devices
                        // in any other state, such as Original, are left out of the batch.
                        foreach (POSDevice posdevice in posunit.POSDeviceList)
                        {
                            switch (posdevice.RowState)
                            {
                                case E_RowState.Insert:
                                    cmdParamList.Add(dlposdevice.Param_Insert(posdevice));
                                    break;
                                case E_RowState.Update:
                                    cmdParamList.Add(dlposdevice.Param_Update(posdevice));
                                    break;

                            }

                        }
                        break;

                }
                // Output parameters such as @POSCODE only hold their returned values after this
                // call, so the read-back below must follow it.
                this.ExecProc(ref cmdParamList);

                if (posunit.RowState == E_RowState.Insert)
                {
                    // Reads the code the insert procedure returned through the command
                    // Param_Insert stored on the unit. For example, if the procedure sets @POSCODE
                    // to "03", POS_CODE becomes "03" in memory.
                    posunit.POS_CODE = ((CommandParameter)posunit.CommandParameter).GetParameterValue("@POSCODE");
                }

                // Inserted devices are given the unit's store and its possibly new POS code so the
                // in-memory objects match the saved rows. This must run before the reset below,
                // because it picks devices by their Insert state.
                foreach (POSDevice posdevice in posunit.POSDeviceList)
                {
                    if (posdevice.RowState == E_RowState.Insert)
                    {
                        posdevice.Store_CODE = posunit.Store_CODE;
                        posdevice.POS_CODE = posunit.POS_CODE;
                    }
                }

                // States are reset only after ExecProc succeeds; if it throws, the unit and
                // devices keep their states and a later SaveData sends the same commands again.
                posunit.RowState = E_RowState.Original;
                posunit.POSDeviceList.ForEach(p => p.RowState = E_RowState.Original);

                return posunit;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The access layer is replaced for this instance, not just for this call, so later calls
        /// also use iaccesslayer.
        /// </summary>
        public void SaveData(object obj, IAccessLayer iaccesslayer)
        {
            try
            {
                this.AccessLayer = iaccesslayer;
                SaveData(obj);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Columns read with dr[...] must exist in the table, because the DataRow indexer throws
        /// ArgumentException for an unknown column name. IPAddress, StoreName, WareHouseName,
        /// POSUseCheck and ProductKey are read through DataRowFieldValue instead. Reg_Employee
        /// holds the employee name looked up from the stored code, not the code itself, and the
        /// date fields stay as strings.
        /// </summary>
        public object FillData(System.Data.DataRow dr)
        {

            try
            {
                POSUnit posunit = new POSUnit
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    POSName = ConvertUtil.Instance.ToString(dr["POSName"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                    MacAddress = ConvertUtil.Instance.ToString(dr["MacAddress"]),
                    IPAddress = ConvertUtil.Instance.DataRowFieldValue(dr, "IPAddress"),
                    POSSearch = ConvertUtil.Instance.ToString(dr["POSSearch"]),
                    CustomerSearch = ConvertUtil.Instance.ToString(dr["CustomerSearch"]),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]).Trim(),
                    ExtraFieldsContent = ConvertUtil.Instance.ToString(dr["ExtraFieldsContent"]),
                    String1_250 = ConvertUtil.Instance.ToString(dr["String1_250"]),
                    String2_250 = ConvertUtil.Instance.ToString(dr["String2_250"]),
                    String3_250 = ConvertUtil.Instance.ToString(dr["String3_250"]),
                    String1_4000 = ConvertUtil.Instance.ToString(dr["String1_4000"]),
                    String2_4000 = ConvertUtil.Instance.ToString(dr["String2_4000"]),
                    String3_4000 = ConvertUtil.Instance.ToString(dr["String3_4000"]),
                    DateTime1 = ConvertUtil.Instance.ToString(dr["DateTime1"]),
                    DateTime2 = ConvertUtil.Instance.ToString(dr["DateTime2"]),
                    Bool1 = ConvertUtil.Instance.ToBoolean(dr["Bool1"]),

                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    WareHouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WareHouseName"),
                    POSUseCheck = ConvertUtil.Instance.DataRowFieldValue(dr, "POSUseCheck"),
                    ProductKey = ConvertUtil.Instance.DataRowFieldValue(dr, "ProductKey"),

                };
                // Marking the row Original means a freshly loaded unit is not sent by SaveData
                // until its state is changed.
                posunit.RowState = E_RowState.Original;

                return posunit;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Expects a DataTable. Rows map one to one and in order to POSUnit objects, and an empty
        /// table gives an empty list.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<POSUnit> posunitlist = new List<POSUnit>();
                foreach (DataRow dr in dt.Rows)
                {
                    POSUnit posunit = (POSUnit)FillData(dr);
                    posunitlist.Add(posunit);

                }
                return posunitlist;

            }
            catch
            {
                throw;
            }
        }

        #endregion


        public CommandParameter DeleteStorePOSSetting(POSUnit posunit)
        {
            try
            {
                CommandParameter commandparam = new CommandParameter("sp_PB_StorePOSSetting_Delete");
                commandparam.AddParameter("@Store_CODE", posunit.Store_CODE);
                commandparam.AddParameter("@POS_CODE", posunit.POS_CODE.Trim());

                posunit.CommandParameter = commandparam;

                return commandparam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Each unit gets the first warehouse whose store code and warehouse code both match, or
        /// null when none does. Comparison is exact string equality, so codes that differ in
        /// padding or case do not match.
        /// </summary>
        public void Merge(List<POSUnit> posunitlist, List<WareHouse> warehouselist)
        {
            try
            {
                posunitlist.ForEach(posUnit => posUnit.WareHouse =

                    warehouselist.Find(p => p.Store_CODE == posUnit.Store_CODE && p.Warehouse_CODE == posUnit.Warehouse_CODE));
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Each unit gets a new list from FindAll holding the devices with its store and POS code.
        /// A unit with no devices gets an empty list rather than null, which lets SaveData iterate
        /// POSDeviceList without checks. Every unit scans the whole device list, so the cost grows
        /// with units times devices.
        /// </summary>
        public void Merge(List<POSUnit> posunitlist, List<POSDevice> posdevicelist)
        {
            try
            {
                posunitlist.ForEach(posUnit => posUnit.POSDeviceList = posdevicelist.FindAll(p => p.Store_CODE == posUnit.Store_CODE && p.POS_CODE == posUnit.POS_CODE));
            }
            catch
            {
                throw;
            }

        }

    }

}
