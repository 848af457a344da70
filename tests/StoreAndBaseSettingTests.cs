/*
 * Tests the store, store logo, menu, language pack and base-code (BASD, BASF, BASH) data classes
 * against a database that each test opens anew. A test declares its tables through Open or
 * OpenStores, seeds rows with AddRow, and calls a DL class's read or save methods. It then checks
 * the returned objects, the rows in the stored DataTable and, for base codes, the SQL log. The
 * saves are expected to fill in generated codes and the registering employee and to move row
 * states back to a read state. One test swaps the shared VarObject.g_StoreInfo cache and restores
 * it in a finally block.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Stubs;
using Xunit;

namespace Retail.DataLayer.Tests
{
    public class StoreAndBaseSettingTests
    {
        /// <summary>
        /// Open splits every column list on single spaces, so the second half starts with a space;
        /// without it "Reg_Date" and "Store_CODE" would merge into one column name
        /// "Reg_DateStore_CODE".
        /// </summary>
        const string StoreColumns = "Customer_CODE Type Name NameAlias FirstName MiddleName LastName Status UserGroup IDNO AccountNo CashBillNumber Phone Fax Mobile ZIP Address1 Address2 City State Mail BankNo BankName SNO SMSCHK MAILCHK DMCHK AdminStore AdminEmployee PublicCHK LinkCode DESC1 DESC2 DESC3 TaxApply TaxID Note HIDE Reg_Employee Reg_Date"
            + " Store_CODE CEOName CEOFirstName CEOMiddleName CEOLastName BusinessStatus BusinessItem DeliveryCode DeliverySerialNo TaxLocation_CODE CashDrawPWD DBTimeDiff UseCloseReport Store_ID SaleRptLocation SaleRptFileinfo1 SaleRptFileInfo2 SaleRptFileInfo3 SaleRptFileInfo4 SaleRptFileInfo5 SaleRptFileGubun SaleRptLastDate SaleRptLastCount SaleRptDateQuery ExtraFieldsContent String1_250 String2_250 String3_250 String4_250 String5_250 String1_4000 String2_4000 DateTime1";
        const string WarehouseColumns = "Store_CODE Warehouse_CODE WareHouseName Status BasicWareHouse Reg_Employee Reg_Date HIDE";
        const string UnitColumns = "Store_CODE POS_CODE POSName Warehouse_CODE MacAddress POSSearch CustomerSearch Reg_Employee Reg_Date HIDE ExtraFieldsContent String1_250 String2_250 String3_250 String1_4000 String2_4000 String3_4000 DateTime1 DateTime2 Bool1";
        const string MenuColumns = "MenuID MenuSection LanguageID ParentsID UseManage LEVEL SNO UIClass UIModule ExpansionCode MEMO TitleName MenuFormSection FormSection MultiFormSection FormParameter MenuImage";
        const string PackColumns = "ID TYPE UserDefine Korean English Arabic German Spanish French Italian Japanese Chinese Thai Memo Reg_Date Reg_Employee";
        const string BASDColumns = "BAS_CODE BASH_CODE BASD_CODE Name TitleName Field1 Field2 Field3 Field4 Field5 Field6 Field7 Field8 Field9 Field10 Field11 Field12 Field13 Field14 Field15 Field16 Field17 Field18 Field19 Field20 Reg_Employee Reg_Date HIDE";
        const string BASFColumns = "BASH_CODE BASF_NO Field_LangID Field_Name DataLength DataType Reg_Employee Reg_Date";
        const string BASHColumns = "BASH_CODE Title_LangID TitleName CodeType AddSection Description_LangID DescName Reg_Employee Reg_Date";

        /// <summary>
        /// Arguments come in pairs of a table name followed by its column list, so the count must
        /// be even; an odd count makes the last i + 1 index run past the array.
        /// </summary>
        static StandInDatabase Open(params string[] tablesandcolumns)
        {
            StandInDatabase db = TestDatabase.Open();
            // LoginEmployee.Instance is shared by all tests, so the language field is reset to
            // English on every open; the menu test later expects titles in the English field of
            // the language pack.
            LoginEmployee.Instance.UseLanguageField = "English";
            for (int i = 0; i < tablesandcolumns.Length; i += 2) db.Table(tablesandcolumns[i], tablesandcolumns[i + 1].Split(' '));
            return db;
        }

        /// <summary>
        /// Returns the table itself rather than a copy, so assertions see exactly what the saves
        /// wrote, including deletions.
        /// </summary>
        static DataTable Stored(StandInDatabase db, string table) { return db.Database.Tables[table]; }

        /// <summary>A store the way the store screen fills it: no text field left null.</summary>
        static Store NewStore(E_RowState state)
        {
            Store store = new Store { RowState = state };
            // Only string properties with a setter are blanked; list properties such as
            // WareHouseList keep what the constructor gave them, which the first test relies on
            // when it adds to them.
            foreach (var p in typeof(Store).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite)) p.SetValue(store, "", null);
            return store;
        }

        static StandInDatabase OpenStores()
        {
            // S2 is seeded before S1, and only S1 gets a warehouse, POS unit and policy row, so S2
            // covers the store with no children.
            StandInDatabase db = Open("Store", StoreColumns, "Warehouse", WarehouseColumns, "POSUnit", UnitColumns, "CustomerPolicy", "Customer_CODE CreditLimit GuaranteeAmount ContractType ContractLevel OrderMinAmount");
            db.AddRow("Store", "Customer_CODE", "S2", "Store_CODE", "S2", "Name", "Uptown", "Store_ID", "77", "SaleRptFileInfo2", "f2");
            db.AddRow("Store", "Customer_CODE", "S1", "Store_CODE", "S1", "Name", "Downtown");
            db.AddRow("Warehouse", "Store_CODE", "S1", "Warehouse_CODE", "01", "WareHouseName", "Main");
            // The unit points at warehouse 01 of the same store, which lets the first test check
            // that the unit is linked to the loaded warehouse object.
            db.AddRow("POSUnit", "Store_CODE", "S1", "POS_CODE", "01", "Warehouse_CODE", "01", "POSName", "Front", "HIDE", "0");
            db.AddRow("CustomerPolicy", "Customer_CODE", "S1", "CreditLimit", "500");
            return db;
        }

        [Fact]
        public void N1_Stores_are_read_with_their_children_and_a_new_store_saved_with_its_codes()
        {
            OpenStores();
            // GetData with no code returns every store; the expected S1, S2 order comes from the
            // read, not from the seeding order.
            List<Store> stores = (List<Store>)new DLStore().GetData();
            Assert.Equal(new[] { "S1", "S2" }, stores.Select(s => s.Store_CODE));
            Assert.Equal("Main", stores[0].WareHouseList.Single().WareHouseName);
            // Assert.Same requires the unit's WareHouse to be the very object in the store's
            // warehouse list, not an equal copy.
            Assert.Same(stores[0].WareHouseList[0], stores[0].POSUnitList.Single().WareHouse);
            Assert.Equal("500", stores[0].CustomerPolicy.CreditLimit);
            // Store_ID and SaleRptFileInfo2 are expected to surface as the CloseSaleRpt
            // properties.
            Assert.Equal("77", stores[1].CloseSaleRptStoreid);
            Assert.Equal("f2", stores[1].CloseSaleRptFileInfo2);
            Assert.Empty(stores[1].WareHouseList);
            // S2 has no CustomerPolicy row, yet an empty policy object is still expected rather
            // than null.
            Assert.NotNull(stores[1].CustomerPolicy);

            StandInDatabase db = TestDatabase.Open();
            Store store = NewStore(E_RowState.Insert);
            WareHouse warehouse = new WareHouse { Warehouse_CODE = "", WareHouseName = "Main", Status = "1", BasicWareHouse = "1", HIDE = "0", RowState = E_RowState.Insert };
            POSUnit unit = new POSUnit { POS_CODE = "", Warehouse_CODE = "", POSName = "Till", HIDE = "0", RowState = E_RowState.Insert };
            store.WareHouseList.Add(warehouse);
            store.POSUnitList.Add(unit);
            new DLStore().SaveData(store);

            // In an empty table the blank codes all become 1: the store code is also copied into
            // Customer_CODE and into each child's Store_CODE.
            Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { store.Store_CODE, store.Customer_CODE, warehouse.Store_CODE, warehouse.Warehouse_CODE });
            Assert.Equal(new[] { "1", "1", "1" }, new[] { unit.Store_CODE, unit.POS_CODE, unit.Warehouse_CODE });
            // The stored unit column is WAREHOUSECODE, and it must hold the warehouse code
            // generated in the same save.
            Assert.Equal("1", Stored(db, "POSUnit").Rows[0]["WAREHOUSECODE"].ToString());
            Assert.Equal("E01", Stored(db, "Store").Rows[0]["REG_EMPLOYEE"]);
            // After a successful save the child's state is expected to return to Show.
            Assert.Equal(E_RowState.Show, unit.RowState);
        }

        [Fact]
        public void N1_Store_update_sends_each_child_by_its_state_and_clears_settings_on_request()
        {
            StandInDatabase db = OpenStores();
            // GetData with a code still returns a list; index 0 is store S1 with its seeded
            // warehouse 01 and unit 01.
            Store store = ((List<Store>)new DLStore().GetData("S1"))[0];
            POSUnit old = store.POSUnitList[0];
            old.RowState = E_RowState.Update;
            // ClearInfo on an updated unit asks the save to remove that unit's StorePOSSetting
            // rows, seeded below for S1/01.
            old.ClearInfo = true;
            WareHouse added = new WareHouse { Store_CODE = "S1", Warehouse_CODE = "", WareHouseName = "Back", Status = "1", BasicWareHouse = "0", HIDE = "0", RowState = E_RowState.Insert };
            POSUnit unit = new POSUnit { Store_CODE = "S1", POS_CODE = "", Warehouse_CODE = "", POSName = "Till", HIDE = "0", RowState = E_RowState.Insert };
            store.WareHouseList.Add(added);
            store.POSUnitList.Add(unit);
            db.AddRow("StorePOSSetting", "Store_CODE", "S1", "POS_CODE", "01");
            store.RowState = E_RowState.Update;

            new DLStore().SaveData(store);

            // The added warehouse is expected to get code 1 while warehouse 01 already exists for
            // S1.
            Assert.Equal("1", added.Warehouse_CODE);
            // The new unit follows the seeded unit 01 and gets POS code 2, and it takes the
            // warehouse code generated for the added warehouse in the same save.
            Assert.Equal(new[] { "S1", "2", "1" }, new[] { unit.Store_CODE, unit.POS_CODE, unit.Warehouse_CODE });
            // Row 0 is the seeded unit, so row 1 is the one just inserted.
            Assert.Equal("1", Stored(db, "POSUnit").Rows[1]["WAREHOUSECODE"].ToString());
            // The setting row for S1/01 is gone because that unit was updated with ClearInfo set.
            Assert.Empty(Stored(db, "StorePOSSetting").Rows);
            Assert.Equal(E_RowState.Show, store.RowState);
        }

        [Fact]
        public void N1_Saved_group_stores_replace_the_cached_ones_and_base_save_keeps_the_logo()
        {
            OpenStores();
            // The shared cache and login store are saved here so the finally block can put them
            // back whatever the assertions do.
            List<Store> cache = VarObject.g_StoreInfo.m_StoreList;
            Store login = VarObject.g_StoreInfo.m_LoginStore;
            try
            {
                VarObject.g_StoreInfo.m_StoreList = (List<Store>)new DLStore().GetData();
                LoginEmployee.Instance.Store_CODE = "S2";
                // Index 1 of the list read for S2 is the S2 store, the same position S2 holds in
                // the cached list loaded above.
                Store edited = ((List<Store>)new DLStore().GetData("S2"))[1];
                edited.RowState = E_RowState.Update;
                new DLStore().SaveUseGroup(new List<Store> { edited });
                // After SaveUseGroup the cache entry for S2 and the login store (code S2, set
                // above) are expected to be the saved object itself, not copies.
                Assert.Same(edited, VarObject.g_StoreInfo.m_StoreList[1]);
                Assert.Same(edited, VarObject.g_StoreInfo.m_LoginStore);
                Assert.Equal(E_RowState.Show, edited.RowState);
            }
            finally
            {
                VarObject.g_StoreInfo.m_StoreList = cache;
                VarObject.g_StoreInfo.m_LoginStore = login;
            }

            StandInDatabase db = TestDatabase.Open();
            Store store = NewStore(E_RowState.Update);
            store.Store_CODE = "S1";
            store.m_StoreLogo = new StoreLogo { Store_CODE = "S1", StoreImage = new byte[] { 7 }, RowState = E_RowState.Insert };
            // SaveBase writes the logo along with the store; the logo's bytes must reach the
            // StoreLogo table unchanged.
            new DLStore().SaveBase(store);
            Assert.Equal(new byte[] { 7 }, Stored(db, "StoreLogo").Rows[0]["StoreImage"]);
            Assert.Equal(E_RowState.Show, store.m_StoreLogo.RowState);
            // The logo returns to Show, but the store itself is expected to keep its Update state
            // after SaveBase.
            Assert.Equal(E_RowState.Update, store.RowState);

            Store added = NewStore(E_RowState.Insert);
            added.m_StoreLogo = new StoreLogo { RowState = E_RowState.Insert };
            new DLStore().SaveBase(added);
            // The inserted store gets code 1 in the empty Store table.
            Assert.Equal("1", added.Store_CODE);
            added.RowState = E_RowState.Delete;
            // A Delete state sent through SaveBase is expected to remove the store row, leaving
            // the table empty.
            new DLStore().SaveBase(added);
            Assert.Empty(Stored(db, "Store").Rows);
        }

        [Fact]
        public void N2_Store_logo_is_saved_read_and_deleted()
        {
            StandInDatabase db = Open("StoreLogo", "Store_CODE StoreImage Reg_Employee Reg_Date");
            DLStoreLogo dl = new DLStoreLogo();
            dl.SaveData(new StoreLogo { Store_CODE = "S1", StoreImage = new byte[] { 1, 2 }, RowState = E_RowState.Insert });
            // The insert fills Reg_Employee itself; the object never set it.
            Assert.Equal("E01", Stored(db, "StoreLogo").Rows[0]["Reg_Employee"]);

            StoreLogo logo = ((List<StoreLogo>)dl.GetData()).Single();
            Assert.Equal(new byte[] { 1, 2 }, logo.StoreImage);
            // Rows read back from the table come with state Original.
            Assert.Equal(E_RowState.Original, logo.RowState);

            logo.RowState = E_RowState.Delete;
            dl.SaveData(logo);
            Assert.Empty(Stored(db, "StoreLogo").Rows);
        }

        [Fact]
        public void N3_Menus_are_read_with_title_and_form_and_a_new_menu_gets_its_keys()
        {
            StandInDatabase db = Open("MenuManager", MenuColumns);
            // Only menu 100 is in section M; menu 200 in section P lets the read show that it
            // filters by section.
            db.AddRow("MenuManager", "MenuID", "100", "MenuSection", "M", "LanguageID", "7", "TitleName", "Sales", "MenuFormSection", "F", "FormSection", "Single");
            db.AddRow("MenuManager", "MenuID", "200", "MenuSection", "P");
            DLMenuManager dl = new DLMenuManager();

            // TitleName and LanguageID are read into the language pack, and MenuFormSection and
            // FormSection into the form manager with the menu's ID.
            MenuManager menu = dl.Select_MenuManager_All("M").Single();
            Assert.Equal("Sales", menu.m_LanguagePack.English);
            Assert.Equal("7", menu.m_LanguagePack.ID);
            Assert.Equal(new[] { "100", "F", "Single" }, new[] { menu.m_MenuFormManager.MenuID, menu.m_MenuFormManager.MenuSection, menu.m_MenuFormManager.FormSection });

            MenuManager added = new MenuManager { MenuSection = "M", m_LanguagePack = new LanguagePack { TYPE = "M", English = "Stock" }, m_MenuFormManager = new MenuFormManager { MenuSection = "F" } };
            dl.Excute_ManuManager_Insert(added);
            // MenuID 201 is one more than the highest existing ID, 200, even though that menu is
            // in section P; the new title gets pack ID 1 and the form row shares MenuID 201.
            Assert.Equal(new[] { "201", "1", "1", "201" }, new[] { added.MenuID, added.LanguageID, added.m_LanguagePack.ID, added.m_MenuFormManager.MenuID });
            // Rows 0 and 1 are the seeded menus, so row 2 is the inserted one.
            Assert.Equal("1", Stored(db, "MenuManager").Rows[2]["LanguageID"].ToString());
            Assert.Equal("201", Stored(db, "MenuFormManager").Rows[0]["MenuID"].ToString());
        }

        [Fact]
        public void N3_Menu_batch_deletes_deleted_menus_with_their_title_and_updates_the_rest()
        {
            StandInDatabase db = Open("MenuManager", MenuColumns, "LanguagePack", PackColumns, "MenuFormManager", "MenuID MenuSection FormSection");
            db.AddRow("MenuManager", "MenuID", "100", "MenuSection", "M", "LanguageID", "7");
            db.AddRow("MenuManager", "MenuID", "200", "MenuSection", "M", "LanguageID", "8");
            db.AddRow("LanguagePack", "ID", "7", "English", "Old");
            db.AddRow("LanguagePack", "ID", "8", "English", "Gone");
            db.AddRow("MenuFormManager", "MenuID", "100", "FormSection", "Single");
            DLMenuManager dl = new DLMenuManager();
            List<MenuManager> menus = dl.Select_MenuManager_All("M");
            menus[0].m_LanguagePack.English = "New";
            menus[0].m_MenuFormManager.FormSection = "Multi";
            // menus[0] keeps the state it was read with, yet its title and form changes are
            // expected to be written by the batch below.
            menus[1].RowState = E_RowState.Deleted;

            dl.Excute_MenuManager_Batch(menus);

            // Menu 200 is removed, and its pack 8 goes with it, leaving only pack 7 with the new
            // English text.
            Assert.Equal("100", Stored(db, "MenuManager").Rows.Cast<DataRow>().Single()["MenuID"]);
            Assert.Equal("New", Stored(db, "LanguagePack").Rows.Cast<DataRow>().Single()["English"]);
            Assert.Equal("Multi", Stored(db, "MenuFormManager").Rows[0]["FormSection"]);
        }

        [Fact]
        public void N4_Language_pack_is_read_by_code_and_a_new_entry_gets_its_id()
        {
            StandInDatabase db = Open("LanguagePack", PackColumns);
            db.AddRow("LanguagePack", "ID", "12", "TYPE", "M", "English", "Sales", "Korean", "판매");
            DLLanguagePack dl = new DLLanguagePack();

            // A single code returns one object; the Korean column is read as-is.
            Assert.Equal("판매", dl.GetData("12").Korean);
            // An unknown code returns an object with a null ID rather than null itself.
            Assert.Null(dl.GetData("99").ID);
            Assert.Single((List<LanguagePack>)dl.GetData());

            LanguagePack pack = new LanguagePack { TYPE = "M", English = "Stock", RowState = E_RowState.Inserted };
            dl.SaveData(pack);
            // The inserted entry gets ID 13, one past the seeded 12, and its state returns to
            // Original.
            Assert.Equal("13", pack.ID);
            Assert.Equal("Stock", Stored(db, "LanguagePack").Rows[1]["English"]);
            Assert.Equal(E_RowState.Original, pack.RowState);
        }

        [Fact]
        public void N4_Language_pack_batch_leaves_deletes_out_and_sets_new_ids_after_the_run()
        {
            StandInDatabase db = Open("LanguagePack", PackColumns);
            db.AddRow("LanguagePack", "ID", "12", "English", "Sales");
            DLLanguagePack dl = new DLLanguagePack();
            List<LanguagePack> packs = new List<LanguagePack>
            {
                new LanguagePack { English = "Stock", RowState = E_RowState.Inserted },
                new LanguagePack { ID = "12", English = "Sale", RowState = E_RowState.Modified },
                new LanguagePack { ID = "12", RowState = E_RowState.Deleted },
            };
            // The Deleted entry produces no command, so three packs give two commands.
            List<CommandParameter> cmds = dl.GetSaveParam(packs);
            Assert.Equal(2, cmds.Count);
            // ExecProc runs the commands, and SetSaveParam must follow it because the new IDs
            // exist only after the run.
            dl.ExecProc(ref cmds);
            dl.SetSaveParam(packs);

            Assert.Equal("13", packs[0].ID);
            // Row 12 still exists and carries the modified text, because the deleted entry was
            // never sent.
            Assert.Equal("Sale", Stored(db, "LanguagePack").Rows[0]["English"]);
            // Every entry, including the one marked Deleted, is expected to end in Original.
            Assert.All(packs, p => Assert.Equal(E_RowState.Original, p.RowState));
        }

        [Fact]
        public void N5_Base_codes_are_read_and_a_new_default_currency_gets_its_codes_and_resets_the_others()
        {
            StandInDatabase db = Open("BASD", BASDColumns);
            // BASD_CODE is seeded as null, and the read turns it into "0".
            db.AddRow("BASD", "BAS_CODE", "4", "BASH_CODE", "CA", "BASD_CODE", null, "TitleName", "Dollar", "Field4", "1");
            DLBASD dl = new DLBASD();

            BASD dollar = ((List<BASD>)dl.GetData("CA")).Single();
            // TitleName is read into Name_basd, and rows read from the table come back Viewed.
            Assert.Equal(new[] { "0", "Dollar", "1" }, new[] { dollar.BASD_CODE, dollar.Name_basd, dollar.Field4 });
            Assert.Equal(E_RowState.Viewed, dollar.RowState);

            BASD euro = new BASD { BASH_CODE = "CA", Name_basd = "Euro", Field4 = "1", RowState = E_RowState.Inserted };
            dl.SaveData(euro);
            // BAS_CODE 5 is one past the seeded 4, and BASD_CODE 1 is one past the seeded 0.
            Assert.Equal(new[] { "5", "1" }, new[] { euro.BAS_CODE, euro.BASD_CODE });
            // The save logs exactly one SQL statement, which resets Field4 to '0' for the other
            // codes; the match includes the double space after SET.
            Assert.Contains("SET  Field4 = '0'", db.SqlLog.Single());
            Assert.Equal(E_RowState.Viewed, euro.RowState);
        }

        [Fact]
        public void N5_Base_code_saves_follow_the_row_state()
        {
            StandInDatabase db = Open("BASD", BASDColumns);
            db.AddRow("BASD", "BAS_CODE", "4", "BASH_CODE", "A0", "BASD_CODE", "1", "Field1", "x");
            db.AddRow("BASD", "BAS_CODE", "5", "BASH_CODE", "A0", "BASD_CODE", "2");
            DLBASD dl = new DLBASD();
            List<BASD> list = (List<BASD>)dl.GetData("A0");
            list[0].Field1 = "y";
            list[0].RowState = E_RowState.Modified;
            list[1].RowState = E_RowState.Deleted;
            list.Add(new BASD { BASH_CODE = "A0", RowState = E_RowState.Inserted });

            dl.SaveData(list);

            // Row 5 is deleted, row 4 carries the edit, and the inserted row ends up with BAS_CODE
            // 5, so the table again holds 4 and 5.
            Assert.Equal(new[] { "4:y", "5:" }, Stored(db, "BASD").Rows.Cast<DataRow>().Select(r => r["BAS_CODE"] + ":" + r["Field1"]));
            Assert.Equal("5", list[2].BAS_CODE);
            // Once the list is saved, the modified row has nothing left to send, so GetSaveParam
            // returns null for it.
            Assert.Null(dl.GetSaveParam(list[0]));
            // Unlike the default-currency insert above, this save is expected to log no SQL.
            Assert.Empty(db.SqlLog);
        }

        [Fact]
        public void N6_Field_definitions_are_read_and_a_new_one_gets_its_language_id()
        {
            StandInDatabase db = Open("BASF", BASFColumns);
            // BASF_NO is seeded as null, and the read is expected to return "0" for it.
            db.AddRow("BASF", "BASH_CODE", "A0", "BASF_NO", null, "Field_LangID", "30", "Field_Name", "Colour", "DataLength", "10");
            DLBASF dl = new DLBASF();

            BASF field = ((List<BASF>)dl.GetData()).Single();
            Assert.Equal(new[] { "0", "Colour", "10" }, new[] { field.BASF_NO, field.Field_Name, field.DataLength });

            BASF added = new BASF { BASH_CODE = "A0", BASF_NO = "2", Field_Name = "Size", RowState = E_RowState.Inserted };
            dl.SaveData(added);
            // The new field gets language ID 31, one past the seeded 30, and its state returns to
            // Viewed.
            Assert.Equal("31", added.Field_LangID);
            Assert.Equal("Size", Stored(db, "BASF").Rows[1]["Field_Name"]);
            Assert.Equal(E_RowState.Viewed, added.RowState);
        }

        [Fact]
        public void N7_Code_headers_are_read_with_fields_and_details_and_a_new_one_gets_its_language_ids()
        {
            StandInDatabase db = Open("BASH", BASHColumns, "BASF", BASFColumns, "BASD", BASDColumns);
            db.AddRow("BASH", "BASH_CODE", "A0", "Title_LangID", "40", "TitleName", "Colour", "DescName", "Item colours", "Description_LangID", "41");
            db.AddRow("BASH", "BASH_CODE", "B0", "TitleName", "Size");
            db.AddRow("BASF", "BASH_CODE", "A0", "BASF_NO", "1", "Field_Name", "Hex");
            db.AddRow("BASD", "BAS_CODE", "4", "BASH_CODE", "A0", "BASD_CODE", "1", "TitleName", "Red");
            DLBASH dl = new DLBASH();

            // Each header gets the BASF and BASD rows whose BASH_CODE matches its own; DescName is
            // read into Description_Name.
            List<BASH> headers = (List<BASH>)dl.GetData();
            Assert.Equal("Item colours", headers[0].Description_Name);
            Assert.Equal("Hex", headers[0].m_ListBasF.Single().Field_Name);
            Assert.Equal("Red", headers[0].m_ListBasD.Single().Name_basd);
            // Header B0 has no field or detail rows, and its lists are expected to be empty rather
            // than null.
            Assert.Empty(headers[1].m_ListBasF);
            Assert.Empty(headers[1].m_ListBasD);

            BASH added = new BASH { BASH_CODE = "C0", Title_Name = "Style", RowState = E_RowState.Created };
            dl.SaveData(added);
            // The two language IDs are consecutive and start one past the highest seeded ID, 41
            // (A0's description), giving 41 and 42; the saved state becomes None.
            Assert.Equal(new[] { "41", "42" }, new[] { added.Title_LangID, added.Description_LangID });
            Assert.Equal("Style", Stored(db, "BASH").Rows[2]["Title_Name"]);
            Assert.Equal(E_RowState.None, added.RowState);
        }
    }
}
