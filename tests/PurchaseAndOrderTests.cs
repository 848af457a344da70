/*
 * Exercises the data-layer classes for purchase bills, purchase orders, purchase-sale totals,
 * quotations and sale orders against the database from TestDatabase.Open. Most tests save a header
 * with its lines through SaveData, check the numbers handed to the header and lines and the rows
 * written, then read the header back with GetData and check the states it comes back in. Before a
 * read, Cols adds the columns a get procedure returns that a save never wrote. The flags on
 * LoginSystem.Instance are shared across tests, so the one test that changes them sets them back
 * in a finally block.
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
    public class PurchaseAndOrderTests
    {
        /// <summary>Gives the table the columns a procedure returns beside those a save stored.</summary>
        static DataTable Cols(StandInDatabase db, string table, string columns)
        {
            return db.Table(table, columns.Split(' '));
        }

        /// <summary>
        /// Columns of PurchaseOrderExtend, added before extend rows are loaded in K4 and in the
        /// sale-order search test.
        /// </summary>
        const string ExtendColumns = "Store_CODE HDATE HNO ReferenceNumber OrderedBy ConfirmWith Title PlacementStatus DataPlaced OrderFrom ShipTo ShipStartDate ShipEndDate Freight Shipvia FOBPoint Terms TransferDate";

        [Fact]
        public void K1_Purchase_bill_is_saved_with_its_lines_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            // A new bill with no HNO and one line of 3 at 2; HNO and INO are both handed out by
            // the save.
            PurchaseBill bill = new PurchaseBill { Store_CODE = "S1", HDATE = "20260105", Customer_CODE = "V1", Status = "1", HIDE = "0", Amount = "6", RowState = E_RowState.Insert };
            bill.PurchaseBillDetailList.Add(new PurchaseBillDetail { Item_CODE = "I1", InQty = "3", Price = "2", Amount = "6", RowState = E_RowState.Insert });

            new DLPurchaseBill().SaveData(bill);

            // The first bill and first line in empty tables are numbered 1, and the line row
            // stores the bill's number.
            Assert.Equal("1", bill.HNO);
            Assert.Equal("1", bill.PurchaseBillDetailList[0].INO);
            // The registering employee is filled in as E01 although the bill set none.
            Assert.Equal("E01", db.Database.Tables["PurchaseBill"].Rows[0]["Reg_Employee"]);
            Assert.Equal("1", db.Database.Tables["PurchaseBillDetail"].Rows[0]["HNO"].ToString());
            // After the save the line is Search.
            Assert.Equal(E_RowState.Search, bill.PurchaseBillDetailList[0].RowState);

            // Adds the columns the bill read returns and fills FORMAT_HDATE on the saved row.
            Cols(db, "PurchaseBill", "Reg_Date FORMAT_HDATE EmployeeName ItemName ItemCount CustomerAddress CustomerPhone CustomerFax").Rows[0]["FORMAT_HDATE"] = "2026-01-05";
            PurchaseBill read = new DLPurchaseBill().GetData("S1", "20260105", "1");

            Assert.Equal("V1", read.Customer_CODE);
            // Amountdecimal is the text Amount "6" read as the number 6.
            Assert.Equal(6m, read.Amountdecimal);
            // A read header comes back Search, while its lines come back Original.
            Assert.Equal(E_RowState.Search, read.RowState);
            PurchaseBillDetail line = read.PurchaseBillDetailList.Single();
            Assert.Equal(new[] { "I1", "1", "3" }, new[] { line.Item_CODE, line.INO, line.InQty });
            Assert.Equal(E_RowState.Original, line.RowState);
        }

        [Fact]
        public void Purchase_bill_save_follows_each_line_state_and_sets_the_linked_order_to_A()
        {
            StandInDatabase db = TestDatabase.Open();
            // Order S001/20260101/000004 in status O, the one the bill's PONumber points to.
            db.AddRow("PurchaseOrder", "Store_CODE", "S001", "HDATE", "20260101", "HNO", "000004", "Status", "O");
            // Two stored lines of bill 000002.
            db.AddRow("PurchaseBillDetail", "Store_CODE", "S1", "HDATE", "20260105", "HNO", "000002", "INO", "1");
            db.AddRow("PurchaseBillDetail", "Store_CODE", "S1", "HDATE", "20260105", "HNO", "000002", "INO", "2");
            // PONumber is 19 characters: P, store S001, date 20260101 and header 000004, which is
            // how the linked order is found.
            PurchaseBill bill = new PurchaseBill { Store_CODE = "S1", HDATE = "20260105", HNO = "000002", HIDE = "1", PONumber = "PS00120260101000004", PurchaseOrderCustomerCODE = "V1", RowState = E_RowState.Search };
            bill.PurchaseBillDetailList.Add(new PurchaseBillDetail { Store_CODE = "S1", HDATE = "20260105", HNO = "000002", INO = "1", RowState = E_RowState.Original });
            bill.PurchaseBillDetailList.Add(new PurchaseBillDetail { Store_CODE = "S1", HDATE = "20260105", HNO = "000002", INO = "2", RowState = E_RowState.Delete });

            new DLPurchaseBill().SaveData(bill);

            Assert.Equal("1", db.Database.Tables["PurchaseBillDetail"].Rows.Cast<DataRow>().Single()["INO"]);
            // The linked order's status goes from O to A.
            Assert.Equal("A", db.Database.Tables["PurchaseOrder"].Rows[0]["Status"]);
            Assert.Equal("000002", bill.HNO);
            // Every line is Search after the save.
            Assert.All(bill.PurchaseBillDetailList, d => Assert.Equal(E_RowState.Search, d.RowState));

            // A taken ("T") or partly taken ("P") order is left as it is.
            db.Database.Tables["PurchaseOrder"].Rows[0]["Status"] = "P";
            // With the bill's order status at P, the stored order keeps P.
            bill.PurchaseOrderStatus = "P";
            new DLPurchaseBill().SaveData(bill);
            Assert.Equal("P", db.Database.Tables["PurchaseOrder"].Rows[0]["Status"]);

            // Expiry dates go only with a received line of an expiry item, the batch only with a returned one.
            bill.HIDE = "0";
            // I1 is a receipt of an expiry item with a batch; I2 is a return of 1 with batch 7.
            bill.PurchaseBillDetailList = new List<PurchaseBillDetail>
            {
                new PurchaseBillDetail { Item_CODE = "I1", InQty = "2", ExpiryAddReceiving = true, ExpiryDate = new System.DateTime(2026, 3, 1), BatchNo = 5, RowState = E_RowState.Insert },
                new PurchaseBillDetail { Item_CODE = "I2", InQty = "-1", BatchNo = 7, RowState = E_RowState.Insert }
            };
            bill.RowState = E_RowState.Insert;
            new DLPurchaseBill().SaveData(bill);
            // Rows without an Item_CODE are the line saved earlier in this test and are left out;
            // the rest are ordered I1, I2.
            DataRow[] rows = db.Database.Tables["PurchaseBillDetail"].Rows.Cast<DataRow>().Where(r => r["Item_CODE"] != System.DBNull.Value).OrderBy(r => r["Item_CODE"]).ToArray();
            Assert.StartsWith("2026-03-01", rows[0]["ExpiryDate"].ToString());
            // The received line drops its batch, and the returned line drops its date but keeps
            // batch 7.
            Assert.Equal(System.DBNull.Value, rows[0]["BatchNo"]);
            Assert.Equal(System.DBNull.Value, rows[1]["ExpiryDate"]);
            Assert.Equal("7", rows[1]["BatchNo"].ToString());
        }

        [Fact]
        public void Purchase_bill_lines_reload_drop_dates_of_non_expiry_items_and_take_their_batches()
        {
            StandInDatabase db = TestDatabase.Open();
            // A line of a non-expiry item with a date and an empty order quantity.
            db.AddRow("PurchaseBillDetail", "Store_CODE", "S1", "HDATE", "20260105", "HNO", "000002", "INO", "1", "Item_CODE", "I1",
                "ExpiryAddReceiving", "0", "ExpiryDate", "2026-03-01", "OrderQuantity", "");
            // A line of an expiry item with a date and order quantity 4.
            db.AddRow("PurchaseBillDetail", "Store_CODE", "S1", "HDATE", "20260105", "HNO", "000002", "INO", "2", "Item_CODE", "I2",
                "ExpiryAddReceiving", "1", "ExpiryDate", "2026-03-01", "OrderQuantity", "4");
            // Batch rows for I2 in stores S1 and S2; only the S1 batch matches the bill's store.
            db.AddRow("BatchNo", "Store_CODE", "S1", "Item_CODE", "I2", "BatchNo", 7);
            db.AddRow("BatchNo", "Store_CODE", "S2", "Item_CODE", "I2", "BatchNo", 8);

            // GetData takes a bill holding its key and keeps fields already set on it, such as
            // Customer_CODE.
            PurchaseBill bill = new DLPurchaseBill().GetData(new PurchaseBill { Store_CODE = "S1", HDATE = "20260105", HNO = "000002", Customer_CODE = "V1" });

            PurchaseBillDetail plain = bill.PurchaseBillDetailList[0], expiry = bill.PurchaseBillDetailList[1];
            Assert.Equal("V1", bill.Customer_CODE);
            // The non-expiry line loses its date, gets order quantity 0 in place of the empty one,
            // and gets no batches.
            Assert.Null(plain.ExpiryDate);
            Assert.Equal("0", plain.OrderQuantity);
            Assert.Empty(plain.Batches);
            Assert.Equal(new System.DateTime(2026, 3, 1), expiry.ExpiryDate);
            // The expiry item's date is parsed to a DateTime, and only S1's batch 7 is attached.
            Assert.Equal(7, expiry.Batches.Single().BatchNo);
        }

        [Fact]
        public void K2_Purchase_order_is_saved_with_lines_and_extend_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            // A new order in status O with a new extend row and one line of amount 1000 and tax
            // 80.
            PurchaseOrder order = new PurchaseOrder { Store_CODE = "S1", HDATE = "20260105", Customer_CODE = "V1", Status = "O", PurchaseDate = "20260110", RowState = E_RowState.Inserted,
                PurchaseOrderExtend = new PurchaseOrderExtend { Terms = "Net30", FOBPoint = "Dock", RowState = E_RowState.Insert } };
            order.PurchaseOrderDetailList = new List<PurchaseOrderDetail> { new PurchaseOrderDetail { Item_CODE = "I1", OrderQuantity = "5", Amount = "1000", Tax = "80", RowState = E_RowState.Insert } };

            new DLPurchaseOrder().SaveData(order);

            // In empty tables the header, its PONumber and the line all get 1.
            Assert.Equal(new[] { "1", "1", "1" }, new[] { order.HNO, order.PONumber, order.PurchaseOrderDetailList[0].INO });
            Assert.Equal("1", db.Database.Tables["PurchaseOrderDetail"].Rows[0]["HNO"].ToString());
            // The extend row is stored under the order's new number too.
            Assert.Equal("1", db.Database.Tables["PurchaseOrderExtend"].Rows[0]["HNO"].ToString());
            // The saved order goes back to Unchanged.
            Assert.Equal(E_RowState.Unchanged, order.RowState);

            // Adds the columns the order read returns to the header and line tables.
            Cols(db, "PurchaseOrder", "StoreName Reg_Date CustomerName HIDE FORMAT_HDATE EmployeeName");
            Cols(db, "PurchaseOrderDetail", "ExpiryAddReceiving");
            PurchaseOrder read = new DLPurchaseOrder().GetData("S1", "20260105", "1");

            Assert.Equal("V1", read.Customer_CODE);
            // TotalAmt is amount plus tax: 1000 + 80 = 1080.
            Assert.Equal("1080", read.PurchaseOrderDetailList.Single().TotalAmt);
            Assert.Equal(E_RowState.Original, read.PurchaseOrderDetailList[0].RowState);
            Assert.Equal("Dock", read.PurchaseOrderExtend.FOBPoint);

            // An order with no extend row is read back, changed and saved again.
            new DLPurchaseOrder().SaveData(new PurchaseOrder { Store_CODE = "S2", HDATE = "20260105", Customer_CODE = "V2", RowState = E_RowState.Inserted, PurchaseOrderDetailList = new List<PurchaseOrderDetail>() });
            // The second order is numbered 2, after S1's order 1, although its store differs.
            PurchaseOrder plain = new DLPurchaseOrder().GetData("S2", "20260105", "2");
            plain.Note = "Call first";
            plain.RowState = E_RowState.Modified;
            new DLPurchaseOrder().SaveData(plain);
            // The update writes the note to the stored row with HNO 2.
            Assert.Equal("Call first", db.Database.Tables["PurchaseOrder"].Select("HNO = '2'").Single()["Note"]);
        }

        [Fact]
        public void Purchase_order_status_from_the_POS_needs_a_19_character_number_and_merges_keep_only_the_order_s_rows()
        {
            TestDatabase.Open();
            DLPurchaseOrder dl = new DLPurchaseOrder();
            // The 19-character number splits into store S001, date 20260101 and header 000004.
            CommandParameter cp = dl.sp_PurchaseOrder_StatusUpdate("PS00120260101000004", "V1", "A");
            Assert.Equal(new[] { "S001", "20260101", "000004" }, new[] { cp.GetParameterValue("@Store_CODE"), cp.GetParameterValue("@HDATE"), cp.GetParameterValue("@HNO") });
            // An 18-character number, or null, throws UTongException.
            Assert.Throws<UTongException>(() => dl.sp_PurchaseOrder_StatusUpdate("PS0012026010100004", "V1", "A"));
            Assert.Throws<UTongException>(() => dl.sp_PurchaseOrder_StatusUpdate(null, "V1", "A"));

            PurchaseOrder order = new PurchaseOrder { Store_CODE = "S1", HDATE = "20260105", HNO = "000001" };
            // Only the detail with the order's store, date and HNO 000001 is attached; the one for
            // 000002 is dropped.
            dl.Merge(order, new List<PurchaseOrderDetail> { new PurchaseOrderDetail { Store_CODE = "S1", HDATE = "20260105", HNO = "000001" }, new PurchaseOrderDetail { Store_CODE = "S1", HDATE = "20260105", HNO = "000002" } });
            // An extend for another HNO leaves PurchaseOrderExtend null.
            dl.Merge(order, new List<PurchaseOrderExtend> { new PurchaseOrderExtend { Store_CODE = "S1", HDATE = "20260105", HNO = "000002" } });
            Assert.Single(order.PurchaseOrderDetailList);
            Assert.Null(order.PurchaseOrderExtend);
        }

        [Fact]
        public void K3_Purchase_sale_totals_are_read_and_only_new_months_are_sent()
        {
            StandInDatabase db = TestDatabase.Open();
            string columns = "Store_CODE Customer_CODE YYYYMM OutAmount GiftCardOutAmount CollectAmount InAmount PaymentAmount OutTaxAmount InTaxAmount Note CheckRow";
            Cols(db, "PurchaseSaleTotal", columns);
            // A row with an empty CheckRow is read as Inserted, one with CheckRow 1 as Unchanged.
            db.AddRow("PurchaseSaleTotal", "Store_CODE", "S1", "Customer_CODE", "V1", "YYYYMM", "202601", "InAmount", "300", "CheckRow", "");
            db.AddRow("PurchaseSaleTotal", "Store_CODE", "S1", "Customer_CODE", "V2", "YYYYMM", "202601", "InAmount", "50", "CheckRow", "1");
            DLPurchaseSaleTotal dl = new DLPurchaseSaleTotal();

            List<PurchaseSaleTotal> totals = (List<PurchaseSaleTotal>)dl.GetData("S1", "%", "202601");

            Assert.Equal(new[] { E_RowState.Inserted, E_RowState.Unchanged }, totals.Select(t => t.RowState).ToArray());
            // Only the Inserted row for V1 gives a command, and it goes to
            // sp_PB_PurchaseSaleTotal_Trigger with its amount of 300.
            CommandParameter sent = dl.GetSaveParam(totals).Single();
            Assert.Equal("sp_PB_PurchaseSaleTotal_Trigger", sent.CommandText);
            Assert.Equal("V1", sent.GetParameterValue("@Customer_CODE"));
            Assert.Equal("300", sent.GetParameterValue("@InAmount"));
            // After SetSaveParam no row is left to send.
            dl.SetSaveParam(totals);
            Assert.Empty(dl.GetSaveParam(totals));

            // Both flags live on the shared LoginSystem.Instance, so the vendor flag is set back
            // in finally to leave other tests unaffected.
            LoginSystem.Instance.IsMemberAllSearch = false;
            LoginSystem.Instance.IsVendorAllSearch = true;
            // With vendor-wide search on and member-wide search off, type C throws UTongException.
            try { Assert.Throws<UTongException>(() => dl.sp_UnCollectedList_Get("S1", "202601", "C", "")); }
            finally { LoginSystem.Instance.IsVendorAllSearch = false; }
            // Type M with an empty customer code passes the empty code on as @CustomerCode.
            Assert.Equal("", dl.sp_UnCollectedList_Get("S1", "202601", "M", "").GetParameterValue("@CustomerCode"));
        }

        [Fact]
        public void K4_Quotations_are_listed_and_one_is_read_with_its_own_lines()
        {
            StandInDatabase db = TestDatabase.Open();
            // POSH columns that the quotation procedures return.
            Cols(db, "POSH", "Store_CODE POS_CODE BillNumber invoiceNumber BillType StoreName HDATE HNO Customer_CODE Status DiscountAmount ItemAmount Amount Tax Total Note Reg_Employee Reg_Date Name HIDE SaleDate LINK_ID OrderStatus");
            // A quotation of BillType 21 with item amount 90, total 99 and names on the header.
            db.AddRow("POSH", "Store_CODE", "S1", "POS_CODE", "01", "BillType", "21", "HDATE", "20260105", "HNO", "000003", "Name", "Kim", "ItemAmount", "90", "Amount", "99", "SaleDate", "2026-01-05",
                "BillNumber", "B-3", "MemberName", "Lee", "FirstName", "Min");
            // A header of BillType 10 that the quotation list must skip.
            db.AddRow("POSH", "Store_CODE", "S1", "POS_CODE", "01", "BillType", "10", "HDATE", "20260105", "HNO", "000004");
            db.AddRow("POSD", "Store_CODE", "S1", "HDATE", "20260105", "HNO", "000003", "Item_CODE", "I1", "Quantity", "2", "DefaultPrice", "45", "DiscountAmount", "0", "SNO", "1");
            // sp_PB_POSH_QUOTATION_Get returns the header, line and extend tables in this order.
            db.Results("sp_PB_POSH_QUOTATION_Get", "POSH", "POSD", "PurchaseOrderExtend");

            // Both headers share store, till and date, so the last argument 21 is what leaves out
            // the BillType 10 header.
            List<QuotationPurchaseOrder> list = new DLQuotationPurchaseOrder().GetData("S1", "01", "20260101", "20260131", "21");

            QuotationPurchaseOrder quote = list.Single();
            // Name becomes CustomerName, ItemAmount becomes Amount, and Amount becomes NetAmount.
            Assert.Equal(new[] { "000003", "Kim", "90", "99" }, new[] { quote.HNO, quote.CustomerName, quote.Amount, quote.NetAmount });
            quote.Store_CODE = "S1";
            // Reading by the quotation object fills it in place, with MemberName as EmployeeName
            // and FirstName on its customer.
            new DLQuotationPurchaseOrder().GetData(quote);
            Assert.Equal(new[] { "B-3", "Lee", "Min" }, new[] { quote.BillNumber, quote.EmployeeName, quote.customer.FirstName });
            PurchaseOrderDetail line = quote.PurchaseOrderDetailList.Single();
            // POSD Quantity is read as OrderQuantity and DefaultPrice as Price, while SNO stays a
            // number.
            Assert.Equal(new[] { "I1", "2", "45" }, new[] { line.Item_CODE, line.OrderQuantity, line.Price });
            Assert.Equal(1, line.SNO);

            // By key: the quotation's header and lines, then its extend as the third table.
            Cols(db, "PurchaseOrderExtend", ExtendColumns);
            // The extend row has the quotation's key, so it is the one attached.
            db.AddRow("PurchaseOrderExtend", "Store_CODE", "S1", "HDATE", "20260105", "HNO", "000003", "Terms", "Net30");
            QuotationPurchaseOrder byKey = new DLQuotationPurchaseOrder().GetData("S1", "20260105", "000003");
            Assert.Equal(new[] { "B-3", "Net30" }, new[] { byKey.BillNumber, byKey.PurchaseOrderExtend.Terms });
        }

        [Fact]
        public void K5_Sale_order_is_saved_numbering_only_new_lines_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            // A new order for C1 totalling 30, with an extend row added below.
            SaleOrder order = new SaleOrder { Store_CODE = "S1", HDATE = "20260105", Customer_CODE = "C1", CustomerName = "Kim", FORMAT_HDATE = "2026-01-20", TotalAmount = "30", RowState = E_RowState.Inserted };
            // Two new lines around an Extracted one that should be neither written nor numbered.
            order.SaleOrderDetailList = new List<SaleOrderDetail>
            {
                new SaleOrderDetail { Store_CODE = "S1", HDATE = "20260105", Item_CODE = "I1", OrderQuantity = "1", Price = "10", RowState = E_RowState.Inserted },
                new SaleOrderDetail { Item_CODE = "I0", RowState = E_RowState.Extracted },
                new SaleOrderDetail { Store_CODE = "S1", HDATE = "20260105", Item_CODE = "I2", OrderQuantity = "2", Price = "10", Amount = "20", Tax = "2", RowState = E_RowState.Inserted }
            };
            order.SaleOrderExtend = new SaleOrderExtend { Terms = "Net30", FOBPoint = "Dock", RowState = E_RowState.Inserted };

            new DLSaleOrder().SaveData(order);

            // The first order gets HNO 1 and goes to Selected.
            Assert.Equal("1", order.HNO);
            Assert.Equal(E_RowState.Selected, order.RowState);
            // Lines are stored in POSD and ordered by SNO for the checks.
            DataRow[] lines = db.Database.Tables["POSD"].Select("", "SNO");
            Assert.Equal(new[] { "I1", "I2" }, lines.Select(r => r["Item_CODE"].ToString()));
            // The Extracted line is skipped, so I1 and I2 get SNO 1 and 2 with no gap.
            Assert.Equal(new[] { "1", "2" }, lines.Select(r => r["SNO"].ToString()));
            Assert.All(lines, r => Assert.Equal("1", r["HNO"].ToString()));

            // Adds StoreName and Reg_EmployeeName to POSH, where the order header was stored.
            DataTable posh = Cols(db, "POSH", "StoreName Reg_EmployeeName");
            // Gives the saved header a 19-character bill number of store S001, till 00, date
            // 20260105 and number 00001, the form the search in the last test keeps.
            posh.Rows[0]["BillNumber"] = "S001002026010500001";
            SaleOrder read = new DLSaleOrder().GetData("S1", "20260105", "1");

            Assert.Equal(new[] { "C1", "Kim", "30" }, new[] { read.Customer_CODE, read.CustomerName, read.TotalAmount });
            Assert.Equal(new[] { "I1", "I2" }, read.SaleOrderDetailList.Select(d => d.Item_CODE));
            // TotalAmt of I2 is 20 + 2 = 22.
            Assert.Equal("22", read.SaleOrderDetailList[1].TotalAmt);
            // The extend was stored in PurchaseOrderExtend and comes back on SaleOrderExtend.
            Assert.Equal(new[] { "Net30", "Dock" }, new[] { read.SaleOrderExtend.Terms, read.SaleOrderExtend.FOBPoint });
            read.SaleOrderExtend.DataPlaced = "20260106";
            read.SaleOrderExtend.RowState = E_RowState.Modified;
            read.RowState = E_RowState.Updated;
            new DLSaleOrder().SaveData(read);
            // The DataPlaced text 20260106 is stored as the date 6 January 2026.
            Assert.Equal(new System.DateTime(2026, 1, 6), db.Database.Tables["PurchaseOrderExtend"].Rows[0]["DataPlaced"]);

            // An order with no extend row is read back, changed and saved again.
            new DLSaleOrder().SaveData(new SaleOrder { Store_CODE = "S2", HDATE = "20260105", Customer_CODE = "C2", FORMAT_HDATE = "2026-02-01", Amount = "20", TotalAmount = "25", RowState = E_RowState.Inserted, SaleOrderDetailList = new List<SaleOrderDetail>() });
            // The due date written at insert, kept to show that the update leaves it alone.
            object dueDate = posh.Select("HNO = '2'").Single()["SaleDueDate"];
            // The second header gets a bill number in the same form: store S002, till 00, number
            // 00002.
            posh.Rows[1]["BillNumber"] = "S002002026010500002";
            SaleOrder plain = new DLSaleOrder().GetData("S2", "20260105", "2");
            plain.Note = "Call first";
            plain.RowState = E_RowState.Updated;
            new DLSaleOrder().SaveData(plain);
            DataRow edited = posh.Select("HNO = '2'").Single();
            // The note is updated, the due date is unchanged, and Amount 20 is stored as a
            // decimal.
            Assert.Equal(new[] { "Call first", dueDate, 20m }, new[] { edited["Note"], edited["SaleDueDate"], edited["Amount"] });
        }

        [Fact]
        public void Sale_order_search_keeps_bills_of_POS_00_and_reloading_lines_takes_the_saved_extend()
        {
            StandInDatabase db = TestDatabase.Open();
            Cols(db, "POSH", "Store_CODE StoreName HDATE HNO Customer_CODE Status Amount Tax shipAmount Total BillNumber SaleDueDate Note Reg_Employee Reg_Date MemberName HIDE Reg_EmployeeName");
            // Two headers in S1: the first bill number has till 00, the second till 01.
            db.AddRow("POSH", "Store_CODE", "S1", "HNO", "000001", "BillNumber", "S001002026010500001");
            db.AddRow("POSH", "Store_CODE", "S1", "HNO", "000002", "BillNumber", "S001012026010500002");
            // Only the till-00 bill is returned.
            Assert.Equal("000001", new DLSaleOrder().GetData("S1", "20260101", "20260131", "", "").Single().HNO);

            Cols(db, "PurchaseOrderExtend", ExtendColumns);
            // An extend row with the order's key.
            db.AddRow("PurchaseOrderExtend", "Store_CODE", "S1", "HDATE", "20260105", "HNO", "000001", "FOBPoint", "Dock", "Terms", "Net30");
            // Reloading takes the extend saved under the key; no POSD rows were added, so the line
            // list is empty.
            SaleOrder order = new DLSaleOrder().GetData(new SaleOrder { Store_CODE = "S1", HDATE = "20260105", HNO = "000001" });

            Assert.Equal("Dock", order.SaleOrderExtend.FOBPoint);
            Assert.Equal("Net30", order.SaleOrderExtend.Terms);
            Assert.Empty(order.SaleOrderDetailList);
        }
    }
}
