/*
 * Tests data-access classes for auto-mail export and layout groups, the mail queue, report and
 * receipt formats, the print settings and promotions, each against a fresh test database. A test
 * seeds columns and rows with Cols and Row, calls SaveData or builds and runs commands, and then
 * compares the assigned codes, the RowState values and the stored rows. Some tests set singletons:
 * SystemMenu.Instance.m_AllMenusFromSplash, LoginStore.Instance.Store_CODE and the
 * LoginPOS.Instance access layers. The promotion refresh test puts the access layers back to null
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENRAVEL.Utils.SQLBackup;
using Retail.DataAccess;
using Retail.Object;
using Retail.Stubs;
using Retail.Util;
using Xunit;

namespace Retail.DataLayer.Tests
{
    public class MailPrintAndPromotionTests
    {
        /// <summary>
        /// Declares the space-separated columns on the table and returns it.
        /// </summary>
        static DataTable Cols(StandInDatabase db, string table, string columns)
        {
            return db.Table(table, columns.Split(' '));
        }

        /// <summary>
        /// Pairs each column name with the value at the same position, and gives "" to names past
        /// the end of the values. For example, columns "A B C" with values ("1") store A=1, B=""
        /// and C="".
        /// </summary>
        static void Row(StandInDatabase db, string table, string columns, params object[] values)
        {
            string[] names = columns.Split(' ');
            db.AddRow(table, names.SelectMany((c, i) => new[] { c, i < values.Length ? values[i] : "" }).ToArray());
        }

        /// <summary>
        /// Returns the table's one row. Single() throws if the table holds zero rows or several.
        /// </summary>
        static DataRow Stored(StandInDatabase db, string table)
        {
            return db.Database.Tables[table].Rows.Cast<DataRow>().Single();
        }

        [Fact]
        public void N8_Export_options_group_is_saved_with_its_new_code_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "AutoMailExportOptionsGroup", "OptionsGroup_Code Reg_Date");
            DLAutoMailExportOptionsGroup dl = new DLAutoMailExportOptionsGroup();
            // The schedule and export-type enums are built from the plain numbers 2 and 3 so the
            // read can be checked by casting back to int.
            AutoMailExportOptionsGroup group = new AutoMailExportOptionsGroup { GName = "Daily", EmailRecipients = "a@b.c", Title = "T", Body = "B",
                AutoMailSendSchedual = (E_AutoMailSendSchedual)2, ExportOptions_Type = (E_UGridExportOptions)3, ExportOptionsBase_XML_String = "<x/>", HIDE = "0", RowState = E_RowState.Inserted };

            // The insert assigns OptionsGroup_Code "1" and leaves the group Unchanged.
            dl.SaveData(group);
            Assert.Equal("1", group.OptionsGroup_Code);
            Assert.Equal(E_RowState.Unchanged, group.RowState);

            AutoMailExportOptionsGroup read = ((List<AutoMailExportOptionsGroup>)dl.GetData("1")).Single();
            Assert.Equal("Daily", read.GName);
            Assert.Equal(2, (int)read.AutoMailSendSchedual);
            Assert.Equal(3, (int)read.ExportOptions_Type);
            Assert.Equal("<x/>", read.ExportOptionsBase_XML_String);
        }

        [Fact]
        public void N8_Deleted_export_group_is_updated_not_removed_and_delete_param_throws()
        {
            StandInDatabase db = TestDatabase.Open();
            // The stored columns are Name and ExportOptionsBase, while the object uses GName and
            // ExportOptionsBase_XML_String.
            Row(db, "AutoMailExportOptionsGroup", "OptionsGroup_Code Name EmailRecipients Title Body AutoMailSendSchedual ExportOptions_Type ExportOptionsBase HIDE Reg_Date", "7", "Old", "", "", "", "1", "1", "", "0");
            DLAutoMailExportOptionsGroup dl = new DLAutoMailExportOptionsGroup();
            AutoMailExportOptionsGroup group = ((List<AutoMailExportOptionsGroup>)dl.GetData()).Single();

            group.HIDE = "1";
            group.RowState = E_RowState.Deleted;
            // A Deleted group is written back as an update: the row stays, HIDE becomes "1", and
            // the code stays "7".
            dl.SaveData(group);
            Assert.Equal("1", Stored(db, "AutoMailExportOptionsGroup")["HIDE"]);
            Assert.Equal("7", group.OptionsGroup_Code);
            // Building a delete command for this class throws UTongException.
            Assert.Throws<UTongException>(() => dl.Param_Delete(group));
        }

        [Fact]
        public void N9_Layout_groups_are_read_with_their_menus_and_saved_with_menu_records()
        {
            StandInDatabase db = TestDatabase.Open();
            // GetAll returns the group table and then the table that links groups to menus.
            db.Results("sp_PB_AutoMailLayoutOptionsGroup_GetAll", "AutoMailLayoutOptionsGroup", "AutoMailLayoutOptionsGroup_MenuManagers");
            const string cols = "Group_Code OptionsGroup_Code GName DaysBefore DaysAfter Store_Code POS_CODE Customer_CODE Employee_Code Vendor_Code Store_Text Customer_Text Employee_Text Vendor_Text LastSendedTime AfterFaileTimes WaiteHoursAfterFaileTimes HIDE Reg_Date";
            Row(db, "AutoMailLayoutOptionsGroup", cols, "G1", "1", "Sales");
            Row(db, "AutoMailLayoutOptionsGroup", cols, "G2", "1", "Stock");
            const string menus = "Group_Code MenuID LastSendedTime AutoMailFailCounter LastFailTime AutoSucessSentCounter";
            Row(db, "AutoMailLayoutOptionsGroup_MenuManagers", menus, "G1", "M1", "202601010800", "0", "", "4");
            Row(db, "AutoMailLayoutOptionsGroup_MenuManagers", menus, "G2", "M1", "202601020800", "1", "", "5");
            Row(db, "AutoMailLayoutOptionsGroup_MenuManagers", menus, "G1", "M9", "202601010800", "0", "", "1");
            // Link rows are resolved against this splash list, which holds only M1 and M2.
            SystemMenu.Instance.m_AllMenusFromSplash = new List<MenuManager> { new MenuManager { MenuID = "M1", TitleName = "Sales" }, new MenuManager { MenuID = "M2" } };
            DLAutoMailLayoutOptionsGroup dl = new DLAutoMailLayoutOptionsGroup();

            List<AutoMailLayoutOptionsGroup> groups = (List<AutoMailLayoutOptionsGroup>)dl.GetData();
            // Unknown menu M9 is dropped; each group has its own copy of M1; the splash list is untouched.
            Assert.Equal("Sales", groups[0].MenuManagers.Single().TitleName);
            // Counters come from each group's own link row: 4 for G1 and 5 for G2.
            Assert.Equal("4", groups[0].MenuManagers[0].AutoSucessSentCounter);
            Assert.Equal("5", groups[1].MenuManagers.Single().AutoSucessSentCounter);
            Assert.Null(SystemMenu.Instance.m_AllMenusFromSplash[0].AutoSucessSentCounter);

            AutoMailLayoutOptionsGroup added = new AutoMailLayoutOptionsGroup { GName = "New", RowState = E_RowState.Insert };
            added.MenuManagers.Add(new MenuManager { MenuID = "M2", AutoMailFailCounter = "0", AutoSucessSentCounter = "0" });
            // Saving the new group assigns Group_Code "1" and sets it to Original.
            dl.SaveData(added);
            Assert.Equal("1", added.Group_Code);
            Assert.Equal(E_RowState.Original, added.RowState);
            // The new link record follows the three seeded ones and carries the new group code
            // with menu M2.
            DataRow record = db.Database.Tables["AutoMailLayoutOptionsGroup_MenuManagers"].Rows[3];
            Assert.Equal(new object[] { "1", "M2" }, new[] { record["Group_Code"], record["MenuID"] });
        }

        [Fact]
        public void N10_Mail_queue_saves_new_and_changed_mails_and_reads_them_back()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "MailManage", "InsertDate Reg_Date");
            DLMailManage dl = new DLMailManage();
            // Three mails: one Insert, one Modified and one Unchanged.
            List<MailManage> mails = new List<MailManage>
            {
                new MailManage { Store_CODE = "S1", POS_CODE = "P1", SerialNo = "1", Mail = "a@b.c", Title = "Bill", ProcessType = "0", FailCount = "0", RowState = E_RowState.Insert },
                new MailManage { Store_CODE = "S1", POS_CODE = "P1", SerialNo = "2", Mail = "c@d.e", ProcessType = "0", FailCount = "0", RowState = E_RowState.Modified },
                new MailManage { Store_CODE = "S1", POS_CODE = "P1", SerialNo = "3", RowState = E_RowState.Unchanged }
            };

            // The save commands are built, run and then confirmed by SetSaveParam, which resets
            // the states. The calls must come in that order.
            List<CommandParameter> cmds = dl.GetSaveParam(mails);
            dl.ExecProc(ref cmds);
            dl.SetSaveParam(mails);
            // Two rows are stored: the Unchanged mail produces none.
            Assert.Equal(2, db.Database.Tables["MailManage"].Rows.Count);
            // Reg_Employee is filled with E01 even though no mail set it.
            Assert.Equal("E01", db.Database.Tables["MailManage"].Rows[0]["Reg_Employee"]);
            Assert.All(mails, m => Assert.Equal(E_RowState.Unchanged, m.RowState));

            // Reads back by store and POS, with "0" for the other two filters.
            CommandParameter get = dl.sp_MailManage_GetList("S1", "P1", "0", "0");
            dl.GetProc(ref get);
            List<MailManage> read = (List<MailManage>)dl.FillData(get);
            Assert.Equal(new[] { "a@b.c", "c@d.e" }, read.Select(m => m.Mail));
            Assert.Equal("Bill", read[0].Title);

            // Changing the command text to one FillData does not handle makes it throw.
            get.CommandText = "sp_PB_Other_Get";
            Assert.Throws<JalvaNiaException>(() => dl.FillData(get));
        }

        /// <summary>
        /// Stored report columns, whose names differ from the object's properties: for example Id,
        /// ReportPath and ReportName against ReceiptCode, ReceiptPath and ReceiptName.
        /// </summary>
        const string ReportCols = "Id ReportPath ReportEngine ReportName ReportType PrintTaxSummary PrintBarcode PrintHeader TopMargin BottomMargin Note Reg_Employee Reg_Date ReciptTitle UseSequenceNo UseCustomReceiptNo";

        [Fact]
        public void N11_Report_format_is_saved_with_its_new_id_read_back_and_merged()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "ReportFormat", "Reg_Date");
            // One back-office format with Id 5 and name BO, which the merge below should find.
            Row(db, "BackOfficeReportFormat", ReportCols, "5", "bo.rpt", "1", "BO");
            DLReportFormat dl = new DLReportFormat();
            ReportFormat format = new ReportFormat { ReceiptPath = "a.rpt", ReceiptEngine = 2, ReceiptName = "Invoice", PrintBarcode = 1, TopMargin = 1.5, RowState = E_RowState.Inserted };

            // The insert assigns ReceiptCode "1" and sets the format to Original.
            dl.SaveData(format);
            Assert.Equal("1", format.ReceiptCode);
            Assert.Equal(E_RowState.Original, format.RowState);

            List<ReportFormat> read = (List<ReportFormat>)dl.GetData();
            Assert.Equal("Invoice", read[0].ReceiptName);
            // PrintBarcode comes back as the int 1 and TopMargin as the double 1.5.
            Assert.Equal(1, read[0].PrintBarcode);
            Assert.Equal(1.5, read[0].TopMargin);

            format.ReceiptName = "Bill";
            format.RowState = E_RowState.Modified;
            dl.SaveData(format);
            Assert.Equal("Bill", Stored(db, "ReportFormat")["ReportName"]);

            List<ReportFormat> backoffice = (List<ReportFormat>)dl.GetBackOfficeData();
            List<ReceiptPrintSetting> settings = new List<ReceiptPrintSetting> { new ReceiptPrintSetting { ReportCode = "5" }, new ReceiptPrintSetting { ReportCode = "9" } };
            // Merge matches each setting's ReportCode against the formats' codes. Code 5 finds BO,
            // and code 9 has no match, so its ReportFormat stays null.
            dl.Merge(settings, backoffice.Concat(read).ToList());
            Assert.Equal("BO", settings[0].ReportFormat.ReceiptName);
            Assert.Null(settings[1].ReportFormat);
        }

        [Fact]
        public void N12_Report_print_settings_are_saved_as_a_list_and_read_by_store()
        {
            StandInDatabase db = TestDatabase.Open();
            // A seeded setting for store S2 with bill type 10 and INO 1.
            Row(db, "ReportPrintSetting", "Store_CODE BillType INO ReportCode PrintCount Reg_Employee Reg_Date HIDE", "S2", "10", "1", "R1", "1");
            DLReportPrintSetting dl = new DLReportPrintSetting();
            ReportPrintSetting changed = ((List<ReportPrintSetting>)dl.GetData("S2")).Single();
            changed.PrintCount = "3";
            changed.RowState = E_RowState.Modified;
            List<ReportPrintSetting> list = new List<ReportPrintSetting>
            {
                new ReportPrintSetting { Store_CODE = "S1", BillType = "10", ReceiptCode = "R2", PrintCount = "2", HIDE = "0", RowState = E_RowState.Inserted },
                changed
            };

            // One call saves both the insert and the update. The new entry gets INO "2", after the
            // seeded 1, and both end in Original.
            dl.SaveData(list);
            Assert.Equal("2", list[0].INO);
            Assert.All(list, s => Assert.Equal(E_RowState.Original, s.RowState));

            // Reading by store S1 and bill type 10 returns only the new entry.
            ReportPrintSetting added = ((List<ReportPrintSetting>)dl.GetData("S1", "10")).Single();
            Assert.Equal("R2", added.ReceiptCode);
            Assert.Equal("2", added.PrintCount);
            Assert.Equal("3", ((List<ReportPrintSetting>)dl.GetData("S2")).Single().PrintCount);
        }

        [Fact]
        public void N13_Receipt_format_is_saved_read_by_store_and_merged()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "ReceiptFormat", "Reg_Employee Reg_Date");
            DLReceiptFormat dl = new DLReceiptFormat();
            ReceiptFormat format = new ReceiptFormat { ReceiptName = "Slip", ReceiptType = "1", ReceiptClass = "A", Store_CODE = "S1", HIDE = "0", RowState = E_RowState.Inserted };

            // The insert assigns ReceiptCode "1" and leaves the format Selected.
            dl.SaveData(format);
            Assert.Equal("1", format.ReceiptCode);
            Assert.Equal(E_RowState.Selected, format.RowState);

            List<ReceiptFormat> read = (List<ReceiptFormat>)dl.GetData("S1");
            Assert.Equal("Slip", read.Single().ReceiptName);
            // StoreName is read as "" rather than null, and another store gets an empty list.
            Assert.Equal("", read[0].StoreName);
            Assert.Empty((List<ReceiptFormat>)dl.GetData("S9"));

            List<ReceiptPrintSetting> settings = new List<ReceiptPrintSetting> { new ReceiptPrintSetting { ReceiptCode = "1" } };
            // Merge matches by ReceiptCode and attaches the same object.
            dl.Merge(settings, read);
            Assert.Same(read[0], settings[0].ReceiptFormat);
        }

        [Fact]
        public void N14_Receipt_print_settings_are_saved_and_read_by_store_and_pos()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "ReceiptPrintSetting", "Reg_Date");
            DLReceiptPrintSetting dl = new DLReceiptPrintSetting();
            List<ReceiptPrintSetting> list = new List<ReceiptPrintSetting>
            {
                new ReceiptPrintSetting { Store_CODE = "S1", POS_CODE = "01", BillType = "10", ReceiptCode = "1", DefaultPrintCount = "2", CaseMethod = "0", CasePrintCount = "1", ReportCode = "5", RowState = E_RowState.Add },
                new ReceiptPrintSetting { Store_CODE = "S1", POS_CODE = "02", RowState = E_RowState.Inserted }
            };

            dl.SaveData(list);
            // Only the Add entry gets INO "1". The Inserted one keeps a null INO, yet both end in
            // Query state.
            Assert.Equal("1", list[0].INO);
            Assert.Null(list[1].INO);
            Assert.All(list, s => Assert.Equal(E_RowState.Query, s.RowState));

            // Reading by store S1 and POS 01 returns the saved values plus Reg_Employee E01, in
            // Query state.
            ReceiptPrintSetting read = ((List<ReceiptPrintSetting>)dl.GetData("S1", "01")).Single();
            Assert.Equal(new[] { "1", "2", "5", "E01" }, new[] { read.ReceiptCode, read.DefaultPrintCount, read.ReportCode, read.Reg_Employee });
            Assert.Equal(E_RowState.Query, read.RowState);
        }

        const string PromotionCols = "PromotionCode PromotionName AutoSection PromotionType DuplicateSection ApplyStartDate ApplyFinishDate ItemSection ItemTargetSection CycleTargetSection StoreTargetSection CustomerSection ApplyMaxQuantity ApplyQuantity Priority EachItemSection NotificationSection AdminStore Memo ApplyOnLowesItemPrice Reg_Employee Reg_Date HIDE";

        /// <summary>
        /// Builds an Inserted promotion with no PromotionCode and one row in each of the price,
        /// customer, cycle and store lists, so a save must hand the new code to all four.
        /// </summary>
        static Promotion NewPromotion()
        {
            Promotion promotion = new Promotion { PromotionName = "Spring", AutoSection = "1", PromotionType = "1", ApplyStartDate = "20260101", ApplyFinishDate = "20991231", HIDE = "0", RowState = E_RowState.Inserted };
            promotion.PromotionPriceList.Add(new PromotionPrice { TargetCode = "A", SaleQuantity = 2, ApplyPrice = "900" });
            promotion.PromotionCustomerList.Add(new PromotionApplyCustomer { TargetCode = "C1" });
            promotion.PromotionCycleList.Add(new PromotionApplyCycle { CycleCode = "1", CycleValue = "2" });
            promotion.PromotionStoreList.Add(new PromotionApplyStore { TargetCode = "S1", ApplyMaxQuantity = "10" });
            return promotion;
        }

        [Fact]
        public void N15_Promotion_is_saved_with_its_details_under_the_new_code_and_searched()
        {
            StandInDatabase db = TestDatabase.Open();
            // The GetList result sets come in this order: header, cycle, price, store and
            // customer.
            db.Results("sp_PB_Promotion_GetList", "Promotion", "PromotionApplyCycle", "PromotionPrice", "PromotionApplyStore", "PromotionApplyCustomer");
            Cols(db, "Promotion", PromotionCols);
            Cols(db, "PromotionApplyStore", "TargetName");
            Cols(db, "PromotionApplyCustomer", "TargetName");
            Cols(db, "PromotionApplyCycle", "SerialNo");
            DLPromotion dl = new DLPromotion();
            Promotion promotion = NewPromotion();

            // The header gets code "1" and ends Selected. Each detail table holds one row carrying
            // that code.
            dl.SaveData(promotion);
            Assert.Equal("1", promotion.PromotionCode);
            Assert.Equal(E_RowState.Selected, promotion.RowState);
            foreach (string table in new[] { "PromotionPrice", "PromotionApplyCustomer", "PromotionApplyCycle", "PromotionApplyStore" })
                Assert.Equal("1", Stored(db, table)["PromotionCode"].ToString());

            // The search returns the promotion with all four detail lists filled, and IsFinished
            // is false.
            Promotion found = dl.SearchPromotion("S1", "%", "", "", "1", "0").Single();
            Assert.Equal("Spring", found.PromotionName);
            Assert.False(found.IsFinished);
            Assert.Equal("900", found.PromotionPriceList.Single().ApplyPrice);
            Assert.Equal("C1", found.PromotionCustomerList.Single().TargetCode);
            Assert.Equal("2", found.PromotionCycleList.Single().CycleValue);
            Assert.Equal("10", found.PromotionStoreList.Single().ApplyMaxQuantity);
        }

        [Fact]
        public void N15_Hidden_promotion_update_sends_only_the_header_and_refresh_reads_the_store_table()
        {
            StandInDatabase db = TestDatabase.Open();
            // A header row already stored under code 1.
            Row(db, "Promotion", PromotionCols, "1", "Spring", "1", "1", "0", "20260101", "20991231");
            DLPromotion dl = new DLPromotion();
            Promotion promotion = NewPromotion();
            promotion.PromotionCode = "1";
            promotion.HIDE = "1";
            promotion.RowState = E_RowState.Updated;

            // An Updated promotion with HIDE "1" changes only the header. No PromotionPrice table
            // is even created.
            dl.SaveData(promotion);
            Assert.Equal("1", Stored(db, "Promotion")["HIDE"]);
            Assert.Null(db.Database.Tables["PromotionPrice"]);

            promotion.HIDE = "0";
            promotion.RowState = E_RowState.Updated;
            // Setting HIDE back to "0" and saving again sends the details too, and the price row
            // carries code 1.
            dl.SaveData(promotion);
            Assert.Equal("1", Stored(db, "PromotionPrice")["PromotionCode"].ToString());

            // Sale quantities come from the store table (the fourth) of the same GetList result.
            Cols(db, "PromotionApplyStore", "TargetName");
            // Registers the GetList result order again after the store table gains the TargetName
            // column.
            db.Results("sp_PB_Promotion_GetList", "Promotion", "PromotionApplyCycle", "PromotionPrice", "PromotionApplyStore", "PromotionApplyCustomer");
            db.Database.Tables["PromotionApplyStore"].Rows[0]["ApplySaleQuantity"] = "4";
            // Sets the login store to S1 and points both LoginPOS access layers at this database
            // before the refresh.
            LoginStore.Instance.Store_CODE = "S1";
            LoginPOS.Instance.BackofficeAccessLayer = db;
            LoginPOS.Instance.POSAccessLayer = db;
            try
            {
                List<Promotion> list = new List<Promotion> { promotion, new Promotion { PromotionCode = "2" } };
                // Promotion 2 has no store rows, so its list stays empty.
                dl.RefreshPromotionSaleQuantity(list, 0);
                Assert.Equal("4", promotion.PromotionStoreList.Single().ApplySaleQuantity);
                Assert.Empty(list[1].PromotionStoreList);
            }
            finally
            {
                // Resets the access layers even if an assert fails, so later tests do not read
                // this database.
                LoginPOS.Instance.BackofficeAccessLayer = null;
                LoginPOS.Instance.POSAccessLayer = null;
            }
        }

        [Fact]
        public void N16_Promotion_prices_are_read_with_defaults_for_missing_values()
        {
            StandInDatabase db = TestDatabase.Open();
            // This row has padding spaces in the code, target and price, a DBNull PresentSection
            // and no Barcode column value.
            Row(db, "PromotionPrice", "PromotionCode TargetCode SaleQuantity PresentSection StockSection PresentQuantity ApplyPrice PriceType ApplyBasic ApplyInPrice ItemName",
                "0001 ", " A", "2", DBNull.Value, "1", "0", " 900", "1", "0", "", "Apple");
            // The second row has a DBNull SaleQuantity and fills only four columns.
            Row(db, "PromotionPrice", "PromotionCode TargetCode SaleQuantity PresentSection", "0002", "B", DBNull.Value, "1");
            DLPromotionSubInfo dl = new DLPromotionSubInfo();

            // Searching with the padded code "0001 " returns only the first row.
            CommandParameter get = dl.sp_PromotionPrice_GetList("0001 ");
            List<PromotionPrice> prices = dl.FillPromotionPrice(dl.GetProc(ref get).Tables[0]);
            PromotionPrice price = prices.Single();
            // Values are trimmed, a null PresentSection becomes "0", and a missing Barcode becomes
            // "".
            Assert.Equal(new[] { "0001", "A", "0", "900", "Apple", "" }, new[] { price.PromotionCode, price.TargetCode, price.PresentSection, price.ApplyPrice, price.ItemName, price.Barcode });
            // SaleQuantity is parsed to the int 2, and the price comes back Original.
            Assert.Equal(2, price.SaleQuantity);
            Assert.Equal(E_RowState.Original, price.RowState);

            // "%" returns both rows, and the null SaleQuantity of the second becomes 0.
            get = dl.sp_PromotionPrice_GetList("%");
            Assert.Equal(0, dl.FillPromotionPrice(dl.GetProc(ref get).Tables[0])[1].SaleQuantity);
        }
    }
}
