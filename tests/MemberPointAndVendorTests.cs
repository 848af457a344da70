/*
 * Tests the data-access classes for members, vendors, point entries, point rates, ledgers and
 * sheet imports, mostly against the in-memory StandInDatabase that TestDatabase.Open returns, and
 * in places against RecordingDatabase, which keeps the commands it is sent. Most tests seed rows
 * with AddRow, call a DL class to read or save, and then check both the returned objects and the
 * rows left in the tables. The login singletons LoginEmployee and LoginLanguage are shared state:
 * the employee code set by Open ends up as the registering employee on saved rows. Tests that fill
 * the language list reset it at the end so later tests do not see its captions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Stubs;
using Xunit;

namespace Retail.DataLayer.Tests
{
    public class MemberPointAndVendorTests
    {
        /// <summary>
        /// Space-separated column names shared by the member and vendor tables; MemberColumns and
        /// VendorColumns add their own names after these, and Split(' ') turns each string into a
        /// column array.
        /// </summary>
        const string CustomerColumns = "Customer_CODE Type Name NameAlias FirstName MiddleName LastName Status UserGroup IDNO AccountNo CashBillNumber Phone Fax Mobile ZIP Address1 Address2 City State Mail BankNo BankName SNO SMSCHK MAILCHK DMCHK AdminStore AdminEmployee PublicCHK LinkCode DESC1 DESC2 DESC3 TaxApply TaxID Note HIDE Reg_Employee Reg_Date";
        const string MemberColumns = CustomerColumns + " Member_CODE Hobby Blood Sex Birthday MoonSolar SingleSection WeddingDay Job CompanyName CompanyDepartment CompanyPosition JoinReason RecommenderCode RecommenderName ManagerStore";
        const string VendorColumns = CustomerColumns + " Vendor_CODE VendorSection CEOName CEOFirstName CEOMiddleName CEOLastName VendorManager BusinessStatus BusinessItem InContractSection DeliveryCode DeliverySerialNo";

        /// <summary>Opens the stand-in, logged in as E01, with the table made with the given columns.</summary>
        static StandInDatabase Open(string table, string columns)
        {
            // A fresh database is opened per test, so rows seeded in one test do not leak into
            // another.
            StandInDatabase db = TestDatabase.Open();
            // Saves stamp this login code as the registering employee, which later asserts read
            // back as "E01".
            LoginEmployee.Instance.Customer_CODE = "E01";
            db.Table(table, columns.Split(' '));
            return db;
        }

        static DataRow Find(StandInDatabase db, string table, string column, string value)
        {
            // Single throws when no row or more than one row matches, so each lookup also asserts
            // the key is unique; Convert.ToString lets int and string cells compare the same way.
            return db.Database.Tables[table].Rows.Cast<DataRow>().Single(r => Convert.ToString(r[column]) == value);
        }

        /// <summary>
        /// Builds an empty table with the given headers and the default column type, string, which
        /// FillData and the import methods read as a sheet.
        /// </summary>
        static DataTable Sheet(params string[] columns)
        {
            DataTable dt = new DataTable();
            foreach (string c in columns) dt.Columns.Add(c);
            return dt;
        }

        [Fact]
        public void D1_Members_are_listed_and_saved_with_their_child_records()
        {
            StandInDatabase db = Open("Member", MemberColumns);
            // VisitCount is seeded as an int and read back as the decimal 3m, so the read converts
            // the column type.
            db.AddRow("Member", "Customer_CODE", "M1", "Member_CODE", "M1", "Name", "Kim", "Sex", "F", "VisitCount", 3);
            // The policy row is linked to the member only through Customer_CODE "M1", and its
            // credit limit shows up on the member's CustomerPolicy.
            db.AddRow("CustomerPolicy", "Customer_CODE", "M1", "CreditLimit", "500", "GuaranteeAmount", "", "ContractType", "", "ContractLevel", "", "OrderMinAmount", "");
            db.AddRow("MemberCompact", "Name", "Kim", "Member_CODE", "M1", "LastVisitDate", "", "UserGroup", "G", "HIDE", "0");
            DLMember dl = new DLMember();

            // GetData with no arguments returns the full Member list; only one member is seeded,
            // so Single also checks that nothing extra is returned.
            Member kim = ((List<Member>)dl.GetData()).Single();
            Assert.Equal(new object[] { "Kim", "F", 3m, "500" }, new object[] { kim.Name, kim.Sex, kim.VisitCount, kim.CustomerPolicy.CreditLimit });
            // The Compact call reads the MemberCompact table instead and returns the lighter
            // MemberCompact type.
            Assert.Equal("G", ((List<MemberCompact>)dl.GetData(E_ProcType.Compact, true)).Single().UserGroup);

            // Every child object is set because GetSaveParam reads each of them while it builds
            // the commands.
            Member added = new Member { Type = "P", Name = "Lee", RowState = E_RowState.Insert, CommissionManager = new CommissionManager { Store_CODE = "" },
                CustomerMemorialDay = new CustomerMemorialDay { MemorialDay1 = "0101" }, CustomerPolicy = new CustomerPolicy { CreditLimit = "9", RowState = E_RowState.Insert },
                CustomerType = new CustomerType { ConsumerGroup1 = "G1" }, CustomerSaleTotal = new CustomerSaleTotal() };
            added.ShippingAddressList.Add(new ShippingAddress { Name = "Home" });
            // Saving takes three calls in order: GetSaveParam builds the commands, ExecProc runs
            // them and fills in output values through ref, and SetSaveParam copies those values
            // back onto the object.
            List<CommandParameter> commands = dl.GetSaveParam(added);
            dl.ExecProc(ref commands);
            dl.SetSaveParam(commands, added);

            // The new code "1" is carried to the policy, memorial day and shipping address rows,
            // so each child is saved under the code given to the parent.
            Assert.Equal("1", added.Member_CODE);
            Assert.Equal("1", added.CustomerPolicy.Customer_CODE);
            Assert.Equal(E_RowState.Unchanged, added.RowState);
            Assert.Equal("1", db.Database.Tables["CustomerMemorialDay"].Rows[0]["MEMBERCODE"].ToString());
            Assert.Equal("1", db.Database.Tables["ShippingAddress"].Rows[0]["Customer_CODE"].ToString());
            Assert.Equal("E01", Find(db, "Member", "MEMBERCODE", "1")["REGEMPLOYEE"]);

            // A delete with HIDE set to "1" is sent as the single update procedure, so the row
            // stays in the table with HIDE "1" instead of being removed.
            added.HIDE = "1";
            added.RowState = E_RowState.Delete;
            commands = dl.GetSaveParam(added);
            Assert.Equal("sp_PB_Member_Update", commands.Single().CommandText);
            dl.ExecProc(ref commands);
            Assert.Equal("1", Find(db, "Member", "MEMBERCODE", "1")["HIDE"]);
        }

        [Fact]
        public void D1_Member_update_sends_only_the_changed_parts_and_GetNew_merges_its_tables()
        {
            TestDatabase.Open();
            LoginEmployee.Instance.Customer_CODE = "E01";
            DLMember dl = new DLMember();
            // Each part has a different row state, so the order of the commands below shows which
            // states send which procedure.
            Member member = new Member { Member_CODE = "M1", RowState = E_RowState.Update,
                CustomerMemorialDay = new CustomerMemorialDay { RowState = E_RowState.Insert }, CustomerPolicy = new CustomerPolicy { RowState = E_RowState.Update },
                CustomerType = new CustomerType(), CustomerSaleTotal = new CustomerSaleTotal() };
            member.ShippingAddressList.Add(new ShippingAddress { RowState = E_RowState.Update });
            member.ShippingAddressList.Add(new ShippingAddress { RowState = E_RowState.Insert });
            member.FingerPrintList.Add(new FingerPrint { RowState = E_RowState.Delete });

            // The member goes first, then its children; the updated shipping address and the
            // CustomerType and CustomerSaleTotal left in their default state send nothing, and the
            // deleted fingerprint is sent as an update.
            Assert.Equal(new[] { "sp_PB_Member_Update", "sp_PB_CustomerMemorialDay_Insert", "sp_PB_CustomerPolicy_Update", "sp_PB_ShippingAddress_Insert", "sp_PB_FingerPrint_Update" },
                dl.GetSaveParam(member).Select(c => c.CommandText));

            // SaveData sends members only, skips deleted ones and resets them all.
            RecordingDatabase db = new RecordingDatabase();
            // The second member is deleted, so it must be skipped even though it has no code.
            List<Member> list = new List<Member> { member, new Member { RowState = E_RowState.Delete } };
            new DLMember(db).SaveData(list);
            Assert.Equal("sp_PB_Member_Update", db.Sent.Single().CommandText);
            Assert.All(list, m => Assert.Equal(E_RowState.Unchanged, m.RowState));

            // sp_Member_GetNew builds the command, and its DataSet is filled by hand so that
            // FillData can be tested without a database.
            CommandParameter getnew = dl.sp_Member_GetNew("S1", "M1");
            getnew.DataSet = new DataSet();
            // An empty DataSet gives an empty list instead of an error.
            Assert.Empty((List<Member>)dl.FillData(getnew));
            DataTable members = Sheet(MemberColumns.Split(' '));
            DataRow row = members.NewRow();
            row["Member_CODE"] = "M1";
            members.Rows.Add(row);
            DataTable policies = Sheet("Customer_CODE", "CreditLimit", "GuaranteeAmount", "ContractType", "ContractLevel", "OrderMinAmount");
            policies.Rows.Add("M1", "700", "", "", "", "");
            getnew.DataSet.Tables.Add(members);
            getnew.DataSet.Tables.Add(policies);
            // Six empty tables are added after the member and policy tables, making eight in all,
            // which is the table count FillData is given to read here.
            for (int i = 2; i < 8; i++) getnew.DataSet.Tables.Add(new DataTable());
            // The policy's credit limit of 700 comes out on the member's CustomerPolicy, so
            // FillData joins the second table onto the first.
            Assert.Equal("700", ((List<Member>)dl.FillData(getnew)).Single().CustomerPolicy.CreditLimit);
            // A command whose DataSet was never set makes FillData throw a UTongException.
            Assert.Throws<UTongException>(() => dl.FillData(new CommandParameter("sp_PB_Member_Get")));
        }

        [Fact]
        public void D2_A_members_sales_and_payments_are_read_for_the_store()
        {
            StandInDatabase db = Open("PeriodCategoryTotals", "Store_CODE Customer_CODE SalePrice ShipAmount CreditAmount VoucherAmount DEPOSIT PaymentCash PaymentCheck PaymentCard PaymentDebit PaymentStoreCredit PaymentPoint PaymentGift PaymentEBT PaymentBank PaymentHouseAcct PaymentExtra PaymentOfflineCredit PaymentETC PaymentCardTotal StoreCreditPayment");
            db.AddRow("PeriodCategoryTotals", "Store_CODE", "S1", "Customer_CODE", "M1", "SalePrice", "100", "PaymentCash", "60", "PaymentCard", "40");
            // The S2 row has a larger sale for the same member, so getting back only 100 shows
            // that the store filter is applied.
            db.AddRow("PeriodCategoryTotals", "Store_CODE", "S2", "Customer_CODE", "M1", "SalePrice", "900");

            MemberDetailSale sale = ((List<MemberDetailSale>)new DLMemberDetailSale().GetData("S1", "20260101", "20261231", "M1")).Single();
            // The gift payment was never seeded and reads back as an empty string, not null.
            Assert.Equal(new[] { "100", "60", "40", "" }, new[] { sale.SalePrice, sale.PaymentCash, sale.PaymentCard, sale.PaymentGift });
        }

        [Fact]
        public void D3_Supplier_ledger_gets_running_balance_and_day_and_month_totals()
        {
            StandInDatabase db = Open("MemberVendorLedgerDetail", "YYYYMM HDATE FORMAT_HDATE Store_CODE Section Amount Tax TotalAmount PayAmount NotPayAmount");
            // Every row seeds NotPayAmount 100 and TotalAmount as amount plus tax; the reader
            // overwrites NotPayAmount with a running balance except on the carried-forward row.
            Action<string, string, int, int, int> add = (yyyymm, hdate, amount, tax, pay) => db.AddRow("MemberVendorLedgerDetail", "YYYYMM", yyyymm, "HDATE", hdate,
                "FORMAT_HDATE", "2026-03-01", "Store_CODE", "S1", "Section", "1", "Amount", amount, "Tax", tax, "TotalAmount", amount + tax, "PayAmount", pay, "NotPayAmount", 100);
            // A row with empty YYYYMM and HDATE becomes the carried-forward row; its balance of
            // 100 starts the running total.
            add("", "", 0, 0, 0);
            add("202603", "20260301", 10, 1, 0);
            add("202603", "20260301", 20, 2, 5);
            add("202603", "20260302", 30, 3, 0);
            add("202604", "20260401", 40, 4, 10);
            DLMemberVendorLedgerDetail dl = new DLMemberVendorLedgerDetail();

            List<MemberVendorLedgerDetail> list = (List<MemberVendorLedgerDetail>)dl.GetData("S1", "M1", "20260301", "20260430");

            // A DaySum row follows each day's purchases and a MonthSum row follows each month's
            // last day, so the two days in the first month give two DaySums and then one MonthSum.
            Assert.Equal(new[] { "CarriedForward", "Purchase", "Purchase", "DaySum", "Purchase", "DaySum", "MonthSum", "Purchase", "DaySum", "MonthSum" }, list.Select(p => p.SectionName));
            // Each purchase adds its total minus its payment: 100 + 11 = 111, 111 + 22 - 5 = 128,
            // 128 + 33 = 161, 161 + 44 - 10 = 195; sum rows carry no balance.
            Assert.Equal(new[] { "100", "111", "128", null, "161", null, null, "195", null, null }, list.Select(p => p.NotPayAmount));
            // Sum rows are the ones with null balance, and their totals are 11 + 22 = 33 for the
            // first day, 33 for the second, 66 for that month, then 44 and 44 for the next month.
            Assert.Equal(new[] { 33m, 33m, 66m, 44m, 44m }, list.Where(p => p.NotPayAmount == null).Select(p => p.TotalAmount));
            Assert.Null(list[0].FORMAT_HDATE);
            // All seeded rows belong to store S1, so asking for S2 gives an empty list, with no
            // carried-forward row either.
            Assert.Empty((List<MemberVendorLedgerDetail>)dl.GetData("S2", "M1", "20260301", "20260430"));
        }

        [Fact]
        public void D4_Point_entries_are_read_and_a_new_one_gets_its_link_id()
        {
            StandInDatabase db = Open("POINT", "Customer_CODE CreateCHK LINK_ID HDATE UpPoint DownPoint Note EmployeeName Reg_Date FormatHDATE BillSection");
            // The EmployeeName column is read into the Reg_Employee property, as the assert below
            // shows.
            db.AddRow("POINT", "Customer_CODE", "M1", "LINK_ID", "7", "HDATE", "20260301", "UpPoint", "50", "EmployeeName", "Kim", "FormatHDATE", "2026-03-01", "BillSection", "1");
            db.AddRow("POINT", "Customer_CODE", "M2", "LINK_ID", "8", "UpPoint", "9", "FormatHDATE", "2026-03-01", "BillSection", "1");
            DLPOINT dl = new DLPOINT();

            // Only M1's entry is returned; the M2 row is filtered out by the customer code.
            POINT read = ((List<POINT>)dl.GetData("M1", "1", "20260101", "20261231")).Single();
            Assert.Equal(new[] { "7", "50", "Kim" }, new[] { read.LINK_ID, read.UpPoint, read.Reg_Employee });

            POINT added = new POINT { Customer_CODE = "M1", UpPoint = "5", RowState = E_RowState.INSERTED };
            List<POINT> list = new List<POINT> { read, added };
            List<CommandParameter> commands = dl.GetSaveParam(list);
            dl.ExecProc(ref commands);
            // SetSaveParam takes the whole list and gives the inserted entry the next LINK_ID, 9,
            // one more than the highest seeded id, 8.
            dl.SetSaveParam(list);
            Assert.Equal("9", added.LINK_ID);
            Assert.Equal("E01", Find(db, "POINT", "LINK_ID", "9")["Reg_Employee"]);

            // Only inserted and edited entries are sent; every entry is reset.
            read.RowState = E_RowState.EDIT_UPDATED;
            POINT more = new POINT { Customer_CODE = "M2", UpPoint = "3", RowState = E_RowState.INSERTED };
            list.Add(more);
            dl.SaveData(list);
            Assert.Equal(5, db.Database.Tables["POINT"].Rows.Count);
            // The second save also assigns a LINK_ID to the new entry, and that id is then used to
            // find its stored row.
            Assert.Equal("3", Find(db, "POINT", "LINK_ID", more.LINK_ID)["UpPoint"]);
            Assert.All(list, p => Assert.Equal(E_RowState.UNCHANGED, p.RowState));
        }

        [Fact]
        public void D5_Point_rates_are_read_and_replaced_by_the_saved_list()
        {
            StandInDatabase db = Open("PointSetting", "MemberLevel PaymentType PointRate Reg_Employee Reg_Date HIDE PointLevel");
            db.AddRow("PointSetting", "MemberLevel", "L1", "PaymentType", "P1", "PointRate", "1");
            db.AddRow("PointSetting", "MemberLevel", "L2", "PaymentType", "P1", "PointRate", "2", "Reg_Employee", "E05");
            RecordingDatabase recording = new RecordingDatabase();
            // The language field of the login is passed to the read as @LanguageField, as the
            // recorded command shows.
            LoginEmployee.Instance.UseLanguageField = "Name_EN";
            new DLPointSetting { AccessLayer = recording }.GetData("%", "%");
            Assert.Equal("Name_EN", recording.Sent[0].GetParameterValue("@LanguageField"));
            DLPointSetting dl = new DLPointSetting();

            List<PointSetting> rates = (List<PointSetting>)dl.GetData("%", "%");
            // Neither seeded row sets HIDE, yet both read back as "0".
            Assert.Equal(new[] { "0", "0" }, rates.Select(r => r.HIDE));
            rates[0].PointRate = "5";
            rates[0].RowState = E_RowState.Modified;
            rates.Add(new PointSetting { MemberLevel = "L3", PaymentType = "P2", PointRate = "3", RowState = E_RowState.Inserted });
            // SaveData replaces the table with the list, so the edited L1 rate, the unchanged L2
            // rate and the new L3 rate are all that remain.
            dl.SaveData(rates);

            // L2 keeps its registering employee E05 instead of taking E01, so the replace keeps
            // values of rows that were not changed.
            Assert.Equal("E05", db.Database.Tables["PointSetting"].Select("MemberLevel = 'L2'")[0]["Reg_Employee"]);
            Assert.Equal(new[] { "L1:5", "L2:2", "L3:3" }, db.Database.Tables["PointSetting"].Rows.Cast<DataRow>().Select(r => r["MemberLevel"] + ":" + r["PointRate"]));
            Assert.All(rates, r => Assert.Equal(E_RowState.Unchanged, r.RowState));
        }

        [Fact]
        public void D6_Imported_sheets_become_new_members_vendors_and_items()
        {
            TestDatabase.Open();
            // The language list maps text ids to header captions; a sheet header may be either the
            // caption or the raw id, and id 4750 gives the text of the error thrown when a column
            // is missing.
            LoginLanguage.Instance.m_LanguageList = new Dictionary<string, string> { { "2693", "Name" }, { "2002", "Fax" }, { "2001", "Phone" }, { "2643", "Item Name" }, { "2580", "Vendor" }, { "4750", "Missing column" } };
            // The import reads the login store code, so it is set before the sheets are filled.
            LoginEmployee.Instance.Store_CODE = "1000";
            DLBaseData dl = new DLBaseData();

            DataTable members = Sheet("Name", "2692", "2886", "Phone", "Fax", "2570", "2004", "2005", "2006", "1719");
            members.Rows.Add("Kim", "", "", "555", "556", "", "", "", "", "note");
            // Each sheet row becomes one new object in the Insert state, with a UserGroup that the
            // sheet itself does not give.
            Member member = dl.FillData_Member(members).Single();
            Assert.Equal(new[] { "Kim", "556", "note", "A3100" }, new[] { member.Name, member.Fax, member.Note, member.UserGroup });
            Assert.Equal(E_RowState.Insert, member.RowState);

            DataTable vendors = Sheet("2018", "2019", "2597", "Vendor", "2000", "Phone", "Fax", "2004", "2005", "2006", "1719");
            vendors.Rows.Add("Ceo", "", "", "Acme", "", "", "", "", "", "", "");
            Vendor vendor = dl.FillData_Vendor(vendors).Single();
            Assert.Equal(new[] { "Acme", "Ceo", "A2100" }, new[] { vendor.Name, vendor.CEOName, vendor.UserGroup });

            DataTable items = Sheet("Item Name", "3186", "2644", "2649", "2645", "2655", "2658", "2653", "2654", "2656", "2648");
            items.Rows.Add("Tea", "", "", "", "880", "3", "", "2", "", "", "EA");
            Item item = dl.FillData_Item(items).Single();
            // The price under header 2655 lands in OutPrice, and PublicItem and UnitCode are
            // filled without values from the sheet.
            Assert.Equal(new[] { "Tea", "880", "3", "EA", "1", "I2100" }, new[] { item.ItemName, item.Barcode, item.OutPrice, item.UnitCodeName, item.PublicItem, item.UnitCode });

            members.Columns.Remove("Fax");
            // Removing the Fax column makes the import throw a plain Exception whose message is
            // the caption mapped from id 4750.
            Assert.Equal("Missing column", Assert.Throws<Exception>(() => dl.FillData_Member(members)).Message);
            // The list is emptied because LoginLanguage is shared and later tests must not see
            // these captions.
            LoginLanguage.Instance.m_LanguageList = new Dictionary<string, string>();
        }

        [Fact]
        public void D7_Vendors_are_read_with_their_child_records_and_saved()
        {
            StandInDatabase db = Open("Vendor", VendorColumns);
            db.AddRow("Vendor", "Customer_CODE", "V1", "Vendor_CODE", "V1", "Type", "B", "Name", "Acme", "VendorSection", "1", "InAmount", "30");
            db.AddRow("CustomerPolicy", "MEMBERCODE", "V1", "Customer_CODE", "V1", "CreditLimit", "800", "GuaranteeAmount", "", "ContractType", "", "ContractLevel", "", "OrderMinAmount", "");
            db.AddRow("CustomerType", "MEMBERCODE", "V1", "Customer_CODE", "V1", "ConsumerGroup1", "G1", "ConsumerGroup2", "", "ConsumerGroup3", "", "ConsumerGroup4", "");
            // VendorSection "1" reads back as the caption of text id 2620, so the section name
            // comes from the language list.
            LoginLanguage.Instance.m_LanguageList = new Dictionary<string, string> { { "2620", "Maker" } };
            DLVendor dl = new DLVendor();

            Vendor acme = ((List<Vendor>)dl.GetData("S1", "V1")).Single();
            Assert.Equal(new[] { "Acme", "Maker", "30", "800", "G1" }, new[] { acme.Name, acme.VendorSectionName, acme.InAmount, acme.CustomerPolicy.CreditLimit, acme.CustomerType.ConsumerGroup1 });
            // Vendors are read without a CustomerSaleTotal, which is left null.
            Assert.Null(acme.CustomerSaleTotal);

            Vendor added = new Vendor { Type = "N", Name = "Bolt", VendorSection = "0", CEOName = "", VendorManager = "", BusinessStatus = "", BusinessItem = "", InContractSection = "", DeliveryCode = "", CustomerPolicy = new CustomerPolicy(), RowState = E_RowState.Inserted };
            // One SaveData call both inserts and returns the codes, and it leaves the row state as
            // Normal instead of Unchanged.
            dl.SaveData(added);
            Assert.Equal(new[] { "1", "1" }, new[] { added.Vendor_CODE, added.Customer_CODE });
            Assert.Equal(E_RowState.Normal, added.RowState);

            added.Name = "Bolt Co";
            // A vendor in the Normal state is not saved, so the renamed vendor still has its old
            // name in the table.
            dl.SaveData(added);
            Assert.Equal("Bolt", Find(db, "Vendor", "Vendor_CODE", "1")["Name"]);
            added.RowState = E_RowState.Selected;
            // Setting the state to Selected makes the same call write the new name.
            dl.SaveData(added);
            Assert.Equal("Bolt Co", Find(db, "Vendor", "Vendor_CODE", "1")["Name"]);
            LoginLanguage.Instance.m_LanguageList = new Dictionary<string, string>();
        }

        [Fact]
        public void D8_Vendor_ledger_is_read_for_the_store_and_vendor()
        {
            StandInDatabase db = Open("VendorLedger", "YYYYMM Store_CODE Customer_CODE HDATE HNO AccountName Gubun Standard Quantity Price Amount Tax Total SalesTotal PurchaseTotal NOTE UnitCode Desc1 Desc2 Desc3 FORMAT_HDATE CustomerName AccountNo CEOName Phone Fax Address");
            db.AddRow("VendorLedger", "Store_CODE", "S1", "Customer_CODE", "V1", "HDATE", "20260301", "Total", "44", "FORMAT_HDATE", "2026-03-01");
            db.AddRow("VendorLedger", "Store_CODE", "S1", "Customer_CODE", "V2", "HDATE", "20260302", "Total", "9", "FORMAT_HDATE", "2026-03-02");

            VendorLedger ledger = ((List<VendorLedger>)new DLVendorLedger().GetData("S1", "V1", "20260301", "20260331")).Single();
            Assert.Equal(new[] { "20260301", "44" }, new[] { ledger.HDATE, ledger.Total });
            // The FORMAT_HDATE text is parsed into a DateTime, while HDATE stays a string.
            Assert.Equal(new DateTime(2026, 3, 1), ledger.FORMAT_HDATE);
        }
    }
}
