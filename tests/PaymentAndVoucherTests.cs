/*
 * Exercises the data-layer classes for till account entries, payment lines, card summaries,
 * cheques, tax rows, sales payments, accounts, monthly expenses, vouchers and coupon items against
 * the database that TestDatabase.Open prepares at the start of each test. Reads either run a
 * command through GetDataSetProc and turn its result into objects with FillData, or go through a
 * GetData wrapper. Saves either call SaveData or build commands with GetSaveParam, run them with
 * ExecProc and then call SetSaveParam to reset row states. Where lines belong to a bill, the
 * header insert from Bill goes first in the batch so its output number can be handed on to the
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.DataLayer.DAL;
using Retail.DataLayer.DAL.QuotationSale;
using Retail.Object;
using Retail.Object.ValueObject;
using Retail.Object.ValueObject.QuotationSale;
using Retail.Stubs;
using Xunit;

using static Retail.DataLayer.Tests.TestDatabase;

namespace Retail.DataLayer.Tests
{
    public class PaymentAndVoucherTests
    {
        /// <summary>
        /// Space-separated column names for the Customer table that J1 loads; only Customer_CODE
        /// and Name get values.
        /// </summary>
        const string CustomerColumns = "Customer_CODE Type Name NameAlias FirstName MiddleName LastName Status UserGroup AdminStore AdminEmployee BalanceOut BalanceIn BalanceOutIn AccountNo Address1 Address2 BankName BankNo CashBillNumber DMCHK Fax HIDE IDNO LinkCode MAILCHK Mail Mobile Note Phone PublicCHK SMSCHK SNO State ZIP";
        /// <summary>
        /// Column names for the POSAccount entry rows in J1, including TaxAmount, which the
        /// expected entry total adds in.
        /// </summary>
        const string EntryColumns = "Store_CODE POS_CODE HDATE HNO SNO Status BillType DCSection Customer_CODE CurrencyUnit CurrencyAmt ApplyCurrencyRate CurrencyAmount BillNumber BatchNumber CommonMemo Reg_Employee Reg_Date HIDE TaxAmount";

        static CommandParameter Bill(string hno)
        {
            CommandParameter bill = new CommandParameter("sp_PB_POSH_Insert");
            bill.AddParameter("@Store_CODE", "S1");
            bill.AddParameter("@POS_CODE", "01");
            bill.AddParameter("@HDATE", "20260105");
            bill.AddParameter("@BillType", "1");
            bill.AddParameter("@HNO", hno, ParameterDirection.Output);
            bill.AddParameter("@BillNumber", "B-7");
            return bill;
        }

        [Fact]
        public void J1_Close_data_merges_policies_and_cheques()
        {
            StandInDatabase db = TestDatabase.Open();
            // Every loaded row shares this key, so the entries, their total and the cheque all
            // belong to header 000004 and can be matched to each other.
            object[] key = { "Store_CODE", "S1", "POS_CODE", "01", "HDATE", "20260105", "HNO", "000004" };
            db.Load("Customer", T(CustomerColumns, R("Customer_CODE", "C1", "Name", "Kim")));
            db.Load("CustomerPolicy", T("Customer_CODE CreditLimit GuaranteeAmount ContractType ContractLevel OrderMinAmount", R("Customer_CODE", "C1", "CreditLimit", "500")));
            // Two entries for customer C1: SNO 1 of 100 with 8 tax, and SNO 2 of 20 with no tax.
            db.Load("POSAccount", T(EntryColumns, R(key.Concat(new object[] { "SNO", "1", "Customer_CODE", "C1", "CurrencyAmount", 100m, "TaxAmount", 8m }).ToArray()),
                R(key.Concat(new object[] { "SNO", "2", "Customer_CODE", "C1", "CurrencyAmount", 20m }).ToArray())));
            db.Load("POSAccountAll", T("Store_CODE POS_CODE HDATE HNO Status Customer_CODE CurrencyAmount CommonMemo Reg_Employee HIDE", R(key.Concat(new object[] { "CurrencyAmount", 120m }).ToArray())));
            // The cheque carries SNO 2, so it should attach to the second entry only.
            db.Load("POSCheckAccount", T("Store_CODE POS_CODE HDATE HNO SNO PaymentDate PaymentPlace ACCOUNT_CODE IssueDate IssueName IssueBank ExpirationDate Arguments",
                R(key.Concat(new object[] { "SNO", "2", "IssueBank", "KB", "PaymentDate", "2026-01-10" }).ToArray())));
            // One call of sp_PB_POSAccount_Get supplies all five tables, in this order.
            db.Results("sp_PB_POSAccount_Get", "Customer", "CustomerPolicy", "POSAccount", "POSAccountAll", "POSCheckAccount");

            // The range 20260101 to 20260131 includes the rows' date 20260105.
            Dictionary<string, object> result = new DLPOSAccount().GetData("S1", "01", "20260101", "20260131", "%");

            Customer customer = ((List<Customer>)result["Customer"]).Single();
            // The policy is reached through the customer's CustomerPolicyList, matched on
            // Customer_CODE C1.
            Assert.Equal("500", customer.CustomerPolicyList.Single().CreditLimit);
            List<POSAcount> entries = (List<POSAcount>)result["POSAcount"];
            // The entry total is the amount plus its tax: 100 + 8 = 108.
            Assert.Equal(108m, entries[0].TotalAmount);
            // No cheque row has SNO 1, so the first entry's cheque stays null.
            Assert.Null(entries[0].POSCheckAccount);
            Assert.Equal("KB", entries[1].POSCheckAccount.IssueBank);
            // The POSAccountAll table comes back under the key "POSAcountAll" with its amount of
            // 120.
            Assert.Equal(120m, ((List<POSAcount>)result["POSAcountAll"]).Single().CurrencyAmount);
        }

        [Fact]
        public void POSAccount_save_hands_the_new_header_number_to_every_new_row_and_cheque()
        {
            StandInDatabase db = TestDatabase.Open();
            // An existing POSAccount row with HNO 7, so the next header number handed out is 8.
            db.AddRow("POSAccount", "HNO", 7);
            // first and cheque have no HNO; both should receive the same new number.
            POSAcount first = new POSAcount { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260105", SNO = "1", ACCOUNT_CODE = "11101", RowState = E_RowState.Added };
            POSAcount cheque = new POSAcount { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260105", SNO = "2", ACCOUNT_CODE = "21102", RowState = E_RowState.Added,
                POSCheckAccount = new POSCheckAccount { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260105", SNO = "2", IssueBank = "KB" } };
            // own already has a header number and keeps it; loaded is Unchanged and should not be
            // written at all.
            POSAcount own = new POSAcount { Store_CODE = "S1", HNO = "000003", SNO = "1", RowState = E_RowState.Added };
            POSAcount loaded = new POSAcount { Store_CODE = "S1", HNO = "000002", RowState = E_RowState.Unchanged };

            new DLPOSAccount().SaveData(new List<POSAcount> { first, cheque, own, loaded });

            Assert.Equal(new[] { "8", "8", "000003", "000002" }, new[] { first.HNO, cheque.HNO, own.HNO, loaded.HNO });
            // The existing row plus first, cheque and own makes 4; loaded adds none.
            Assert.Equal(4, db.Database.Tables["POSAccount"].Rows.Count);
            // The nested cheque is stored under the header number of its entry, 8.
            Assert.Equal("8", db.Database.Tables["POSCheckAccount"].Rows[0]["HNO"].ToString());
            // Written rows go back to Unchanged after the save.
            Assert.All(new[] { first, cheque, own }, p => Assert.Equal(E_RowState.Unchanged, p.RowState));
        }

        [Fact]
        public void J2_Payment_lines_are_filed_under_the_bill_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            // Existing payment line in store S9 with SNO 1 and amount 5, which the Modified line
            // below should overwrite with 6.
            db.AddRow("POSAC", "Store_CODE", "S9", "SNO", 1, "PayAmount", 5m);
            DLPOSAC dl = new DLPOSAC();
            // The header goes into the batch before the lines so its output @HNO is set by the
            // time the line commands run.
            CommandParameter bill = Bill("");
            // Two new lines, one Unchanged line that must not be written, and one Modified line
            // for the S9 row.
            List<POSAC> lines = new List<POSAC>
            {
                new POSAC { SNO = 1, PaymentType = "CA", PayAmount = "30", RowState = E_RowState.Added },
                new POSAC { SNO = 2, PaymentType = "CC", PayAmount = "20", CardName = "VISA", RowState = E_RowState.Added },
                new POSAC { SNO = 3, PayAmount = "99", RowState = E_RowState.Unchanged },
                new POSAC { Store_CODE = "S9", SNO = 1, PayAmount = "6", RowState = E_RowState.Modified }
            };
            List<CommandParameter> cmds = new List<CommandParameter> { bill };
            cmds.AddRange(dl.GetSaveParam(bill, lines));
            dl.ExecProc(ref cmds);
            // Resets the row states of the saved lines once the batch has run.
            dl.SetSaveParam(lines);

            // Reads the lines back for store S1, till 01; only the two added lines, 30 and 20,
            // should return, not the Unchanged 99.
            CommandParameter get = dl.sp_POSAC_Get("S1", "01", "1", "1", "", "%", "", "", "");
            dl.GetDataSetProc(ref get);
            List<POSAC> read = dl.FillData(get);
            Assert.Equal(new[] { "30", "20" }, read.Select(p => p.PayAmount));
            Assert.Equal("VISA", read[1].CardName);
            // The update reached the existing row, and the amount is held as the decimal 6
            // although it was sent as the text "6".
            Assert.Equal(6m, db.Database.Tables["POSAC"].Select("Store_CODE = 'S9'")[0]["PayAmount"]);
            // SetSaveParam leaves every line Unchanged, including the one that was already
            // Unchanged.
            Assert.All(lines, p => Assert.Equal(E_RowState.Unchanged, p.RowState));
        }

        [Fact]
        public void J3_Card_payment_summary_is_read_for_one_till()
        {
            StandInDatabase db = TestDatabase.Open();
            // Two card rows in store S1, one for till 01 and one for till 02; only the till 01 row
            // should be read.
            db.AddRow("POSACDetail", "Store_CODE", "S1", "POS_CODE", "01", "CardCompanyName", "VISA", "Amount", "20", "Count", "2");
            db.AddRow("POSACDetail", "Store_CODE", "S1", "POS_CODE", "02", "CardCompanyName", "AMEX", "Amount", "9", "Count", "1");
            DLPOSACDetail dl = new DLPOSACDetail();

            CommandParameter get = dl.sp_POSACDetail_Get("S1", "01", "20260101", "20260131");
            dl.GetDataSetProc(ref get);
            POSACDetail detail = dl.FillData(get).Single();
            Assert.Equal(new[] { "VISA", "20", "2" }, new[] { detail.CardCompanyName, detail.Amount, detail.Count });
            // FillData on a command that was never run through GetDataSetProc, and that names
            // another procedure, throws JalvaNiaException rather than returning an empty list.
            Assert.Throws<Retail.Util.JalvaNiaException>(() => dl.FillData(new CommandParameter("sp_PB_POSAC_Get")));
        }

        [Fact]
        public void J4_Cheque_takes_the_header_number_and_is_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            DLPOSCheckAcount dl = new DLPOSCheckAcount(db);
            // The header insert runs first so sp_POSCheckAccount_InsertUpdate can take its output
            // number for the cheque.
            CommandParameter header = Bill("");
            POSCheckAccount cheque = new POSCheckAccount { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260105", SNO = "1", IssueBank = "KB", PaymentDate = new DateTime(2026, 1, 10) };
            List<CommandParameter> cmds = new List<CommandParameter> { header, dl.sp_POSCheckAccount_InsertUpdate(header, cheque) };
            dl.ExecProc(ref cmds);
            DataTable stored = db.Database.Tables["POSCheckAccount"];
            // The DateTime payment date is written as the text 2026-01-10.
            Assert.Equal("2026-01-10", stored.Rows[0]["PaymentDate"]);

            // sp_PB_POSCheckAccount_Get returns entries, totals and cheques; FillData is expected
            // to yield only the cheques.
            db.Results("sp_PB_POSCheckAccount_Get", "POSAccount", "POSAccountAll", "POSCheckAccount");
            CommandParameter get = dl.sp_POSCheckAccount_Get("S1", "01", "20260101", "20260131", "1", "1");
            dl.GetDataSetProc(ref get);
            POSCheckAccount read = ((List<POSCheckAccount>)dl.FillData(get)).Single();
            // The first header in an empty table is numbered 1 and the cheque carries it; the
            // stored text date is turned back into a DateTime.
            Assert.Equal("1", read.HNO);
            Assert.Equal(new DateTime(2026, 1, 10), read.PaymentDate);
            // Rows read from the database come back Original.
            Assert.Equal(E_RowState.Original, read.RowState);
        }

        [Fact]
        public void J5_Tax_rows_are_computed_for_an_amount_and_saved_numbered()
        {
            StandInDatabase db = TestDatabase.Open();
            // StoreTax.Instance is shared state, so the test sets the whole tax list itself: set
            // T1 holds a 7% tax and a 2.5% tax of MRA type S.
            StoreTax.Instance.TaxSalesHList = new List<TaxSalesH>
            {
                new TaxSalesH { TaxSalesH_CODE = "T1", TaxSalesDList = new List<TaxSalesD>
                {
                    new TaxSalesD { Tax = new Tax { Tax_Code = "1", Rate = "7" } },
                    new TaxSalesD { Tax = new Tax { Tax_Code = "2", Rate = "2.5", MRATaxType = "S" } }
                } }
            };
            DLPOSAcountTax dl = new DLPOSAcountTax();

            // convertToPOSH sums the taxes of set T1 on 200: 200 × 7% = 14 and 200 × 2.5% = 5,
            // giving 19.
            Assert.Equal(19m, dl.convertToPOSH("200", "T1", null));
            // getDataList returns the rows built by the last convertToPOSH call, one per tax in
            // the set and in set order.
            List<POSAccountTax> rows = dl.getDataList();
            Assert.Equal(new[] { 14m, 5m }, rows.Select(r => decimal.Parse(r.Tax)));
            Assert.All(rows, r => Assert.Equal(200m, decimal.Parse(r.TaxTargetAmount)));
            Assert.Equal("S", rows[1].MRATaxType);
            // Computed rows start as OriginalRow.
            Assert.Equal(E_RowState.OriginalRow, rows[0].RowState);

            // The computed rows are given store S1 before they are saved.
            rows.ForEach(r => r.Store_CODE = "S1");
            List<CommandParameter> cmds = dl.GetSaveParam(rows);
            dl.ExecProc(ref cmds);
            DataTable stored = db.Database.Tables["POSAccountTax"];
            // Saved rows are numbered by INO from 1 in list order, the tax is stored as a decimal
            // with two places (14.00), and the header number comes out six digits wide, 000001.
            Assert.Equal(new object[] { 1, 2 }, stored.Rows.Cast<DataRow>().Select(r => r["INO"]));
            Assert.Equal(14.00m, stored.Rows[0]["Tax"]);
            Assert.Equal("000001", stored.Rows[1]["HNO"]);
        }

        [Fact]
        public void J6_Sales_payment_saves_its_header_and_one_row_per_invoice()
        {
            StandInDatabase db = TestDatabase.Open();
            // A payment of 50 for customer C1, spread over two invoices of 30 and 20.
            SalesPayment payment = new SalesPayment { Store_CODE = "S1", Customer_CODE = "C1", TotalAmount = "50" };
            payment.SalesPaymentDetailList.Add(new SalesPaymentDetails { BillNumber = "B-1", Amount = "30" });
            payment.SalesPaymentDetailList.Add(new SalesPaymentDetails { BillNumber = "B-2", Amount = "20" });

            new DLSalePayment().SaveData(payment);

            Assert.Equal("50", db.Database.Tables["SalesPayment"].Rows[0]["TotalAmount"]);
            DataTable details = db.Database.Tables["SalesPaymentDetails"];
            // Each detail's BillNumber goes into the InvoiceNumber column, in list order, and each
            // detail takes the header's customer code.
            Assert.Equal(new object[] { "B-1", "B-2" }, details.Rows.Cast<DataRow>().Select(r => r["InvoiceNumber"]));
            Assert.All(details.Rows.Cast<DataRow>(), r => Assert.Equal("C1", r["Customer_CODE"]));
            // No POSH table exists afterwards, so saving a sales payment writes no bill header.
            Assert.Null(db.Database.Tables["POSH"]);
        }

        [Fact]
        public void J7_Accounts_are_read_searched_and_saved_by_row_state()
        {
            StandInDatabase db = TestDatabase.Open();
            // Creates the Account table with its columns before rows are added.
            db.Table("Account", "ACCOUNT_CODE AccountName USECHK CustomerType FIXMM IsExpense POSUse REMA REMB REMC REMD REME Reg_Employee Reg_Date HIDE".Split(' '));
            db.AddRow("Account", "ACCOUNT_CODE", "11101", "AccountName", "Cash");
            db.AddRow("Account", "ACCOUNT_CODE", "21102", "AccountName", "Cheque");
            DLAccount dl = new DLAccount();

            List<Account> accounts = (List<Account>)dl.GetData();
            // SeachData("Ch") matches both Cash and Cheque.
            Assert.Equal(2, dl.SeachData("Ch").Count);
            // Rows read from the table come back as SELECT.
            Assert.Equal(E_RowState.SELECT, accounts[0].RowState);

            // One update, one delete and one insert go through a single SaveData call.
            accounts[0].AccountName = "Petty cash";
            accounts[0].RowState = E_RowState.UPDATE;
            accounts[1].RowState = E_RowState.DELETE;
            Account added = new Account { ACCOUNT_CODE = "51101", AccountName = "Rent", RowState = E_RowState.INSERT };
            dl.SaveData(new List<Account> { accounts[0], accounts[1], added });

            Assert.Equal("Rent", added.AccountName);
            // Cash was renamed, Cheque deleted and Rent appended, leaving two rows in that order.
            Assert.Equal(new object[] { "Petty cash", "Rent" }, db.Database.Tables["Account"].Rows.Cast<DataRow>().Select(r => r["AccountName"]));
            // Saved rows go back to SELECT; the deleted one is not checked.
            Assert.All(new[] { accounts[0], added }, a => Assert.Equal(E_RowState.SELECT, a.RowState));
        }

        [Fact]
        public void J8_Monthly_expenses_are_read_and_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            // One expense for January 2026 on account A1, with the account and employee names that
            // the read returns.
            db.AddRow("EXPENSE", "YYYYMM", "202601", "ACCOUNT_CODE", "A1", "ACCOUNT_NAME", "Rent", "Amount", "100", "Note", "", "Reg_Date", "", "Reg_Employee", "E01", "Reg_EmployeeName", "Kim", "HIDE", "0");
            DLExpense dl = new DLExpense();

            // GetData("202601") returns only that month's rows.
            Expense rent = ((List<Expense>)dl.GetData("202601")).Single();
            Assert.Equal("Rent", rent.ACCOUNT_NAME);

            rent.Amount = "120";
            rent.RowState = E_RowState.Update;
            Expense power = new Expense { YYYYMM = "202602", ACCOUNT_CODE = "A2", Amount = "40", RowState = E_RowState.Insert };
            // Updates January's amount to 120 and inserts February's 40 in one call.
            dl.SaveData(new List<Expense> { rent, power });

            Assert.Equal("120", ((List<Expense>)dl.GetData("202601")).Single().Amount);
            Assert.Equal("40", db.Database.Tables["EXPENSE"].Select("YYYYMM = '202602'")[0]["Amount"]);
            // GetData with no month returns the rows of every month, here 2.
            Assert.Equal(2, ((List<Expense>)dl.GetData()).Count);

            DataTable expenses = db.Database.Tables["EXPENSE"];
            // A primary key on month and account makes a second insert of 202602/A2 fail.
            expenses.PrimaryKey = new[] { expenses.Columns["YYYYMM"], expenses.Columns["ACCOUNT_CODE"] };
            rent.RowState = E_RowState.Update;
            Expense again = new Expense { YYYYMM = "202602", ACCOUNT_CODE = "A2", Amount = "50", RowState = E_RowState.Insert };
            // The save throws, and both rows keep the states they had before the call.
            Assert.ThrowsAny<System.Exception>(() => dl.SaveData(new List<Expense> { rent, again }));
            Assert.Equal(E_RowState.Update, rent.RowState);
            Assert.Equal(E_RowState.Insert, again.RowState);
        }

        [Fact]
        public void J9_Vouchers_come_with_their_entries_and_items_and_are_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            // V1 has 3 of 8 coupons back; V2 has an empty back quantity.
            db.AddRow("Voucher", "Voucher_CODE", "V1", "Status", "1", "CouponApplySection", "1", "CouponIssueQty", "8", "CouponBackQty", "3");
            db.AddRow("Voucher", "Voucher_CODE", "V2", "Status", "1", "CouponApplySection", "1", "CouponIssueQty", "5", "CouponBackQty", "");
            // V1's entry of type G with process type 2, issued 10 and used 4.
            db.AddRow("VoucherEntry", "Voucher_CODE", "V1", "VoucherType", "G", "ProcessType", "2", "IssueAmount", "10", "UseAmount", "4");
            db.Table("CouponApplyItem", "Voucher_CODE TargetCode ApplyBasic PriceType ApplyPrice Reg_Employee Reg_Date".Split(' '));
            db.AddRow("CouponApplyItem", "Voucher_CODE", "V1", "TargetCode", "I1", "ApplyPrice", "2");
            DLVoucher dl = new DLVoucher();

            List<Voucher> vouchers = (List<Voucher>)dl.GetData("%", "%", "%", "%", "%", "%", "%", "I", "%", "%", "", false);
            // Withdraw is back over issued as a whole percent: 3/8 = 37.5% shows as 37%, and V2's
            // empty back quantity gives 0%.
            Assert.Equal(new[] { "37%", "0%" }, vouchers.Select(v => v.Withdraw));
            // The entry's ProcessAmount comes out as its used amount, 4.
            Assert.Equal("4", vouchers[0].VoucherEntryList.Single().ProcessAmount);
            Assert.Equal("I1", vouchers[0].CouponApplyItemList.Single().TargetCode);
            // V2 has no items but gets an empty list, not null.
            Assert.Empty(vouchers[1].CouponApplyItemList);

            // A new voucher V3 with one Inserted item and one Selected item; only I2 should be
            // stored.
            Voucher added = new Voucher { Voucher_CODE = "V3", RowState = E_RowState.Inserted };
            added.CouponApplyItemList.Add(new CouponApplyItem { Voucher_CODE = "V3", TargetCode = "I2", RowState = E_RowState.Inserted });
            added.CouponApplyItemList.Add(new CouponApplyItem { Voucher_CODE = "V3", TargetCode = "I9", RowState = E_RowState.Selected });
            vouchers[0].LastDate = new DateTime(2026, 2, 1);
            vouchers[0].RowState = E_RowState.Modified;
            // Saves the new V3 and the modified V1 in one call.
            dl.SaveData(new List<Voucher> { added, vouchers[0] });

            Assert.Single(db.Database.Tables["Voucher"].Select("Voucher_CODE = 'V3'"));
            Assert.Equal(new object[] { "I1", "I2" }, db.Database.Tables["CouponApplyItem"].Rows.Cast<DataRow>().Select(r => r["TargetCode"]));
            // LastDate is written as text with a time part, "2026-02-01 00:00:00".
            Assert.Equal("2026-02-01 00:00:00", db.Database.Tables["Voucher"].Select("Voucher_CODE = 'V1'")[0]["LastDate"]);

            // A modified voucher's batch deletes all its items and sends them again, unchanged ones too.
            List<CommandParameter> cmds = dl.GetSaveParam(vouchers[0]);
            // V1's I1 is deleted and inserted again, so it now comes after V3's I2.
            dl.ExecProc(ref cmds);
            Assert.Equal(new object[] { "I2", "I1" }, db.Database.Tables["CouponApplyItem"].Rows.Cast<DataRow>().Select(r => r["TargetCode"]));
        }

        [Fact]
        public void J10_Voucher_entry_of_a_sale_takes_the_bill_keys_and_its_code()
        {
            StandInDatabase db = TestDatabase.Open();
            DLVoucherEntry dl = new DLVoucherEntry();
            // Header with starting number 0007, which the entry is expected to carry back.
            CommandParameter bill = Bill("0007");
            // A new entry of type S for customer C1 with no Voucher_CODE of its own.
            VoucherEntry entry = new VoucherEntry { Customer_CODE = "C1", VoucherType = "S", ExpiryDate = "20261231", ProcessType = "2", UseAmount = "4", RowState = E_RowState.Added };

            List<CommandParameter> cmds = new List<CommandParameter> { bill, dl.GetSaveParam(bill, entry) };
            dl.ExecProc(ref cmds);
            dl.SetSaveParam(entry);
            // The voucher code is formed from store and customer, S1-C1.
            Assert.Equal("S1-C1", entry.Voucher_CODE);
            Assert.Equal(E_RowState.Original, entry.RowState);
            // Once the entry is no longer Added, GetSaveParam returns null rather than a command.
            Assert.Null(dl.GetSaveParam(bill, entry));

            CommandParameter get = dl.sp_VoucherEntry_GetAll("S1", "S1-C1", "C1", "S", "I", "", "", "");
            dl.GetDataSetProc(ref get);
            VoucherEntry read = dl.FillData(get).Single();
            // The read entry holds the bill's number 0007, its bill number B-7 as LINK_ID, and the
            // used amount 4 as ProcessAmount.
            Assert.Equal(new[] { "0007", "B-7", "4" }, new[] { read.HNO, read.LINK_ID, read.ProcessAmount });
        }

        [Fact]
        public void J11_Coupon_apply_items_are_read_and_saved_by_row_state()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("CouponApplyItem", "Voucher_CODE TargetCode ApplyBasic PriceType ApplyPrice Reg_Employee Reg_Date".Split(' '));
            db.AddRow("CouponApplyItem", "Voucher_CODE", "V1", "TargetCode", "I1", "ApplyPrice", "2");
            DLCouponApplyItem dl = new DLCouponApplyItem();

            // GetData("V1") returns only V1's items, as Selected.
            List<CouponApplyItem> items = (List<CouponApplyItem>)dl.GetData("V1");
            Assert.Equal(E_RowState.Selected, items.Single().RowState);
            items[0].ApplyPrice = "3";
            items[0].RowState = E_RowState.Modified;
            // An Inserted item for V2, and a Selected one that should be left out of the batch.
            items.Add(new CouponApplyItem { Voucher_CODE = "V2", TargetCode = "I5", ApplyPrice = "1.5", RowState = E_RowState.Inserted });
            items.Add(new CouponApplyItem { Voucher_CODE = "V2", TargetCode = "I6", RowState = E_RowState.Selected });

            List<CommandParameter> cmds = dl.GetSaveParam(items);
            // Only the Modified and the Inserted item give a command; the Selected I6 gives none.
            Assert.Equal(2, cmds.Count);
            dl.ExecProc(ref cmds);
            dl.SetSaveParam(items);

            DataTable stored = db.Database.Tables["CouponApplyItem"];
            Assert.Equal("3", stored.Select("Voucher_CODE = 'V1'")[0]["ApplyPrice"]);
            // The update leaves ApplyPrice as the text "3", while the insert stores 1.5 as a
            // decimal.
            Assert.Equal(1.5m, stored.Select("Voucher_CODE = 'V2'")[0]["ApplyPrice"]);
            Assert.Equal("V2", items[1].Voucher_CODE);
            // After SetSaveParam every item is Selected again.
            Assert.All(items, p => Assert.Equal(E_RowState.Selected, p.RowState));
        }
    }
}
