/*
 * Builds stored-procedure commands for POS device settings and maps result rows back into
 * POSDevice objects. Reads go through Param_Select, GetProc and FillData. GetData expects at least
 * one row, while GetDataIfExists returns null when there is none. SaveData chooses the insert or
 * update command from the object's RowState, runs it with ExecProc and then marks the object
 * Unchanged. Insert and update commands record the logged-in employee's code as the registering
 * employee, and store the built command on the device object. Merge attaches loaded devices to
 * their POS units by matching store and POS codes.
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
    /// Uses the AccessLayer, GetProc and ExecProc members inherited from CDataLayerBase and
    /// declares no fields of its own.
    /// </summary>
    public class DLPOSDevice : CDataLayerBase
    {
        public DLPOSDevice()
            : base()
        {
        }

        ///<summary>
        /// DLPOSDevice class에 대한 IAccessLayer를 설정하여 생성자를 구현합니다.
        ///</summary>
        ///<param name="iaccesslayer">IAccessLayer 인스턴스</param>
        public DLPOSDevice(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                // The parameterless constructor runs first through this(), so the access layer is
                // assigned after base construction. The catch only rethrows with the original
                // stack, as in every method here.
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        /// sp_PB_POSDevice_Get 프로시져의 파라메타의 값을 설정 합니다.
        ///</summary>
        ///<returns>sp_PB_POSDevice_Get 프로시져가 설정된 CommandParameter 인스턴스 </returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Sends "%" as all three filter values, so this produces the same command shape as
                // the four-argument overload, including the language field, without naming a
                // store, POS or device type.
                return Param_Select("%", "%", "%");
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        /// sp_PB_POSDevice_Get 프로시져의 파라메타를 설정 합니다.
        ///</summary>
        ///<returns>sp_PB_POSDevice_Get 프로시져가 설정된 CommandParameter</returns>
        public CommandParameter Param_Select(string storecode, string poscode, string settingtype)
        {
            try
            {
                // Filter values go to the procedure exactly as given; this method does no checking
                // of them.
                var param = new CommandParameter("sp_PB_POSDevice_Get");
                param.AddParameter("@Store_CODE", storecode);
                param.AddParameter("@POS_CODE", poscode);
                param.AddParameter("@SettingType", settingtype);
                // The language field of the logged-in employee is sent so names come back in that
                // user's language.
                param.AddParameter("@LanguageFieldName", ((Employee)LoginEmployee.Instance).UseLanguageField);

                return param;
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        /// CommandParameter에 POSDevice의 Insert 프로시저를 설정 합니다.
        ///</summary>
        ///<returns>CommandParameter</returns>
        public CommandParameter Param_Insert(POSDevice posdevice)
        {
            try
            {
                var param = new CommandParameter("sp_PB_POSDevice_Insert");
                param.AddParameter("@STORECODE", posdevice.Store_CODE);
                param.AddParameter("@POSCODE", posdevice.POS_CODE);
                param.AddParameter("@SETTINGTYPE", posdevice.SettingType);
                param.AddParameter("@MODELCODE", posdevice.ModelCode);
                param.AddParameter("@PORT", posdevice.Port);
                param.AddParameter("@PORTPROPERTY", posdevice.PortProperty);
                param.AddParameter("@STRING1", posdevice.String1);
                param.AddParameter("@STRING2", posdevice.String2);
                param.AddParameter("@STRING3", posdevice.String3);
                param.AddParameter("@STRING4", posdevice.String4);
                param.AddParameter("@STRING5", posdevice.String5);
                param.AddParameter("@STRING6", posdevice.String6);
                // The registering employee is always the logged-in employee's code.
                // posdevice.Reg_Employee is not used, and after FillData it holds an employee name
                // rather than a code.
                param.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", posdevice.HIDE);
                // FillData reads IsSupportMultiPage from the SupportMultiPage column, and it is
                // written back here under @MULTI_PAGE.
                param.AddParameter("@MULTI_PAGE", posdevice.IsSupportMultiPage);

                // Keeps the built command on the device so its parameters can be read after it
                // runs. The command is only returned here, not executed.
                posdevice.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        /// CommandParameter에 POSDevice의 Insert 프로시저를 설정 합니다.
        ///</summary>
        ///<returns>CommandParameter</returns>
        public CommandParameter Param_Insert(CommandParameter posunitparam, POSDevice posdevice)
        {
            try
            {
                var param = new CommandParameter("sp_PB_POSDevice_Insert");
                // posdevice.Store_CODE and POS_CODE are not read. The device is saved under
                // whatever @STORECODE and @POSCODE parameters posunitparam holds.
                param.AddParameter(posunitparam.GetSqlParam("@STORECODE"));
                param.AddParameter(posunitparam.GetSqlParam("@POSCODE"));
                param.AddParameter("@SETTINGTYPE", posdevice.SettingType);
                param.AddParameter("@MODELCODE", posdevice.ModelCode);
                param.AddParameter("@PORT", posdevice.Port);
                param.AddParameter("@PORTPROPERTY", posdevice.PortProperty);
                param.AddParameter("@STRING1", posdevice.String1);
                param.AddParameter("@STRING2", posdevice.String2);
                param.AddParameter("@STRING3", posdevice.String3);
                param.AddParameter("@STRING4", posdevice.String4);
                param.AddParameter("@STRING5", posdevice.String5);
                param.AddParameter("@STRING6", posdevice.String6);
                param.AddParameter("@HIDE", posdevice.HIDE);
                param.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@MULTI_PAGE", posdevice.IsSupportMultiPage);
                posdevice.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        /// CommandParameter에 POSDevice의 Update 프로시저를 설정 합니다.
        ///</summary>
        ///<returns>CommandParameter</returns>
        public CommandParameter Param_Update(POSDevice posdevice)
        {
            try
            {
                // This command sends everything the insert does, plus the communication and
                // terminal fields from @COMMTYPE through @SIGNCAPTURE. Neither insert overload
                // carries those fields, so they are only written through an update.
                var param = new CommandParameter("sp_PB_POSDevice_Update");
                param.AddParameter("@STORECODE", posdevice.Store_CODE);
                param.AddParameter("@POSCODE", posdevice.POS_CODE);
                param.AddParameter("@SETTINGTYPE", posdevice.SettingType);
                param.AddParameter("@MODELCODE", posdevice.ModelCode);
                param.AddParameter("@PORT", posdevice.Port);
                param.AddParameter("@PORTPROPERTY", posdevice.PortProperty);
                param.AddParameter("@STRING1", posdevice.String1);
                param.AddParameter("@STRING2", posdevice.String2);
                param.AddParameter("@STRING3", posdevice.String3);
                param.AddParameter("@STRING4", posdevice.String4);
                param.AddParameter("@STRING5", posdevice.String5);
                param.AddParameter("@STRING6", posdevice.String6);
                param.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", posdevice.HIDE);
                param.AddParameter("@COMMTYPE", posdevice.CommType);
                param.AddParameter("@IPADDR", posdevice.IPAddr);
                param.AddParameter("@MERCHANTID", posdevice.MerchantID);
                param.AddParameter("@TCPPORT", posdevice.TCPPort);
                param.AddParameter("@TERMID", posdevice.TermID);
                param.AddParameter("@DEMOMODE", posdevice.DemoMode);
                param.AddParameter("@FORCEDUP", posdevice.ForceDup);
                param.AddParameter("@LOGLEVEL", posdevice.LogLevel);
                param.AddParameter("@LOGSWITCH", posdevice.LogSwitch);
                param.AddParameter("@TIMEOUT", posdevice.Timeout);
                param.AddParameter("@SIGNCAPTURE", posdevice.SignCapture);
                param.AddParameter("@MULTI_PAGE", posdevice.IsSupportMultiPage);


                posdevice.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        ///해당 매장의 포스기기 정보 중 첫 번째 항목을 가져 옵니다.
        ///</summary>
        ///<param name="storecode">매장코드</param>
        ///<param name="poscode">포스번호</param>
        ///<param name="settingtype">기기구분</param>
        ///<returns>POSDevice</returns>
        public object GetData(string storecode, string poscode, string settingtype)
        {
            try
            {
                // Row 0 of table 0 is read without a check. An empty result therefore throws
                // IndexOutOfRangeException instead of returning null, and any extra rows are
                // ignored.
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(Param_Select(storecode, poscode, settingtype));
                DataSet ds = GetProc(ref paramList);
                return FillData(ds.Tables[0].Rows[0]);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the same query as GetData but returns a typed POSDevice. It returns null instead of
        /// throwing when the result has no table or no rows.
        /// </summary>
        public POSDevice GetDataIfExists(string storecode, string poscode, string settingtype)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(Param_Select(storecode, poscode, settingtype));
                DataSet ds = GetProc(ref paramList);
                // With no tables, FirstOrDefault gives null and ?. makes the count null. null > 0
                // is false, so that case and a zero-row table both return null. Example: one table
                // with 3 rows gives 3 > 0, and only row 0 is mapped.
                if (ds.Tables.OfType<DataTable>().FirstOrDefault()?.Rows?.Count > 0)
                {
                    return (POSDevice)FillData(ds.Tables[0].Rows[0]);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        /// RowState에 따라 Insert 또는 Update를 실행합니다.
        ///</summary>
        ///<param name="obj">POSDevice 객체</param>
        ///<returns>POSDevice</returns>
        public object SaveData(object obj)
        {
            try
            {
                // The cast throws InvalidCastException when obj is not a POSDevice.
                POSDevice values = (POSDevice)obj;
                List<CommandParameter> paramList = new List<CommandParameter>();

                // Inserted builds an insert command and Modified builds an update. Any other
                // state, including Deleted, adds nothing, so ExecProc then receives an empty list.
                switch (values.RowState)
                {
                    case E_RowState.Inserted:
                        CommandParameter insertparam = Param_Insert(values);
                        paramList.Add(insertparam);
                        break;
                    case E_RowState.Modified:
                        CommandParameter updateparam = Param_Update(values);
                        paramList.Add(updateparam);
                        break;
                    default:
                        break;
                }
                ExecProc(ref paramList);
                // The state is reset only after ExecProc returns, so calling SaveData again on the
                // same object issues no command. If ExecProc throws, this line is skipped and the
                // state stays as it was.
                values.RowState = E_RowState.Unchanged;
                return values;

            }
            catch
            {
                throw;
            }
        }


        ///<summary>
        /// ValueObject 객체에 DataRow 값을 담아 리턴 합니다.
        ///</summary>
        ///<param name="dr">DataRow</param>
        ///<returns>POSDevice</returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // Every column is read through the DataRow indexer, so the result must contain
                // each named column or an ArgumentException is thrown. Only ModelName is read
                // through DataRowFieldValue instead.
                var vo = new POSDevice
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    SettingType = ConvertUtil.Instance.ToString(dr["SettingType"]),
                    ModelCode = ConvertUtil.Instance.ToString(dr["ModelCode"]),
                    Port = ConvertUtil.Instance.ToString(dr["Port"]),
                    PortProperty = ConvertUtil.Instance.ToString(dr["PortProperty"]),
                    String1 = ConvertUtil.Instance.ToString(dr["String1"]),
                    String2 = ConvertUtil.Instance.ToString(dr["String2"]),
                    String3 = ConvertUtil.Instance.ToString(dr["String3"]),
                    String4 = ConvertUtil.Instance.ToString(dr["String4"]),
                    String5 = ConvertUtil.Instance.ToString(dr["String5"]),
                    String6 = ConvertUtil.Instance.ToString(dr["String6"]),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"])
                };
                // When ModelCode converts to an empty string, the model name is the localized text
                // for key 2295 instead of the row's ModelName.
                vo.ModelName = ConvertUtil.Instance.ToString(dr["ModelCode"]) == "" ? LoginLanguage.Instance.GetValue("2295") : ConvertUtil.Instance.DataRowFieldValue(dr, "ModelName");
                // DeviceName is the display name that UnitCode<POSDevice.UnitCodeSettingType>
                // returns for the row's SettingType code.
                vo.DeviceName = UnitCode<POSDevice.UnitCodeSettingType>.Name(ConvertUtil.Instance.ToString(dr["SettingType"]));
                // These communication fields are the same ones that only Param_Update sends back.
                vo.CommType = ConvertUtil.Instance.ToString(dr["CommType"]);
                vo.IPAddr = ConvertUtil.Instance.ToString(dr["IPAddr"]);
                vo.MerchantID = ConvertUtil.Instance.ToString(dr["MerchantID"]);
                vo.TCPPort = ConvertUtil.Instance.ToString(dr["TCPPort"]);
                vo.TermID = ConvertUtil.Instance.ToString(dr["TermID"]);
                vo.DemoMode = ConvertUtil.Instance.ToString(dr["DemoMode"]);
                vo.ForceDup = ConvertUtil.Instance.ToString(dr["ForceDup"]);
                vo.LogLevel = ConvertUtil.Instance.ToString(dr["LogLevel"]);
                vo.LogSwitch = ConvertUtil.Instance.ToString(dr["LogSwitch"]);
                vo.Timeout = ConvertUtil.Instance.ToString(dr["Timeout"]);
                vo.SignCapture = ConvertUtil.Instance.ToString(dr["SignCapture"]);
                // The column is named SupportMultiPage, and the value is kept as a string like
                // every other field here.
                vo.IsSupportMultiPage = ConvertUtil.Instance.ToString(dr["SupportMultiPage"]);

                // Loaded objects start as Unchanged, so SaveData issues nothing for them until a
                // caller sets Inserted or Modified.
                vo.RowState = E_RowState.Unchanged;

                return vo;
            }
            catch
            {
                throw;
            }

        }


        ///<summary>
        /// POSDevice 정보를 담아 리턴 합니다.
        ///</summary>
        ///<param name="dt">DataTable</param>
        ///<returns>POSDevice List</returns>
        public object FillData(DataTable dt)
        {
            try
            {
                // Rows are mapped in table order, and an empty table yields an empty list. The
                // result is returned as object, so callers cast it to List<POSDevice>.
                List<POSDevice> posdevicelist = new List<POSDevice>();

                foreach (DataRow dr in dt.Rows)
                {
                    var vo = (POSDevice)FillData(dr);
                    posdevicelist.Add(vo);
                }

                return posdevicelist;
            }
            catch
            {
                throw;
            }
        }


        public void Merge(List<POSUnit> posunitlist, List<POSDevice> posdevicelist)
        {
            try
            {
                // For each unit, FindAll replaces POSDeviceList with a new list of devices whose
                // Store_CODE and POS_CODE both equal the unit's, using case-sensitive ordinal
                // string Equals. A unit with no match gets an empty list, not null. Example:
                // devices (S1,01), (S1,02) and (S2,01) give unit S1/01 one device.
                posunitlist.ForEach(pOSUnit =>
                {
                    pOSUnit.POSDeviceList = posdevicelist.FindAll(p => p.Store_CODE.Equals(pOSUnit.Store_CODE) && p.POS_CODE.Equals(pOSUnit.POS_CODE));
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
