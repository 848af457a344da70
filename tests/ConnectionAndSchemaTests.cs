/*
 * xUnit tests for the data layer's setup. They cover reading connection settings from ini files
 * and saved XML objects into VarDataLayer, and building the access layer each setting selects.
 * They also cover sending data calls over HTTP to a local listener backed by an in-memory
 * database, and applying schema scripts newer than a database's version. The tests share static
 * state in VarDataLayer and LoginSystem.Instance, so each one sets the settings and layers it
 * relies on before asserting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Retail.DataAccess;
using Retail.Object;
using Retail.Stubs;
using Xunit;

namespace Retail.DataLayer.Tests
{
    public class ConnectionAndSchemaTests
    {
        static string Ini(params string[] lines)
        {
            string path = Path.GetTempFileName();
            // Every file made here holds a single [ServiceSetting] section followed by the given
            // key=value lines, in a fresh temporary path.
            File.WriteAllLines(path, new[] { "[ServiceSetting]" }.Concat(lines));
            return path;
        }

        [Fact]
        public void B1_Settings_are_read_from_ini_files_and_saved_objects()
        {
            // The backoffice file chooses the web service with a full SQL server, login and
            // service address. The POS file connects directly to the same server, instance and
            // database.
            string bo = Ini("ConnectMethod=WebService", "ConnectMode=SQL", "Server=127.0.0.1", "ServerInstance=SQLEXPRESS", "Database=PB_Backoffice",
                "User=sa", "Password=pw", "ServiceURL=localhost", "Port=18181", "VirtureDirectory=Retail", "ServiceName=Data");
            string pos = Ini("ConnectMethod=Direct", "ConnectMode=SQL", "Server=127.0.0.1", "ServerInstance=SQLEXPRESS", "Database=PB_Backoffice");
            VarDataLayer.SetInfomationFile(bo, pos);

            Assert.Equal(ServiceSetting.Method.WebService, VarDataLayer.BackofficeSet.ConnectMethod);
            Assert.Equal(DatabaseInfo.Mode.SQL, VarDataLayer.BackofficeSet.DatabaseInfo.ConnectMode);
            Assert.Equal("pw", VarDataLayer.BackofficeSet.DatabaseInfo.Password);
            WebServiceInfo info = VarDataLayer.BackofficeSet.WebServiceInfo.Single();
            Assert.Equal(18181, info.Port);
            Assert.Equal("Data", info.ServiceName);
            Assert.Equal(ServiceSetting.Method.Direct, VarDataLayer.POSSet.ConnectMethod);
            // A direct POS setting has no web service entries. The backoffice one has exactly one,
            // built from ServiceURL, Port, VirtureDirectory and ServiceName.
            Assert.Empty(VarDataLayer.POSSet.WebServiceInfo);
            // Both flags are true for these settings. The next test shows a remote server and an
            // absent POS file giving false for both.
            Assert.True(VarDataLayer.IsServer);
            Assert.True(VarDataLayer.POSSameBackoffice);

            string saved = Path.GetTempFileName();
            using (FileStream stream = File.Create(saved))
                new XmlSerializer(typeof(ServiceSetting)).Serialize(stream, VarDataLayer.BackofficeSet);
            // The backoffice setting is saved as XML and the POS path points nowhere, so
            // ReadInfomationFile must fill the POS setting itself.
            LoginSystem.Instance.BackofficeSetFile = saved;
            LoginSystem.Instance.POSSetFile = Path.Combine(Path.GetTempPath(), "missing-pos.set");
            VarDataLayer.ReadInfomationFile();

            Assert.Equal("Data", VarDataLayer.BackofficeSet.WebServiceInfo.Single().ServiceName);
            Assert.Equal(ServiceSetting.Method.Direct, VarDataLayer.POSSet.ConnectMethod);
            // The filled-in POS setting connects directly to the local IP address with the
            // backoffice database name.
            Assert.Equal(LoginSystem.Instance.LocalIPAddress, VarDataLayer.POSSet.DatabaseInfo.Server);
            Assert.Equal("PB_Backoffice", VarDataLayer.POSSet.DatabaseInfo.Database);
        }

        [Fact]
        public void B1_Other_spellings_and_missing_files_fall_to_the_other_branch()
        {
            // Lower-case values do not match, so per the asserts below direct is read as
            // WebService and sql as File.
            string bo = Ini("ConnectMethod=direct", "ConnectMode=sql", @"Server=dbhost\SQLEXPRESS");
            VarDataLayer.SetInfomationFile(bo, Path.Combine(Path.GetTempPath(), "missing.ini"));

            Assert.Equal(ServiceSetting.Method.WebService, VarDataLayer.BackofficeSet.ConnectMethod);
            Assert.Equal(DatabaseInfo.Mode.File, VarDataLayer.BackofficeSet.DatabaseInfo.ConnectMode);
            Assert.Equal(ServiceSetting.Method.WebService, VarDataLayer.POSSet.ConnectMethod);
            // An absent POS file yields a WebService setting with an empty server.
            Assert.Equal("", VarDataLayer.POSSet.DatabaseInfo.Server);
            Assert.False(VarDataLayer.IsServer);
            Assert.False(VarDataLayer.POSSameBackoffice);

            string broken = Path.GetTempFileName();
            // A file that is not a serialized ServiceSetting leaves a Direct backoffice setting,
            // and POSSameBackoffice then holds.
            File.WriteAllText(broken, "not a setting");
            LoginSystem.Instance.BackofficeSetFile = broken;
            LoginSystem.Instance.POSSetFile = Path.Combine(Path.GetTempPath(), "missing.ini");
            VarDataLayer.ReadInfomationFile();
            Assert.Equal(ServiceSetting.Method.Direct, VarDataLayer.BackofficeSet.ConnectMethod);
            Assert.True(VarDataLayer.POSSameBackoffice);
        }

        [Fact]
        public void B2_Access_layers_are_created_from_the_settings()
        {
            VarDataLayer.SetInfomationFile(
                Ini("ConnectMethod=Direct", "ConnectMode=SQL", "Server=dbhost", "ServerInstance=SQLEXPRESS", "Database=PB_Backoffice", "User=sa", "Password=pw"),
                Ini("ConnectMethod=WebService", "ConnectMode=SQL", "Server=tillhost", "Database=PB_POS"));

            Mssql backoffice = Assert.IsType<Mssql>(VarDataLayer.CreateBackofficeLayer());
            // The backoffice layer shows message boxes and shares LoginSystem's logger, while the
            // POS layer does not show them.
            Assert.True(backoffice.IsShowMessageBox);
            Assert.Same(LoginSystem.Instance.Logger, backoffice.Logger);
            // Server and ServerInstance join as server\instance in Data Source.
            Assert.Contains(@"Data Source=dbhost\SQLEXPRESS", backoffice.ConnectionString);
            Mssql pos = Assert.IsType<Mssql>(VarDataLayer.CreatePOSLayer());
            Assert.False(pos.IsShowMessageBox);
            Assert.Contains("Initial Catalog=PB_POS", pos.ConnectionString);
            // The POS file gives no User, and its connection string uses Integrated Security.
            Assert.Contains("Integrated Security=True", pos.ConnectionString);

            VarDataLayer.SetInfomationFile(Ini("ConnectMethod=WebService", "ServiceURL=localhost", "Port=18182", "ServiceName=Data"), "");
            WebService web = Assert.IsType<WebService>(VarDataLayer.CreateBackofficeLayer());
            Assert.Equal("http://localhost:18182/Data", web.ServiceAddress);
        }

        [Fact]
        public void B3_Calls_go_through_the_web_service()
        {
            // Creates the Tax and TaxSheet tables with these columns before any row exists.
            StandInDatabase db = TestDatabase.Open();
            db.Table("Tax", "Tax_Code", "Name", "Rate", "FixAmount", "MinAmount", "MaxAmount", "MinOverNoTaxCHK", "TaxIncludeTaxCHK",
                "DollarSheetCHK", "Memo", "Reg_Employee", "Reg_Date", "HIDE", "MRATaxType");
            db.Table("TaxSheet", "Tax_Code", "SalesTax", "UpperBracket", "Reg_Employee", "Reg_Date", "HIDE");
            VarDataLayer.SetInfomationFile(Ini("ConnectMethod=WebService", "ServiceURL=127.0.0.1", "Port=18183", "VirtureDirectory=Retail", "ServiceName=Data"), "");

            using (new StandInWebService(db, VarDataLayer.BackofficeSet.WebServiceInfo[0]))
            {
                VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
                Tax tax = new Tax { Name = "State", Rate = "6", RowState = E_RowState.Inserted };
                tax.TaxSheetList.Add(new TaxSheet { SalesTax = "0.1", UpperBracket = "2" });
                new DLTax().SaveData(tax);
                // The in-memory insert numbers an empty or zero output parameter as the column's
                // maximum plus one. That is 0 + 1 in an empty table, so Tax_Code reads 1.
                Assert.Equal("1", tax.Tax_Code);

                Tax read = ((List<Tax>)new DLTax().GetData()).Single();
                Assert.Equal("State", read.Name);
                Assert.Equal("2", read.TaxSheetList.Single().UpperBracket);
            }
            // With the service gone the call fails to the caller.
            Assert.Throws<System.Net.WebException>(() => new DLTax().GetData());
        }

        [Fact]
        public void B4_Newer_schema_scripts_are_applied_and_recorded()
        {
            TestDatabase.Open();
            RecordingDatabase backoffice = new RecordingDatabase(), pos = new RecordingDatabase();
            VarDataLayer.AccessBackoffice = backoffice;
            VarDataLayer.AccessPOS = pos;

            // The newest script is 1.0.0.1. An empty backoffice version gets two scripts run
            // through sp_PB_DBSchema_EXEC, and the version is then recorded by
            // sp_PB_DBSchema_Insert.
            Assert.Equal("1.0.0.1", DBSchemaChange.Instance.GetLastSchema());
            Assert.True(DBSchemaChange.Instance.CheckSchemaVersion("B", ""));
            Assert.Equal(new[] { "sp_PB_DBSchema_EXEC", "sp_PB_DBSchema_EXEC", "sp_PB_DBSchema_Insert" }, backoffice.Sent.Select(p => p.CommandText));
            Assert.StartsWith("/*-- The company information row", backoffice.Sent[0].GetParameterValue("@allQuery"));
            Assert.StartsWith("UPDATE PB_BASD", backoffice.Sent[1].GetParameterValue("@allQuery"));
            DataRow history = backoffice.Database.Tables["DBSchema"].Rows[0];
            Assert.Equal("1.0.0.1", history["SchemaVersion"]);
            // The recorded row holds the applied version and the registering employee, E01 here.
            Assert.Equal("E01", history["Reg_Employee"]);

            Assert.True(DBSchemaChange.Instance.CheckSchemaVersion("P", "1.0.0.0"));
            Assert.Equal(3, pos.Sent.Count);
            // A database older than every script takes the first one too.
            Assert.True(DBSchemaChange.Instance.CheckSchemaVersion("P", "0.9.0.0"));
            Assert.StartsWith("/*-- Base schema", pos.Sent[3].GetParameterValue("@allQuery"));

            // At or above the newest version nothing is sent and the check is false, so the
            // backoffice count stays 3.
            Assert.False(DBSchemaChange.Instance.CheckSchemaVersion("B", "1.0.0.1"));
            Assert.False(DBSchemaChange.Instance.CheckSchemaVersion("B", "2.0.0.0"));
            Assert.Equal(3, backoffice.Sent.Count);

            // These results agree with comparing the newest script against the given version on
            // major.minor only. 1.0 against 1.0 gives 0, against 0.9 gives 2 (script newer), and
            // against 1.1 gives 1 (script older).
            Assert.Equal(0, DBSchemaChange.Instance.VersionCompare("1.0.0.0"));
            Assert.Equal(2, DBSchemaChange.Instance.VersionCompare("0.9.0.0"));
            Assert.Equal(1, DBSchemaChange.Instance.VersionCompare("1.1.0.0"));

            CommandParameter backup = DBSchemaChange.Instance.Param_Database_BACKUP("PB_Backoffice", @"C:\Backup");
            // The backup path parameter goes both ways and holds up to 512 characters.
            Assert.Equal(ParameterDirection.InputOutput, backup.GetSqlParam("@BackupPath").Direction);
            Assert.Equal(512, backup.GetSqlParam("@BackupPath").Size);
        }
    }
}
