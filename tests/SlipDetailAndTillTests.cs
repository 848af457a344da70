/*
 * Checks the slip detail and till data classes: commissions, discounts, taxes, e-invoices, tills
 * and their devices, shortcuts, work displays, reason codes, cash-drawer and modify logs, and cash
 * counts. Slip details are saved under the header command from Header, whose @Store_CODE to @HNO
 * values GetSaveParam copies into each child command. Save tests call ExecProc and then
 * SetSaveParam, which writes assigned codes back onto the objects and changes their row state. A
 * second GetSaveParam then returns null or an empty list. Reads go through GetProc and FillData. A
 * procedure name a class does not handle makes FillData throw, and the exception type depends on
 * the class.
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
    public class SlipDetailAndTillTests
    {
        /// <summary>
        /// Columns declared for POSUnit before rows are added, so the till read finds each column
        /// it maps.
        /// </summary>
        static readonly string[] UnitColumns = { "Store_CODE", "POS_CODE", "POSName", "Warehouse_CODE", "MacAddress", "POSSearch", "CustomerSearch", "Reg_Employee", "Reg_Date", "HIDE", "ExtraFieldsContent", "String1_250", "String2_250", "String3_250", "String1_4000", "String2_4000", "String3_4000", "DateTime1", "DateTime2", "Bool1" };
        /// <summary>
        /// Columns declared for POSDevice. Both till tests declare the table with these names
        /// before adding device rows.
        /// </summary>
        static readonly string[] DeviceColumns = { "Store_CODE", "POS_CODE", "SettingType", "ModelCode", "Port", "PortProperty", "String1", "String2", "String3", "String4", "String5", "String6", "Reg_Employee", "Reg_Date", "HIDE", "CommType", "IPAddr", "MerchantID", "TCPPort", "TermID", "DemoMode", "ForceDup", "LogLevel", "LogSwitch", "Timeout", "SignCapture", "SupportMultiPage" };

        /// <summary>A slip header command, as the sale save builds it, whose keys the slip details share.</summary>
        static CommandParameter Header()
        {
            // The header is only a parameter carrier and is never executed here. Detail commands
            // take the slip key from it, including the HNO "000007" with its leading zeros.
            CommandParameter header = new CommandParameter("sp_PB_POSH_Insert");
            header.AddParameter("@Store_CODE", "S1");
            header.AddParameter("@POS_CODE", "01");
            header.AddParameter("@HDATE", "20260401");
            header.AddParameter("@BillType", "1");
            header.AddParameter("@HNO", "000007");
            return header;
        }

        static DataRow Row(DataTable table, int index) { return table.Rows[index]; }

        [Fact]
        public void I1_Slip_commission_is_inserted_under_the_slip_key_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            LoginEmployee.Instance.EmployeeSelectCode = "E07";
            db.Table("POSDCommission", "HNO", "Reg_Date");
            DLPOSDCommission dl = new DLPOSDCommission();
            // RowState Insert is the state this class sends as an insert. No slip key is set on
            // the object, because the header supplies it.
            POSDCommission commission = new POSDCommission { SNO = "2", ManageSection = "1", Customer_CODE = "C1", CommissionAmount = "5.5", RowState = E_RowState.Insert };

            List<CommandParameter> cmds = new List<CommandParameter> { dl.GetSaveParam(Header(), commission) };
            dl.ExecProc(ref cmds);
            // SetSaveParam changes the row state after the run, so a second GetSaveParam for the
            // same object returns null.
            dl.SetSaveParam(commission);

            DataRow stored = Row(db.Database.Tables["POSDCommission"], 0);
            // HNO keeps its leading zeros as text, while SNO "2" is stored as the integer 2.
            Assert.Equal("000007", stored["HNO"]);
            Assert.Equal(2, stored["SNO"]);
            Assert.Equal("E07", stored["Reg_Employee"]);
            Assert.Null(dl.GetSaveParam(Header(), commission));

            // HNO "000008" matches no stored row, so FillData returns an empty list rather than
            // throwing.
            CommandParameter get = dl.sp_POSDCommission_Get("S1", "01", "20260401", "1", "000008", "%", "%", "");
            dl.GetProc(ref get);
            Assert.Empty(dl.FillData(get));
            get = dl.sp_POSDCommission_Get("S1", "01", "20260401", "1", "000007", "%", "%", "");
            dl.GetProc(ref get);
            POSDCommission read = dl.FillData(get).Single();
            Assert.Equal("5.5", read.CommissionAmount);
            // Rows read back are marked ReadOnly, not Original or Unchanged.
            Assert.Equal(E_RowState.ReadOnly, read.RowState);
        }

        [Fact]
        public void I2_Line_discount_is_inserted_under_the_slip_key_and_listed_by_promotion()
        {
            StandInDatabase db = TestDatabase.Open();
            DLPOSDiscount dl = new DLPOSDiscount();
            POSDiscount discount = new POSDiscount { SNO = "1", INO = "3", PromotionCode = "2001", DiscountValue = "10", DiscountApplyAmount = "1.5", RowState = E_RowState.Insert };

            List<CommandParameter> cmds = new List<CommandParameter> { dl.GetSaveParam(Header(), discount) };
            dl.ExecProc(ref cmds);
            // DiscountApplyAmount, given as "1.5", is stored as a decimal.
            Assert.Equal(1.5m, Row(db.Database.Tables["POSDiscount"], 0)["DiscountApplyAmount"]);

            // The list is looked up by store and promotion code only. The read row still carries
            // the header's HNO and the line's INO.
            CommandParameter get = dl.sp_POSDiscount_GetList("S1", "2001");
            dl.GetProc(ref get);
            POSDiscount read = dl.FillData(get).Single();
            Assert.Equal("000007", read.HNO);
            Assert.Equal("3", read.INO);
            Assert.Equal(E_RowState.ReadOnly, read.RowState);
            // A ReadOnly discount produces no save command.
            Assert.Null(dl.GetSaveParam(Header(), read));
        }

        [Fact]
        public void Discount_sum_rows_lack_line_columns_and_only_low_promotion_codes_are_translated()
        {
            StandInDatabase db = TestDatabase.Open();
            // Two sum rows without SNO or INO columns, one for promotion 1001 and one for 2001,
            // each with PromotionName "P" followed by its code.
            foreach (string code in new[] { "1001", "2001" })
                db.AddRow("POSDiscountSum", "Store_CODE", "S1", "POS_CODE", "01", "HDATE", "20260401", "BillType", "1", "HNO", "7", "PromotionCode", code, "AutoSection", "1",
                    "DiscountSection", "1", "DiscountValue", "5", "DiscountApplyAmount", "5", "SerialNo", "", "ReasonCode", "", "Note", "", "PromotionName", "P" + code);
            // A language entry is added for P1001 only and removed in the finally block, because
            // m_LanguageList is shared.
            LoginLanguage.Instance.m_LanguageList["P1001"] = "Member day";
            try
            {
                DLPOSDiscount dl = new DLPOSDiscount();
                CommandParameter get = dl.sp_POSDiscountSum_Get("S1", "01", "20260401", "1", "7", "%", "%", "%");
                dl.GetProc(ref get);
                List<POSDiscount> list = dl.FillData(get);
                // A sum row has no SNO column, so the read object gets "" for it.
                Assert.Equal("", list[0].SNO);
                // P1001 is replaced by its language text, while P2001 comes back unchanged.
                Assert.Equal("Member day", list[0].PromotionName);
                Assert.Equal("P2001", list[1].PromotionName);
            }
            finally { LoginLanguage.Instance.m_LanguageList.Remove("P1001"); }
        }

        [Fact]
        public void I3_Tax_lines_are_saved_under_the_slip_key_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            DLPOSTAX dl = new DLPOSTAX();
            // Store_CODE "X" is replaced by the header's S1 in the insert, which the read back
            // below shows.
            List<POSTAX> taxes = new List<POSTAX> { new POSTAX { Store_CODE = "X", INO = "1", SNO = 1, Tax_Code = "1", Tax = "0.7", Rate = "7", RowState = E_RowState.Inserted } };

            List<CommandParameter> cmds = dl.GetSaveParam(Header(), taxes);
            dl.ExecProc(ref cmds);
            dl.SetSaveParam(taxes);
            // After SetSaveParam the tax is Original, so the same list gives no commands.
            Assert.Empty(dl.GetSaveParam(Header(), taxes));

            // FillData also accepts a DataTable directly, and rows read that way are marked
            // Original.
            POSTAX read = dl.FillData(db.Database.Tables["POSTAX"]).Single();
            Assert.Equal("S1", read.Store_CODE);
            Assert.Equal("0.7", read.Tax);
            // Rate "7" is read back as "007".
            Assert.Equal("007", read.Rate);
            Assert.Equal(E_RowState.Original, read.RowState);

            taxes.Add(new POSTAX { INO = "1", SNO = 2, Tax_Code = "1", Tax = "0.3", Rate = "7", RowState = E_RowState.Inserted });
            cmds = dl.GetSaveParam(Header(), taxes);
            dl.ExecProc(ref cmds);
            // With the first tax Deleted and the second Original, only a delete is sent. The one
            // remaining row is the SNO 2 tax of 0.3.
            taxes[0].RowState = E_RowState.Deleted;
            taxes[1].RowState = E_RowState.Original;
            cmds = dl.GetSaveParam(Header(), taxes);
            dl.ExecProc(ref cmds);
            Assert.Equal("0.3", dl.FillData(db.Database.Tables["POSTAX"]).Single().Tax);
        }

        [Fact]
        public void Tax_line_row_state_picks_the_procedure_and_a_line_without_header_keeps_its_own_key()
        {
            TestDatabase.Open();
            List<POSTAX> taxes = new List<POSTAX>();
            foreach (E_RowState state in new[] { E_RowState.Inserted, E_RowState.Modified, E_RowState.Deleted, E_RowState.Original, E_RowState.Insert })
                taxes.Add(new POSTAX { Store_CODE = "S9", HNO = "9", RowState = state });

            // Without a header, each command keeps the tax's own key. Original and Insert produce
            // no command, so five taxes give three commands.
            List<CommandParameter> cmds = new DLPOSTAX().GetSaveParam(null, taxes);
            Assert.Equal(new[] { "sp_PB_POSTAX_Insert", "sp_PB_POSTAX_Update", "sp_PB_POSTAX_Delete" }, cmds.Select(c => c.CommandText));
            Assert.Equal("S9", cmds[2].GetParameterValue("@Store_CODE"));
            // The delete command carries an @INO parameter even though the tax set none.
            Assert.NotNull(cmds[2].GetSqlParam("@INO"));
        }

        [Fact]
        public void I4_Einvoice_is_saved_its_outputs_read_back_and_merged_into_sales()
        {
            StandInDatabase db = TestDatabase.Open();
            DLPOSH_EINVOICE dl = new DLPOSH_EINVOICE();
            POSH_EINVOICE invoice = new POSH_EINVOICE { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260401", BillType = "1", HNO = "7", COUNTRY_CODE = "MRA", Status = "NEW", RowState = E_RowState.Insert };

            // An inserted e-invoice comes back with PreviousInvoiceData "1" and is marked
            // Unchanged.
            dl.SaveData(invoice);
            Assert.Equal("1", invoice.PreviousInvoiceData);
            Assert.Equal(E_RowState.Unchanged, invoice.RowState);
            db.Table("POSH_EINVOICE", "Reg_Date");

            // Reads the stored e-invoices by country code.
            List<POSH_EINVOICE> read = (List<POSH_EINVOICE>)dl.GetData("MRA");
            Assert.Equal("NEW", read.Single().Status);

            invoice.Status = "SENT";
            // Update state makes SaveData send an update, and the stored Status changes to SENT.
            invoice.RowState = E_RowState.Update;
            dl.SaveData(invoice);
            Assert.Equal("SENT", Row(db.Database.Tables["POSH_EINVOICE"], 0)["Status"]);

            POSH sale = new POSH { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260401", BillType = "1", HNO = "7" };
            POSH other = new POSH { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260401", BillType = "1", HNO = "8" };
            // Merge attaches an invoice to the sale whose key matches it. The sale with HNO 8
            // keeps an empty POSH_EINVOICE object, not null, whose HNO is null.
            dl.Merge(new List<POSH> { sale, other }, read);
            Assert.Same(read[0], sale.POSH_EINVOICE);
            Assert.Null(other.POSH_EINVOICE.HNO);
        }

        [Fact]
        public void Einvoice_saved_with_the_sale_takes_the_sale_number_and_one_without_country_is_left()
        {
            TestDatabase.Open();
            DLPOSH_EINVOICE dl = new DLPOSH_EINVOICE();
            POSH_EINVOICE invoice = new POSH_EINVOICE { COUNTRY_CODE = "MRA", RowState = E_RowState.Insert };
            // Param_Insert takes the slip key from the header command. SetSaveParam then writes
            // HNO "000007" back onto the invoice.
            List<CommandParameter> cmds = new List<CommandParameter> { dl.Param_Insert(Header(), invoice) };
            dl.ExecProc(ref cmds);
            dl.SetSaveParam(invoice);
            Assert.Equal("000007", invoice.HNO);
            Assert.Equal(E_RowState.Unchanged, invoice.RowState);

            POSH_EINVOICE none = new POSH_EINVOICE { RowState = E_RowState.Insert };
            // An invoice without COUNTRY_CODE keeps its Insert state, and SetSaveParam accepts
            // null without throwing.
            dl.SetSaveParam(none);
            dl.SetSaveParam(null);
            Assert.Equal(E_RowState.Insert, none.RowState);
        }

        [Fact]
        public void I5_Tills_are_read_with_their_devices_and_a_new_till_saves_its_devices_under_its_code()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("POSUnit", UnitColumns);
            // HIDE is stored as "0 " with a trailing space and is read back as "0". Bool1 "1"
            // becomes true.
            db.AddRow("POSUnit", "Store_CODE", "S1", "POS_CODE", "01", "POSName", "Front", "HIDE", "0 ", "Bool1", "1");
            db.AddRow("POSUnit", "Store_CODE", "S1", "POS_CODE", "02", "POSName", "Back", "HIDE", "0");
            db.Table("POSDevice", DeviceColumns);
            // The only device belongs to till 02, so till 01 reads back with an empty device list.
            db.AddRow("POSDevice", "Store_CODE", "S1", "POS_CODE", "02", "SettingType", "1", "ModelCode", "M1", "ModelName", "Printer X");
            DLPOSUnit dl = new DLPOSUnit();

            List<POSUnit> units = (List<POSUnit>)dl.GetData();
            Assert.Equal("0", units[0].HIDE);
            Assert.True(units[0].Bool1);
            Assert.Equal("", units[0].IPAddress);
            Assert.Empty(units[0].POSDeviceList);
            Assert.Equal("Printer X", units[1].POSDeviceList.Single().ModelName);

            // POS_CODE is empty, so the save assigns the till's code, "1" here.
            POSUnit unit = new POSUnit { Store_CODE = "S2", POS_CODE = "", POSName = "New", HIDE = "0", RowState = E_RowState.Insert };
            POSDevice device = new POSDevice { SettingType = "2", RowState = E_RowState.Insert };
            unit.POSDeviceList.Add(device);
            // The till insert runs first. Its assigned code and the till's store are copied onto
            // each device before the device insert.
            dl.SaveData(unit);

            Assert.Equal("1", unit.POS_CODE);
            Assert.Equal("1", device.POS_CODE);
            Assert.Equal("S2", device.Store_CODE);
            Assert.Equal(E_RowState.Original, device.RowState);
            // The device insert writes to columns named SETTINGTYPE, STORECODE and POSCODE.
            // POSCODE is converted to text because its stored type may not be a string.
            DataRow stored = db.Database.Tables["POSDevice"].Select("SETTINGTYPE = '2'").Single();
            Assert.Equal("S2", stored["STORECODE"]);
            Assert.Equal("1", Convert.ToString(stored["POSCODE"]));
        }

        [Fact]
        public void Updated_till_sends_only_its_inserted_and_updated_devices()
        {
            TestDatabase.Open();
            RecordingDatabase db = new RecordingDatabase();
            POSUnit unit = new POSUnit { Store_CODE = "S1", POS_CODE = "01", POSName = "Front", HIDE = "0", RowState = E_RowState.Update };
            foreach (E_RowState state in new[] { E_RowState.Insert, E_RowState.Update, E_RowState.Original, E_RowState.Deleted })
                unit.POSDeviceList.Add(new POSDevice { Store_CODE = "S1", POS_CODE = "01", SettingType = state.ToString(), RowState = state });

            // The updated till is sent first, then only the Insert and Update devices. The
            // Original and Deleted devices send nothing, yet all four are Original afterwards.
            new DLPOSUnit(db).SaveData(unit);
            Assert.Equal(new[] { "sp_PB_POSUnit_Update", "sp_PB_POSDevice_Insert", "sp_PB_POSDevice_Update" }, db.Sent.Select(c => c.CommandText));
            Assert.True(unit.POSDeviceList.All(d => d.RowState == E_RowState.Original));
        }

        [Fact]
        public void I6_Shortcut_is_inserted_with_its_new_code_updated_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("POSShortCut", "ShortCutCode", "Reg_Date");
            DLPOSShortCut dl = new DLPOSShortCut();
            // Inserted makes SaveData send an insert that assigns ShortCutCode "1" and leaves the
            // shortcut Original.
            POSShortCut shortcut = new POSShortCut { ShortCutSection = "F", ShortCutName = "Void", HIDE = "0", RowState = E_RowState.Inserted };

            dl.SaveData(shortcut);
            Assert.Equal("1", shortcut.ShortCutCode);
            Assert.Equal(E_RowState.Original, shortcut.RowState);

            shortcut.ShortCutName = "Void line";
            // Updated is the state that makes the second SaveData send an update, and the read
            // back shows the new name.
            shortcut.RowState = E_RowState.Updated;
            dl.SaveData(shortcut);

            POSShortCut read = ((List<POSShortCut>)dl.GetData("1", "F")).Single();
            Assert.Equal("Void line", read.ShortCutName);
            Assert.Equal("E01", read.Reg_Employee);
        }

        [Fact]
        public void I7_Work_display_gets_its_code_on_save_and_is_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("POSWorkDisplay", "DisplayCode", "DisableUserEdit");
            DLPOSWorkDisplay dl = new DLPOSWorkDisplay();
            POSWorkDisplay added = new POSWorkDisplay { DisplaySection = "D", DisplayName = "Main", RowState = E_RowState.Inserted };
            POSWorkDisplay loaded = new POSWorkDisplay { DisplayCode = "9", RowState = E_RowState.Selected };

            // Only the Inserted display gives a command. The Selected one is skipped, so exactly
            // one is built.
            List<CommandParameter> cmds = dl.GetSaveParam(new List<POSWorkDisplay> { added, loaded });
            Assert.Single(cmds);
            dl.ExecProc(ref cmds);
            // SetSaveParam writes the new code "1" onto the inserted display and sets it to
            // Selected. The loaded display keeps its code "9".
            dl.SetSaveParam(new List<POSWorkDisplay> { added, loaded });
            Assert.Equal("1", added.DisplayCode);
            Assert.Equal(E_RowState.Selected, added.RowState);
            Assert.Equal("9", loaded.DisplayCode);

            CommandParameter get = dl.sp_POSWorkDisplay_Get("%", "D");
            dl.GetProc(ref get);
            POSWorkDisplay read = ((List<POSWorkDisplay>)dl.FillData(get)).Single();
            Assert.Equal("Main", read.DisplayName);
            Assert.Equal(E_RowState.Selected, read.RowState);
        }

        [Fact]
        public void I8_Device_is_read_by_till_and_type_and_saved_when_modified()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("POSDevice", DeviceColumns);
            // The device row has an empty ModelCode and SupportMultiPage "1". The object read from
            // it exposes the latter as IsSupportMultiPage "1".
            db.AddRow("POSDevice", "Store_CODE", "S1", "POS_CODE", "01", "SettingType", "3", "ModelCode", "", "CommType", "COM", "SupportMultiPage", "1");
            DLPOSDevice dl = new DLPOSDevice();

            POSDevice device = (POSDevice)dl.GetData("S1", "01", "3");
            Assert.Equal("2295", device.ModelName);
            Assert.Equal("1", device.IsSupportMultiPage);
            // GetDataIfExists returns null when no device matches the till and setting type.
            Assert.Null(dl.GetDataIfExists("S1", "02", "3"));

            device.CommType = "TCP";
            device.RowState = E_RowState.Modified;
            // Modified makes SaveData send an update. COMMTYPE is looked up case-insensitively in
            // the stored row.
            dl.SaveData(device);
            Assert.Equal("TCP", Row(db.Database.Tables["POSDevice"], 0)["COMMTYPE"]);
            Assert.Equal(E_RowState.Unchanged, device.RowState);
        }

        [Fact]
        public void I9_Reason_codes_get_code_and_serial_on_insert_and_are_read_by_group()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("ReasonCodeManage", "ReasonCode", "Reg_Date");
            DLReasonCodeManage dl = new DLReasonCodeManage();
            ReasonCodeManage code = new ReasonCodeManage { CodeGroup = "01", CodeName = "Damaged", HIDE = "0", RowState = E_RowState.Inserted };

            // On insert, both ReasonCode and CodeSerialNo are assigned, each "1" for the first
            // code in group 01.
            dl.SaveData(new List<ReasonCodeManage> { code });
            Assert.Equal("1", code.ReasonCode);
            Assert.Equal("1", code.CodeSerialNo);

            code.CodeName = "Broken";
            code.RowState = E_RowState.Modified;
            dl.SaveData(new List<ReasonCodeManage> { code });

            // Reads by code group. Group 02 has no rows and gives an empty list.
            ReasonCodeManage read = dl.GetData("01").Single();
            Assert.Equal("Broken", read.CodeName);
            Assert.Equal(E_RowState.Unchanged, read.RowState);
            Assert.Empty(dl.GetData("02"));
        }

        [Fact]
        public void I10_Reason_transactions_get_their_number_alone_or_with_a_slip_and_are_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            db.Table("ReasonCodeTransaction", "HNO", "Reg_Date");
            DLReasonCodeTransaction dl = new DLReasonCodeTransaction();
            ReasonCodeTransaction alone = new ReasonCodeTransaction { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260401", ReasonCode = "R1", RowState = E_RowState.Inserted };

            // A transaction saved alone takes its own store, till and date and gets HNO "1".
            dl.SaveData(new List<ReasonCodeTransaction> { alone });
            Assert.Equal("1", alone.HNO);
            Assert.Equal(E_RowState.Unchanged, alone.RowState);

            List<ReasonCodeTransaction> withslip = new List<ReasonCodeTransaction> { new ReasonCodeTransaction { ReasonCode = "R2", RowState = E_RowState.Inserted } };
            // Saved under the header, the transaction is numbered "2" and does not take the
            // header's HNO 000007.
            List<CommandParameter> cmds = dl.GetSaveParam(Header(), withslip);
            dl.ExecProc(ref cmds);
            dl.SetSaveParam(withslip);
            Assert.Equal("2", withslip[0].HNO);

            // Reads by store, till, reason code and a date range that here covers one day.
            CommandParameter get = dl.sp_ReasonCodeTransaction_Get("S1", "01", "R2", "20260401", "20260401", "");
            dl.GetProc(ref get);
            ReasonCodeTransaction read = dl.FillData(get).Single();
            Assert.Equal("20260401", read.HDATE);
            Assert.Equal("2", read.HNO);
        }

        [Fact]
        public void I11_Cash_drawer_log_is_made_for_the_till_and_gets_its_number()
        {
            StandInDatabase db = TestDatabase.Open();
            LoginPOS.Instance.StoreCode = "S1";
            LoginPOS.Instance.POSCode = "01";
            LoginPOS.Instance.BillHDATE = "20260401";
            // MakeModifyLogCashDraw fills the log from these login values. The stored row shows
            // the HDATE 20260401 and the BatchNumber as the integer 3.
            LoginPOS.Instance.BatchNumber = "3";
            DLLOGCashDraw dl = new DLLOGCashDraw();

            // Two logs for the same till are saved in turn. The second gets SNO "2", and its row
            // is at index 1.
            dl.SaveData(dl.MakeModifyLogCashDraw("R1", "First"));
            LOGCashDraw log = dl.MakeModifyLogCashDraw("R1", "No sale");
            dl.SaveData(log);

            Assert.Equal("2", log.SNO);
            Assert.Equal(E_RowState.Unchanged, log.RowState);
            DataRow stored = Row(db.Database.Tables["LOGCashDraw"], 1);
            Assert.Equal("No sale", stored["ReasonString"]);
            Assert.Equal("20260401", stored["HDATE"]);
            Assert.Equal(3, stored["BatchNumber"]);
            Assert.Equal("E01", stored["Reg_Employee"]);
            // A saved log is Unchanged and produces no command.
            Assert.Null(dl.GetSaveParam(log));
        }

        [Fact]
        public void I12_Modify_logs_saved_together_each_get_their_own_number()
        {
            StandInDatabase db = TestDatabase.Open();
            LOGMODIFY price = new LOGMODIFY { Store_CODE = "S1", Item_CODE = "I1", ProcessType = "P", OriginalPrice = "2", ModifyPrice = "1.5", RowState = E_RowState.Insert };
            LOGMODIFY qty = new LOGMODIFY { Store_CODE = "S1", Item_CODE = "I2", ProcessType = "Q", RowState = E_RowState.Insert };
            // A ReadOnly log is skipped by the save and keeps its SNO "9".
            LOGMODIFY saved = new LOGMODIFY { SNO = "9", RowState = E_RowState.ReadOnly };

            // Both inserted logs in one call get their own numbers, 1 and 2, in list order, and
            // are left ReadOnly.
            new DLLOGMODIFY().SaveData(new List<LOGMODIFY> { price, qty, saved });
            Assert.Equal("1", price.SNO);
            Assert.Equal("2", qty.SNO);
            Assert.Equal("9", saved.SNO);
            Assert.Equal(E_RowState.ReadOnly, qty.RowState);
            Assert.Equal(1.5m, db.Database.Tables["LOGMODIFY"].Select("Item_CODE = 'I1'").Single()["ModifyPrice"]);

            LOGMODIFY single = new LOGMODIFY { Item_CODE = "I3", RowState = E_RowState.Insert };
            // The single-object overload returns the same instance. Numbering continues from the
            // rows already stored, giving "3".
            Assert.Same(single, new DLLOGMODIFY().SaveData(single));
            Assert.Equal("3", single.SNO);
        }

        [Fact]
        public void I13_Cashier_cash_count_is_inserted_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            DLCasherCash dl = new DLCasherCash();
            CasherCash cash = new CasherCash { Store_CODE = "S1", POS_CODE = "01", HDATE = "20260401", INO = "1", CurrencyCode = "USD", SNO = 2, InputQuantity = "4", ApplyCurrencyRate = "1", SetAmount = "20", Amount = "80" };

            // The insert command is built and run directly, without GetSaveParam or SetSaveParam.
            CommandParameter insert = dl.sp_CasherCash_Insert(cash);
            dl.ExecProc(ref insert);

            CommandParameter get = dl.sp_CasherCash_Get("S1", "01", "20260401", "1");
            dl.GetProc(ref get);
            CasherCash read = dl.FillData(get).Single();
            Assert.Equal(2, read.SNO);
            Assert.Equal("80", read.Amount);
            // No currency name is stored, so CurrencyCodeName reads back as "", and read rows are
            // marked Unchanged.
            Assert.Equal("", read.CurrencyCodeName);
            Assert.Equal(E_RowState.Unchanged, read.RowState);
        }

        [Fact]
        public void Results_of_another_procedure_are_refused()
        {
            TestDatabase.Open();
            // The command has a DataSet, so each FillData reaches its procedure-name check and
            // throws because the name is unknown.
            CommandParameter other = new CommandParameter("sp_PB_Other_Get") { DataSet = new DataSet() };
            Assert.Throws<JalvaNiaException>(() => new DLPOSDCommission().FillData(other));
            Assert.Throws<JalvaNiaException>(() => new DLPOSDiscount().FillData(other));
            Assert.Throws<JalvaNiaException>(() => new DLCasherCash().FillData(other));
            Assert.Throws<UTongException>(() => new DLPOSWorkDisplay().FillData(other));
            Assert.Throws<UTongException>(() => new DLReasonCodeTransaction().FillData(other));
        }
    }
}
