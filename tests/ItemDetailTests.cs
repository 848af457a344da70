/*
 * Exercises the item-detail data classes against the StandInDatabase from TestDatabase.Open.
 * Tables are declared with Cols, seeded with AddRow name/value pairs, and checked afterwards
 * through Stored. Each test reads through GetData, or through a command builder plus GetProc and
 * FillData. It then saves new, edited or deleted objects and checks both the rows and what the
 * save wrote back, such as generated codes and reset RowState values. Several saves take a parent
 * command for an item or a bill and copy its key parameters into the child rows. Added global list
 * entries and the search flag are put back in finally blocks.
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

namespace Retail.DataLayer.Tests
{
    public class ItemDetailTests
    {
        /// <summary>Makes the table with the space-separated columns.</summary>
        static void Cols(StandInDatabase db, string table, string columns)
        {
            db.Table(table, columns.Split(' '));
        }

        /// <summary>The one stored row whose column holds the value.</summary>
        static DataRow Stored(StandInDatabase db, string table, string column, string value)
        {
            return db.Database.Tables[table].Rows.Cast<DataRow>().Single(r => Convert.ToString(r[column]) == value);
        }

        /// <summary>
        /// Wraps one command in a list and runs it through a new CDataLayerBase, for builders that
        /// return a single command instead of executing it.
        /// </summary>
        static void Run(CommandParameter command)
        {
            List<CommandParameter> list = new List<CommandParameter> { command };
            new CDataLayerBase().ExecProc(ref list);
        }

        [Fact]
        public void F1_Categories_are_read_and_a_new_name_feeds_a_new_category()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "ItemCategory", "CategoryCode LargeCategory LargeCategorySNO MiddleCategory MiddleCategorySNO SmallCategory SmallCategorySNO ViewSection Reg_Employee Reg_Date HIDE");
            Cols(db, "CategoryItem", "CategoryItem_CODE CategoryItemName Reg_Employee Reg_Date HIDE");
            // Two names exist with codes 1 and 2, so the next generated name code is 3.
            db.AddRow("CategoryItem", "CategoryItem_CODE", "1", "CategoryItemName", "Food");
            db.AddRow("CategoryItem", "CategoryItem_CODE", "2", "CategoryItemName", "Snack");
            // The single category, code 1, points at names 1, 2 and 2 for its three levels.
            db.AddRow("ItemCategory", "CategoryCode", "1", "LargeCategory", "1", "MiddleCategory", "2", "SmallCategory", "2");
            DLItemCategory dl = new DLItemCategory();

            List<CategoryItem> names = null;
            // GetData returns the categories and hands back the name list through the ref
            // argument, which starts null.
            List<ItemCategory> categories = (List<ItemCategory>)dl.GetData(ref names);
            Assert.Equal("2", categories.Single().MiddleCategory);
            Assert.Equal("Snack", names[1].CategoryItemName);

            // Chips has no code yet, and its insert is expected to produce 3.
            CategoryItem chips = new CategoryItem { CategoryItem_CODE = "", CategoryItemName = "Chips", RowState = E_RowState.Insert };
            names.Add(chips);
            // The new category leaves SmallCategory empty; after the save it holds 3, the code
            // Chips just received, so the name insert runs first and feeds the empty level.
            ItemCategory added = new ItemCategory { LargeCategory = "1", MiddleCategory = "2", SmallCategory = "", RowState = E_RowState.Insert };
            categories[0].SmallCategory = "1";
            categories[0].RowState = E_RowState.Update;
            dl.SaveData(names, new List<ItemCategory> { categories[0], added });

            Assert.Equal("3", chips.CategoryItem_CODE);
            Assert.Equal("3", added.SmallCategory);
            // The new category gets code 2, the next after the existing 1.
            Assert.Equal("2", added.CategoryCode);
            Assert.Equal("3", Convert.ToString(Stored(db, "ItemCategory", "CategoryCode", "2")["SmallCategory"]));
            // The update of the existing category writes SmallCategory 1 to its row.
            Assert.Equal("1", Stored(db, "ItemCategory", "CategoryCode", "1")["SmallCategory"]);
            Assert.Equal(E_RowState.Unchanged, added.RowState);
        }

        [Fact]
        public void F2_Items_are_moved_to_another_category()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "ItemCategoryMove", "ItemName Item_CODE Standard Barcode Desc1 Desc2 Desc3 UnitName LargeCategory MiddleCategory SmallCategory LargeCategoryName MiddleCategoryName SmallCategoryName ItemGroup ItemGroupName");
            // Only A1 is in large category 1, and its Desc1 column maps to the DESC1 property.
            db.AddRow("ItemCategoryMove", "Item_CODE", "A1", "LargeCategory", "1", "Desc1", "Red");
            db.AddRow("ItemCategoryMove", "Item_CODE", "A2", "LargeCategory", "2");
            DLItemCategoryMove dl = new DLItemCategoryMove();

            List<ItemCategoryMove> items = dl.GetData("1", "%", "%", "%", "EN");
            Assert.Equal("Red", items.Single().DESC1);

            // SaveData writes the changed LargeCategory back to the A1 row.
            items[0].LargeCategory = "3";
            dl.SaveData(items);
            Assert.Equal("3", Stored(db, "ItemCategoryMove", "Item_CODE", "A1")["LargeCategory"]);
        }

        [Fact]
        public void F3_Item_commissions_are_read_merged_and_saved_under_the_item_command()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "ItemCommision", "Store_CODE Item_CODE ManageSection FixAmount SaleRate ProfitRate MaxAmount ExtraAmount Reg_Employee Reg_Date HIDE");
            db.AddRow("ItemCommision", "Store_CODE", "S1", "Item_CODE", "A1", "ManageSection", "1", "SaleRate", "5");
            DLItemCommission dl = new DLItemCommission();

            // Commissions are read by store and item; Merge then attaches them to items with the
            // same Item_CODE.
            List<ItemCommission> list = (List<ItemCommission>)dl.GetData("S1", "A1", "%");
            Item item = new Item { Item_CODE = "A1" };
            dl.Merge(new List<Item> { item }, list);
            Assert.Equal("5", item.ItemCommissionList.Single().SaleRate);

            // The new commission has no Item_CODE, so SaveData takes it from the @Item_CODE
            // parameter of the item command and stores the row under B7.
            ItemCommission created = new ItemCommission { Store_CODE = "S1", ManageSection = "2", FixAmount = "1.5", RowState = E_RowState.Created };
            CommandParameter itemparam = new CommandParameter("sp_PB_Item_Insert");
            itemparam.AddParameter("@Item_CODE", "B7");
            dl.SaveData(itemparam, new List<ItemCommission> { list[0], created });

            // Two rows mean the loaded commission did not produce a second copy.
            Assert.Equal(2, db.Database.Tables["ItemCommision"].Rows.Count);
            DataRow row = Stored(db, "ItemCommision", "ManageSection", "2");
            Assert.Equal("B7", row["Item_CODE"]);
            // The FixAmount text 1.5 is stored as decimal 1.5.
            Assert.Equal(1.5m, row["FixAmount"]);
            // After the save, the created entry reads None.
            Assert.Equal(E_RowState.None, created.RowState);
        }

        [Fact]
        public void F4_Category_names_are_read_renamed_and_deleted()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "CategoryItem", "CategoryItem_CODE CategoryItemName Reg_Employee Reg_Date HIDE");
            db.AddRow("CategoryItem", "CategoryItem_CODE", "1", "CategoryItemName", "Food");
            db.AddRow("CategoryItem", "CategoryItem_CODE", "2", "CategoryItemName", "Snack");
            DLCategoryItem dl = new DLCategoryItem();

            // Rows read from the table come back with RowState DataSource.
            List<CategoryItem> names = (List<CategoryItem>)dl.GetData();
            Assert.Equal(E_RowState.DataSource, names[0].RowState);
            names[0].CategoryItemName = "Fresh";
            // Param_Update and Param_Delete only build commands; ExecProc runs both in list order.
            List<CommandParameter> commands = new List<CommandParameter> { dl.Param_Update(names[0]), dl.Param_Delete(names[1]) };
            dl.ExecProc(ref commands);

            DataRow row = db.Database.Tables["CategoryItem"].Rows.Cast<DataRow>().Single();
            Assert.Equal("Fresh", row["CategoryItemName"]);
            // REG_EMPLOYEE reaches the Reg_Employee column through DataRow's case-insensitive
            // fallback; the update fills it with E01.
            Assert.Equal("E01", row["REG_EMPLOYEE"]);
        }

        [Fact]
        public void F5_Styles_are_read_with_their_brackets_and_a_new_style_passes_its_code_on()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "StyleItem", "StyleCode StyleName Memo Reg_Employee Reg_Date HIDE");
            Cols(db, "StyleCategoryBracket", "StyleCode DimensionCode Level DimensionName NameSection BarcodeSection StandardSection SNO Reg_Employee Reg_Date HIDE");
            db.AddRow("StyleItem", "StyleCode", "1", "StyleName", "Shirt");
            // Brackets join their style by StyleCode; Level and SNO are seeded as numbers.
            db.AddRow("StyleCategoryBracket", "StyleCode", "1", "DimensionCode", "1", "Level", 0, "DimensionName", "Color", "SNO", 1);
            DLStyleItem dl = new DLStyleItem();

            List<StyleItem> styles = (List<StyleItem>)dl.GetData();
            Assert.Equal("Color", styles.Single().StyleCategoryBracketList.Single().DimensionName);
            Item shirt = new Item { StyleCode = "1" }, other = new Item { StyleCode = "9" };
            // Merge gives shirt the very StyleItem that was read. An item whose style code 9
            // matches nothing still gets a StyleItem, with an empty bracket list rather than null.
            dl.Merge(new List<Item> { shirt, other }, styles);
            Assert.Same(styles[0], shirt.StyleItem);
            Assert.Empty(other.StyleItem.StyleCategoryBracketList);

            StyleItem pants = new StyleItem { StyleName = "Pants", RowState = E_RowState.Added };
            pants.StyleCategoryBracketList.Add(new StyleCategoryBracket { DimensionName = "Size", SNO = 1, RowState = E_RowState.Added });
            // The style insert generates code 2 and passes it to its brackets. The bracket's
            // DimensionCode also becomes 2, the next after the existing 1.
            dl.SaveData(pants);
            Assert.Equal("2", pants.StyleCode);
            Assert.Equal("2", pants.StyleCategoryBracketList[0].StyleCode);
            Assert.Equal("2", pants.StyleCategoryBracketList[0].DimensionCode);
            Assert.Equal("Size", Convert.ToString(Stored(db, "StyleCategoryBracket", "StyleCode", "2")["DimensionName"]));
        }

        [Fact]
        public void F5_Changed_style_sends_only_its_new_and_changed_brackets()
        {
            TestDatabase.Open();
            // A RecordingDatabase replaces the backoffice access that TestDatabase.Open set, so
            // the commands sent can be counted.
            RecordingDatabase db = new RecordingDatabase();
            VarDataLayer.AccessBackoffice = db;
            StyleItem style = new StyleItem { StyleCode = "1", RowState = E_RowState.Modified };
            // There is one bracket per state, and the Original one must not produce a command.
            foreach (E_RowState state in new[] { E_RowState.Added, E_RowState.Modified, E_RowState.Original })
                style.StyleCategoryBracketList.Add(new StyleCategoryBracket { StyleCode = "1", RowState = state });

            // The style's update comes first, then the bracket insert and the bracket update in
            // list order.
            Assert.Equal(new[] { "sp_PB_StyleItem_Update", "sp_PB_StyleCategoryBracket_Insert", "sp_PB_StyleCategoryBracket_Update" },
                new DLStyleItem().GetSaveParam(style).Select(c => c.CommandText));
            new DLStyleItem().SaveData(style);
            // SaveData sends the same three commands and then resets every bracket to Unchanged.
            Assert.Equal(3, db.Sent.Count);
            Assert.All(style.StyleCategoryBracketList, b => Assert.Equal(E_RowState.Unchanged, b.RowState));
        }

        [Fact]
        public void F7_Substitutes_are_read_merged_with_names_and_saved_under_the_item_command()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "SubstitutesItem", "Item_CODE SubItem SubQty Reg_Employee Reg_Date HIDE");
            // SubQty is DBNull and Reg_Employee holds a code; the read turns them into 0 and the
            // employee's name.
            db.AddRow("SubstitutesItem", "Item_CODE", "A1", "SubItem", "B1", "SubQty", DBNull.Value, "Reg_Employee", "E01", "Reg_Date", "20260101");
            Employee kim = new Employee { Employee_CODE = "E01", Name = "Kim" };
            // Kim and the Box unit go into the global lists that the read and merge consult, and
            // are removed again in finally.
            VarObject.g_EmployeeInfo.m_EmployeeList.Add(kim);
            BASD unit = new BASD { BASH_CODE = "U0", BASD_CODE = "01", Name = "Box" };
            VarObject.g_BasInfo.m_BASDList.Add(unit);
            try
            {
                DLSubstitutesItem dl = new DLSubstitutesItem();
                CommandParameter get = dl.sp_SubstitutesItem_Get("A1");
                // The cast to object selects the FillData overload taking an object, here given
                // the first result table.
                List<SubstitutesItem> subs = dl.FillData((object)dl.GetProc(ref get).Tables[0]);
                Assert.Equal("Kim", subs[0].Reg_Employee);
                Assert.Equal("0", subs[0].SubQty);

                Item a1 = new Item { Item_CODE = "A1" }, b1 = new Item { Item_CODE = "B1", UnitCode = "U001" };
                // MergeSubstitutesItem links each substitute to the item whose code equals
                // SubItem. That item's UnitCode U001 matches the BASD entry with BASH_CODE U0 and
                // BASD_CODE 01, which gives the name Box.
                dl.MergeSubstitutesItem(subs, new List<Item> { b1 });
                // Merge then attaches the substitutes to the item coded A1.
                dl.Merge(new List<Item> { a1 }, subs);
                Assert.Same(b1, a1.SubstitutesItemList.Single().SubItemObject);
                Assert.Equal("Box", subs[0].SubUnitCodeName);
            }
            finally
            {
                VarObject.g_EmployeeInfo.m_EmployeeList.Remove(kim);
                VarObject.g_BasInfo.m_BASDList.Remove(unit);
            }

            CommandParameter itemparam = new CommandParameter("sp_PB_Item_Insert");
            itemparam.AddParameter("@Item_CODE", "C1");
            DLSubstitutesItem save = new DLSubstitutesItem();
            // The insert takes Item_CODE C1 from the item command, and the delete removes the
            // seeded A1/B1 pair. That leaves only the new row, with SubQty stored as decimal 2.
            Run(save.sp_SubstitutesItem_Insert(itemparam, new SubstitutesItem { SubItem = "B2", SubQty = "2" }));
            Run(save.sp_SubstitutesItem_Delete(new SubstitutesItem { Item_CODE = "A1", SubItem = "B1" }));
            DataRow row = db.Database.Tables["SubstitutesItem"].Rows.Cast<DataRow>().Single();
            Assert.Equal("C1", row["Item_CODE"]);
            Assert.Equal(2m, row["SubQty"]);
        }

        [Fact]
        public void F8_Serial_numbers_of_a_store_are_read_and_merged_into_items()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "SerialItem", "Store_CODE Item_CODE SerialNo1 SerialNo2 SerialNo3 Quantity LastWareHouse Reg_Date WareHouse_CODE");
            // There are two serials of A1 in different stores, and the S1 read must return only
            // X-1.
            db.AddRow("SerialItem", "Store_CODE", "S1", "Item_CODE", "A1", "SerialNo1", "X-1", "WareHouse_CODE", "W1");
            db.AddRow("SerialItem", "Store_CODE", "S2", "Item_CODE", "A1", "SerialNo1", "X-2", "WareHouse_CODE", "W1");
            DLSerialItem dl = new DLSerialItem();

            List<SerialItem> serials = dl.GetData("S1", "A1", "%");
            Item item = new Item { Item_CODE = "A1" };
            dl.Merge(new List<Item> { item }, serials);
            Assert.Equal("X-1", item.SerialItemList.Single().SerialNo1);
        }

        [Fact]
        public void F9_Serial_transactions_are_saved_under_the_bill_and_searched()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "SerialItemTransaction", "Item_CODE SerialNo1 SerialNo2 SerialNo3 BillNumber BillSection Store_CODE Warehouse_CODE HDATE Target_Store Target_Warehouse Status Quantity Reg_Employee Reg_Date HIDE WarrantExpires");
            // EmployeeSelectCode is what the stored Reg_Employee is expected to hold.
            LoginEmployee.Instance.EmployeeSelectCode = "E07";
            // The bill command supplies BillNumber and HDATE, which the serial rows take over.
            CommandParameter bill = new CommandParameter("sp_PB_POSH_Insert");
            bill.AddParameter("@BillNumber", "B100");
            bill.AddParameter("@HDATE", "20261201");
            // Quantity is given as --2 and read back as -2.
            SerialItemTransaction sold = new SerialItemTransaction { Store_CODE = "S1", Item_CODE = "A1", SerialNo1 = "X-1", BillSection = "1", Quantity = "--2", RowState = E_RowState.Added };
            SerialItemTransaction loaded = new SerialItemTransaction { Quantity = "1", RowState = E_RowState.Original };
            DLSerialItemTransaction dl = new DLSerialItemTransaction();

            List<CommandParameter> commands = dl.GetSaveParam(bill, new List<SerialItemTransaction> { sold, loaded });
            // The Original entry yields a null at its index, so nulls are removed before ExecProc
            // runs the list.
            Assert.Null(commands[1]);
            commands.RemoveAll(c => c == null);
            dl.ExecProc(ref commands);
            dl.SetSaveParam(new List<SerialItemTransaction> { sold });
            // SetSaveParam leaves the saved entry Original.
            Assert.Equal(E_RowState.Original, sold.RowState);

            // Searching by bill number B100 finds the row, with HDATE taken from the bill and
            // BillSectionName 1.
            SerialItemTransaction found = dl.GetData_Search("S1", "A1", "%", "%", "%", "%", "B100").Single();
            Assert.Equal("-2", found.Quantity);
            Assert.Equal("20261201", found.HDATE);
            Assert.Equal("E07", found.Reg_Employee);
            Assert.Equal("1", found.BillSectionName);
            // FillData refuses a command named sp_PB_SerialItem_Get by throwing.
            Assert.Throws<UTongException>(() => dl.FillData(new CommandParameter("sp_PB_SerialItem_Get")));
        }

        [Fact]
        public void F10_Batches_of_an_item_and_batches_near_expiry_are_read()
        {
            StandInDatabase db = TestDatabase.Open();
            // There are two batches of A1, in stores S1 and S2, and detail rows for A1 in S1 and
            // A9 in S2.
            db.AddRow("BatchNo", "Store_CODE", "S1", "Item_CODE", "A1", "BatchNo", "3", "ExpiryDate", "2026-12-31", "RemainingQuantity", "4");
            db.AddRow("BatchNo", "Store_CODE", "S2", "Item_CODE", "A1", "BatchNo", "4", "ExpiryDate", "2027-01-31", "RemainingQuantity", "1");
            db.AddRow("BatchNoDetails", "Store_Code", "S1", "Item_CODE", "A1", "BatchNo", "3");
            db.AddRow("BatchNoDetails", "Store_Code", "S2", "Item_CODE", "A9", "BatchNo", "8");
            DLBatchExpiry dl = new DLBatchExpiry();

            // GetData takes the item, then the store. BatchNo comes back as an int, ExpiryDate as
            // a DateTime, and HNO defaults to empty.
            BatchExpiry batch = ((List<BatchExpiry>)dl.GetData("A1", "S1")).Single();
            Assert.Equal(3, batch.BatchNo);
            Assert.Equal(new DateTime(2026, 12, 31), batch.ExpiryDate);
            Assert.Equal("", batch.HNO);

            // With AdminStore set to S1 and a window of 30, only the A1 detail row comes back.
            LoginEmployee.Instance.AdminStore = "S1";
            DataSet expiring = dl.GetExpiryBatch(db, 30);
            Assert.Equal("A1", expiring.Tables[0].Rows.Cast<DataRow>().Single()["Item_CODE"]);
        }

        [Fact]
        public void F11_Barcode_slips_and_their_fields_are_saved_and_read()
        {
            StandInDatabase db = TestDatabase.Open();
            // Slip 1 is seeded so the delete has a row to remove; afterwards only the new Shelf
            // slip is left.
            db.AddRow("BarcodeSlips", "Id", 1, "Name", "Old", "StoreName", "", "Density", "", "Height", "", "Width", "");
            DLBarcodeSlips dl = new DLBarcodeSlips();

            Run(dl.sp_PB_BarcodeSlips_Insert(new BarcodeSlips { Name = "Shelf", Density = "8", Height = "30", Width = "50" }));
            Run(dl.sp_PB_BarcodeSlips_Delete(new BarcodeSlips { Id = "1" }));
            // The property row is expected under Id 2, with Enabled true read back as 1.
            Run(dl.sp_PB_BarcodeSlipProperties_Insert(new BarcodeSlipProperties { TemplateId = "2", Enabled = true, DataFor = "Price" }));

            // FillData without arguments reads all slips into a DataSet.
            Assert.Equal("Shelf", dl.FillData().Tables[0].Rows.Cast<DataRow>().Single()["Name"]);
            Assert.Equal("1", Stored(db, "BarcodeSlipProperties", "Id", "2")["Enabled"]);
        }

        [Fact]
        public void F12_Store_items_are_read_and_a_price_changed_at_the_till_is_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "StoreItem", "Store_CODE Item_CODE Manufacture OutPrice OutRateBracket InPrice InRateBracket EmployeeName Reg_Date HIDE MinimumStock MinimumStockRoal InventoryQty");
            // HIDE is DBNull and reads as 0, while MinimumStock comes back as decimal 2.
            db.AddRow("StoreItem", "Store_CODE", "S1", "Item_CODE", "A1", "OutPrice", "3", "MinimumStock", "2", "HIDE", DBNull.Value);
            db.AddRow("StoreItem", "Store_CODE", "S2", "Item_CODE", "A1", "OutPrice", "4");
            DLStoreItem dl = new DLStoreItem();

            // Filtering by store S1 and item A1 leaves out the S2 row.
            StoreItem loaded = ((List<StoreItem>)dl.GetData("S1", "A1", "", "", "", "", "", "0", "")).Single();
            Assert.Equal(2m, loaded.MinimumStock);
            Assert.Equal("0", loaded.HIDE);

            // FillData builds a StoreItem from a till line for the store in LoginPOS, S3 here,
            // with the new out price 9.5.
            LoginPOS.Instance.StoreCode = "S3";
            POSD posd = new POSD { Item_CODE = "A1", Item = new Item { InPrice = "1" } };
            dl.SaveData(new List<StoreItem> { loaded, (StoreItem)dl.FillData(posd, "9.5") });
            DataRow row = Stored(db, "StoreItem", "Store_CODE", "S3");
            Assert.Equal(9.5m, row["OutPrice"]);
            // Three rows mean the loaded S1 item added no row and the S3 item was inserted.
            Assert.Equal(3, db.Database.Tables["StoreItem"].Rows.Count);
        }

        [Fact]
        public void F13_Store_promotions_are_read_saved_and_merged()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "StoreItemPromotion", "Store_CODE Item_CODE PriceType ApplyPrice ApplyKB Reg_Employee Reg_Date");
            db.AddRow("StoreItemPromotion", "Store_CODE", "S1", "Item_CODE", "A1", "ApplyPrice", "2", "PriceType", DBNull.Value);
            DLStoreItemPromotion dl = new DLStoreItemPromotion();

            // The command is built, GetProc runs it, and FillData then reads the result from that
            // same command, so GetProc has to come first.
            CommandParameter get = dl.sp_StoreItemPromotion_GetList("S1", "%", "", "", "", "", "", "0", "");
            dl.GetProc(ref get);
            List<StoreItemPromotion> list = (List<StoreItemPromotion>)dl.FillData(get);
            // A DBNull PriceType reads as 0.
            Assert.Equal("0", list[0].PriceType);

            list.Add(new StoreItemPromotion { Store_CODE = "S1", Item_CODE = "B1", ApplyPrice = "7", RowState = E_RowState.Insert });
            // Only the Insert entry yields a command; the loaded one yields none.
            List<CommandParameter> commands = dl.GetSaveParam(list);
            dl.ExecProc(ref commands);
            dl.SetSaveParam(list);
            Assert.Single(commands);
            Assert.Equal(7m, Stored(db, "StoreItemPromotion", "Item_CODE", "B1")["ApplyPrice"]);

            Item b1 = new Item { Item_CODE = "B1" };
            // Merge puts the matching promotion object itself on the item.
            dl.Merge(new List<Item> { b1 }, list);
            Assert.Same(list[1], b1.StoreItemPromotion);
        }

        [Fact]
        public void F14_Display_locations_are_read_a_new_one_gets_its_code_and_a_change_is_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "DisplayLocation", "Store_CODE Warehouse_CODE DisplayLocationCode Location1 Location2 Location3 Location4 LocationString Reg_Employee Reg_Date HIDE StoreName WarehouseName");
            db.AddRow("DisplayLocation", "Store_CODE", "S1", "Warehouse_CODE", "W1", "DisplayLocationCode", "1", "LocationString", "A-1");
            DLDisplayLocation dl = new DLDisplayLocation();

            List<DisplayLocation> list = (List<DisplayLocation>)dl.GetData("S1", "%", "%", "");
            Assert.Equal("A-1", list.Single().LocationString);

            // An empty DisplayLocationCode is generated on insert; S1 already holds code 1, so
            // this one gets 2.
            DisplayLocation added = new DisplayLocation { Store_CODE = "S2", Warehouse_CODE = "W1", DisplayLocationCode = "", LocationString = "B-2", RowState = E_RowState.Inserted };
            List<CommandParameter> commands = dl.GetSaveParam(added);
            dl.ExecProc(ref commands);
            // SetSaveParam copies the generated code onto the object and marks it Saved.
            dl.SetSaveParam(added);
            Assert.Equal("2", added.DisplayLocationCode);
            Assert.Equal(E_RowState.Saved, added.RowState);

            list[0].LocationString = "A-9";
            list[0].RowState = E_RowState.Modified;
            list.Add(new DisplayLocation { Store_CODE = "S3", Warehouse_CODE = "W1", DisplayLocationCode = "", LocationString = "C-3", RowState = E_RowState.Inserted });
            // SaveData runs the commands itself: the Modified entry is updated and the new one
            // receives code 3.
            dl.SaveData(list);
            Assert.Equal("A-9", Stored(db, "DisplayLocation", "Store_CODE", "S1")["LocationString"]);
            Assert.Equal("3", list[1].DisplayLocationCode);
        }

        [Fact]
        public void F15_Warranty_list_filters_reach_the_view_procedure()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("GetWarrantyList", "Status", "1", "SerialNumber1", "X-1", "ReceiptNumber", "R1");
            db.AddRow("GetWarrantyList", "Status", "1", "SerialNumber1", "Y-1", "ReceiptNumber", "R2");
            DLWarrantyList dl = new DLWarrantyList();

            // SerialNo1 X% is a pattern that matches X-1 but not Y-1, so only receipt R1 comes
            // back.
            CommandParameter command = dl.sp_WarrantyList_GetData(new Retail.Object.ValueObject.WarrantyList { Status = "1", SerialNo1 = "X%" });
            Assert.Equal("R1", dl.GetProc(ref command).Tables[0].Rows.Cast<DataRow>().Single()["ReceiptNumber"]);
        }

        [Fact]
        public void F16_Season_setting_and_its_seasons_are_saved_under_one_code_and_read_with_names()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "SeasonSetting", "SeasonCode SeasonName SettingOption SettingValue1 SettingValue2 SettingValue3 BeforeAddValue AfterAddValue MoonSetting Reg_Employee EmployeeName Reg_Date HIDE");
            Cols(db, "Season", "SeasonCode YYYY BasicDate StartDate FinishDate Reg_Employee HIDE");
            db.AddRow("SeasonSetting", "SeasonCode", "1", "SeasonName", "Winter", "SettingOption", "0", "MoonSetting", "0");
            DLSeasonSetting dl = new DLSeasonSetting();

            // SettingValue1 to SettingValue3 are 7, 2 and 1, which the read reports as July,
            // Second and Sunday.
            SeasonSetting summer = new SeasonSetting { SeasonName = "Summer", SettingOption = "1", SettingValue1 = "7", SettingValue2 = "2", SettingValue3 = "1", MoonSetting = "1", RowState = E_RowState.Inserted };
            summer.SeasonList.Add(new Season { YYYY = "2026", StartDate = "20260701", RowState = E_RowState.Inserted });
            // This SaveData returns the commands instead of running them. ExecProc runs them, and
            // SetSaveParam copies the new code 2 onto the setting and its seasons.
            List<CommandParameter> commands = dl.SaveData(summer);
            dl.ExecProc(ref commands);
            dl.SetSaveParam(summer);
            Assert.Equal("2", summer.SeasonCode);
            Assert.Equal("2", summer.SeasonList[0].SeasonCode);
            Assert.Equal("20260701", Stored(db, "Season", "SeasonCode", "2")["StartDate"]);

            // The setting is read by name, with an empty code.
            CommandParameter get = dl.sp_SeasonSetting_GetList("", "Summer");
            SeasonSetting read = dl.FillData(dl.GetProc(ref get).Tables[0]).Single();
            Assert.Equal(new[] { "July", "Second", "Sunday" }, new[] { read.SettingValue1Name, read.SettingValue2Name, read.SettingValue3Name });

            // Seasons are read by setting code and year.
            CommandParameter seasons = new DLSeason().sp_Season_Get("2", "2026");
            Assert.Equal("2026", new DLSeason().FillData(dl.GetProc(ref seasons).Tables[0]).Single().YYYY);
        }

        [Fact]
        public void Item_searches_without_a_filter_are_refused_under_the_all_search_setting()
        {
            TestDatabase.Open();
            LoginSystem.Instance.IsItemAllSearch = true;
            try
            {
                // With IsItemAllSearch on, a read without an item filter throws, both in GetData
                // and in the command builder.
                Assert.Throws<JalvaNiaException>(() => new DLItemCategoryMove().GetData("%", "%", "%", "", "EN"));
                Assert.Throws<JalvaNiaException>(() => new DLItemCategoryMove().sp_ItemCategoryMove_Get("%", "%", "%", "%", "EN"));
                // DLStoreItem refuses the bare % item filter but still builds a command for the
                // narrower A% pattern.
                Assert.Throws<JalvaNiaException>(() => new DLStoreItem().GetData("S1", "%", "", "", "", "", "", "0", "%"));
                Assert.NotNull(new DLStoreItem().sp_StoreItem_Get("S1", "A%", "", "", "", "", "", "0", ""));
            }
            finally
            {
                LoginSystem.Instance.IsItemAllSearch = false;
            }
        }
    }
}
