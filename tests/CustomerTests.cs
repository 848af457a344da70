/*
 * Tests the customer data-layer classes for customers, memorial days, credit policies, special
 * prices, sales totals, shipping addresses and shipping information. Each test seeds tables
 * through TestDatabase.Open, reads with GetData or FillData, saves objects in various row states,
 * and checks the table contents and the row states left on the objects. Merge methods are checked
 * by attaching child lists to parent objects whose code matches. Saves that need another command's
 * output, such as a new member code or bill number, are built into one batch with that command so
 * the output reaches the dependent rows.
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
    public class CustomerTests
    {
        /// <summary>
        /// Full column lists for the Customer, CustomerPolicy and shipping tables; Row uses them so
        /// mappers find every column they read.
        /// </summary>
        static readonly string[] CustomerColumns = { "Customer_CODE", "Type", "Name", "NameAlias", "FirstName", "MiddleName", "LastName", "Status", "UserGroup", "IDNO",
            "AccountNo", "CashBillNumber", "Phone", "Fax", "Mobile", "ZIP", "State", "Address1", "Address2", "Mail", "BankNo", "BankName", "SNO", "SMSCHK", "MAILCHK",
            "DMCHK", "AdminStore", "AdminEmployee", "PublicCHK", "LinkCode", "DESC1", "DESC2", "DESC3", "TaxApply", "TaxID", "Note", "HIDE", "BalanceOut", "BalanceIn", "BalanceOutIn" };
        static readonly string[] PolicyColumns = { "Customer_CODE", "CreditLimit", "GuaranteeAmount", "ContractType", "ContractLevel", "OrderMinAmount" };
        static readonly string[] ShipColumns = { "POS_CODE", "Store_CODE", "HDATE", "BillType", "HNO", "Customer_CODE", "FinishCHK", "Customer", "Phone", "Mobile", "ZIP",
            "Address1", "Address2", "CITY", "COUNTY", "STATE", "COUNTRY", "ReservationTime", "StartTime", "Delivery_EMP", "FinishTime", "Note", "Reg_Employee", "Reg_Date" };

        /// <summary>Adds a row with every column empty but the ones named.</summary>
        static DataRow Row(StandInDatabase db, string table, string[] columns, params object[] values)
        {
            // Builds name/value pairs with every value empty; columns {A,B} give [A,"",B,""].
            List<object> all = columns.SelectMany(c => new object[] { c, "" }).ToList();
            // values alternates column name and value; each name is found by IndexOf and the slot
            // after it is set, so values ("B","x") turn the list into [A,"",B,"x"]. Every name
            // passed must appear in columns.
            for (int i = 0; i < values.Length; i += 2) all[all.IndexOf(values[i]) + 1] = values[i + 1];
            return db.AddRow(table, all.ToArray());
        }

        [Fact]
        public void C1_Customers_are_got_searched_saved_deleted_and_merged()
        {
            StandInDatabase db = TestDatabase.Open();
            // Adds BASD C9/300 named Gold so that a UserGroup of C9300 maps to UserGroupName Gold.
            VarObject.g_BasInfo.m_BASDList.Add(new BASD { BASH_CODE = "C9", BASD_CODE = "300", Name = "Gold" });
            Row(db, "Customer", CustomerColumns, "Customer_CODE", "C1", "Name", "Kim", "Type", "M", "UserGroup", "C9300", "BalanceOut", "7");
            Row(db, "Customer", CustomerColumns, "Customer_CODE", "C2", "Name", "Lee", "Type", "C");
            Row(db, "CustomerPolicy", PolicyColumns, "Customer_CODE", "C1", "CreditLimit", "500");
            // Names the tables read back for sp_PB_Customer_Get, so GetData receives customers
            // together with their policies.
            db.Results("sp_PB_Customer_Get", "Customer", "CustomerPolicy");
            DLCustomer dl = new DLCustomer();

            // GetData("C1") returns only that customer; type M maps to Member, BalanceOut text 7
            // to 7m, and the C1 policy lands in CustomerPolicyList.
            Customer kim = ((List<Customer>)dl.GetData("C1")).Single();
            Assert.Equal("Kim", kim.Name);
            Assert.Equal("Member", kim.TypeName);
            Assert.Equal("Gold", kim.UserGroupName);
            Assert.Equal(7m, kim.BalanceOut);
            Assert.Equal("500", kim.CustomerPolicyList.Single().CreditLimit);

            db.AddRow("CommissionManager", "Store_CODE", "S1", "Customer_CODE", "C2", "ManageSection", "1", "FixAmount", "3",
                "SaleRate", "0", "ProfitRate", "0", "MaxAmount", "0", "Reg_Employee", "E01", "Reg_Date", "", "HIDE", "0");
            db.Results("sp_PB_Customer_Search", "Customer", "CommissionManager");
            // The search joins commission rows by Customer_CODE: C2 gets the row with FixAmount 3,
            // while C1, which has none, keeps a null CommissionManager.
            List<Customer> found = (List<Customer>)dl.GetData("S1", "", "S", "C", "M", "E");
            Assert.Equal("3", found.Single(c => c.Customer_CODE == "C2").CommissionManager.FixAmount);
            Assert.Null(found.Single(c => c.Customer_CODE == "C1").CommissionManager);

            // sp_POSCustomer_Search takes its store from LoginEmployee.Instance, so @StoreCODE is
            // S7 although no store is passed in.
            LoginEmployee.Instance.Store_CODE = "S7";
            // A copy of Customer renamed POSCustomer gives the POS search rows to return; both
            // customers come back.
            DataTable posrows = db.Database.Tables["Customer"].Copy();
            posrows.TableName = "POSCustomer";
            db.Database.Tables.Add(posrows);
            CommandParameter pos = dl.sp_POSCustomer_Search("Lee", "", "", "M", "", "1", "", "", "", "", "%", "%");
            Assert.Equal(2, ((List<Customer>)dl.FillData(dl.GetProc(ref pos).Tables[0])).Count);
            Assert.Equal("S7", pos.GetParameterValue("@StoreCODE"));

            // The inserted customer is found by CUSTOMERCODE in the table; marking the same object
            // Deleted and saving again removes that row.
            Customer added = new Customer { Customer_CODE = "C3", Name = "Park", RowState = E_RowState.Inserted };
            dl.SaveData(added);
            DataTable table = db.Database.Tables["Customer"];
            Assert.Equal("Park", table.Select("CUSTOMERCODE = 'C3'")[0]["Name"]);
            added.RowState = E_RowState.Deleted;
            dl.SaveData(added);
            Assert.Empty(table.Select("CUSTOMERCODE = 'C3'"));

            // Merge adds each POSAcount to the customer with the same code, and C1 is left with an
            // empty list.
            dl.Merge(found, new List<POSAcount> { new POSAcount { Customer_CODE = "C2" } });
            Assert.Single(found.Single(c => c.Customer_CODE == "C2").POSAcountList);
            Assert.Empty(found.Single(c => c.Customer_CODE == "C1").POSAcountList);
        }

        [Fact]
        public void C1_Empty_searches_are_refused_by_setting_a_loaded_row_is_not_saved_and_a_row_may_lack_balances()
        {
            RecordingDatabase db = TestDatabase.Open(new RecordingDatabase());
            DLCustomer dl = new DLCustomer();
            // With IsVendorAllSearch set, a search with blank text must be narrowed; the flag is
            // reset in finally because it is shared.
            LoginSystem.Instance.IsVendorAllSearch = true;
            try
            {
                // Text made of a single space counts as blank and, with type C, throws
                // UTongException; the POS search with every text empty throws as well.
                Assert.Throws<UTongException>(() => dl.sp_Customer_Search("S1", " ", "", "C", "", ""));
                Assert.Throws<UTongException>(() => dl.sp_POSCustomer_Search("", "", "C", "", "", "", "", "", "", "", "", ""));
                // Non-blank text, or an empty fourth argument with M in the fifth, is accepted and
                // yields a command.
                Assert.NotNull(dl.sp_Customer_Search("S1", "K", "", "C", "", ""));
                Assert.NotNull(dl.sp_Customer_Search("S1", "", "", "", "M", ""));
            }
            finally { LoginSystem.Instance.IsVendorAllSearch = false; }

            // A row in E_RowState.Origin sends no command at all.
            dl.SaveData(new Customer { RowState = E_RowState.Origin });
            Assert.Empty(db.Sent);

            // One row holding customer and policy columns but no Balance columns; Distinct drops
            // the repeated Customer_CODE.
            DataRow row = Row(db, "Customer", CustomerColumns.Concat(PolicyColumns).Where(c => !c.StartsWith("Balance")).Distinct().ToArray(), "Customer_CODE", "C5", "CreditLimit", "9");
            // FillData fills the object it is given: missing balances become 0m, the policy
            // columns fill CustomerPolicy, and the Modified state is kept.
            Customer customer = (Customer)dl.FillData(new Customer { RowState = E_RowState.Modified }, row);
            Assert.Equal(0m, customer.BalanceOut);
            Assert.Equal("9", customer.CustomerPolicy.CreditLimit);
            Assert.Equal(E_RowState.Modified, customer.RowState);
        }

        [Fact]
        public void C2_Compact_customer_rows_become_objects_and_take_their_policies()
        {
            StandInDatabase db = TestDatabase.Open();
            Row(db, "Customer", CustomerColumns, "Customer_CODE", "C1", "Type", "S", "AdminStore", "S1", "TaxID", "T1");
            DLCustomer_Simple dl = new DLCustomer_Simple(db);

            // Type S maps to Store and rows load as E_RowState.Original.
            List<Customer_Simple> list = (List<Customer_Simple>)dl.FillData(db.Database.Tables["Customer"]);
            Assert.Equal("Store", list[0].TypeName);
            Assert.Equal(E_RowState.Original, list[0].RowState);
            // FillDataTempFix sets StoreCode from the AdminStore column.
            Assert.Equal("S1", ((List<Customer_Simple>)dl.FillDataTempFix(db.Database.Tables["Customer"]))[0].StoreCode);

            // Only the policy whose Customer_CODE is C1 is attached.
            dl.Merge(list, new List<CustomerPolicy> { new CustomerPolicy { Customer_CODE = "C1" }, new CustomerPolicy { Customer_CODE = "C2" } });
            Assert.Single(list[0].CustomerPolicyList);
        }

        [Fact]
        public void C4_Memorial_days_are_read_saved_and_merged()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("CustomerMemorialDay", "MEMBERCODE", "M1", "Customer_CODE", "M1", "MemorialDay1", "20260101", "MemorialDay2", "", "MemorialDay3", "");
            DLCustomerMemorialDay dl = new DLCustomerMemorialDay();

            List<CustomerMemorialDay> days = (List<CustomerMemorialDay>)dl.GetData("M1");
            days[0].MemorialDay2 = "2026-05-05";
            days[0].RowState = E_RowState.Update;
            days.Add(new CustomerMemorialDay { Customer_CODE = "M2", MemorialDay1 = "not a date", RowState = E_RowState.Insert });
            // The dashed date is saved in the eight-digit form already used in the table, while
            // text that is not a date is stored as given; every saved row ends in E_RowState.None.
            dl.SaveData(days);

            DataTable table = db.Database.Tables["CustomerMemorialDay"];
            Assert.Equal("20260505", table.Select("MEMBERCODE = 'M1'")[0]["MemorialDay2"]);
            Assert.Equal("not a date", table.Select("MEMBERCODE = 'M2'")[0]["MemorialDay1"]);
            Assert.All(days, d => Assert.Equal(E_RowState.None, d.RowState));

            Member member = new Member { Member_CODE = "M2" };
            Vendor vendor = new Vendor { Vendor_CODE = "M1" };
            // Merge matches Member_CODE and Vendor_CODE against Customer_CODE: member M2 gets the
            // inserted day, vendor M1 the loaded one.
            dl.Merge(new List<Member> { member }, days);
            dl.Merge(new List<Vendor> { vendor }, days);
            Assert.Same(days[1], member.CustomerMemorialDay);
            Assert.Same(days[0], vendor.CustomerMemorialDay);
            List<CustomerMemorialDay> added = new List<CustomerMemorialDay> { new CustomerMemorialDay { Customer_CODE = "M7", RowState = E_RowState.Insert } };
            // Building, running and then applying the batch leaves M7 on the added object.
            List<CommandParameter> batch = dl.GetSaveParam(added);
            dl.ExecProc(ref batch);
            dl.SetSaveParam(added);
            Assert.Equal("M7", added[0].Customer_CODE);

            List<CustomerMemorialDay> removed = new List<CustomerMemorialDay> { new CustomerMemorialDay { Customer_CODE = "M2", RowState = E_RowState.Delete } };
            // A delete works through SaveData and also through GetSaveParam plus ExecProc alone;
            // the row goes without SetSaveParam.
            dl.SaveData(removed);
            Assert.Empty(table.Select("MEMBERCODE = 'M2'"));
            removed = new List<CustomerMemorialDay> { new CustomerMemorialDay { Customer_CODE = "M7", RowState = E_RowState.Delete } };
            batch = dl.GetSaveParam(removed);
            dl.ExecProc(ref batch);
            Assert.Empty(table.Select("MEMBERCODE = 'M7'"));
        }

        [Fact]
        public void C5_Credit_policies_are_read_saved_and_merged()
        {
            StandInDatabase db = TestDatabase.Open();
            // MEMBERCODE is added as an extra column so this row can be looked up by it like the
            // other two.
            Row(db, "CustomerPolicy", PolicyColumns.Concat(new[] { "MEMBERCODE" }).ToArray(), "MEMBERCODE", "V1", "Customer_CODE", "V1", "CreditLimit", "100");
            db.AddRow("CustomerPolicy", "MEMBERCODE", "V3", "Customer_CODE", "V3", "CreditLimit", "30");
            db.AddRow("CustomerPolicy", "MEMBERCODE", "V4", "Customer_CODE", "V4", "CreditLimit", "40");
            DLCustomerPolicy dl = new DLCustomerPolicy();

            List<CustomerPolicy> policies = (List<CustomerPolicy>)dl.GetData("V1");
            policies[0].CreditLimit = "200";
            policies[0].RowState = E_RowState.Modified;
            policies.Add(new CustomerPolicy { Customer_CODE = "V2", CreditLimit = "50", RowState = E_RowState.Added });
            policies.Add(new CustomerPolicy { Customer_CODE = "V3", CreditLimit = "0", RowState = E_RowState.Deleted });
            // Modified V1 is updated, Added V2 inserted and Deleted V3 removed; every object, the
            // deleted one included, ends Unchanged.
            dl.SaveData(policies);

            DataTable table = db.Database.Tables["CustomerPolicy"];
            Assert.Equal("200", table.Select("MEMBERCODE = 'V1'")[0]["CreditLimit"]);
            Assert.Equal("50", table.Select("MEMBERCODE = 'V2'")[0]["CreditLimit"]);
            Assert.Empty(table.Select("MEMBERCODE = 'V3'"));
            Assert.All(policies, p => Assert.Equal(E_RowState.Unchanged, p.RowState));

            Vendor vendor = new Vendor { Vendor_CODE = "V2" };
            // Merge gives vendor V2 the policy with the same code.
            dl.Merge(new List<Vendor> { vendor }, policies);
            Assert.Same(policies[1], vendor.CustomerPolicy);
            List<CustomerPolicy> added = new List<CustomerPolicy> { new CustomerPolicy { Customer_CODE = "M7", RowState = E_RowState.Added }, new CustomerPolicy { Customer_CODE = "V4", RowState = E_RowState.Deleted } };
            // The batch holds an insert for M7 and a delete for V4; after it runs, V4's row is
            // gone and M7 keeps its code.
            List<CommandParameter> batch = dl.GetSaveParam(added);
            dl.ExecProc(ref batch);
            dl.SetSaveParam(added);
            Assert.Equal("M7", added[0].Customer_CODE);
            Assert.Empty(table.Select("MEMBERCODE = 'V4'"));
        }

        [Fact]
        public void C6_Special_prices_are_read_and_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("CustomerPrice", "Store_CODE", "S1", "Customer_CODE", "C1", "Item_CODE", "I1", "BasicVendorSection", "", "VendorItemCode", "", "VendorItemName", "",
                "MinInQty", "1", "InUnit", "", "Price", "12.5", "RateBracket", "", "Rate", "0", "Memo", "", "Reg_Employee", "E01", "Reg_Date", "", "HIDE", System.DBNull.Value);
            DLCustomerPrice dl = new DLCustomerPrice();

            CustomerPrice price = ((List<CustomerPrice>)dl.GetData("S1", "C1", "I1")).Single();
            Assert.Equal("12.5", price.Price);
            // priceByLow is the integer form of Price, and 12.5 is expected to give 12; a HIDE
            // read as DBNull comes back as "0".
            Assert.Equal(12, price.priceByLow);
            Assert.Equal("0", price.HIDE);

            CustomerPrice added = new CustomerPrice { Store_CODE = "S1", Customer_CODE = "C2", Item_CODE = "I1", Price = "9", RowState = E_RowState.Added };
            // Saving the loaded price with a new one leaves two rows: the loaded price is not
            // inserted again, the new one stores Price as decimal 9m, and the added object ends
            // Unchanged.
            dl.SaveData(new List<CustomerPrice> { price, added });
            Assert.Equal(9m, db.Database.Tables["CustomerPrice"].Select("Customer_CODE = 'C2'")[0]["Price"]);
            Assert.Equal(E_RowState.Unchanged, added.RowState);
            Assert.Equal(2, db.Database.Tables["CustomerPrice"].Rows.Count);
        }

        [Fact]
        public void C7_Sales_totals_are_read_and_saved_under_the_new_member_code()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("CustomerSaleTotal", "Customer_CODE", "M1", "VisitCount", 3, "TotalAmount", 100, "LastVisitDate", "20260101", "BasicStoreCredit", 0,
                "AccumulateStoreCredit", 0, "UseStoreCredit", 0, "RemainStoreCredit", 0, "BasicPoint", 0, "AccumulatePoint", 0, "UsePoint", 0, "RemainPoint", 0,
                "Deposit", 0, "CreditAmount", 0, "Reg_Date", "", "CustomerName", "Kim");
            DLCustomerSaleTotal dl = new DLCustomerSaleTotal();

            // The three-argument GetData returns a list, and the integer VisitCount 3 becomes 3m.
            CustomerSaleTotal total = ((List<CustomerSaleTotal>)dl.GetData("S1", "M1", "M")).Single();
            Assert.Equal(3m, total.VisitCount);
            Assert.Equal("Kim", total.CustomerName);
            // When the code asked for equals LoginSystem.Instance.GeneralMemberCode, GetData
            // returns a single total with an empty CustomerName; the setting is cleared afterwards
            // because it is shared.
            LoginSystem.Instance.GeneralMemberCode = "M1";
            Assert.Equal("", ((CustomerSaleTotal)dl.GetData("M1")).CustomerName);
            LoginSystem.Instance.GeneralMemberCode = null;

            // The member insert's @MEMBERCODE output has no value until ExecProc runs.
            CommandParameter member = new CommandParameter("sp_PB_Member_Insert");
            member.AddParameter("@MEMBERCODE", null, ParameterDirection.Output);
            CustomerSaleTotal added = new CustomerSaleTotal { BasicPoint = 5, RowState = E_RowState.Added };
            List<CommandParameter> batch = new List<CommandParameter> { member };
            // GetSaveParam(member, added) ties the sale total to that output; after the batch
            // runs, SetSaveParam gives added the new member code 1, and its row stores BasicPoint
            // 5.
            batch.AddRange(dl.GetSaveParam(member, added));
            dl.ExecProc(ref batch);
            dl.SetSaveParam(added);

            Assert.Equal("1", added.Customer_CODE);
            Assert.Equal(5m, db.Database.Tables["CustomerSaleTotal"].Rows[1]["BasicPoint"]);
        }

        [Fact]
        public void C8_Shipping_addresses_are_read_and_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("ShippingAddress", "Customer_CODE", "C1", "INO", 10, "DefaultValue", "1", "Name", "Home");
            db.AddRow("ShippingAddress", "Customer_CODE", "C1", "INO", 2, "DefaultValue", "0", "Name", "Shop");
            DLShippingAddress dl = new DLShippingAddress();

            // GetData lists the DefaultValue 1 address first, and DefaultValue 1 reads as a true
            // _DefaultValue.
            List<ShippingAddress> list = (List<ShippingAddress>)dl.GetData("C1");
            Assert.Equal(new[] { "Home", "Shop" }, list.Select(a => a.Name));
            Assert.True(list[0]._DefaultValue);
            // FillData on the raw table returns INO 2 before INO 10, the reverse of the table's
            // row order.
            Assert.Equal(new[] { "2", "10" }, ((List<ShippingAddress>)dl.FillData(db.Database.Tables["ShippingAddress"])).Select(a => a.INO));

            db.AddRow("ShippingAddress", "Customer_CODE", "C2", "INO", 3, "DefaultValue", "1", "Name", "Depot");
            ShippingAddress depot = ((List<ShippingAddress>)dl.GetData("C2")).Single();
            depot.Name = "Depot2";
            depot.RowState = E_RowState.Update;
            list[0].RowState = E_RowState.Delete;
            List<ShippingAddress> save = new List<ShippingAddress> { list[0], depot, new ShippingAddress { Customer_CODE = "C3", Name = "Work", RowState = E_RowState.Insert } };
            // One save carries a delete, an update and an insert; the test expects the table names
            // to read Home, Shop, Depot2, Work afterwards, and SetSaveParam leaves every object
            // Normal.
            dl.SaveData(save);
            dl.SetSaveParam(save);

            DataTable table = db.Database.Tables["ShippingAddress"];
            Assert.Equal(new[] { "Home", "Shop", "Depot2", "Work" }, table.Rows.Cast<DataRow>().Select(r => r["Name"]));
            Assert.All(save, a => Assert.Equal(E_RowState.Normal, a.RowState));
            save.ForEach(a => a.RowState = E_RowState.Delete);
            // The cast to object selects that overload; three deleted addresses give three
            // commands.
            Assert.Equal(3, dl.GetSaveParam((object)save).Count);
        }

        [Fact]
        public void C9_Shipping_information_is_listed_and_saved_with_its_bill()
        {
            StandInDatabase db = TestDatabase.Open();
            Row(db, "SHIPINFOMATION", ShipColumns, "POS_CODE", "P1", "Store_CODE", "S1", "HDATE", "20260101", "BillType", "1", "HNO", "5", "FinishCHK", "1", "Customer", "Kim");
            DLSHIPINFORMATION dl = new DLSHIPINFORMATION(db);

            // GetDataSetProc fills the list command's result before FillData turns it into
            // objects.
            CommandParameter list = dl.sp_SHIPINFOMATION_GetList("P1", "S1", "20260101", "20260131", "", "1", "5");
            dl.GetDataSetProc(ref list);
            SHIPINFOMATION ship = dl.FillData(list).Single();
            Assert.Equal("Kim", ship.Customer);
            // FinishCHK 1 reads as Finished and rows load as Original; an Original row yields no
            // save commands, so GetSaveParam returns null.
            Assert.Equal("Finished", ship.FinishCHKName);
            Assert.Equal(E_RowState.Original, ship.RowState);
            Assert.Null(dl.GetSaveParam(null, ship));

            // The bill insert returns @HNO as an output, and the shipping rows saved with it take
            // that number.
            CommandParameter bill = new CommandParameter("sp_PB_POSH_Insert");
            bill.AddParameter("@Store_CODE", "S2");
            bill.AddParameter("@POS_CODE", "P1");
            bill.AddParameter("@HDATE", "20260102");
            bill.AddParameter("@BillType", "1");
            bill.AddParameter("@HNO", null, ParameterDirection.Output);
            SHIPINFOMATION added = new SHIPINFOMATION { Customer = "Lee", RowState = E_RowState.Added };
            ship.FinishCHK = "0";
            ship.RowState = E_RowState.Modified;
            List<CommandParameter> batch = new List<CommandParameter> { bill };
            // The added row is inserted under the bill's HNO, which ends as 1, and the modified
            // row is updated; SetSaveParam then returns the added object to Original.
            batch.AddRange(dl.GetSaveParam(bill, new List<SHIPINFOMATION> { added, ship }));
            dl.ExecProc(ref batch);
            dl.SetSaveParam(new List<SHIPINFOMATION> { added, ship });

            DataTable table = db.Database.Tables["SHIPINFOMATION"];
            Assert.Equal("1", table.Select("Customer = 'Lee'")[0]["HNO"].ToString());
            Assert.Equal("0", table.Select("Customer = 'Kim'")[0]["FinishCHK"]);
            Assert.Equal(E_RowState.Original, added.RowState);
        }
    }
}
