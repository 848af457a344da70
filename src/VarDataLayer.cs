/*
 * Holds process-wide static connection settings for two databases, the backoffice and the POS, and
 * builds data-access objects from them. Either ReadInfomationFile, which loads serialized
 * ServiceSetting objects with local defaults, or SetInfomationFile, which reads INI keys, must
 * fill BackofficeSet and POSSet first. CreateBackofficeLayer and CreatePOSLayer then turn those
 * settings into IAccessLayer instances, which callers can keep in AccessBackoffice and AccessPOS.
 * IsServer and POSSameBackoffice compare the loaded server settings against the local host and
 * against each other.
 */
using System;
using System.Net;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// 업무와 무관하게 변수 직접 핸들링
    /// </summary>
    public class VarDataLayer
    {
        /// <summary>
        /// The private constructor prevents instances. All members are static and shared across the
        /// whole process.
        /// </summary>
        private VarDataLayer()
        {
        }

        /// <summary>Backoffice에서 사용할 DBAgent</summary>
        public static IAccessLayer AccessBackoffice { get; set; }

        /// <summary>POS에서 사용할 DBAgent</summary>
        public static IAccessLayer AccessPOS { get; set; }

        /// <summary>Backoffice에서 사용할 정보</summary>
        public static ServiceSetting BackofficeSet { get; set; }

        /// <summary>POS에서 사용할 정보</summary>
        public static ServiceSetting POSSet { get; set; }

        public static bool POSState { get; set; }

        public static bool BOState { get; set; }

        /// <summary>본사 서버 여부</summary>
        public static bool IsServer
        {
            get
            {
                bool isServer = false;
                // The host's address list is resolved on every read of the property, before the
                // null checks, so each call performs a DNS lookup.
                IPHostEntry IPEntry = Dns.GetHostEntry(Dns.GetHostName());

                if (BackofficeSet != null && BackofficeSet.DatabaseInfo != null)
                {
                    string iniIp = BackofficeSet.DatabaseInfo.Server;

                    if (iniIp.Contains("\\"))
                        iniIp = iniIp.Split('\\')[0];

                    if (iniIp == "127.0.0.1" || iniIp == "localhost" || iniIp == "." || 
                        IPEntry.AddressList.Where(o => o.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork || o.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6).Any(o => o.ToString() == iniIp))
                    {
                        isServer = true;
                    }
                }
                else
                {
                    isServer = false;
                }

                return isServer;
            }
        }

        // 서버와 POS가 같은 정보를 참조한다.
        public static bool POSSameBackoffice
        {
            get
            {
                bool _return = false;
                // Compares server, instance and database case-insensitively, so "HOST" and "host"
                // match. Both BackofficeSet and POSSet, and the backoffice's three fields, must be
                // non-null, or the call throws.
                if (BackofficeSet.DatabaseInfo.Server.Equals(POSSet.DatabaseInfo.Server, StringComparison.OrdinalIgnoreCase) &&
                    BackofficeSet.DatabaseInfo.ServerInstance.Equals(POSSet.DatabaseInfo.ServerInstance, StringComparison.OrdinalIgnoreCase) &&
                    BackofficeSet.DatabaseInfo.Database.Equals(POSSet.DatabaseInfo.Database, StringComparison.OrdinalIgnoreCase))
                {
                    _return = true;
                }
                return _return;
            }
        }

        public static void ReadInfomationFile()
        {
            try
            {
                // The cast with as turns a missing or wrong-typed file result into null, which
                // triggers the defaults below.
                BackofficeSet = FileUtil.Instance.ReadFileObject<ServiceSetting>(Retail.Object.LoginSystem.Instance.BackofficeSetFile) as ServiceSetting;
                if (null == BackofficeSet)
                {
                    // ini Setting file 없을 경우 Default로 설정
                    BackofficeSet = new ServiceSetting();
                    // The defaults are a direct SQL connection to the local IP address with empty
                    // user and password. The POS block below uses the same server and database
                    // name. ServerInstance is left unset.
                    BackofficeSet.ConnectMethod = ServiceSetting.Method.Direct;
                    BackofficeSet.DatabaseInfo.ConnectMode = DatabaseInfo.Mode.SQL;
                    BackofficeSet.DatabaseInfo.Server = Retail.Object.LoginSystem.Instance.LocalIPAddress;
                    BackofficeSet.DatabaseInfo.Database = "PB_Backoffice";
                    BackofficeSet.DatabaseInfo.User = string.Empty;
                    BackofficeSet.DatabaseInfo.Password = string.Empty;
                }

                POSSet = FileUtil.Instance.ReadFileObject<ServiceSetting>(Retail.Object.LoginSystem.Instance.POSSetFile) as ServiceSetting;
                if (null == POSSet)
                {
                    // ini Setting file 없을 경우 Default로 설정
                    POSSet = new ServiceSetting();
                    POSSet.ConnectMethod = ServiceSetting.Method.Direct;
                    POSSet.DatabaseInfo.ConnectMode = DatabaseInfo.Mode.SQL;
                    POSSet.DatabaseInfo.Server = Retail.Object.LoginSystem.Instance.LocalIPAddress;
                    POSSet.DatabaseInfo.Database = "PB_Backoffice";                    
                    POSSet.DatabaseInfo.User = string.Empty;
                    POSSet.DatabaseInfo.Password = string.Empty;
                }
            }
            catch
            {
                throw;
            }
        }

        public static void SetInfomationFile(string BackofficeSetFile, string POSSetFile)
        {
            try
            {
                // A new object replaces the old one before any key is read. If a read throws,
                // BackofficeSet stays partly filled and the POS block below never runs.
                BackofficeSet = new ServiceSetting();

                // Only the exact value "Direct" selects a direct connection. Any other value,
                // including an empty or missing key, selects WebService.
                if (FileUtil.Instance.ReadIniFile("ServiceSetting", "ConnectMethod", BackofficeSetFile) == "Direct")
                {
                    BackofficeSet.ConnectMethod = ServiceSetting.Method.Direct;
                }
                else
                {
                    BackofficeSet.ConnectMethod = ServiceSetting.Method.WebService;
                }
                // Likewise, only "SQL" selects SQL mode, and everything else falls back to File.
                if (FileUtil.Instance.ReadIniFile("ServiceSetting", "ConnectMode", BackofficeSetFile) == "SQL")
                {
                    BackofficeSet.DatabaseInfo.ConnectMode = DatabaseInfo.Mode.SQL;
                }
                else
                {
                    BackofficeSet.DatabaseInfo.ConnectMode = DatabaseInfo.Mode.File;
                }
                BackofficeSet.DatabaseInfo.Server = FileUtil.Instance.ReadIniFile("ServiceSetting", "Server", BackofficeSetFile);
                BackofficeSet.DatabaseInfo.ServerInstance = FileUtil.Instance.ReadIniFile("ServiceSetting", "ServerInstance", BackofficeSetFile);
                BackofficeSet.DatabaseInfo.Database = FileUtil.Instance.ReadIniFile("ServiceSetting", "Database", BackofficeSetFile);
                BackofficeSet.DatabaseInfo.User = FileUtil.Instance.ReadIniFile("ServiceSetting", "User", BackofficeSetFile);
                BackofficeSet.DatabaseInfo.Password = FileUtil.Instance.ReadIniFile("ServiceSetting", "Password", BackofficeSetFile);

                // Web service keys are read only for the WebService method. The list is cleared
                // and gets exactly one entry built from this file.
                if (BackofficeSet.ConnectMethod == ServiceSetting.Method.WebService)
                {
                    WebServiceInfo webserviceinfo = new WebServiceInfo();

                    webserviceinfo.ServiceURL = FileUtil.Instance.ReadIniFile("ServiceSetting", "ServiceURL", BackofficeSetFile);
                    // Port goes through ConvertUtil.ToInt32, so a non-numeric INI value is handled
                    // by that helper instead of int.Parse.
                    webserviceinfo.Port = ConvertUtil.Instance.ToInt32(FileUtil.Instance.ReadIniFile("ServiceSetting", "Port", BackofficeSetFile));
                    webserviceinfo.VirtureDirectory = FileUtil.Instance.ReadIniFile("ServiceSetting", "VirtureDirectory", BackofficeSetFile);
                    webserviceinfo.ServiceName = FileUtil.Instance.ReadIniFile("ServiceSetting", "ServiceName", BackofficeSetFile);

                    BackofficeSet.WebServiceInfo.Clear();
                    BackofficeSet.WebServiceInfo.Add(webserviceinfo);
                }
            }
            catch
            {
                throw;
            }
            try
            {
                // The POS half mirrors the backoffice half key for key but reads from POSSetFile.
                // Its separate try means it runs only if the backoffice half finished.
                POSSet = new ServiceSetting();

                if (FileUtil.Instance.ReadIniFile("ServiceSetting", "ConnectMethod", POSSetFile) == "Direct")
                {
                    POSSet.ConnectMethod = ServiceSetting.Method.Direct;
                }
                else
                {
                    POSSet.ConnectMethod = ServiceSetting.Method.WebService;
                }
                if (FileUtil.Instance.ReadIniFile("ServiceSetting", "ConnectMode", POSSetFile) == "SQL")
                {
                    POSSet.DatabaseInfo.ConnectMode = DatabaseInfo.Mode.SQL;
                }
                else
                {
                    POSSet.DatabaseInfo.ConnectMode = DatabaseInfo.Mode.File;
                }
                POSSet.DatabaseInfo.Server = FileUtil.Instance.ReadIniFile("ServiceSetting", "Server", POSSetFile);
                POSSet.DatabaseInfo.ServerInstance = FileUtil.Instance.ReadIniFile("ServiceSetting", "ServerInstance", POSSetFile);
                POSSet.DatabaseInfo.Database = FileUtil.Instance.ReadIniFile("ServiceSetting", "Database", POSSetFile);
                POSSet.DatabaseInfo.User = FileUtil.Instance.ReadIniFile("ServiceSetting", "User", POSSetFile);
                POSSet.DatabaseInfo.Password = FileUtil.Instance.ReadIniFile("ServiceSetting", "Password", POSSetFile);

                if (POSSet.ConnectMethod == ServiceSetting.Method.WebService)
                {
                    WebServiceInfo webserviceinfo = new WebServiceInfo();

                    webserviceinfo.ServiceURL = FileUtil.Instance.ReadIniFile("ServiceSetting", "ServiceURL", POSSetFile);
                    webserviceinfo.Port = ConvertUtil.Instance.ToInt32(FileUtil.Instance.ReadIniFile("ServiceSetting", "Port", POSSetFile));
                    webserviceinfo.VirtureDirectory = FileUtil.Instance.ReadIniFile("ServiceSetting", "VirtureDirectory", POSSetFile);
                    webserviceinfo.ServiceName = FileUtil.Instance.ReadIniFile("ServiceSetting", "ServiceName", POSSetFile);

                    POSSet.WebServiceInfo.Clear();
                    POSSet.WebServiceInfo.Add(webserviceinfo);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Requires BackofficeSet to be loaded first. A ConnectMethod other than Direct or
        /// WebService returns null, so callers must be ready for a null layer.
        /// </summary>
        public static IAccessLayer CreateBackofficeLayer()
        {
            try
            {
                switch(BackofficeSet.ConnectMethod)
                {
                    case ServiceSetting.Method.Direct:
                        // A direct connection gets the system logger and shows message boxes on
                        // errors.
                        return new Mssql()
                        {
                            DatabaseInfo = BackofficeSet.DatabaseInfo,
                            Logger = Retail.Object.LoginSystem.Instance.Logger,
                            IsShowMessageBox = true
                        };
                    case ServiceSetting.Method.WebService:
                        // The web service variant gets no Logger. Every configured WebServiceInfo
                        // entry is registered through ServiceAdd before it is returned.
                        WebService webservice = new WebService()
                        {
                            DatabaseInfo = BackofficeSet.DatabaseInfo,
                            IsShowMessageBox = true
                        };

                        BackofficeSet.WebServiceInfo.ForEach(webservice.ServiceAdd);

                        return webservice;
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
        /// Always builds a direct Mssql layer from POSSet.DatabaseInfo, whatever
        /// POSSet.ConnectMethod says. Message boxes are turned off for this layer.
        /// </summary>
        public static IAccessLayer CreatePOSLayer()
        {
            try
            {
                return new Mssql()
                {
                    DatabaseInfo = POSSet.DatabaseInfo,
                    Logger = Retail.Object.LoginSystem.Instance.Logger,
                    IsShowMessageBox = false
                };
            }
            catch
            {
                throw;
            }
        }        
    }
}
