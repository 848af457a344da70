/*
 * Tests the item data-access classes DLItem, DLItemAlias, DLItemImage, DLItemMessage and
 * DLItemLocation against a test database. Each test seeds tables and named result sets, calls a
 * read, merge or save method, and then checks both the returned objects and the rows left in the
 * tables. Tests that begin with Open reset the global LoginSystem.Instance.IsItemAllSearch flag.
 * Some tests then set it to true so that the search entry points throw. The tax test also sets
 * LoginStore.Instance.Store_CODE.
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
    public class ItemTests
    {
        /// <summary>
        /// Column names that ItemRow declares on every table it seeds, so each row carries all of
        /// them even when a test fills only a few values. StoreOutPrice, StoreCustomerOutPrice,
        /// InventoryQty, MemberQty and ConvertedQTY are not in this list; the optional-column test
        /// adds them itself.
        /// </summary>
        static readonly string[] ItemColumns = ("AdminStore Barcode BarcodeType CategoryCode CommisionProcessType CreateDate DESC1 DESC2 DESC3 DiscountUse EBTSection HIDE InventoryManage InventoryState ItemGroup ItemName ItemType Item_CODE MSRP Madein Memo MessageCode MinimumStock MinimumStockRoal NotRefund OpenPrice ParentsItemCode ParentsItemSection PeriodCircle PointRate PointUse PromotionCode PromotionValue PublicItem Reg_Date Reg_Employee RentalSection RentalType SerialMultiSection Standard StyleBarcodeString StyleCode StyleCode2 StyleCode3 StyleNameString StyleStandardString UnitCode WeightCode WeightScale WeightType expiryAddReceiving expiryAddSall").Split(' ');

        /// <summary>
        /// Opens a fresh database and sets IsItemAllSearch to false. The flag lives on a singleton,
        /// so resetting it here stops a true value set by an earlier test from changing the next
        /// test's results.
        /// </summary>
        static StandInDatabase Open()
        {
            StandInDatabase db = TestDatabase.Open();
            LoginSystem.Instance.IsItemAllSearch = false;
            return db;
        }

        /// <summary>
        /// Declares ItemColumns on the table, then adds one row from name/value pairs headed by
        /// Item_CODE. For example, ItemRow(db, "Item", "I1", "ItemName", "Milk") adds Item_CODE=I1
        /// and ItemName=Milk. Returns the table the row landed in.
        /// </summary>
        static DataTable ItemRow(StandInDatabase db, string table, string code, params object[] more)
        {
            db.Table(table, ItemColumns);
            return db.AddRow(table, new object[] { "Item_CODE", code }.Concat(more).ToArray()).Table;
        }

        [Fact]
        public void E1_Item_is_read_with_aliases_and_picture_and_found_by_barcode()
        {
            StandInDatabase db = Open();
            // Milk is its own parent. Its StoreOutPrice string "2.5" is expected back as
            // FormatOutPrice 2.5m.
            ItemRow(db, "Item", "I1", "ItemName", "Milk", "ParentsItemCode", "I1", "StoreOutPrice", "2.5");
            ItemRow(db, "Item", "I2", "ItemName", "Bread");
            // Registers the tables that sp_PB_Item_Get returns as result sets, in this order. The
            // alias and picture rows added next reach the item through this list.
            db.Results("sp_PB_Item_Get", "Item", "ItemAlias", "SetItem", "SetMember", "SerialItem", "StyleItem", "StyleCategoryBracket", "StyleItem2", "StyleCategoryBracket2",
                "StyleItem3", "StyleCategoryBracket3", "SubstitutesItem", "SubstitutesMember", "ItemImage", "StoreItemPromotion");
            db.AddRow("ItemAlias", "Item_CODE", "I1", "SerialNo", 4, "AliasCode", "A-1", "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0");
            db.AddRow("ItemImage", "Item_CODE", "I1", "Image", new byte[] { 7 }, "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0");
            ItemRow(db, "ItemByBarcode", "I2", "Barcode", "880");

            // Single() shows the read returns only I1, even though Bread sits in the same table.
            Item milk = ((List<Item>)new DLItem().GetData("I1")).Single();
            Assert.Equal("Milk", milk.ItemName);
            Assert.Equal(2.5m, milk.FormatOutPrice);
            Assert.Equal("A-1", milk.ItemAliasList.Single().AliasCode);
            Assert.Equal(new byte[] { 7 }, milk.ItemImage.Image);
            // An item just read is expected in Original state.
            Assert.Equal(E_RowState.Original, milk.RowState);

            // The barcode lookup is served from the ItemByBarcode table, which holds only Bread.
            Assert.Equal("880", ((List<Item>)new DLItem().GetDataByBarcode("S1", "880")).Single().Barcode);
            // Once IsItemAllSearch is true, a blank barcode " " makes GetDataByBarcode throw
            // JalvaNiaException.
            LoginSystem.Instance.IsItemAllSearch = true;
            Assert.Throws<JalvaNiaException>(() => new DLItem().GetDataByBarcode("S1", " "));
        }

        [Fact]
        public void E1_Item_lists_attach_set_members_by_item_type()
        {
            StandInDatabase db = Open();
            ItemRow(db, "Item", "B1", "ItemType", "I0105");
            ItemRow(db, "Item", "S1", "ItemType", "I0106");
            db.AddRow("SetItem", "Item_CODE", "B1", "MemberItem", "I9", "MemberQty", "6", "MemberPrice", "", "DimensionCode1", "", "DimensionCode2", "", "DimensionCode3", "", "SNO", "1", "Reg_Employee", "", "Reg_Date", "", "HIDE", "0");
            ItemRow(db, "SetMember", "I9", "ItemName", "Can");
            db.Results("sp_PB_Item_GetList", "Item", "SetItem", "SetMember");

            List<Item> items = new DLItem().GetDataList("S1", "%");
            Item box = items.Single(i => i.Item_CODE == "B1");
            // For B1 (type I0105) the member row goes into BoxItemList, with the member item taken
            // from SetMember, and SetItemList stays empty. S1 (type I0106) gets no members at all.
            Assert.Equal("Can", box.BoxItemList.Single().MemberItemObject.ItemName);
            Assert.Empty(box.SetItemList);
            Assert.Empty(items.Single(i => i.Item_CODE == "S1").SetItemList);

            // The long overload, with the name filter "Can" and warehouse "W1", lists B1 with the
            // member in SetItemList instead. MemberQty stays the string "6".
            Assert.Equal("6", new DLItem().GetDataList("S1", "", "", "", "", "", "", "Can", "W1", "%", "%").Single(i => i.Item_CODE == "B1").SetItemList.Single().MemberQty);
            LoginSystem.Instance.IsItemAllSearch = true;
            // The parameterless GetDataList throws while IsItemAllSearch is true.
            Assert.Throws<JalvaNiaException>(() => new DLItem().GetDataList());
        }

        [Fact]
        public void E1_New_item_is_saved_with_its_alias_and_picture_then_changed_and_deleted()
        {
            StandInDatabase db = Open();
            DLItem dl = new DLItem();
            // The new item has no Item_CODE. SaveData fills it from the insert, here "1" because
            // it is the first row.
            Item item = new Item { ItemName = "Tea", ItemType = "I0100", RowState = E_RowState.Inserted };
            item.ItemAliasList.Add(new ItemAlias { AliasCode = "T-1", RowState = E_RowState.Inserted });
            item.ItemImage.Image = new byte[] { 1 };
            dl.SaveData(item);

            // The new code is copied into the alias and image rows. The alias also gets SerialNo
            // "1" and returns to Original.
            Assert.Equal("1", item.Item_CODE);
            Assert.Equal("1", item.ItemAliasList[0].SerialNo);
            Assert.Equal("1", db.Database.Tables["ItemAlias"].Rows[0]["Item_CODE"].ToString());
            Assert.Equal("1", db.Database.Tables["ItemImage"].Rows[0]["Item_CODE"].ToString());
            Assert.Equal(E_RowState.Original, item.ItemAliasList[0].RowState);

            // The second save sends a Modified header with a Deleted alias and image. It updates
            // the name and removes both child rows, yet the image object still reports Deleted
            // afterwards.
            item.ItemName = "Green tea";
            item.RowState = E_RowState.Modified;
            item.ItemAliasList[0].RowState = E_RowState.Deleted;
            item.ItemImage.RowState = E_RowState.Deleted;
            dl.SaveData(item);
            Assert.Equal("Green tea", db.Database.Tables["Item"].Rows[0]["ItemName"]);
            Assert.Empty(db.Database.Tables["ItemAlias"].Rows);
            Assert.Empty(db.Database.Tables["ItemImage"].Rows);
            Assert.Equal(E_RowState.Deleted, item.ItemImage.RowState);

            // Saving a Deleted header removes the Item row.
            item.RowState = E_RowState.Deleted;
            dl.SaveData(item);
            Assert.Empty(db.Database.Tables["Item"].Rows);

            Item changed = new Item { Item_CODE = "I5", RowState = E_RowState.Modified };
            // For a Modified item the second command of the batch carries @Item_CODE I5.
            Assert.Equal("I5", dl.GetSaveParam(changed)[1].GetParameterValue("@Item_CODE"));
            // For an Inserted item with no aliases, the batch is exactly the item insert followed
            // by the image insert.
            Assert.Equal(new[] { "sp_PB_Item_Insert", "sp_PB_ItemImage_Insert" }, dl.GetSaveParam(new Item { RowState = E_RowState.Inserted }).Select(c => c.CommandText));
        }

        [Fact]
        public void E1_Searched_items_get_the_batches_of_their_store()
        {
            StandInDatabase db = Open();
            ItemRow(db, "Item_GetList", "I1", "AdminStore", "S1");
            // Two batch rows for I1 in different stores. The item is listed under AdminStore S1,
            // so only the first should attach.
            db.AddRow("BatchNo", "Item_CODE", "I1", "Store_CODE", "S1", "BatchNo", 3, "ExpiryDate", "2027-01-31");
            db.AddRow("BatchNo", "Item_CODE", "I1", "Store_CODE", "S2", "BatchNo", 4, "ExpiryDate", "2027-02-28");
            DLItem dl = new DLItem();

            // sp_Item_GetList_Search builds the command, GetDataSetProc runs it and keeps the
            // result on the command, and FillData maps that result to items. The calls must come
            // in that order.
            CommandParameter search = dl.sp_Item_GetList_Search("S1", "", "", "", "", "", "", "", "Milk", "", "", "");
            dl.GetDataSetProc(ref search);
            Item item = ((List<Item>)dl.FillData(search)).Single();
            // Only the S1 batch (BatchNo 3) is attached, and its ExpiryDate text is parsed to a
            // DateTime.
            Assert.Equal(3, item.Batches.Single().BatchNo);
            Assert.Equal(new DateTime(2027, 1, 31), item.Batches[0].ExpiryDate);
        }

        [Fact]
        public void E1_Tax_sale_point_and_cost_changes_are_sent_for_changed_items_only()
        {
            StandInDatabase db = Open();
            // The login store matches the StoreCode of the seeded tax and sale-in rows.
            LoginStore.Instance.Store_CODE = "S1";
            db.AddRow("ItemTax", "StoreCode", "S1", "Item_CODE", "I1", "CostTax", "1", "SalesTax", "1");
            db.AddRow("ItemPoint", "Item_CODE", "I1", "PointUse", "0", "PointRate", 0m);
            db.AddRow("ItemSaleIn", "StoreCode", "S1", "Item_CODE", "I1", "SaleInBackOfficeOnly", "0");
            DLItem dl = new DLItem();
            Item changed = new Item { Item_CODE = "I1", InRateBracket = "2", OutRateBracket = "3", PointUse = "1", PointRate = "5", SaleInBackOfficeOnly = "1", RowState = E_RowState.Modified };
            // The second item keeps its default RowState, so no command should be built for it.
            List<Item> items = new List<Item> { changed, new Item { Item_CODE = "I2" } };

            // The tax, point and sale-in commands are collected into one list and executed
            // together. After that, SetSaveTaxParam returns the changed item to Original.
            List<CommandParameter> commands = dl.GetSaveTaxParam(items);
            commands.AddRange(dl.GetSavePointParam(items));
            commands.AddRange(dl.GetSaveSaleInParam(items));
            dl.ExecProc(ref commands);
            dl.SetSaveTaxParam(items);

            // Exactly one command of each kind is built, all for I1.
            Assert.Equal(new[] { "sp_PB_ItemTax_Update", "sp_PB_ItemPoint_Update", "sp_PB_ItemSaleIn_Update" }, commands.Select(c => c.CommandText));
            // OutRateBracket "3" lands in SalesTax, and the PointRate string "5" is stored as the
            // decimal 5.
            Assert.Equal("3", db.Database.Tables["ItemTax"].Rows[0]["SalesTax"]);
            Assert.Equal(5m, db.Database.Tables["ItemPoint"].Rows[0]["PointRate"]);
            Assert.Equal("1", db.Database.Tables["ItemSaleIn"].Rows[0]["SaleInBackOfficeOnly"]);
            Assert.Equal(E_RowState.Original, changed.RowState);
        }

        [Fact]
        public void E1_Optional_columns_override_prices_and_quantities_only_when_present()
        {
            // Builds the DataTable by hand, with the optional price and quantity columns added to
            // ItemColumns, so no database is involved.
            DataTable dt = new DataTable();
            foreach (string c in ItemColumns.Concat(new[] { "StoreOutPrice", "StoreCustomerOutPrice", "InventoryQty", "MemberQty", "ConvertedQTY" })) dt.Columns.Add(c, typeof(object));
            DataRow row = dt.Rows.Add();
            row["Item_CODE"] = "I1"; row["StoreOutPrice"] = "2"; row["StoreCustomerOutPrice"] = "1.5"; row["MemberQty"] = "3"; row["ConvertedQTY"] = "12";
            DataRow plain = dt.Rows.Add();
            // The second row has a DBNull customer price, to show the fallback.
            plain["Item_CODE"] = "I2"; plain["StoreOutPrice"] = "2"; plain["StoreCustomerOutPrice"] = DBNull.Value;

            // The object overload takes the whole table.
            List<Item> items = new DLItem().FillData((object)dt);
            // A StoreCustomerOutPrice of 1.5 wins over StoreOutPrice 2, ConvertedQTY 12 replaces
            // MemberQty 3, and the InventoryQty column sets DidSetInventoryQty even though its
            // value is DBNull. The row with the null customer price falls back to StoreOutPrice,
            // giving 2m.
            Assert.Equal("1.5", items[0].OutPrice);
            Assert.Equal("12", items[0].MemberQty);
            Assert.True(items[0].DidSetInventoryQty);
            Assert.Equal(2m, items[1].FormatOutPrice);

            // Without the InventoryQty column, the single-row overload reports false. The flag
            // therefore follows the column, not its value.
            dt.Columns.Remove("InventoryQty");
            Assert.False(new DLItem().FillData(dt.Rows[0]).DidSetInventoryQty);
        }

        [Fact]
        public void E2_Aliases_are_read_and_each_item_gets_only_its_own()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("ItemAlias", "Item_CODE", "I1", "SerialNo", 1, "AliasCode", "A-1", "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0");
            db.AddRow("ItemAlias", "Item_CODE", "I2", "SerialNo", 1, "AliasCode", "B-1", "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0");
            DLItemAlias dl = new DLItemAlias();

            // Param_Select builds the select command, and GetProc runs it and returns a DataSet,
            // whose first table is filled into aliases.
            CommandParameter select = dl.Param_Select();
            List<ItemAlias> aliases = (List<ItemAlias>)dl.FillData(dl.GetProc(ref select).Tables[0]);
            Item i1 = new Item { Item_CODE = "I1" }, i3 = new Item { Item_CODE = "I3" };
            i3.ItemAliasList.Add(new ItemAlias());
            // Merge matches aliases by Item_CODE. I1 gets only A-1, in Unchanged state. I3's
            // placeholder alias is gone afterwards, because no alias carries I3.
            dl.Merge(new List<Item> { i1, i3 }, aliases);

            Assert.Equal("A-1", i1.ItemAliasList.Single().AliasCode);
            Assert.Equal(E_RowState.Unchanged, i1.ItemAliasList[0].RowState);
            Assert.Empty(i3.ItemAliasList);
        }

        [Fact]
        public void E3_Pictures_are_read_and_attached_by_parent_code_to_items_and_slip_lines()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("ItemImage", "Item_CODE", "P1", "Image", new byte[] { 9 }, "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0");
            DLItemImage dl = new DLItemImage();
            // A DBNull Image is read back as null.
            db.AddRow("ItemImage", "Item_CODE", "P2", "Image", DBNull.Value);
            Assert.Null(((List<ItemImage>)dl.GetData("P2")).Single().Image);

            List<ItemImage> images = (List<ItemImage>)dl.GetData("P1");
            // Pictures come out of a read in Search state.
            Assert.Equal(E_RowState.Search, images.Single().RowState);
            Item child = new Item { Item_CODE = "C1", ParentsItemCode = "P1" };
            // The picture is matched through the item's ParentsItemCode P1, not its own code C1.
            dl.Merge(new List<Item> { child }, images);
            Assert.Equal(new byte[] { 9 }, child.ItemImage.Image);

            POSH posh = new POSH { POSDList = new List<POSD> { new POSD { Item = new Item { ParentsItemCode = "P1" } } } };
            // The POSH overload does the same for each slip line's Item and attaches the very same
            // image object.
            dl.Merge(posh, images);
            Assert.Same(images[0], posh.POSDList[0].Item.ItemImage);
            // FillData throws JalvaNiaException for a command text it does not handle.
            Assert.Throws<JalvaNiaException>(() => dl.FillData(new CommandParameter("sp_PB_Other_Get")));
        }

        [Fact]
        public void E4_Messages_are_read_searched_and_a_new_one_gets_its_code()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("ItemMessage", "MessageCode", "7", "MessageName", "Age check", "MessageKind", "1", "MessageContent", "Over 19", "Opt", "", "OptValue", "", "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0");
            DLItemMessage dl = new DLItemMessage();

            ItemMessage read = ((List<ItemMessage>)dl.GetData()).Single();
            Assert.Equal("Over 19", read.MessageContent);
            // GetSearchData also returns the one stored message.
            Assert.Single(dl.GetSearchData());

            ItemMessage added = new ItemMessage { MessageName = "Fragile", RowState = E_RowState.Insert };
            // The new message gets code "8", the one after the seeded 7, and ends in Search state.
            dl.SaveData(added);
            Assert.Equal("8", added.MessageCode);
            Assert.Equal(E_RowState.Search, added.RowState);

            read.MessageContent = "Over 21";
            read.RowState = E_RowState.Modified;
            // The modify save and then the delete save leave only message 7, now holding the new
            // content.
            dl.SaveData(read);
            added.RowState = E_RowState.Deleted;
            dl.SaveData(added);
            Assert.Equal("Over 21", db.Database.Tables["ItemMessage"].Rows.Cast<DataRow>().Single()["MessageContent"]);

            Item item = new Item { MessageCode = "7" };
            // Merge matches by MessageCode and assigns the same object to the item.
            dl.Merge(new List<Item> { item }, new List<ItemMessage> { read });
            Assert.Same(read, item.ItemMessage);
        }

        [Fact]
        public void E5_Shelf_locations_are_read_with_their_location_and_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            // The row carries ItemName, which the read copies into each location.
            db.AddRow("ItemLocation", "Store_CODE", "S1", "Warehouse_CODE", "W1", "Item_CODE", "I1", "DisplayLocationCode", "A-01", "ProcessType", "1", "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0", "ItemName", "Milk");
            DLItemLocation dl = new DLItemLocation();

            // Reads by store S1 with "%" for the other three filters.
            List<ItemLocation> locations = (List<ItemLocation>)dl.GetData("S1", "%", "%", "%");
            Assert.Equal("A-01", locations.Single().DisplayLocationCode);
            Assert.Equal("Milk", locations[0].ItemName);

            locations[0].HIDE = "1";
            locations[0].RowState = E_RowState.Modified;
            ItemLocation added = new ItemLocation { Store_CODE = "S2", Item_CODE = "I2", DisplayLocationCode = "B-02", RowState = E_RowState.Insert };
            ItemLocation deleted = new ItemLocation { Store_CODE = "S1", Item_CODE = "I1", RowState = E_RowState.Deleted };
            // A single SaveData call handles a Modified, an Insert and a Deleted entry together.
            dl.SaveData(new List<ItemLocation> { locations[0], added, deleted });

            DataTable table = db.Database.Tables["ItemLocation"];
            // The S1 row is still there exactly once, with A-01 and HIDE "1". The added S2 row is
            // stored, and the deleted object ends in Search state.
            Assert.Equal("A-01", table.Select("Store_CODE = 'S1'").Single()["DisplayLocationCode"]);
            Assert.Equal("1", table.Select("Store_CODE = 'S1'")[0]["HIDE"]);
            Assert.Equal("B-02", table.Select("Store_CODE = 'S2'").Single()["DisplayLocationCode"]);
            Assert.Equal(E_RowState.Search, deleted.RowState);
        }
    }
}
