/*
 * Checks the sales-slip data classes DLPOSH, DLPOSD, DLPOSMain, DLCustomerLevelPrice and DLSetItem
 * against the StandInDatabase that TestDatabase.Open returns. Most tests call Open, seed rows with
 * Row or AddRow, and build a CommandParameter from a data class. They run it with GetProc or
 * ExecProc, then turn the result into objects with FillData or read the tables back directly. Save
 * tests follow the keys assigned to the header into each child table and check the row states left
 * behind. The tax list, the BASD list and the POSState flag are global, so the tests that change
 * them put them back in finally blocks.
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
    public class SalesSlipTests
    {
        /// <summary>
        /// Column names are separated by single spaces because Row splits them on ' '. Row gives
        /// every name a value, so the seeded POSH row has each column that FillData may read.
        /// </summary>
        const string PoshCols = "Store_CODE POS_CODE HDATE BillType HNO BillNumber SaleDate Customer_CODE TaxLocation_CODE Status ReturnCHK ItemCost ItemAmount DiscountAmount VoucherAmount ShipAmount Total TenderAmount Amount CreditAmount StoreCreditPayment Deposit ChangeAmount Tax CreatePoint TaxCHK CashCHK LINK_ID Group_CODE CommissionAmount Note Reg_Employee Reg_Date HIDE MemberName";
        /// <summary>
        /// POSD line columns for Row. TaxSalesH_CODE is how a line refers to the tax group T1 that
        /// Open adds.
        /// </summary>
        const string PosdCols = "Store_CODE POS_CODE HDATE BillType HNO SNO Warehouse_CODE TaxSalesH_CODE ItemType Item_CODE TaxInclusiveCHK Status ReturnCHK ReturnQuantity ShippingStatus Quantity Cost DefaultPrice SalesPrice SalesFullPrice DiscountBeforeAmount DiscountAmount Amount Tax NoTAX batchDetails NoTAXReasonCode LINK_ID Memo BatchNo";
        /// <summary>
        /// POSItem and ScaleItem columns. The item lookups read these tables, so a row needs each
        /// of them even when most values are empty.
        /// </summary>
        const string ItemCols = "Item_CODE CategoryCode ItemGroup ParentsItemSection ParentsItemCode AdminStore PublicItem ItemType ItemName Standard Barcode UnitCode DESC1 DESC2 DESC3 Madein EBTSection RentalSection RentalType SerialMultiSection WeightType WeightCode WeightScale PeriodCircle MSRP DiscountUse PromotionCode PromotionValue InventoryState InventoryManage BarcodeType MessageCode PointUse PointRate CommisionProcessType CreateDate StyleCode StyleCode2 StyleCode3 StyleNameString StyleBarcodeString StyleStandardString Memo Reg_Employee Reg_Date HIDE OpenPrice expiryAddSall expiryAddReceiving MinimumStock MinimumStockRoal NotRefund StoreOutPrice StoreInPrice StoreInRateBracket StoreOutRateBracket";

        /// <summary>A row with every column of cols, "" unless named in "col=value ..." of values.</summary>
        static void Row(StandInDatabase db, string table, string cols, string values)
        {
            // Each pair is split on '=' and goes in as name to value, so a value can hold neither
            // a space nor '='. A repeated name makes ToDictionary throw. An empty values string
            // yields a single piece with no '=' and fails at v[1], so callers always name at least
            // one column.
            Dictionary<string, string> given = values.Split(' ').Select(v => v.Split('=')).ToDictionary(v => v[0], v => v[1]);
            // AddRow takes a flat name, value, name, value list. For cols "A B" and values "B=1"
            // this builds { "A", "", "B", "1" }, so every listed column is present and the ones
            // not named hold "".
            db.AddRow(table, cols.Split(' ').SelectMany(c => new object[] { c, given.ContainsKey(c) ? given[c] : "" }).ToArray());
        }

        /// <summary>
        /// Returns a freshly opened database. The login singletons it sets are process-wide, so
        /// each test that calls it starts from the same store S1, till P1, bill date 20260301 and
        /// employee E01.
        /// </summary>
        static StandInDatabase Open()
        {
            StandInDatabase db = TestDatabase.Open();
            // These values are read by the data classes while building commands. A save takes
            // HDATE from BillHDATE and Reg_Employee from EmployeeSelectCode, which H1 checks.
            LoginSystem.Instance.IsItemAllSearch = false;
            LoginSystem.Instance.GeneralMemberCode = "GEN";
            LoginPOS.Instance.StoreCode = "S1";
            LoginPOS.Instance.POSCode = "P1";
            LoginPOS.Instance.BillHDATE = "20260301";
            LoginPOS.Instance.MRA_Enabled = false;
            LoginEmployee.Instance.EmployeeSelectCode = "E01";
            // Tax group T1 with TaxAdd 0 is what the seeded POSD rows point at. The line read in
            // H2 gets TaxAdd "0" from this row.
            Row(db, "TaxSalesH", "TaxSalesH_CODE TaxSalesHName TaxAdd Reg_Employee Reg_Date HIDE", "TaxSalesH_CODE=T1 TaxAdd=0");
            return db;
        }

        static int Count(StandInDatabase db, string table)
        {
            // A table that has never been written is missing from the DataSet, and the null is
            // counted as zero. Assertions after a delete therefore still work when the table was
            // never made.
            return db.Database.Tables[table]?.Rows.Count ?? 0;
        }

        [Fact]
        public void H1_Bill_is_saved_with_its_lines_and_payments()
        {
            StandInDatabase db = Open();
            // SaleBasic is a shared counter, so the test compares against the value it had before
            // the save rather than a fixed number.
            int sales = LoginPOS.Instance.SaleCount.SaleBasic;
            // Inserted sends the header as new. HNO, BillNumber and HDATE are left empty here for
            // the save to fill in.
            POSH posh = new POSH { Store_CODE = "S1", POS_CODE = "P1", BillType = "10", Customer_CODE = "GEN", Total = "10", RowState = E_RowState.Inserted };
            POSD line = new POSD { SNO = 1, ItemType = "I0101", Item_CODE = "I1", Quantity = "1", Amount = "10", RowState = E_RowState.Added };
            line.Item.RentalSection = "0";
            line.POSDiscountList.Add(new POSDiscount { SNO = "1", DiscountValue = "1" });
            line.POSDCommissionList.Add(new POSDCommission { SNO = "1", CommissionAmount = "2" });
            posh.POSDList.Add(line);
            // The same line is also put in the shipping list so that a SHIPINFOMATION row is
            // written. The loop below expects exactly one row in that table.
            posh.SHIPINFOMATION.POSDList.Add(line);
            posh.VoucherEntryList.Add(new VoucherEntry { Voucher_CODE = "V1", VoucherType = "G", ExpiryDate = "", ProcessType = "0" });
            posh.POSACList.Add(new POSAC { SNO = 1, PaymentType = "CASH", PayAmount = "10", RowState = E_RowState.Added });
            posh.LayawayList.Add(new Layaway { SNO = 1, Item_CODE = "I1" });
            posh.POSTAXList.Add(new POSTAX { INO = "1", SNO = 1, Tax_Code = "1", Tax = "0.7", RowState = E_RowState.Inserted });

            // One SaveData call writes the header and every child list given above.
            new DLPOSH().SaveData(posh);

            DataRow header = db.Database.Tables["POSH"].Rows.Cast<DataRow>().Single();
            Assert.Equal("20260301", header["HDATE"]);
            Assert.Equal("E01", header["Reg_Employee"]);
            // HNO is only assigned during the save. The next assertion shows it is copied onto the
            // line object as well as into the rows.
            Assert.False(string.IsNullOrEmpty(posh.HNO));
            Assert.Equal(posh.HNO, line.HNO);
            // The voucher entry was built without a customer code. The stored row carries the
            // header's GEN.
            Assert.Equal("GEN", db.Database.Tables["VoucherEntry"].Rows[0]["Customer_CODE"]);
            // Each child table must hold exactly one row, and that row's HNO must equal the
            // header's. Single throws if a table has zero or several rows.
            foreach (string table in new[] { "POSD", "POSAC", "POSDiscount", "POSDCommission", "SHIPINFOMATION", "VoucherEntry" })
                Assert.Equal(posh.HNO, db.Database.Tables[table].Rows.Cast<DataRow>().Single()["HNO"].ToString());
            Assert.Equal(posh.BillNumber, db.Database.Tables["SerialItemTransaction"].Rows[0]["BillNumber"].ToString());
            // After a save the header is marked NoChanged and the line is marked Select, so a
            // second save does not insert them again.
            Assert.Equal(E_RowState.NoChanged, posh.RowState);
            Assert.Equal(E_RowState.Select, line.RowState);
            Assert.Equal(sales + 1, LoginPOS.Instance.SaleCount.SaleBasic);
            Assert.Equal(1, Count(db, "POSTAX"));
            // A second save with the header Modified and the line marked Delete. Afterwards
            // Layaway still holds one row and POSTAX holds none.
            posh.RowState = E_RowState.Modified;
            line.RowState = E_RowState.Delete;
            new DLPOSH().SaveData(posh);
            Assert.Equal(1, Count(db, "Layaway"));
            Assert.Equal(0, Count(db, "POSTAX"));
        }

        [Fact]
        public void H1_Bill_is_got_with_its_lines_and_credit_lines()
        {
            StandInDatabase db = Open();
            // Header with Amount 10 and Tax 0.8, plus a CreditAmount of 5 and a StoreCreditPayment
            // of 3. The assertions below expect one extra sale line for each of the last two.
            Row(db, "POSH", PoshCols, "Store_CODE=S1 POS_CODE=P1 HDATE=20260301 BillType=10 HNO=7 Customer_CODE=GEN Amount=10 Tax=0.8 CreditAmount=5 StoreCreditPayment=3");
            Row(db, "POSD", PosdCols, "Store_CODE=S1 POS_CODE=P1 HDATE=20260301 BillType=10 HNO=7 SNO=1 TaxSalesH_CODE=T1 Item_CODE=I1 Amount=9 DiscountAmount=1");
            // Binds the procedure name to these tables, so that a GetProc for spView_PB_POSH_Get
            // answers with them.
            db.Results("spView_PB_POSH_Get", "POSH", "POSAC", "POSTAX", "SHIPINFOMATION", "POSD", "POSDiscount", "ItemCommission", "POSDCommission", "SerialItemTransaction", "VoucherEntry", "Rental", "POSH_EINVOICE");
            DLPOSH dl = new DLPOSH();
            CommandParameter cp = dl.spView_POSH_Get("S1", "P1", "20260301", "10", "7", "");
            // GetProc fills the DataSet of the CommandParameter passed by ref. FillData then picks
            // its reading by the procedure name in cp.
            db.GetProc(ref cp);

            POSH posh = (POSH)dl.FillData(cp);

            // The expected "10.8" equals the header's Amount 10 plus its Tax 0.8.
            Assert.Equal("10.8", posh.AmountTax);
            // The expected text comes from the same language lookup the code uses, so the test
            // does not depend on which language table is loaded.
            Assert.Equal(LoginLanguage.Instance.GetValue("5206"), posh.MemberName);
            Assert.Null(posh.AccountName);
            // One stored POSD row plus the two generated lines: the credit line at index 1 for 5,
            // and the store-credit line at index 2 for 3.
            Assert.Equal(3, posh.POSDList.Count);
            Assert.Equal("10", posh.POSDList[0].SalesCost);
            POSD credit = posh.POSDList[1];
            Assert.Equal(POSD.E_ItemKind.AccountRec, credit.ItemKind);
            // The credit line carries the customer code GEN as its item barcode.
            Assert.Equal("GEN", credit.Item.Barcode);
            Assert.Equal("5", credit.Amount);
            Assert.Equal("3", posh.POSDList[2].Amount);

            // The second procedure returns the tables in another order, with POSD last. Its result
            // must still give the single stored line.
            db.Results("sp_PB_POSH_Get", "POSH", "POSAC", "POSTAX", "POSDiscount", "SHIPINFOMATION", "VoucherEntry", "POSD");
            cp = dl.sp_POSH_Get("S1", "P1", "20260301", "10", "7");
            db.GetProc(ref cp);
            Assert.Equal("I1", ((POSH)dl.FillData(cp)).POSDList.Single().Item_CODE);
        }

        [Fact]
        public void H1_Bills_are_searched_and_listed_as_order_lists()
        {
            StandInDatabase db = Open();
            Row(db, "POSH", PoshCols, "Store_CODE=S1 POS_CODE=P1 HDATE=20260301 BillType=10 HNO=1");
            Row(db, "POSH", PoshCols, "Store_CODE=S1 POS_CODE=P2 HDATE=20260301 BillType=18 HNO=2");
            Row(db, "POSH", PoshCols, "Store_CODE=S2 POS_CODE=P1 HDATE=20260301 BillType=10 HNO=3");
            DLPOSH dl = new DLPOSH();
            // Runs a search command and reads it back. The cast is needed because FillData returns
            // a different list type depending on the procedure.
            Func<CommandParameter, List<POSH>> run = cp => { db.GetProc(ref cp); return (List<POSH>)dl.FillData(cp); };

            Assert.Equal("1", run(dl.spView_POSH_Search("S2", "P2", "", "", "0", "", "", "", "")).Single().HNO);
            Assert.Equal("2", run(dl.spView_POSH_SearchOrderList("S2", "%", "18", "", "0", "", "", "", "")).Single().HNO);
            Assert.Equal("3", run(dl.sp_POSH_GetList("S2", "P1", "", "", "", "", "", "", "", "")).Single().HNO);
            // The invoice row is added with only the key columns, since this result is read as a
            // raw table rather than through FillData.
            db.AddRow("POSH_Invoice", "Store_CODE", "S1", "POS_CODE", "P1", "HDATE", "20260301", "BillType", "10", "HNO", "1");
            CommandParameter invoices = dl.spView_POSH_Invoice_Get("S1", "P1", "20260301", "20260331", "10");
            Assert.Equal("1", db.GetProc(ref invoices).Tables[0].Rows.Cast<DataRow>().Single()["HNO"]);
            CommandParameter other = new CommandParameter("sp_PB_POSH_Other");
            // A procedure name that FillData does not know makes it throw UTongException instead
            // of returning an empty result.
            Assert.Throws<UTongException>(() => dl.FillData(other));
        }

        [Fact]
        public void H1_Bill_delete_goes_through_the_POS_layer_when_POSState_is_set()
        {
            Open();
            // RecordingDatabase keeps each command sent to it instead of running it, so the test
            // can inspect the delete.
            RecordingDatabase pos = new RecordingDatabase();
            VarDataLayer.AccessPOS = pos;
            // With POSState set, DeletePOSH sends its command to VarDataLayer.AccessPOS. The
            // finally block turns the flag off so later tests use the normal path.
            VarDataLayer.POSState = true;
            try
            {
                new DLPOSH().DeletePOSH(new POSH { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "10", HNO = "7" });
            }
            finally { VarDataLayer.POSState = false; }

            // Exactly one command reaches the POS layer, and its @HNO carries the key of the
            // deleted bill.
            Assert.Equal("sp_PB_POSH_Delete", pos.Sent.Single().CommandText);
            Assert.Equal("7", pos.Sent[0].GetParameterValue("@HNO"));
        }

        [Fact]
        public void H2_Sale_lines_are_read_with_their_tax_group()
        {
            StandInDatabase db = Open();
            // The line refers to tax group T1 from Open, and its SNO is stored as the text "2".
            Row(db, "POSD", PosdCols, "Store_CODE=S1 POS_CODE=P1 HDATE=20260301 BillType=10 HNO=7 SNO=2 TaxSalesH_CODE=T1 Item_CODE=I1 Quantity=2 BatchNo=0");
            DLPOSD dl = new DLPOSD();
            CommandParameter cp = dl.sp_POSD_GetList("S1", "P1", "", "", "10", "7", "", "");
            db.GetProc(ref cp);

            POSD line = dl.FillData(cp).Single();

            Assert.Equal(2, line.SNO);
            // TaxAdd is not a POSD column. It is read through the T1 group row that Open added.
            Assert.Equal("0", line.TaxAdd);
            Assert.Equal("I1", line.Item.Item_CODE);
            Assert.Equal(E_RowState.Select, line.RowState);
            // DLPOSD reports an unknown procedure with JalvaNiaException, not the UTongException
            // that DLPOSH uses.
            Assert.Throws<Retail.Util.JalvaNiaException>(() => dl.FillData(new CommandParameter("sp_PB_POSD_Other")));
        }

        [Fact]
        public void H2_Set_lines_discounts_and_commissions_merge_by_line_number()
        {
            // Each line has the full slip key. The lines differ only in their int SNO, while the
            // child objects below hold SNO as a string.
            Func<int, POSD> line = sno => new POSD { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "10", HNO = "7", SNO = sno, Item_CODE = "I1" };
            POSD first = line(1), second = line(2);
            List<POSD> lines = new List<POSD> { first, second };
            DLPOSD dl = new DLPOSD();

            // Each Merge attaches a child to the line whose key and SNO match it. The set member
            // with SNO "2" goes to the second line only, the discount to the first, and the
            // commission to the second.
            dl.Merge(lines, new List<POSDSET> { new POSDSET { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "10", HNO = "7", SNO = "2", Item_CODE = "I1" } });
            dl.Merge(lines, new List<POSDiscount> { new POSDiscount { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "10", HNO = "7", SNO = "1" } });
            dl.Merge(lines, new List<POSDCommission> { new POSDCommission { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "10", HNO = "7", SNO = "2" } });

            Assert.Empty(first.POSDSETList);
            Assert.Single(second.POSDSETList);
            Assert.Single(first.POSDiscountList);
            Assert.Empty(second.POSDiscountList);
            Assert.Empty(first.POSDCommissionList);
            Assert.Single(second.POSDCommissionList);
        }

        [Fact]
        public void H2_Line_state_and_kind_pick_the_command()
        {
            Open();
            LoginPOS.Instance.POSMode = LoginPOS.E_POSMode.Normal;
            // RentalSection is set on each line's item before the save commands are built.
            Func<E_RowState, POSD.E_ItemKind, POSD> line = (state, kind) => { POSD p = new POSD { Store_CODE = "S1", SNO = 1, ItemType = "I0102", RowState = state, ItemKind = kind }; p.Item.RentalSection = "0"; return p; };
            List<POSD> lines = new List<POSD> { line(E_RowState.Inserted, POSD.E_ItemKind.Item), line(E_RowState.Update, POSD.E_ItemKind.Item),
                line(E_RowState.Delete, POSD.E_ItemKind.Item), line(E_RowState.Inserted, POSD.E_ItemKind.Voucher), line(E_RowState.Select, POSD.E_ItemKind.Item) };

            // The header is null, so each command keeps the line's own keys, such as @Store_CODE
            // S1.
            List<CommandParameter> sent = new DLPOSD().GetSaveParam(null, lines);

            // Inserted, Update and Delete map to the three procedures in list order. The Voucher
            // line and the Select line produce no command, so five lines yield three commands.
            Assert.Equal(new[] { "sp_PB_POSD_Insert", "sp_PB_POSD_Update", "sp_PB_POSD_Delete" }, sent.Select(p => p.CommandText));
            Assert.Equal("S1", sent[0].GetParameterValue("@Store_CODE"));
        }

        [Fact]
        public void H3_Item_is_looked_up_as_a_sale_line_with_cost_and_tax()
        {
            StandInDatabase db = Open();
            LoginLanguage.Instance.UseLanguageEnum = E_Language.English;
            // I1 is a sellable item with in and out prices and both rate brackets in T1. L1 has
            // item type I0110, which the lookup below refuses.
            Row(db, "POSItem", ItemCols, "Item_CODE=I1 ItemType=I0101 HIDE=0 RentalSection=0 StoreOutPrice=20 StoreInPrice=10 StoreInRateBracket=T1 StoreOutRateBracket=T1");
            Row(db, "POSItem", ItemCols, "Item_CODE=L1 ItemType=I0110 HIDE=0 StoreOutPrice=5");
            db.Results("sp_PB_POSItem_GetByCode", "POSItem", "SetItem", "ItemMessage", "ItemCommission", "StoreItemPromotion", "ItemImage");
            // The tax list is global, so the previous list is kept here and put back in the
            // finally block.
            List<TaxSalesH> taxes = StoreTax.Instance.TaxSalesHList;
            // One tax group T1 with a single 10 percent tax named VAT, which the created line's
            // TaxRate and TaxName come from.
            StoreTax.Instance.TaxSalesHList = new List<TaxSalesH> { new TaxSalesH { TaxSalesH_CODE = "T1", TaxAdd = "0",
                TaxSalesDList = new List<TaxSalesD> { new TaxSalesD { Tax = new Tax { Tax_Code = "X", Name = "VAT", Rate = "10" } } } } };
            DLPOSMain dl = new DLPOSMain();
            try
            {
                POSD line = dl.CreatePOSDByItemCode("I1", "C1");

                Assert.Equal("I1", line.Item_CODE);
                Assert.Equal("20", line.SalesPrice);
                // The expected Cost of 11 equals StoreInPrice 10 raised by the 10 percent rate: 10
                // × 1.1 = 11.
                Assert.Equal("11", line.Cost);
                Assert.Equal("10", line.TaxRate);
                Assert.Equal("VAT", line.TaxName);
                Assert.Equal(E_RowState.Added, line.RowState);
                POSH posh = new POSH { Store_CODE = "S1", POS_CODE = "P1", BillType = "10", Customer_CODE = "GEN", RowState = E_RowState.Inserted };
                posh.POSDList.Add(line);
                // The line from the lookup can be saved directly. The save writes one
                // SerialItemTransaction row for it.
                new DLPOSH().SaveData(posh);
                Assert.Equal(1, Count(db, "SerialItemTransaction"));
                // An unknown item code gives null, while an item of type I0110 makes the lookup
                // throw.
                Assert.Null(dl.CreatePOSDByItemCode("I9", "C1"));
                Assert.Throws<UTongException>(() => dl.CreatePOSDByItemCode("L1", "C1"));
            }
            finally { StoreTax.Instance.TaxSalesHList = taxes; }
        }

        [Fact]
        public void H3_Price_stock_and_scale_lookups()
        {
            StandInDatabase db = Open();
            db.AddRow("POSItemPrice", "Item_CODE", "I1", "StoreOutPrice", "18");
            Row(db, "ScaleItem", ItemCols, "Item_CODE=W1 WeightCode=200 HIDE=0");
            ((Store)LoginStore.Instance).Store_CODE = "S1";
            DLPOSMain dl = new DLPOSMain();

            CodeNameValue price = dl.GetCustomerPrice("C1", "I1").Single();
            Assert.Equal("I1", price.Code);
            Assert.Equal("18", price.Value);
            Assert.Equal("W1", dl.SearchScaleItem("200").Single().Item_CODE);
            Assert.Empty(dl.SearchScaleItem("300"));
            // The single quote in the code is doubled in the SQL text, so "A'B" becomes 'A''B'
            // inside the literal.
            dl.GetItemInventoryQty("A'B");
            Assert.Equal("SELECT dbo.fn_PB_InventoryItem_Get('S1', '%', 'A''B')", db.SqlLog.Last());
        }

        [Fact]
        public void C3_Level_price_is_saved_and_priced_by_customer_type()
        {
            StandInDatabase db = Open();
            DLCustomerLevelPrice dl = new DLCustomerLevelPrice();
            // The level price is stored for store 1000 with Level1 15. RowState Added makes
            // GetSaveParam emit an insert for it.
            List<CustomerLevelPrice> prices = new List<CustomerLevelPrice> { new CustomerLevelPrice { Store_CODE = "1000", Item_CODE = "I1", Level1 = "15", RowState = E_RowState.Added } };
            List<CommandParameter> cps = dl.GetSaveParam(prices);
            db.ExecProc(ref cps);
            // After ExecProc, SetSaveParam marks each saved price Original, so it is not sent
            // again.
            dl.SetSaveParam(prices);
            db.Table("CustomerLevelPrice", "Reg_Date");
            // Two option rows, codes 127 and 128, are put into the global BASD list.
            // CustomerLevelPrice reads them, and the finally block removes both.
            BASD option = new BASD { BASH_CODE = "A0", BASD_CODE = "127", Field1 = "A5102" }, level = new BASD { BASH_CODE = "A0", BASD_CODE = "128", Field1 = "A6101" };
            VarObject.g_BasInfo.m_BASDList.AddRange(new[] { option, level });
            try
            {
                Item item = new Item { Item_CODE = "I1", OutPrice = "20" };
                // The price given as the text "15" is stored in a decimal column.
                Assert.Equal(15m, db.Database.Tables["CustomerLevelPrice"].Rows[0]["Level1"]);
                Assert.Equal(E_RowState.Original, prices[0].RowState);
                // Customer type "S" gets the item's Level1 price of 15. An unknown type "X" falls
                // back to the item's OutPrice of 20.
                Assert.Equal("15", dl.CustomerLevelPrice("C1", "I1", "S", item));
                Assert.Equal("20", dl.CustomerLevelPrice("C1", "I1", "X", item));
                // A locker item priced by the locker it carries.
                Item locker = new Item { Item_CODE = "I1", ItemType = "I0110", OutPrice = "20", LockerH = new LockerH { LockerH_PriceLevel1 = "12" } };
                // For an item of type I0110, the price comes from LockerH_PriceLevel1 (12) instead
                // of the stored level price.
                Assert.Equal("12", dl.CustomerLevelPrice("C1", "I1", "S", locker));
                // With the second option's Field1 changed, type "S" no longer gets Level1, and the
                // OutPrice of 20 is returned.
                level.Field1 = "A6102";
                Assert.Equal("20", dl.CustomerLevelPrice("C1", "I1", "S", item));
                // The item's own lookup fails: sp_PB_Item_Get has none of its result tables here.
                Assert.ThrowsAny<Exception>(() => dl.CustomerLevelPrice("C1", "I9", "S"));
            }
            finally
            {
                VarObject.g_BasInfo.m_BASDList.Remove(option);
                VarObject.g_BasInfo.m_BASDList.Remove(level);
            }
        }

        [Fact]
        public void F6_Set_members_are_saved_read_in_SNO_order_and_merged_by_item_type()
        {
            StandInDatabase db = Open();
            DLSetItem dl = new DLSetItem();
            // Two members of set B1 with SNO "2" and "10". The read order below depends on how
            // these two values compare.
            List<CommandParameter> cps = new List<CommandParameter> { dl.sp_SetItem_Insert(new SetItem { Item_CODE = "B1", MemberItem = "M2", MemberQty = "2", SNO = "2", HIDE = "0" }),
                dl.sp_SetItem_Insert(new SetItem { Item_CODE = "B1", MemberItem = "M10", MemberQty = "1", SNO = "10", HIDE = "0" }) };
            db.ExecProc(ref cps);
            db.Table("SetItem", "Reg_Date");
            CommandParameter cp = dl.sp_SetItem_Get("B1", "", "", "");
            db.GetProc(ref cp);

            List<SetItem> members = (List<SetItem>)dl.FillData(cp);
            // M10 comes before M2. "10" sorts before "2" when the values are compared as text.
            Assert.Equal(new[] { "M10", "M2" }, members.Select(m => m.MemberItem));
            // DataTable column names are matched without regard to case. Reg_Employee is filled
            // from EmployeeSelectCode E01, set in Open.
            Assert.Equal("E01", db.Database.Tables["SetItem"].Rows[0]["REG_EMPLOYEE"]);

            Item box = new Item { Item_CODE = "B1", ItemType = "I0105" }, plain = new Item { Item_CODE = "B1", ItemType = "I0101" };
            // Both items have code B1, so each receives both members. The I0105 item gets them in
            // BoxItemList and the I0101 item in SetItemList.
            dl.Merge(new List<Item> { box, plain }, members);
            Assert.Equal(2, box.BoxItemList.Count);
            Assert.Equal(2, plain.SetItemList.Count);
        }
    }
}
