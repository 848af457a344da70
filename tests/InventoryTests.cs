/*
 * Exercises the inventory data classes against the StandInDatabase that TestDatabase.Open returns.
 * Each test seeds rows by table name, calls a DL class's read or save methods, then checks the
 * mapped objects or the rows left in db.Database. Reads go through GetData, or through a command
 * builder followed by GetProc and FillData. Saves go through SaveData or through the GetSaveParam,
 * ExecProc, SetSaveParam sequence, where the last step resets each object's RowState once the
 * commands have run. Tests that change the global store list or the login's IsItemAllSearch flag
 * put them back in a finally block.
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
    public class InventoryTests
    {
        /// <summary>
        /// Pairs each space-separated column name with the value at the same index and passes the
        /// flat name, value, name, value array to AddRow. Columns beyond the supplied values get an
        /// empty string, so Row(db, t, "A B C", 1) adds A=1, B="" and C="".
        /// </summary>
        static void Row(StandInDatabase db, string table, string columns, params object[] values)
        {
            string[] names = columns.Split(' ');
            db.AddRow(table, names.SelectMany((c, i) => new[] { c, i < values.Length ? values[i] : "" }).ToArray());
        }

        [Fact]
        public void G1_Inventory_is_read_and_new_or_edited_rows_are_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            const string cols = "Store_CODE Warehouse_CODE Item_CODE BeginQty BeginAmount InventoryQty CustomerQty OrderQty Note Reg_Date RowCheck ItemName";
            // The two rows differ in RowCheck: the S1 row has it empty and the S2 row has 1. The
            // asserts below expect that difference to decide INSERTED versus UNCHANGED.
            Row(db, "Inventory", cols, "S1", "01", "A", "0", "0", "4", "0", "0", "", "", "", "Apple");
            Row(db, "Inventory", cols, "S2", "01", "B", "2", "0", "9", "0", "0", "", "", "1", "Pear");
            DLInventory dl = new DLInventory();

            // Percent signs act as match-all filters for the first two arguments, so both rows
            // come back in table order.
            List<Inventory> list = (List<Inventory>)dl.GetData("%", "%", "", "", "", "", "", "", "", "");
            Assert.Equal(new[] { "Apple", "Pear" }, list.Select(i => i.ItemName));
            Assert.Equal(E_RowState.INSERTED, list[0].RowState);
            Assert.Equal(E_RowState.UNCHANGED, list[1].RowState);

            // Only the INSERTED row is edited, and the UNCHANGED one is expected to produce no
            // command, which is why exactly one command is asserted.
            list[0].BeginQty = "3";
            List<CommandParameter> cmds = dl.GetSaveParam(list);
            dl.ExecProc(ref cmds);
            // SetSaveParam runs after ExecProc so states are reset only once the commands have
            // executed; afterwards every item reads UNCHANGED.
            dl.SetSaveParam(list);
            Assert.Single(cmds);
            // The edited BeginQty of "3" lands in the EditBeginQty column as decimal 3.
            Assert.Equal(3m, db.Database.Tables["Inventory"].Select("Store_CODE = 'S1'")[0]["EditBeginQty"]);
            Assert.All(list, i => Assert.Equal(E_RowState.UNCHANGED, i.RowState));
        }

        /// <summary>
        /// Seeds one head table and one line table under the given names, so the same data serves
        /// both the adjustment and the movement procedures. The two heads share date and HNO but
        /// differ in store. S1 gets line A (IOType I, ApplyQty 5, SystemInventory 7) and line B
        /// (IOType O, ApplyQty 1). S2 gets line C (IOType I, ApplyQty 2), whose AfterWareHouse is
        /// 02.
        /// </summary>
        static void AddAdjustmentRows(StandInDatabase db, string head, string lines)
        {
            const string h = "Store_CODE HDATE HNO BillSection ReasonCode ReasonName Memo HIDE";
            const string d = "Store_CODE HDATE HNO SNO AfterStore_CODE AfterWareHouse Barcode Cost Warehouse_CODE Item_CODE IOType ItemName ItemType nowQty CheckInventory ApplyQty Memo BatchNo batchDetails Standard UnitName DESC1 DESC2 DESC3 SystemInventory";
            Row(db, head, h, "S1", "20240301", "000001", "80", "R1");
            Row(db, head, h, "S2", "20240301", "000001", "81", "R1");
            Row(db, lines, d, "S1", "20240301", "000001", "1", "", "", "", "", "01", "A", "I", "Apple", "", "", "", "5", "", 0, "", "", "", "", "", "", "7");
            Row(db, lines, d, "S1", "20240301", "000001", "2", "", "", "", "", "01", "B", "O", "Pear", "", "", "", "1", "", 0);
            Row(db, lines, d, "S2", "20240301", "000001", "1", "", "02", "", "", "01", "C", "I", "Plum", "", "", "", "2", "", 0);
        }

        [Fact]
        public void G2_Adjustments_are_read_by_store_and_a_new_one_is_saved_with_its_lines_and_serials()
        {
            StandInDatabase db = TestDatabase.Open();
            AddAdjustmentRows(db, "InventoryAdjustment", "AdjustmentLines");
            // Registers the head and line tables as what this procedure returns.
            db.Results("sp_PB_InventoryAdjustment_Get", "InventoryAdjustment", "AdjustmentLines");
            DLInventoryAdjustmentRegister dl = new DLInventoryAdjustmentRegister();

            // Lines are attached to the head of the same store: S1 gets A and B in SNO order, and
            // S2 gets only C.
            List<InventoryTrans> read = (List<InventoryTrans>)dl.GetData("%", "", "");
            Assert.Equal(new[] { "A", "B" }, read[0].InventoryTransDetailList.Select(d => d.Item_CODE));
            Assert.Equal("C", read[1].InventoryTransDetailList.Single().Item_CODE);

            // HNO is empty, so the save has to assign the number; the asserts then check that the
            // line was stored under the same number.
            InventoryTrans trans = new InventoryTrans { Store_CODE = "S1", HDATE = "20240302", BillSection = "80", HNO = "", RowState = E_RowState.Inserted };
            InventoryTransDetail line = new InventoryTransDetail { Store_CODE = "S1", HDATE = "20240302", Item_CODE = "A", ApplyQty = "2", RowState = E_RowState.Inserted };
            // Only the first serial is Checked, and the final assert expects X1 alone in
            // SerialItemTransaction, so the unchecked X2 is not written.
            line.SerialItemTransactionList.Add(new SerialItemTransaction { Item_CODE = "A", SerialNo1 = "X1", Quantity = "1", RowState = E_RowState.Inserted, Checked = true });
            line.SerialItemTransactionList.Add(new SerialItemTransaction { Item_CODE = "A", SerialNo1 = "X2", Quantity = "1", RowState = E_RowState.Inserted });
            trans.InventoryTransDetailList = new List<InventoryTransDetail> { line };
            dl.SaveData(new List<InventoryTrans> { trans });

            // The assigned HNO is stored as decimal 1, the first number in an empty InventoryTrans
            // table.
            object hno = db.Database.Tables["InventoryTrans"].Rows[0]["HNO"];
            Assert.Equal(1m, hno);
            Assert.Equal(hno, db.Database.Tables["InventoryTransDetail"].Rows[0]["HNO"]);
            Assert.Equal("X1", db.Database.Tables["SerialItemTransaction"].Rows.Cast<DataRow>().Single()["SerialNo1"]);
        }

        [Fact]
        public void G2_Movement_list_counts_lines_per_type()
        {
            StandInDatabase db = TestDatabase.Open();
            AddAdjustmentRows(db, "InventoryTrans", "TransLines");
            db.Results("sp_PB_InventoryTrans_Get", "InventoryTrans", "TransLines");
            DLInventoryAdjustmentRegister dl = new DLInventoryAdjustmentRegister();

            // With the KIT type, the first head's ItemCount is 5, the ApplyQty of its first line,
            // while the S2 head gets null. The line keeps the seeded SystemInventory of 7.
            List<InventoryTrans> kit = (List<InventoryTrans>)dl.GetData("%", "", "", "KIT");
            Assert.Equal("5", kit[0].ItemCount);
            Assert.Null(kit[1].ItemCount);
            Assert.Equal("7", kit[0].InventoryTransDetailList[0].SystemInventory);

            // With a null type, ItemCount is the number of lines per head: 2 for S1 and 1 for S2.
            List<InventoryTrans> all = (List<InventoryTrans>)dl.GetData("%", "", "", null);
            Assert.Equal(new[] { "2", "1" }, all.Select(t => t.ItemCount));

            // The MOVE read resolves the after-warehouse name through the global store list, so
            // store S2 and its two warehouses are added there. With line C's AfterWareHouse of 02,
            // the name resolves to Back.
            Store store = new Store { Store_CODE = "S2" };
            store.WareHouseList.Add(new WareHouse { Warehouse_CODE = "01", WareHouseName = "Main" });
            store.WareHouseList.Add(new WareHouse { Warehouse_CODE = "02", WareHouseName = "Back" });
            VarObject.g_StoreInfo.m_StoreList.Add(store);
            try
            {
                InventoryTrans move = ((List<InventoryTrans>)dl.GetData("%", "", "", "MOVE"))[1];
                Assert.Equal(new[] { "01", "02", "Back" }, new[] { move.Warehouse_CODE, move.AfterWarehouse_CODE, move.AfterWareHouseName });
            }
            finally
            {
                // Removing the store keeps the global list as it was before this test.
                VarObject.g_StoreInfo.m_StoreList.Remove(store);
            }
        }

        [Fact]
        public void G3_Asset_rows_added_edited_or_deleted_are_saved_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            DLInventoryAsset dl = new DLInventoryAsset();
            // There is one asset per RowState. B is Original and is expected to send nothing, so
            // only A, C and D reach the table, in list order.
            List<InventoryAsset> list = new List<InventoryAsset>
            {
                new InventoryAsset { Store_CODE = "S1", HDATE = "20240301", Item_CODE = "A", QTY = "3", AMT = "30", RowState = E_RowState.Added },
                new InventoryAsset { Store_CODE = "S1", HDATE = "20240301", Item_CODE = "B", QTY = "1", AMT = "10", RowState = E_RowState.Original },
                new InventoryAsset { Store_CODE = "S1", HDATE = "20240301", Item_CODE = "C", QTY = "0", AMT = "0", RowState = E_RowState.Deleted },
                new InventoryAsset { Store_CODE = "S1", HDATE = "20240301", Item_CODE = "D", QTY = "2", AMT = "20", RowState = E_RowState.Modified },
            };
            dl.SaveData(list);

            List<InventoryAsset> stored = (List<InventoryAsset>)dl.FillData(db.Database.Tables["InventoryAsset"]);
            Assert.Equal(new[] { "A", "C", "D" }, stored.Select(a => a.Item_CODE));
            Assert.Equal("30", stored[0].AMT);
            // Reg_Employee is never set on the objects, so E01 is filled in by the save path.
            Assert.Equal("E01", db.Database.Tables["InventoryAsset"].Rows[0]["Reg_Employee"]);
            // After the save every object, the Deleted one included, reads Original.
            Assert.All(list, a => Assert.Equal(E_RowState.Original, a.RowState));
        }

        [Fact]
        public void G4_Stock_by_day_is_read()
        {
            StandInDatabase db = TestDatabase.Open();
            Row(db, "InventoryByDay", "Store_CODE Item_CODE ItemName Standard Barcode UnitName DESC1 DESC2 DESC3 InventoryQty ItemType Price Sum", "S1", "A", "Apple", "", "880", "EA", "", "", "", "4", "0", "2.5", "10");
            // The S2 row fills only the key columns; the S1 filter must leave it out, which Single
            // checks.
            Row(db, "InventoryByDay", "Store_CODE Item_CODE", "S2", "B");

            List<InventoryByDay> list = (List<InventoryByDay>)new DLInventoryByDay().GetData("S1", "%", new DateTime(2024, 3, 1), "%", "%", "%", "%");
            Assert.Equal("10", list.Single().Sum);
            // Rows read here come back with RowState Original.
            Assert.Equal(E_RowState.Original, list[0].RowState);
        }

        const string LedgerColumns = "Store_CODE HDATE HNO Warehouse_CODE FORMAT_HDATE WarehouseName BillType InQty InPrice InAmount InAdjustQty OutQty OutPrice OutAmount OutAdjustQty Customer_CODE CustomerName BillNo ReasonName Note BillNumber SNO Reg_Date ItemName Barcode Standard ItemType UnitName SerialMultiSection DESC1 DESC2 DESC3";

        [Fact]
        public void G5_Stock_flow_is_read()
        {
            StandInDatabase db = TestDatabase.Open();
            // Values follow LedgerColumns in order, so InQty is 5 and OutQty is 0; Row pads the
            // remaining columns with empty strings.
            Row(db, "InventoryFlow", LedgerColumns, "S1", "20240301", "000001", "01", "", "Main", "10", "5", "2", "10", "0", "0");
            DLInventoryFlow dl = new DLInventoryFlow();

            // spView_InventoryFlow_Get only builds the command; GetProc runs it and FillData maps
            // the returned DataSet.
            CommandParameter cp = dl.spView_InventoryFlow_Get("S1", "01", "20240301", "", "", "", "", "", "");
            List<InventoryLedger> list = dl.FillData(dl.GetProc(ref cp));
            Assert.Equal("5", list.Single().InQty);
            Assert.Equal("0", list[0].OutQty);
            // A null DataSet maps to an empty list rather than throwing.
            Assert.Empty(dl.FillData((DataSet)null));
        }

        [Fact]
        public void G6_Ledger_carries_stock_over_and_keeps_a_running_balance()
        {
            StandInDatabase db = TestDatabase.Open();
            // This table carries the opening quantity 10 for warehouse 01, which the running
            // balance starts from.
            Row(db, "InventoryLedger", "Qty Warehouse_CODE WarehouseName", 10, "01", "Main");
            const string sums = "HDATE InQtySum InAmountSum InAdjustSum OutQtySum OutAmountSum OutAdjustSum InventorySum";
            Row(db, "LedgerMonth", sums, "202403", 5, 50, 1, 3, 30, 0, 3);
            Row(db, "LedgerTotal", sums, "202403", 5, 50, 1, 3, 30, 0, 3);
            // The later move is seeded first, yet the expected order puts BillType 1 before 2, so
            // moves come out by date rather than by table order.
            Row(db, "LedgerMoves", LedgerColumns, "S1", "20240305", "000002", "01", "2024-03-05", "", "2", "0", "", "", "0", "3", "", "", "0", "", "", "", "", "", "", 2, "2024-03-05 10:00:00");
            Row(db, "LedgerMoves", LedgerColumns, "S1", "20240301", "000001", "01", "2024-03-01", "", "1", "5", "", "", "1", "0", "", "", "0", "", "", "", "", "", "", 1, "2024-03-01 10:00:00");
            db.Results("spView_PB_InventoryLedger_Get", "InventoryLedger", "LedgerMonth", "LedgerTotal", "LedgerMoves");
            DLInventoryLedger dl = new DLInventoryLedger();

            CommandParameter cp = dl.spView_InventoryLedger_Get("S1", "%", "20240301", "20240331", "A", "", "0");
            List<InventoryLedger> list = dl.FillData(dl.GetProc(ref cp));
            // Balance trace: the two leading rows hold the opening 10. The BillType 1 move adds
            // InQty 5 and InAdjustQty 1, giving 16. The BillType 2 move subtracts OutQty 3, giving
            // 13. The last two rows repeat 13.
            Assert.Equal(new[] { "-1", "0", "1", "2", "8", "9" }, list.Select(l => l.BillType));
            Assert.Equal(new[] { "10", "10", "16", "13", "13", "13" }, list.Select(l => l.InventoryQty));
            // The move's SNO of 1 comes back zero-padded to eight digits.
            Assert.Equal("00000001", list[2].SNO);

            // With the opening-quantity table emptied, no filled row may carry the four-asterisk
            // store code.
            db.Database.Tables["InventoryLedger"].Rows.Clear();
            Assert.DoesNotContain(dl.FillData(dl.GetProc(ref cp)), l => l.Store_CODE == "****");
        }

        [Fact]
        public void G7_Month_stock_is_read_and_edited_rows_are_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            // Inv01 to Inv12 hold 1 to 12; Inv12 comes back as InventoryMonth12, and
            // InventoryMonth0 stays empty.
            Row(db, "InventoryMonthStock", "Store_CODE Item_CODE ItemName Standard UnitName DESC1 DESC2 DESC3 Inv01 Inv02 Inv03 Inv04 Inv05 Inv06 Inv07 Inv08 Inv09 Inv10 Inv11 Inv12 LargeCategory MiddleCategory SmallCategory LargeCategoryName MiddleCategoryName SmallCategoryName PublicItem AdminStore",
                "S1", "A", "Apple", "", "", "", "", "", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12");
            DLInventoryMonthStock dl = new DLInventoryMonthStock();

            InventoryOptimalLevel level = ((List<InventoryOptimalLevel>)dl.GetData("S1", "A", "", "202403", "", "", "", "")).Single();
            Assert.Equal("12", level.InventoryMonth12);
            Assert.Equal("", level.InventoryMonth0);
            Assert.Equal(E_RowState.Unchanged, level.RowState);

            ItemMonthStock edited = new ItemMonthStock { Store_CODE = "S1", Item_CODE = "B", InventoryMonth = "202403", InventoryQty = "7", RowState = E_RowState.Modified };
            ItemMonthStock added = new ItemMonthStock { Store_CODE = "S1", Item_CODE = "D", InventoryMonth = "202403", InventoryQty = "4", RowState = E_RowState.Inserted };
            // The Unchanged C entry, which has no store or month, sends nothing. B and D are both
            // written, so the table ends with A, B and D even though B was Modified rather than
            // Inserted.
            dl.SaveData(new List<ItemMonthStock> { edited, new ItemMonthStock { Item_CODE = "C", RowState = E_RowState.Unchanged }, added });
            DataRow saved = db.Database.Tables["InventoryMonthStock"].Rows.Cast<DataRow>().Single(r => (string)r["Item_CODE"] == "B");
            // The text quantity "7" is stored as decimal 7.
            Assert.Equal(7m, saved["InventoryQty"]);
            Assert.Equal(new object[] { "A", "B", "D" }, db.Database.Tables["InventoryMonthStock"].Rows.Cast<DataRow>().Select(r => r["Item_CODE"]));
        }

        [Fact]
        public void G8_Shortage_is_read_and_cannot_be_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            Row(db, "InventoryShortage", "Store_CODE Item_CODE ItemName Standard Barcode UnitName DESC1 DESC2 DESC3 InventoryQty OptimalLevel Shortage HIDE", "S1", "A", "Apple", "", "", "", "", "", "", "2", "10", "8", "0");

            List<InventoryShortage> list = (List<InventoryShortage>)new DLInventoryShortage().GetData("S1", "%", "%", "%", "%");
            Assert.Equal("8", list.Single().Shortage);
            // The shortage list is read-only: SaveData throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => new DLInventoryShortage().SaveData(list));
        }

        [Fact]
        public void G9_New_slip_gets_its_number_and_is_read_back_with_its_lines()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("InventoryTrans", "BarcodePrint", "Reg_Date");
            db.Table("InventoryTransDetail", "ExpiryAddReceiving");
            DLInventoryTrans dl = new DLInventoryTrans();
            // An empty HNO with RowState Added makes the save assign HNO 1 and write it back to
            // the slip. The Created line is numbered SNO 1 in the same way.
            InventoryTrans slip = new InventoryTrans { Store_CODE = "S1", HDATE = "20240301", HNO = "", BillSection = "81", RowState = E_RowState.Added };
            InventoryTransDetail line = new InventoryTransDetail { Store_CODE = "S1", HDATE = "20240301", Item_CODE = "A", ApplyQty = "4", RowState = E_RowState.Created };
            slip.InventoryTransDetailList = new List<InventoryTransDetail> { line };

            dl.SaveData(slip);
            Assert.Equal("1", slip.HNO);
            Assert.Equal("1", line.SNO);
            // Saved lines are left Unchanged, while lines read back arrive as Original.
            Assert.Equal(E_RowState.Unchanged, line.RowState);

            // GetData takes store, date and the assigned HNO and returns the single slip with its
            // lines.
            InventoryTrans read = dl.GetData("S1", "20240301", "1");
            Assert.Equal("81", read.BillSection);
            Assert.Equal("4", read.InventoryTransDetailList.Single().ApplyQty);
            Assert.Equal(E_RowState.Original, read.InventoryTransDetailList[0].RowState);
        }

        [Fact]
        public void G10_Lines_get_current_stock_and_unchanged_serials_send_nothing()
        {
            StandInDatabase db = TestDatabase.Open();
            // Rows key on ItemCode and carry NowQty, the value GetInventoryItem copies into
            // SystemInventory.
            Row(db, "InventoryTransDetail", "ItemCode NowQty", "A", "5");
            Row(db, "InventoryTransDetail", "ItemCode NowQty", "B", "7");
            DLInventoryTransDetail dl = new DLInventoryTransDetail();
            List<InventoryTransDetail> lines = new List<InventoryTransDetail> { new InventoryTransDetail { Item_CODE = "B" }, new InventoryTransDetail { Item_CODE = "A" } };

            dl.GetInventoryItem("S1", "01", lines);
            // Matching is by item code, not by position: B, listed first, gets 7 and A gets 5.
            Assert.Equal(new[] { "7", "5" }, lines.Select(l => l.SystemInventory));

            lines[0].RowState = E_RowState.Modified;
            // An Original serial produces no command of its own. Only the update of the Modified
            // line and the delete of the Deleted line are returned, in list order.
            lines[0].SerialItemTransactionList.Add(new SerialItemTransaction { Quantity = "1", RowState = E_RowState.Original });
            lines[1].RowState = E_RowState.Deleted;
            List<CommandParameter> cmds = dl.SaveData(new CommandParameter(), lines);
            Assert.Equal(new[] { "sp_PB_InventoryTransDetail_Update", "sp_PB_InventoryTransDetail_Delete" }, cmds.Select(c => c.CommandText));
        }

        [Fact]
        public void G11_Warehouses_are_read_and_a_new_one_gets_its_code()
        {
            StandInDatabase db = TestDatabase.Open();
            // The code and name carry stray spaces, which the read trims to 01 and Main.
            Row(db, "Warehouse", "Store_CODE Warehouse_CODE WareHouseName Status BasicWareHouse Reg_Employee Reg_Date HIDE", "S1", "01 ", " Main ", "1", "1", "E09", "", "0");
            DLWareHouse dl = new DLWareHouse();

            CommandParameter select = dl.Param_Select("S1");
            List<WareHouse> list = (List<WareHouse>)dl.FillData(dl.GetProc(ref select).Tables[0]);
            Assert.Equal("Main", list.Single().WareHouseName);
            Assert.Equal("01", list[0].Warehouse_CODE);

            // An empty Warehouse_CODE makes the insert generate one. The generated 1 is read from
            // the @WAREHOUSECODE parameter of the command stored on added.CommandParameter.
            WareHouse added = new WareHouse { Warehouse_CODE = "", WareHouseName = "Back", Status = "1", BasicWareHouse = "0", HIDE = "0" };
            CommandParameter insert = dl.Param_Insert("S1", added);
            dl.ExecProc(ref insert);
            Assert.Equal("1", ((CommandParameter)added.CommandParameter).GetParameterValue("@WAREHOUSECODE"));
            // DataRow lookups fall back to a case-insensitive column match, so WAREHOUSENAME reads
            // the WareHouseName column.
            Assert.Equal("Back", db.Database.Tables["Warehouse"].Rows[1]["WAREHOUSENAME"]);
        }

        [Fact]
        public void G13_Day_receiving_totals_are_read()
        {
            StandInDatabase db = TestDatabase.Open();
            const string cols = "HDATE HNO Store_CODE Customer_CODE CustomerName Address Phone Item_CODE ItemName UnitName Barcode Standard InQty Price Amount Tax Total FORMAT_HDATE";
            Row(db, "DayReceivingTotal", cols, "20240305", "000001", "S1", "V1", "Vendor", "", "", "A", "Apple", "", "", "", "4", "2", "8", "1", "9", "2024-03-05");
            // The V1 customer filter must drop the V2 row.
            Row(db, "DayReceivingTotal", cols, "20240305", "000002", "S1", "V2");

            List<DayReceivingTotal> list = (List<DayReceivingTotal>)new DLDayReceivingTotal().GetData("S1", "20240301", "20240331", "V1", "", "");
            Assert.Equal("9", list.Single().Total);
            // FORMAT_HDATE is parsed into a DateTime rather than kept as text.
            Assert.Equal(new DateTime(2024, 3, 5), list[0].FORMAT_HDATE);
        }

        [Fact]
        public void Item_searches_without_a_filter_are_refused_when_the_login_asks_for_one()
        {
            TestDatabase.Open();
            // IsItemAllSearch lives on a shared singleton, so it is reset in finally. While it is
            // true, these unfiltered reads on DLInventory and DLInventoryMonthStock are refused
            // with an exception.
            LoginSystem.Instance.IsItemAllSearch = true;
            try
            {
                Assert.Throws<UTongException>(() => new DLInventory().GetData("S1", "%", "", "", "", "", "", "", "", ""));
                Assert.Throws<UTongException>(() => new DLInventoryMonthStock().GetData("S1", "", "", "", "", "", "", ""));
            }
            finally
            {
                LoginSystem.Instance.IsItemAllSearch = false;
            }
        }
    }
}
