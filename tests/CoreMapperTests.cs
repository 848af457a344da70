/*
 * Exercises the data-layer mappers against the database that TestDatabase.Open prepares, or
 * against a RecordingDatabase that keeps each command it is sent. Each test seeds rows, calls a DL
 * class the way application code would, and then checks the mapped objects, the table contents, or
 * the logged SQL and parameters. Save tests follow the order the mappers need: GetSaveParam builds
 * the commands, ExecProc runs them, and SetSaveParam copies output values and new row states back
 * onto the objects. Several tests change static settings on VarDataLayer and LoginSystem.Instance,
 * which every test in the process shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Retail.DataAccess;
using Retail.DataLayer.DAL;
using Retail.Object;
using Retail.Stubs;
using Xunit;

namespace Retail.DataLayer.Tests
{
    public class CoreMapperTests
    {
        /// <summary>
        /// Every column a Tax row carries; A8 builds a full POS row from it so that GetData finds
        /// each field it reads.
        /// </summary>
        static readonly string[] TaxColumns = { "Tax_Code", "Name", "Rate", "FixAmount", "MinAmount", "MaxAmount", "MinOverNoTaxCHK", "TaxIncludeTaxCHK", "DollarSheetCHK", "Memo", "Reg_Employee", "Reg_Date", "HIDE", "MRATaxType" };

        [Fact]
        public void A1_Company_is_read_and_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("CompanyInfo", "BusinessName", "Corner Mart", "BusinessPhone", "555-0100", "OwnerName", "Kim", "OwnerFirstName", "Min",
                "OwnerMiddleName", "", "OwnerLastName", "Kim", "TaxID", "T-9", "BusinessType", "Retail", "Street", "1 Main", "City", "Town",
                "State", "ST", "ZipCode", "10001", "Country", "US", "ContactPhone", "555-0101", "ContactEmail", "a@b.c", "AgentReseller", "R",
                "AgentName", "Lee", "AgentPhone", "555-0102", "AgentEmail", "l@b.c");

            DLCompany dl = new DLCompany();
            // GetData reads the single CompanyInfo row; TaxID and BusinessType are mapped into the
            // nested Customer rather than onto Company itself.
            Company company = dl.GetData();
            Assert.Equal("Corner Mart", company.BusinessName);
            Assert.Equal("T-9", company.Customer.TaxID);
            Assert.Equal("Retail", company.Customer.Type);

            // SaveData is expected to log exactly one statement, an UPDATE of the PB_BASD row
            // keyed by BASH_CODE CF and BASD_CODE 100; Single throws if a second statement were
            // logged.
            dl.SaveData(company);
            Assert.StartsWith("UPDATE PB_BASD", db.SqlLog.Single());
            Assert.Contains("WHERE BASH_CODE = 'CF' AND BASD_CODE = '100'", db.SqlLog[0]);
        }

        [Fact]
        public void A2_Employee_login_rows_become_objects()
        {
            // Columns are typed object so each cell can hold a DateTime, a byte array or DBNull,
            // as FillData may meet them.
            DataTable dt = new DataTable();
            foreach (string c in new[] { "Employee_CODE", "LoginID", "PasswordChanageDate", "LoginUseSection", "LoginIP", "LoginDate", "InfomationMessage", "InfomationMessageOK", "IrisDataSize", "ShowExpiryDate", "IrisData" })
                dt.Columns.Add(c, typeof(object));
            // The DateTime password date is expected back as an eight-digit year-month-day string,
            // and the byte array as IrisData.
            dt.Rows.Add("E01", "kim", new DateTime(2026, 3, 5), "1", "10.0.0.5", "20260401", "", "", 3, "0", new byte[] { 1, 2, 3 });
            // A row of DBNull values maps to a null IrisData and an IrisDataSize of 0 rather than
            // failing, and the row is left Unchanged.
            dt.Rows.Add("E02", "lee", DBNull.Value, "1", "", DBNull.Value, "", "", DBNull.Value, "0", DBNull.Value);

            List<EmployeeLogin> list = (List<EmployeeLogin>)new DLEmployeeLogin().FillData(dt);

            Assert.Equal(2, list.Count);
            Assert.Equal("20260305", list[0].PasswordChanageDate);
            Assert.Equal(new byte[] { 1, 2, 3 }, list[0].IrisData);
            // LoginPassword has no column in the table, so it stays null.
            Assert.Null(list[0].LoginPassword);
            Assert.Equal(E_RowState.Unchanged, list[1].RowState);
            Assert.Null(list[1].IrisData);
            Assert.Equal(0, list[1].IrisDataSize);
        }

        [Fact]
        public void A3_Sql_batch_is_joined_and_sent_through_one_procedure()
        {
            TestDatabase.Open();
            RecordingDatabase db = new RecordingDatabase();
            // The returned row is keyed on the joined text, which shows the expected form: each
            // appended statement followed by a semicolon.
            db.AddRow("Sql", "TSql", "SELECT 1;SELECT 2;", "Answer", 42);
            DLSqlExcute dl = new DLSqlExcute(db);

            // Append only buffers text; nothing is sent until GetSqlData or PutSqlData runs.
            dl.Append("SELECT 1");
            dl.Append("SELECT 2");
            DataSet ds = dl.GetSqlData();
            Assert.Equal(42, ds.Tables[0].Rows[0]["Answer"]);
            // Reading and writing both go through sp_PB_Sql_Excute, with the joined batch in its
            // @TSql parameter.
            Assert.Equal("sp_PB_Sql_Excute", db.Sent[0].CommandText);

            dl.PutSqlData();
            Assert.Equal("SELECT 1;SELECT 2;", db.Sent[1].GetParameterValue("@TSql"));

            // An empty list yields null from GetSqlData and sends nothing from PutSqlData, so the
            // count stays at the two earlier calls.
            Assert.Null(dl.GetSqlData(new List<string>()));
            dl.PutSqlData(new List<string>());
            Assert.Equal(2, db.Sent.Count);
        }

        [Fact]
        public void A4_Customer_types_are_read_saved_and_merged()
        {
            StandInDatabase db = TestDatabase.Open();
            // The asserts below look rows up by MEMBERCODE while the objects carry Customer_CODE,
            // so each seeded row holds the same code in both.
            db.AddRow("CustomerType", "MEMBERCODE", "M1", "Customer_CODE", "M1", "ConsumerGroup1", "G1", "ConsumerGroup2", "", "ConsumerGroup3", "", "ConsumerGroup4", "");
            db.AddRow("CustomerType", "MEMBERCODE", "M2", "Customer_CODE", "M2", "ConsumerGroup1", "G9", "ConsumerGroup2", "", "ConsumerGroup3", "", "ConsumerGroup4", "");
            DLCustomerType dl = new DLCustomerType();

            // GetData filters by code, so only M1 comes back out of the two rows.
            List<CustomerType> types = (List<CustomerType>)dl.GetData("M1");
            Assert.Equal("G1", types.Single().ConsumerGroup1);

            types[0].ConsumerGroup2 = "G2";
            // Even though it is marked Unchanged, the edited row's ConsumerGroup2 is expected in
            // the table after SaveData.
            types[0].RowState = E_RowState.Unchanged;
            CustomerType added = new CustomerType { Customer_CODE = "M3", ConsumerGroup1 = "G3", RowState = E_RowState.Added };
            CustomerType deleted = new CustomerType { Customer_CODE = "M2", RowState = E_RowState.Deleted };
            // One call handles an edited, an added and a deleted type: M3 is inserted and M2
            // removed.
            dl.SaveData(new List<CustomerType> { types[0], added, deleted });

            DataTable table = db.Database.Tables["CustomerType"];
            // CONSUMERGROUP2 differs from ConsumerGroup2 only in case; DataRow column lookup by
            // name ignores case when the name is unique.
            Assert.Equal("G2", table.Select("MEMBERCODE = 'M1'")[0]["CONSUMERGROUP2"]);
            Assert.Equal("G3", table.Select("MEMBERCODE = 'M3'")[0]["CONSUMERGROUP1"]);
            Assert.Empty(table.Select("MEMBERCODE = 'M2'"));
            // An added row is left in E_RowState.None once saved.
            Assert.Equal(E_RowState.None, added.RowState);
            List<CustomerType> more = new List<CustomerType> { new CustomerType { Customer_CODE = "M4", RowState = E_RowState.Added }, new CustomerType { Customer_CODE = "M1", RowState = E_RowState.Deleted } };
            // The three-step path used when a caller batches its own commands; afterwards the
            // added object keeps code M4 and the deleted M1 row is gone.
            List<CommandParameter> batch = dl.GetSaveParam(more);
            dl.ExecProc(ref batch);
            dl.SetSaveParam(more);
            Assert.Equal("M4", more[0].Customer_CODE);
            Assert.Empty(table.Select("MEMBERCODE = 'M1'"));

            Member member = new Member { Member_CODE = "M3" };
            Vendor vendor = new Vendor { Vendor_CODE = "M1" };
            // Merge attaches each CustomerType to the Member or Vendor whose code equals its
            // Customer_CODE: member M3 gets the added type, vendor M1 the loaded one.
            dl.Merge(new List<Member> { member }, new List<CustomerType> { types[0], added });
            dl.Merge(new List<Vendor> { vendor }, new List<CustomerType> { types[0], added });
            Assert.Same(added, member.CustomerType);
            Assert.Same(types[0], vendor.CustomerType);
        }

        [Fact]
        public void A5_New_tax_gets_its_code_and_its_sheets_are_saved_under_it()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("Tax", TaxColumns);
            db.AddRow("Tax", "Tax_Code", "1", "Name", "State", "Rate", "7", "HIDE", "0");
            db.Table("TaxSheet", "Tax_Code", "SalesTax", "UpperBracket", "Reg_Employee", "Reg_Date", "HIDE");
            DLTax dl = new DLTax();

            // The inserted tax has no Tax_Code yet; with code 1 already present, SaveData is
            // expected to give it code 2, file its sheet under that code and mark the tax
            // Unchanged.
            Tax tax = new Tax { Name = "City", Rate = "2", RowState = E_RowState.Inserted };
            tax.TaxSheetList.Add(new TaxSheet { SalesTax = "0.1", UpperBracket = "10" });
            dl.SaveData(tax);

            Assert.Equal("2", tax.Tax_Code);
            Assert.Equal(E_RowState.Unchanged, tax.RowState);

            // Sheets are attached per tax, so tax 1, which has none, gets an empty TaxSheetList
            // rather than another tax's sheet.
            List<Tax> taxes = (List<Tax>)dl.GetData();
            Tax city = taxes.Single(t => t.Tax_Code == "2");
            Assert.Equal("City", city.Name);
            Assert.Equal("10", city.TaxSheetList.Single().UpperBracket);
            Assert.Empty(taxes.Single(t => t.Tax_Code == "1").TaxSheetList);
        }

        [Fact]
        public void A6_Zip_codes_are_read_sorted_and_a_new_one_gets_its_sequence()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("ZipCode", "SEQ", "ZIP", "SIDO", "GUGUN", "DONG", "RI", "BUNJI", "Delivery_EMPCharge", "Delivery_Fee", "Reg_Employee", "Reg_Date", "HIDE");
            db.AddRow("ZipCode", "SEQ", 1, "ZIP", "10001", "SIDO", "Seoul", "Delivery_Fee", "3");
            db.AddRow("ZipCode", "SEQ", 2, "ZIP", "20001", "SIDO", "Busan", "Delivery_Fee", "5");
            DLZipCode dl = new DLZipCode();

            // The result lists the SEQ 2 row before the SEQ 1 row, so zips[1] is the SEQ 1 row
            // with fee 3.
            List<ZipCode> zips = (List<ZipCode>)dl.GetData();
            Assert.Equal(new[] { "Busan", "Seoul" }, zips.Select(z => z.SIDO));
            Assert.Equal("3", zips[1].Delivery_Fee);

            // An inserted zip code receives SEQ 3 after the two existing rows and ends in
            // E_RowState.Loaded.
            ZipCode added = new ZipCode { ZIP = "30001", SIDO = "Daegu", RowState = E_RowState.Inserted };
            dl.SaveData(added);
            Assert.Equal("3", added.SEQ);
            Assert.Equal(E_RowState.Loaded, added.RowState);

            zips[0].Delivery_Fee = "6";
            zips[0].RowState = E_RowState.Modified;
            // SaveData picks an update from the Modified state and finds the row by its SEQ of 2.
            dl.SaveData(zips[0]);
            Assert.Equal("6", db.Database.Tables["ZipCode"].Select("SEQ = 2")[0]["Delivery_Fee"]);

            // Setting Deleted on the same object makes SaveData remove the SEQ 3 row it just
            // created.
            added.RowState = E_RowState.Deleted;
            dl.SaveData(added);
            Assert.Empty(db.Database.Tables["ZipCode"].Select("SEQ = 3"));
        }

        [Fact]
        public void A7_DataTable_maps_to_objects_by_property_name()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Customer_CODE", typeof(string));
            dt.Columns.Add("ConsumerGroup1", typeof(int));
            dt.Rows.Add("M1", 5);

            // ToIEnumerable matches columns to properties by name; the int column is not copied
            // into the string ConsumerGroup1, which stays null, and properties with no column stay
            // null too.
            CustomerType type = dt.ToIEnumerable<CustomerType>().Single();

            Assert.Equal("M1", type.Customer_CODE);
            Assert.Null(type.ConsumerGroup1);
            Assert.Null(type.ConsumerGroup2);
        }

        [Fact]
        public void A8_Calls_go_to_the_till_database_when_POSState_is_set()
        {
            TestDatabase.Open();
            StandInDatabase backoffice = new StandInDatabase(), pos = new StandInDatabase();
            VarDataLayer.AccessBackoffice = backoffice;
            VarDataLayer.AccessPOS = pos;
            // The POS database holds one Tax row whose code is P and whose other columns are
            // empty, so reading it shows which database answered.
            pos.AddRow("Tax", TaxColumns.SelectMany(c => new object[] { c, c == "Tax_Code" ? "P" : "" }).ToArray());

            // AccessLayer is chosen when each DLTax is built: backoffice while POSState is false,
            // the POS database once it is true.
            Assert.Same(backoffice, new DLTax().AccessLayer);
            VarDataLayer.POSState = true;
            Assert.Same(pos, new DLTax().AccessLayer);
            Assert.Equal("P", ((List<Tax>)new DLTax().GetData()).Single().Tax_Code);

            CommandParameter first = new CommandParameter("sp_PB_Tax_Insert");
            first.AddParameter("@Tax_Code", "9", ParameterDirection.Output);
            // GetParameterValue finds the command in the list by UniqueID and returns the named
            // output value; an unknown id gives an empty string.
            Assert.Equal("9", new DLTax().GetParameterValue(new List<CommandParameter> { first }, first.UniqueID, "@Tax_Code"));
            Assert.Equal("", new DLTax().GetParameterValue(new List<CommandParameter> { first }, "other", "@Tax_Code"));
        }

        [Fact]
        public void A9_Wait_cursor_is_shown_during_a_call_and_the_wait_box_on_request()
        {
            TestDatabase.Open();
            RecordingDatabase db = new RecordingDatabase { IsShowMessageBox = true };
            Cursor.Current = Cursors.Default;
            // During the call the cursor is WaitCursor, afterwards it is back to Default, and the
            // wait box is not left loaded.
            new DLSqlExcute(db).GetSqlData("SELECT 1");
            Assert.Equal(Cursors.WaitCursor, db.CursorDuringCall);
            Assert.Equal(Cursors.Default, Cursor.Current);
            Assert.False(UWaitMessageBoxThread.m_IsLoad);

            // Show starts the box on its own thread, so the test polls for up to ten seconds
            // before closing it.
            UWaitMessageBoxThread.Show("Saving", true);
            // Shown once the box has loaded and listens for the close event.
            var doClose = typeof(UWaitMessageBox).GetField("DoClose", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            Assert.True(SpinWait.SpinUntil(() => doClose.GetValue(null) != null, 10000));
            UWaitMessageBoxThread.Close(true);
            // After Close(true), the test waits until no UWaitMessageBox form is open, then
            // expects m_IsLoad cleared.
            Assert.True(SpinWait.SpinUntil(() => !Application.OpenForms.OfType<UWaitMessageBox>().Any(), 10000));
            Assert.False(UWaitMessageBoxThread.m_IsLoad);

            // In service mode only an intended wait shows, and Close ends it.
            LoginSystem.Instance.IsPOSRetailService = true;
            try
            {
                UWaitMessageBoxThread.Show("Saving", false, true);
                UWaitMessageBoxThread.Close();
                Assert.False(UWaitMessageBoxThread.m_IsLoad);
                Assert.Equal(Cursors.Default, Cursor.Current);
            }
            finally
            {
                // Reset in finally because LoginSystem.Instance is shared with the other tests.
                LoginSystem.Instance.IsPOSRetailService = false;
            }
        }
    }
}
