/*
 * Tests the shift-close, tax setup and sales report data classes against a test database. Shift
 * tests load result tables, name with Results the tables a procedure returns, run the Get or view
 * command through GetDataSetProc and build objects with FillData. Save tests either build commands
 * and run them with ExecProc or call SaveData, then check the stored rows or the commands kept in
 * Sent. Tax tests check the codes and line numbers handed out on insert and how header and line
 * objects are read back together. Report tests check how the readers fill in missing hours, days
 * and months, and how they total them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Stubs;
using Retail.Util;
using Xunit;

using static Retail.DataLayer.Tests.TestDatabase;

namespace Retail.DataLayer.Tests
{
    public class ShiftCloseTaxAndReportTests
    {
        /// <summary>
        /// Space-separated column lists, split into column names for the tables the tests create.
        /// </summary>
        const string ShiftColumns = "Store_CODE POS_CODE HDATE INO BussinessSection ProcessType BatchNumber StartTime StartAmount EndTime FinishAmount SalesTotalAmount SalesTotalCount CashInAmount CashOutAmount CasherCashTotal SystemAmount DiffAmount Memo SaveEmployee SaveDate Reg_Employee Reg_Date Confirm_Employee Confirm_Date HIDE";
        const string Payments = "PaymentCash PaymentCheck PaymentCard PaymentDebit PaymentStoreCredit PaymentPoint PaymentGift PaymentEBT PaymentBank PaymentExtra PaymentOfflineCredit PaymentETC PaymentCardTotal";
        const string TaxColumns = "Tax_Code Name Rate FixAmount MinAmount MaxAmount MinOverNoTaxCHK TaxIncludeTaxCHK DollarSheetCHK Memo Reg_Employee Reg_Date HIDE MRATaxType";

        /// <summary>
        /// A RecordingDatabase also keeps each command sent, so tests can inspect its parameters
        /// through Sent.
        /// </summary>
        static RecordingDatabase Open()
        {
            return TestDatabase.Open(new RecordingDatabase());
        }

        /// <summary>
        /// Returns null when a table was never created, which some tests assert on.
        /// </summary>
        static DataTable Stored(StandInDatabase db, string table) { return db.Database.Tables[table]; }

        [Fact]
        public void L1_Shift_close_is_made_from_the_header_and_saved_with_its_rows()
        {
            RecordingDatabase db = Open();
            // Only the header row is loaded, and every child row made from it is expected to carry
            // its Store_CODE "S1" and INO "4".
            db.Load("WorkChange", T(ShiftColumns, R("Store_CODE", "S1", "POS_CODE", "01", "HDATE", "20260105", "INO", "4", "BussinessSection", "1", "BatchNumber", "2")));
            BASD usd = new BASD { BASH_CODE = "CA", BAS_CODE = "USD", HIDE = "0", Name_basd = "Dollar", Field3 = "1" };
            // This test changes the global currency list, so the entry is removed again in finally
            // and later tests see the list unchanged.
            VarObject.g_BasInfo.m_BASDList.Add(usd);
            try
            {
                // The code " C1 " carries spaces, and the shift line is expected to hold it
                // trimmed as "C1".
                db.Load("SalesByBas", T("BasCode Quantity Amount", R("BasCode", " C1 ", "Quantity", "3", "Amount", "30")));
                db.Load("SalesByCurrency", T("CurrencyBAS CurrencyAmount ApplyCurrencyRate BasicAmount", R("CurrencyBAS", "EUR", "CurrencyAmount", "10", "ApplyCurrencyRate", "1.1", "BasicAmount", "11")));
                db.Load("SalesByTax", T("Tax_Code BillSection Count Amount", R("Tax_Code", "1")));
                db.Load("SalesByHour", T("KeySection KeyValue Count Amount AmountRate", R("KeySection", "B", "KeyValue", "9", "AmountRate", "33.333333333")));
                db.Load("SalesByEmployee", T("KeySection KeyValue Count Amount AmountRate", R("KeySection", "E", "KeyValue", "E01")));
                db.Load("POSACDetail", T("CardCompanyName Count Amount", R("CardCompanyName", "Visa")));
                db.Results("sp_PB_WorkChange_Get", "WorkChange", "SalesByBas", "SalesByCurrency", "SalesByTax", "SalesByHour", "SalesByEmployee", "POSACDetail", "SalesEnd");
                DLWORKChange dl = new DLWORKChange();
                CommandParameter get = dl.sp_WorkChange_Get("S1", "01", "20260105", "1", "2");
                dl.GetDataSetProc(ref get);
                WorkChange shift = (WorkChange)dl.FillData(get);

                WorkChangeD d = shift.WorkChangeDList.Single();
                Assert.Equal(new[] { "S1", "4", "C1", "3" }, new[] { d.Store_CODE, d.INO, d.BAS_CODE, d.Count });
                // USD shows up after the loaded EUR row once the USD entry is in the global list.
                Assert.Equal(new[] { "EUR", "USD" }, shift.CurrencyWorkCloseList.Select(c => c.CurrencyBAS));
                Assert.Equal("4", shift.TAXWorkCloseList.Single().INO);
                // Only hour 9 was loaded, yet 24 distinct hour values are expected under
                // KeySection B.
                Assert.Equal(24, shift.WorkChangeGroupList.Where(g => g.KeySection == "B").Select(g => int.Parse(g.KeyValue)).Distinct().Count());
                Assert.Equal("0", shift.WorkChangeGroupList.First().AmountRate);
                Assert.Equal("Visa", shift.POSACDetailList.Single().CardCompanyName);

                shift.ProcessType = "2";
                shift.CasherCashList.Add(new CasherCash { Store_CODE = "S1", INO = "4", CurrencyCode = "C100", Amount = "100" });
                shift.CasherCashList.Add(new CasherCash { Store_CODE = "S1", INO = "4", CurrencyCode = "C50", Amount = "0" });
                // Builds the save commands for the shift and its child lists. The 24 hour groups
                // plus the one employee group give 25 stored rows, while the cash row with Amount
                // "0" and the USD currency row are not stored.
                List<CommandParameter> save = dl.GetWorkChangeParam(shift, "1");
                dl.ExecProc(ref save);

                Assert.Equal("2", Stored(db, "WorkChange").Rows[0]["ProcessType"]);
                Assert.Equal(new[] { 1, 1 }, new[] { Stored(db, "WorkChangeD").Rows.Count, Stored(db, "TAXWorkClose").Rows.Count });
                Assert.Equal(25, Stored(db, "WorkChangeGroup").Rows.Count);
                Assert.Equal("C100", Stored(db, "CasherCash").Rows.Cast<DataRow>().Single()["CurrencyCode"]);
                Assert.Equal("EUR", Stored(db, "CurrencyWorkClose").Rows.Cast<DataRow>().Single()["CurrencyBAS"]);
            }
            finally { VarObject.g_BasInfo.m_BASDList.Remove(usd); }
        }

        [Fact]
        public void L1_New_shift_gets_its_numbers_and_loaded_ones_are_refused_and_views_read_saved_rows()
        {
            RecordingDatabase db = Open();
            db.Table("WorkChange", ShiftColumns.Split(' '));
            DLWORKChange dl = new DLWORKChange();
            // The new shift sets no INO, BatchNumber or StartTime before the insert.
            WorkChange shift = new WorkChange { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260105", RowState = E_RowState.Added };
            CommandParameter insert = dl.GetSaveParam(shift);
            dl.ExecProc(ref insert);
            // After ExecProc, SetSaveParam gives the object the stored StartTime and the numbers
            // INO "1" and BatchNumber "1", and sets its state to Original.
            dl.SetSaveParam(shift);
            Assert.Equal(Convert.ToString(Stored(db, "WorkChange").Rows[0]["StartTime"]), shift.StartTime);
            Assert.Equal(new[] { "1", "1" }, new[] { shift.INO, shift.BatchNumber });
            Assert.Equal(E_RowState.Original, shift.RowState);
            // A shift already in the Original state is refused with UTongException.
            Assert.Throws<UTongException>(() => dl.GetSaveParam(shift));

            // Z view: saved child rows are read as they are; no header gives null (Get gives a blank shift)
            db.Load("WorkChangeD", T("Store_CODE POS_CODE HDATE INO BAS_CODE Count Amount InputCount InputAmount Reg_Employee Reg_Date",
                R("Store_CODE", "S1", "POS_CODE", "01", "HDATE", "20260105", "INO", "1", "BAS_CODE", "C1", "Count", "1")));
            db.Load("POSACDetail", T("CardCompanyName Count Amount", R("CardCompanyName", "Visa")));
            db.Results("spView_PB_WorkChange_GetZ", "WorkChange", "WorkChangeD", "TAXWorkClose", "WorkChangeGroup", "CasherCash", "CurrencyWorkClose", "POSACDetail");
            CommandParameter z = dl.spView_WorkChange_GetZ("S1", "01", "20260105", "1");
            dl.GetDataSetProc(ref z);
            WorkChange zshift = (WorkChange)dl.FillData(z);
            // Child rows read through the Z view carry the UNCHANGED state.
            Assert.Equal(E_RowState.UNCHANGED, zshift.WorkChangeDList.Single().RowState);
            Assert.Equal("Visa", zshift.POSACDetailList.Single().CardCompanyName);
            z = dl.spView_WorkChange_GetZ("S1", "01", "20260105", "2");
            dl.GetDataSetProc(ref z);
            Assert.Null(dl.FillData(z));
            CommandParameter get = dl.sp_WorkChange_Get("S1", "01", "20260105", "1", "2");
            dl.GetDataSetProc(ref get);
            Assert.Null(((WorkChange)dl.FillData(get)).INO);

            // Totals: the shift rows are nested under the group of their store and POS
            db.Load("EmployeeChangeTotalGroup", T("Store_CODE POS_CODE POSName StartDateTime EndDateTime POSCount", R("Store_CODE", "S1", "POS_CODE", "01"), R("Store_CODE", "S1", "POS_CODE", "02")));
            db.Load("EmployeeChangeTotal", T("Store_CODE POS_CODE HDATE INO POSName BatchNumber StartDateTime EndDateTime EmployeeName", R("Store_CODE", "S1", "POS_CODE", "01"), R("Store_CODE", "S1", "POS_CODE", "01")));
            db.Results("spView_PB_WorkChangeZ_Total", "EmployeeChangeTotalGroup", "EmployeeChangeTotal");
            // Both total rows are POS 01, so group 01 gets two rows and group 02 gets none.
            CommandParameter total = dl.spView_WorkChangeZ_Total("S1", "1");
            dl.GetDataSetProc(ref total);
            List<EmployeeChangeTotalGroup> groups = (List<EmployeeChangeTotalGroup>)dl.FillData(total);
            Assert.Equal(new[] { 2, 0 }, groups.Select(g => g.EmployeeChangeTotalList.Count));
            db.Results("spView_PB_WorkChangeList_GetZZByDate", "EmployeeChangeTotalGroup", "EmployeeChangeTotal");
            // The by-date view is answered with the same two tables and gives the same two groups.
            CommandParameter bydate = dl.spView_WorkChangeList_GetZZByDate("S1", "20260105");
            dl.GetDataSetProc(ref bydate);
            Assert.Equal(2, ((List<EmployeeChangeTotalGroup>)dl.FillData(bydate)).Count);
        }

        [Fact]
        public void L2_Hour_groups_are_saved_and_read_back_and_long_rates_become_zero()
        {
            StandInDatabase db = TestDatabase.Open();
            DLWorkChangeGroup dl = new DLWorkChangeGroup();
            WorkChange shift = new WorkChange { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260105", INO = "4" };
            DataTable rows = T("KeySection KeyValue Count Amount AmountRate KeyName", R("KeySection", "B", "KeyValue", "9", "Count", "2", "Amount", "20", "AmountRate", "33.33"),
                R("KeySection", "B", "KeyValue", "10", "Count", "1", "Amount", "10", "AmountRate", "33.333333333"));
            // MakeWorkChange takes the key from the shift and the values from each row. "33.33" is
            // kept, while "33.333333333" is expected to come out as "0".
            List<WorkChangeGroup> made = rows.Rows.Cast<DataRow>().Select(r => dl.MakeWorkChange(shift, r)).ToList();
            Assert.Equal(new[] { "33.33", "0" }, made.Select(g => g.AmountRate));

            List<CommandParameter> save = made.Select(g => dl.sp_WorkChangeGroup_Insert(g)).ToList();
            dl.ExecProc(ref save);
            db.Table("WorkChangeGroup", "KeyName");
            List<WorkChangeGroup> read = dl.FillData(Stored(db, "WorkChangeGroup"));
            Assert.Equal(new[] { "9", "10" }, read.Select(g => g.KeyValue));
        }

        [Fact]
        public void L3_Offline_card_rows_are_read_with_or_without_a_key_name()
        {
            const string columns = "Store_CODE POS_CODE HDATE INO BAS_CODE Count Amount InputCount InputAmount Reg_Employee Reg_Date BasCodeName CardName AppType PaymentType PaymentTypeName PayAmount Cnt";
            DLWorkChangeOfflineCard dl = new DLWorkChangeOfflineCard();
            // The table has no KeyName column, so KeyName comes out as "" and not null. With the
            // column present, it takes the row's value.
            List<WorkChangeOfflineCard> cards = dl.FillData(T(columns, R("CardName", "Gift", "PayAmount", "25", "Cnt", "2")));
            Assert.Equal(new[] { "Gift", "25", "2", "" }, new[] { cards[0].CardName, cards[0].PayAmount, cards[0].Cnt, cards[0].KeyName });
            Assert.Equal("K", dl.FillData(T(columns + " KeyName", R("KeyName", "K")))[0].KeyName);
        }

        [Fact]
        public void L4_L5_Currency_and_tax_close_rows_are_saved_and_merged_to_their_shift()
        {
            StandInDatabase db = TestDatabase.Open();
            DLCurrencyWorkClose dlc = new DLCurrencyWorkClose();
            DLTAXWorkClose dlt = new DLTAXWorkClose();
            List<WorkChange> shifts = new List<WorkChange> { new WorkChange { Store_CODE = "S1", POS_CODE = "01", HDATE = "D", INO = "1" },
                new WorkChange { Store_CODE = "S1", POS_CODE = "01", HDATE = "D", INO = "2" } };
            // Each row made by MakeWorkChangeDummy carries the key of the shift it is given, so
            // eur belongs to INO 1 and usd to INO 2, as the merge below shows.
            CurrencyWorkClose eur = dlc.MakeWorkChangeDummy(shifts[0]), usd = dlc.MakeWorkChangeDummy(shifts[1]);
            eur.CurrencyBAS = "EUR";
            usd.BasicAmount = "5";
            List<CommandParameter> save = new List<CommandParameter> { dlc.sp_CurrencyWorkClose_Insert(eur), dlc.sp_CurrencyWorkClose_Insert(usd),
                dlt.sp_TAXWorkClose_Insert(dlt.MakeWorkChange(shifts[1], T("Tax_Code BillSection Count Amount", R("Count", "3")))[0]) };
            dlc.ExecProc(ref save);
            // Merge gives each stored row to the shift with the same key, so the INO 1 shift gets
            // no tax row.
            dlc.Merge(shifts, dlc.FillData(Stored(db, "CurrencyWorkClose")));
            dlt.Merge(shifts, dlt.FillData(Stored(db, "TAXWorkClose")));
            Assert.Equal("EUR", shifts[0].CurrencyWorkCloseList.Single().CurrencyBAS);
            Assert.Equal("5", shifts[1].CurrencyWorkCloseList.Single().BasicAmount);
            Assert.Empty(shifts[0].TAXWorkCloseList);
            Assert.Equal("3", shifts[1].TAXWorkCloseList.Single().Count);
            // FillData on a Get command that was never run throws UTongException.
            Assert.Throws<UTongException>(() => dlt.FillData(new CommandParameter("sp_PB_TAXWorkClose_Get")));
        }

        [Fact]
        public void L6_New_location_and_its_aliases_get_their_numbers_and_later_aliases_are_added_and_changed()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("TaxLocation", "TaxLocation_CODE", "Name", "Type", "Description", "Reg_Employee", "Reg_Date", "HIDE");
            db.Table("TaxLocationAlias", "TaxLocation_CODE", "INO", "Arias", "Reg_Employee", "Reg_Date", "HIDE");
            DLTaxLocation dl = new DLTaxLocation();
            TaxLocation city = new TaxLocation { Name = "City", HIDE = "0", RowState = E_RowState.I };
            city.TaxLocationAliasList.Add(new TaxLocationAlias { Arias = "Downtown", HIDE = "0", RowState = E_RowState.I });
            city.TaxLocationAliasList.Add(new TaxLocationAlias { Arias = "Uptown", HIDE = "0", RowState = E_RowState.I });
            dl.SaveData(city);
            Assert.Equal("1", city.TaxLocation_CODE);
            Assert.Equal(new[] { "1", "2" }, city.TaxLocationAliasList.Select(a => a.INO));
            Assert.All(city.TaxLocationAliasList, a => Assert.Equal(E_RowState.R, a.RowState));

            // GetData with "%" returns every location along with its aliases.
            TaxLocation read = dl.GetData("%").Single();
            Assert.Equal(new[] { "Downtown", "Uptown" }, read.TaxLocationAliasList.Select(a => a.Arias));

            Stored(db, "TaxLocationAlias").Rows.RemoveAt(1);
            read.TaxLocationAliasList.RemoveAt(1);
            read.RowState = E_RowState.U;
            read.TaxLocationAliasList[0].Arias = "Centre";
            read.TaxLocationAliasList[0].RowState = E_RowState.U;
            read.TaxLocationAliasList.Add(new TaxLocationAlias { Arias = "Harbour", HIDE = "0", RowState = E_RowState.I });
            dl.SaveData(read);
            Assert.Null(Stored(db, "TaxSheet"));
            Assert.Equal(new[] { "Centre", "Harbour" }, dl.GetData("1").Single().TaxLocationAliasList.Select(a => a.Arias));
        }

        /// <summary>
        /// Creates the tax tables and seeds tax 1 at rate 7 and location 5, which the register
        /// lines refer to.
        /// </summary>
        static void TaxTables(StandInDatabase db)
        {
            db.Table("TaxSalesH", "TaxSalesH_CODE", "TaxSalesHName", "TaxAdd", "HIDE", "Reg_Employee", "Reg_Date");
            db.Table("TaxSalesD", "TaxSalesH_CODE", "TaxLocation_CODE", "Tax_Code", "SNO", "BillPrint", "Reg_Employee", "Reg_Date", "HIDE");
            db.Table("TaxLocation", "TaxLocation_CODE", "Name", "Type", "Description", "Reg_Employee", "Reg_Date", "HIDE");
            db.Table("TaxLocationAlias", "TaxLocation_CODE", "INO", "Arias", "Reg_Employee", "Reg_Date", "HIDE");
            db.Table("Tax", TaxColumns.Split(' '));
            db.AddRow("Tax", "Tax_Code", "1", "Name", "State", "Rate", "7", "HIDE", "0");
            db.AddRow("TaxLocation", "TaxLocation_CODE", "5", "Name", "City", "HIDE", "0");
        }

        [Fact]
        public void L8_New_tax_register_saves_its_lines_under_its_code_and_reads_them_with_rate_and_location()
        {
            StandInDatabase db = TestDatabase.Open();
            TaxTables(db);
            DLTaxSalesH dl = new DLTaxSalesH();
            TaxSalesH h = new TaxSalesH { TaxSalesHName = " Goods ", TaxAdd = "1", HIDE = "0", RowState = E_RowState.Inserted };
            h.TaxSalesDList.Add(new TaxSalesD { Tax_Code = "1", TaxLocation_CODE = "5", BillPrint = true, HIDE = "0", RowState = E_RowState.Inserted });
            // Saving gives the new register code "1", passes it down to its line along with SNO
            // "1", and stores the name trimmed.
            dl.SaveData(h);
            Assert.Equal("1", h.TaxSalesH_CODE);
            Assert.Equal(new[] { "1", "1" }, new[] { h.TaxSalesDList[0].TaxSalesH_CODE, h.TaxSalesDList[0].SNO });
            Assert.Equal("Goods", Stored(db, "TaxSalesH").Rows[0]["TaxSalesHName"]);

            List<TaxSalesH> heads = null; List<TaxLocation> locations = null; List<Tax> taxes = null;
            // GetData fills all three lists through ref and links each line to its Tax and
            // TaxLocation by code.
            dl.GetData(ref heads, ref locations, ref taxes);
            TaxSalesD line = heads.Single().TaxSalesDList.Single();
            Assert.True(line.BillPrint);
            Assert.Equal("7", line.Tax.Rate);
            Assert.Equal("City", line.TaxLocation.Name);

            heads[0].RowState = E_RowState.Deleted;
            // Deleting the register removes only its header row, and its line row stays.
            dl.SaveData(heads[0]);
            Assert.Empty(Stored(db, "TaxSalesH").Rows);
            Assert.Single(Stored(db, "TaxSalesD").Rows);
        }

        [Fact]
        public void L7_Lines_under_a_saved_register_are_added_with_their_number_and_changed()
        {
            StandInDatabase db = TestDatabase.Open();
            TaxTables(db);
            db.AddRow("TaxSalesH", "TaxSalesH_CODE", "3", "TaxSalesHName", "Food", "TaxAdd", "1", "HIDE", "0");
            db.AddRow("TaxSalesD", "TaxSalesH_CODE", "3", "Tax_Code", "1", "TaxLocation_CODE", "5", "SNO", "1", "BillPrint", "0");
            DLTaxSalesH dl = new DLTaxSalesH();
            List<TaxSalesH> heads = null; List<TaxLocation> locations = null; List<Tax> taxes = null;
            dl.GetData(ref heads, ref locations, ref taxes);
            TaxSalesH h = heads.Single();
            h.RowState = E_RowState.Modified;
            h.TaxSalesDList[0].BillPrint = true;
            h.TaxSalesDList[0].RowState = E_RowState.Modified;
            h.TaxSalesDList.Add(new TaxSalesD { TaxSalesH_CODE = "3", Tax_Code = "1", TaxLocation_CODE = "5", HIDE = "0", RowState = E_RowState.Inserted });
            // The modified line is rewritten with BillPrint "1". The new line takes the next SNO,
            // 2, and its unset BillPrint is stored as "0".
            dl.SaveData(h);

            Assert.Equal(new[] { "3", "2" }, new[] { h.TaxSalesDList[1].TaxSalesH_CODE, h.TaxSalesDList[1].SNO });
            Assert.Equal(new object[] { "1", "0" }, Stored(db, "TaxSalesD").Rows.Cast<DataRow>().Select(r => r["BillPrint"]));
        }

        [Fact]
        public void L9_Sheets_of_a_saved_tax_are_added_under_its_code_and_changed()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("Tax", TaxColumns.Split(' '));
            db.AddRow("Tax", "Tax_Code", "2", "Name", "City", "Rate", "2", "HIDE", "0");
            db.Table("TaxSheet", "Tax_Code", "SalesTax", "UpperBracket", "Reg_Employee", "Reg_Date", "HIDE");
            db.AddRow("TaxSheet", "Tax_Code", "2", "SalesTax", "0.1", "UpperBracket", "10", "HIDE", "0");
            DLTax dl = new DLTax();
            Tax tax = ((List<Tax>)dl.GetData()).Single();
            tax.RowState = E_RowState.Updated;
            tax.TaxSheetList.Add(new TaxSheet { SalesTax = " 0.2 ", UpperBracket = " 20 ", HIDE = "0", RowState = E_RowState.Inserted });
            // The new sheet takes the tax's code "2", and the padded strings " 0.2 " and " 20 "
            // are stored as the decimals 0.2 and 20.
            dl.SaveData(tax);
            Assert.Equal(new object[] { "2", 0.2m, 20m }, new[] { "Tax_Code", "SalesTax", "UpperBracket" }.Select(c => Stored(db, "TaxSheet").Rows[1][c]));

            TaxSheet first = tax.TaxSheetList[0];
            first.SalesTax = "0.15";
            first.RowState = E_RowState.Updated;
            // Only the first sheet, now Updated, is left in the list, and the next save rewrites
            // its SalesTax as 0.15.
            tax.TaxSheetList.RemoveAt(1);
            tax.RowState = E_RowState.Updated;
            dl.SaveData(tax);
            Assert.Equal("0.15", Stored(db, "TaxSheet").Rows[0]["SalesTax"]);
        }

        [Fact]
        public void L10_L11_New_invoice_saves_its_shown_items_links_its_sales_and_reads_back_with_items()
        {
            RecordingDatabase db = Open();
            DLTMHeader dl = new DLTMHeader();
            TMHeader inv = new TMHeader { Store_Code = "S1", HDate = "20260105", Amount = "100", HIDE = "0", RowState = E_RowState.Added };
            inv.TMItemList.Add(new TMItem { SNO = 1, ItemName = "Pen", Quantity = "2", Price = "5", Amount = "10", HIDE = "0", RowState = E_RowState.Added });
            inv.TMItemList.Add(new TMItem { SNO = 2, ItemName = "Gone", HIDE = "1", RowState = E_RowState.Added });
            inv.POSDList.Add(new POSD { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260105", HNO = "7", SNO = 1, RowState = E_RowState.Original });
            // Saving a new invoice gives it HNumber "1" and stores only the item with HIDE "0".
            // The Original sale line is linked by sp_PB_POSD_Update_TMID carrying that number as
            // @POSD_TMID.
            dl.SaveData(inv);

            Assert.Equal("1", inv.HNumber);
            DataRow item = Stored(db, "TMItem").Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { "1", "Pen", "10" }, new[] { "HNumber", "ItemName", "Amount" }.Select(c => Convert.ToString(item[c])));
            CommandParameter link = db.Sent.Single(p => p.CommandText == "sp_PB_POSD_Update_TMID");
            Assert.Equal("1", link.GetParameterValue("@POSD_TMID"));

            db.AddRow("TMHeader", "HNumber", "2", "Store_Code", "S1", "HDate", "20260106");
            db.Results("sp_PB_TMHeader_GetList", "TMHeader", "TMItem");
            // Reads store S1's invoices in the date range with their items. The second invoice was
            // added straight to the table and has no items.
            List<TMHeader> read = dl.GetData("S1", "", "20260101", "20260131", "", "", "");
            Assert.Equal("Pen", read[0].TMItemList.Single().ItemName);
            Assert.Empty(read[1].TMItemList);

            read[0].RowState = E_RowState.Modified;
            read[1].RowState = E_RowState.Deleted;
            // Saving the list sends sp_PB_TMHeader_Update for both invoices, with @UpdateType "1"
            // for Modified and "2" for Deleted.
            dl.SaveData(read);
            Assert.Equal(new[] { "1", "2" }, db.Sent.Where(p => p.CommandText == "sp_PB_TMHeader_Update").Select(p => p.GetParameterValue("@UpdateType")));
            // Saving the first invoice again after this save throws JalvaNiaException.
            Assert.Throws<JalvaNiaException>(() => dl.SaveData(read[0]));
            CommandParameter header = new CommandParameter("sp_PB_TMHeader_Insert");
            header.AddParameter("@HNumber", "1");
            // Building item saves for the read items under an insert header also throws
            // JalvaNiaException.
            Assert.Throws<JalvaNiaException>(() => new DLTMItem().GetSaveParam(header, read[0].TMItemList));
        }

        [Fact]
        public void L12_Day_compare_fills_missing_days_pads_the_first_and_totals_sales()
        {
            RecordingDatabase db = Open();
            db.Load("CompareDaySales", T("Day Sales2 ShipAmount2 DEPOSIT2 StoreCreditPayment2 VoucherAmount2", R("Day", "1", "Sales2", "100"), R("Day", "2", "Sales2", "50"), R("Day", "5", "Sales2", "25")));
            db.Load("CompareDaySales3", T("Day3 Sales3 ShipAmount3 DEPOSIT3 StoreCreditPayment3 VoucherAmount3", R("Day3", "3", "Sales3", "40")));
            db.Results("spView_PB_CompareDaySales", "CompareDaySales", "CompareDaySales3");
            DLCompareDaySales dl = new DLCompareDaySales();
            // Month "3" and the start date's year give @FirstDate "2015-3". The result has one row
            // per day, 31 here, with days padded to two digits and the days missing from the table
            // filled in.
            List<CompareDaySales> first = (List<CompareDaySales>)dl.GetData("S1", "2015-03-01", "2016-03-01", "3");
            Assert.Equal("2015-3", db.Sent.Last().GetParameterValue("@FirstDate"));
            Assert.Equal(Enumerable.Range(1, 31).Select(i => i < 10 ? "0" + i : i.ToString()), first.Select(d => d.Day));
            Assert.Equal("100", first[0].Sales2);
            // FirstTotalSales adds Sales2 over the days read: 100 + 50 + 25 = 175.
            Assert.Equal("175", dl.FirstTotalSales("0"));

            // GetDatas builds @SecondDate "201612" from the end date's year and month "12". Its
            // day numbers are not padded, and day 3 holds the loaded 40.
            List<CompareDaySales> second = (List<CompareDaySales>)dl.GetDatas("S1", "2015-03-01", "2016-03-01", "12");
            Assert.Equal("201612", db.Sent.Last().GetParameterValue("@SecondDate"));
            Assert.Equal(31, second.Count);
            Assert.Equal("40", second[2].Sales3);
            Assert.Equal("1", second[0].Day);
            // Only day 3 has Sales3, so the second total is 40.
            Assert.Equal("40", dl.SecondTotalSales("0"));
        }

        [Fact]
        public void L13_Year_compare_fills_twelve_months_and_totals_each_year()
        {
            RecordingDatabase db = Open();
            db.Load("CompareYearSales", T("Hour Sales ShipAmount DEPOSIT StoreCreditPayment VoucherAmount PaymentHouseAcct", R("Hour", "1", "Sales", "100", "PaymentHouseAcct", "9"), R("Hour", "11", "Sales", "50")));
            db.Load("CompareYearSales1", T("Hour1 Sales1 ShipAmount1 DEPOSIT1 StoreCreditPayment1 VoucherAmount1", R("Hour1", "2", "Sales1", "30")));
            db.Results("spView_PB_CompareYearSales", "CompareYearSales", "CompareYearSales1");
            DLCompareSales dl = new DLCompareSales();
            // Gives twelve rows, months "01" to "12". Month 1 keeps PaymentHouseAcct 9 and month
            // 11 keeps Sales 50, so FirstTotalSales is 100 + 50 = 150.
            List<CompareSales> first = (List<CompareSales>)dl.GetData("S1", "2015", "2016");
            Assert.Equal(Enumerable.Range(1, 12).Select(i => i.ToString("00")), first.Select(m => m.Hour));
            Assert.Equal(new[] { "9", "50" }, new[] { first[0].PaymentHouseAcct, first[10].Sales });
            Assert.Equal("150", dl.FirstTotalSales("0"));

            // The second year's months are "1" to "12" unpadded, and only month 2 has Sales1 30,
            // which is also its total.
            List<CompareSales> second = (List<CompareSales>)dl.GetDatas("S1", "2015", "2016");
            Assert.Equal(Enumerable.Range(1, 12).Select(i => i.ToString()), second.Select(m => m.Hour1));
            Assert.Equal("30", second[1].Sales1);
            Assert.Equal("30", dl.SecondTotalSales("0"));
        }

        [Fact]
        public void L14_Daily_sales_detail_is_read_for_the_store()
        {
            StandInDatabase db = TestDatabase.Open();
            string[] columns = ("Store_CODE ShipAmount CreditAmount VoucherAmount DEPOSIT PaymentHouseAcct StoreCreditPayment " + Payments).Split(' ');
            db.Table("PeriodCategoryTotald", columns);
            db.AddRow("PeriodCategoryTotald", "Store_CODE", "S1", "PaymentCash", "80", "PaymentCard", "20");
            db.AddRow("PeriodCategoryTotald", "Store_CODE", "S2", "PaymentCash", "5");
            // Only the S1 row is returned, and the S2 row is left out by store.
            List<DailySalesDetail> rows = (List<DailySalesDetail>)new DLDailySalesDetail().GetData("S1", "20260101", "20260131", "", "", "");
            Assert.Equal(new[] { "80", "20" }, new[] { rows.Single().PaymentCash, rows[0].PaymentCard });
        }

        [Fact]
        public void L15_Sales_by_hour_has_24_hours_a_running_total_and_shares()
        {
            StandInDatabase db = TestDatabase.Open();
            string[] columns = ("Store_CODE Hour DiscountAmount Tax Cnt VoucherAmount ShipAmount Total TenderAmount Amount CreditAmount StoreCreditPayment NetSales TotalSales " + Payments).Split(' ');
            db.Table("DetailSalesReportByTime", columns);
            db.AddRow("DetailSalesReportByTime", "Store_CODE", "S1", "Hour", "9", "Cnt", 2, "TotalSales", 100);
            db.AddRow("DetailSalesReportByTime", "Store_CODE", "S1", "Hour", "14", "Cnt", 1, "TotalSales", 50);
            db.AddRow("DetailSalesReportByTime", "Store_CODE", "S1", "Hour", "20", "Cnt", 1, "TotalSales", -10);
            // Every hour from 00 to 23 is returned, loaded or not. SalesTotal is a running total:
            // 100 at hour 9, 150 at hour 14, and 140 at hour 20 after the -10.
            List<DetailSalesReportByTime> hours = (List<DetailSalesReportByTime>)new DLDetailSalesReportByTime().GetData("S1", "20260101", "20260131");
            Assert.Equal(Enumerable.Range(0, 24).Select(i => i.ToString("00")), hours.Select(h => h.Hour));
            Assert.Equal(new[] { 100m, 150m, 140m }, new[] { hours[9].SalesTotal, hours[14].SalesTotal, hours[20].SalesTotal });
            // OccupancyRate is an hour's TotalSales divided by the final total 140, times 100, in
            // N2 format, so hour 9 is 100 / 140 * 100. The negative hour shows 0.00, and an hour
            // with no row stays null.
            Assert.Equal(new[] { (100d / 140 * 100).ToString("N2"), (50d / 140 * 100).ToString("N2"), 0d.ToString("N2"), null }, new[] { hours[9], hours[14], hours[20], hours[0] }.Select(h => h.OccupancyRate));
            // Cnt comes back as the int 2.
            Assert.Equal(2, hours[9].Cnt);
        }

        [Fact]
        public void L16_Commission_setting_takes_the_owner_code_by_type_and_is_merged_to_its_customer()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("CommissionManager", "Store_CODE", "Customer_CODE", "ManageSection", "FixAmount", "SaleRate", "ProfitRate", "MaxAmount", "Reg_Employee", "Reg_Date", "HIDE");
            DLCommissionManager dl = new DLCommissionManager();
            CommandParameter employee = new CommandParameter("sp_PB_Employee_Insert");
            employee.AddParameter("@Employee_CODE", "E9");
            // With type "E", the customer code is taken from the employee command's
            // @Employee_CODE, E9. With type "S", it is left DBNull. SaleRate "5" is stored as the
            // decimal 5.
            List<CommandParameter> save = new List<CommandParameter> {
                dl.sp_CommissionManager_InsertUpdate(employee, new CommissionManager { Store_CODE = "S1", ManageSection = "1", SaleRate = "5", HIDE = "0" }, "E"),
                dl.sp_CommissionManager_InsertUpdate(employee, new CommissionManager { Store_CODE = "S1", ManageSection = "2", HIDE = "0" }, "S") };
            dl.ExecProc(ref save);
            DataTable stored = Stored(db, "CommissionManager");
            Assert.Equal(new object[] { "E9", DBNull.Value }, stored.Rows.Cast<DataRow>().Select(r => r["Customer_CODE"]));
            Assert.Equal(5m, stored.Rows[0]["SaleRate"]);

            CommandParameter get = dl.sp_CommissionManager_Get("S1", "E9", "1");
            DataSet ds = dl.GetProc(ref get);
            List<Customer> customers = new List<Customer> { new Customer { Customer_CODE = "E9" }, new Customer { Customer_CODE = "C1", CommissionManager = new CommissionManager() } };
            // Merge gives customer E9 the setting with its code. C1 has no stored setting, so its
            // CommissionManager is set to null even though one was set before.
            dl.Merge(customers, (List<CommissionManager>)dl.FillData(ds.Tables[0]));
            Assert.Equal("5", customers[0].CommissionManager.SaleRate);
            Assert.Null(customers[1].CommissionManager);
        }
    }
}
