/*
 * Tests the data-layer classes for the parts attached to a sales slip line: set lines,
 * subscription pauses, layaway lines and rentals. Each test opens a test database and builds
 * objects or commands through the class under test. Some tests run those commands with ExecProc or
 * GetDataSetProc, then turn stored rows back into objects with FillData. Save calls that need the
 * slip key take it from the header command that Header builds. The tests also check the RowState
 * each object is left in after a read or a save.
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
    public class SalesSlipPartTests
    {
        /// <summary>The slip header call whose key the line calls take over.</summary>
        static CommandParameter Header()
        {
            CommandParameter header = new CommandParameter("sp_PB_POSH_Insert");
            header.AddParameter("@Store_CODE", "S1");
            header.AddParameter("@POS_CODE", "P1");
            header.AddParameter("@HDATE", "20260301");
            header.AddParameter("@BillType", "1");
            header.AddParameter("@HNO", "7");
            return header;
        }

        /// <summary>
        /// Creates the named table with the given columns and adds each object array as one row, in
        /// column order, so FillData can read the returned table.
        /// </summary>
        static DataTable Rows(StandInDatabase db, string table, string[] columns, params object[][] rows)
        {
            DataTable dt = db.Table(table, columns);
            foreach (object[] r in rows) dt.Rows.Add(r);
            return dt;
        }

        /// <summary>
        /// Slip line key: the five header key columns plus the line number SNO, which tests put in
        /// front of each table's own columns.
        /// </summary>
        static readonly string[] Key = { "Store_CODE", "POS_CODE", "HDATE", "BillType", "HNO", "SNO" };

        [Fact]
        public void H4_Set_lines_are_read_as_strings()
        {
            StandInDatabase db = TestDatabase.Open();
            // SNO is the int 2 and Quantity the decimal 1.5 in the table, and the assertions
            // expect them back as the strings "2" and "1.5".
            DataTable dt = Rows(db, "POSDSET", Key.Concat(new[] { "Item_CODE", "Quantity", "Cost", "SalesPrice" }).ToArray(),
                new object[] { "S1", "P1", "20260301", "1", "7", 2, "I9", 1.5m, 2m, 3m });

            List<POSDSET> list = (List<POSDSET>)new DLPOSDSET().FillData(dt);

            Assert.Equal("2", list.Single().SNO);
            Assert.Equal("1.5", list[0].Quantity);
            Assert.Equal(E_RowState.ReadOnly, list[0].RowState);
            // A null row gives a null object rather than an exception.
            Assert.Null(new DLPOSDSET().FillData((DataRow)null));
        }

        [Fact]
        public void H5_Pause_is_saved_with_its_code_and_merged_into_sale_lines()
        {
            StandInDatabase db = TestDatabase.Open();
            // The pause runs from 10:00 on 5 March to 08:00 on 7 March, and saving is expected to
            // widen it to whole days, 00:00:00 to 23:59:59.
            POSD_SUB_Pause pause = new POSD_SUB_Pause { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "1", HNO = "7", SNO = 1,
                Pause_StartDate = new DateTime(2026, 3, 5, 10, 0, 0), Pause_EndDate = new DateTime(2026, 3, 7, 8, 0, 0), RowState = E_RowState.Inserted };
            DLPOSD_SUB_Pause dl = new DLPOSD_SUB_Pause();

            // Saving an Inserted pause writes it, gives it Pause_Code "1" and sets its RowState to
            // Original.
            dl.SaveData(pause);

            DataRow stored = db.Database.Tables["POSD_SUB_Pause"].Rows.Cast<DataRow>().Single();
            Assert.Equal("1", pause.Pause_Code);
            Assert.Equal(new DateTime(2026, 3, 5), stored["Pause_StartDate"]);
            Assert.Equal(new DateTime(2026, 3, 7, 23, 59, 59), stored["Pause_EndDate"]);
            Assert.Equal(E_RowState.Original, pause.RowState);

            List<POSD_SUB_Pause> pauses = (List<POSD_SUB_Pause>)dl.FillData(db.Database.Tables["POSD_SUB_Pause"]);
            POSD line = new POSD { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "1", HNO = "7", SNO = 1 };
            POSD other = new POSD { Store_CODE = "S1", POS_CODE = "P1", HDATE = "20260301", BillType = "1", HNO = "7", SNO = 2 };
            line.POSD_SUB.StartDate = other.POSD_SUB.StartDate = new DateTime(2026, 3, 1);
            line.POSD_SUB.EndDate = other.POSD_SUB.EndDate = new DateTime(2026, 3, 30, 23, 59, 59);
            dl.Merge(new List<POSD> { line, other }, pauses);

            Assert.Equal(27, line.POSD_SUB.RemainingDays);
            Assert.Equal(30, other.POSD_SUB.RemainingDays);
            Assert.Empty(other.POSD_SUB.PausesList);
            Assert.False(line.POSD_SUB.IsCurrentlyPaused);
        }

        [Fact]
        public void H5_Pause_other_than_inserted_is_not_written()
        {
            StandInDatabase db = TestDatabase.Open();
            POSD_SUB_Pause pause = new POSD_SUB_Pause { Pause_Code = "X", RowState = E_RowState.Modified };

            // A Modified pause writes nothing, so the table is never created. Its code is kept,
            // yet its state still becomes Original.
            new DLPOSD_SUB_Pause().SaveData(pause);

            Assert.False(db.Database.Tables.Contains("POSD_SUB_Pause"));
            Assert.Equal("X", pause.Pause_Code);
            Assert.Equal(E_RowState.Original, pause.RowState);
        }

        [Fact]
        public void H6_Layaway_lines_are_saved_under_the_slip_key_and_read_back()
        {
            StandInDatabase db = TestDatabase.Open();
            List<Layaway> list = new List<Layaway>
            {
                new Layaway { SNO = 1, Warehouse_CODE = "W1", Item_CODE = "I1", Quantity = "2", Customer_CODE = "C7", Deposit = "10", RowState = E_RowState.Inserted },
                new Layaway { SNO = 2, Item_CODE = "I2", RowState = E_RowState.Modified },
                new Layaway { SNO = 3, Item_CODE = "I3", RowState = E_RowState.ReadOnly },
                new Layaway { SNO = 4, Item_CODE = "I4", RowState = E_RowState.Insert },
            };
            DLLayaway dl = new DLLayaway();

            // Builds the line commands from the header key. Of the four states, only the Inserted
            // and Insert lines end up in the table, as the read-back shows.
            List<CommandParameter> commands = dl.GetSaveParam(Header(), list);
            dl.ExecProc(ref commands);
            // SetSaveParam runs after ExecProc and moves every line to ReadOnly, whether it was
            // written or not.
            dl.SetSaveParam(list);

            DataTable stored = db.Database.Tables["Layaway"];
            List<Layaway> read = dl.FillData(stored);
            // Rows read back carry the header's HNO "7", and the Deposit string "10" reads back as
            // a value equal to the decimal 10.
            Assert.Equal(new[] { "I1", "I4" }, read.Select(p => p.Item_CODE));
            Assert.Equal("7", read[0].HNO);
            Assert.Equal("C7", read[0].Customer_CODE);
            Assert.Equal(10m, Convert.ToDecimal(read[0].Deposit));
            Assert.All(list, p => Assert.Equal(E_RowState.ReadOnly, p.RowState));
        }

        [Fact]
        public void H7_Rental_is_read_inserted_and_updated()
        {
            StandInDatabase db = TestDatabase.Open();
            db.AddRow("Rental", "Store_CODE", "S1", "POS_CODE", "P1", "HDATE", "20260301", "BillType", "1", "HNO", "7", "SNO", 1,
                "Status", "0", "RentalDate", "2026-03-01", "ReturnDate", "2026-03-04", "RentalType", "D", "RentalBetween", 3m, "Note", "");
            DLRental dl = new DLRental();

            // Gets a rental by the slip key plus the line number, and its RentalBetween reads back
            // as a decimal.
            CommandParameter get = dl.sp_Rental_Get("S1", "P1", "20260301", "1", "7", "1");
            dl.GetDataSetProc(ref get);
            Rental rental = dl.FillData(get).Single();
            Assert.Equal(3m, rental.RentalBetween);
            Assert.Equal(E_RowState.Original, rental.RowState);
            // An Original rental has nothing to save, so no command is built.
            Assert.Null(dl.GetSaveParam(Header(), rental));

            rental.Status = "1";
            rental.RowState = E_RowState.Modified;
            CommandParameter update = dl.GetSaveParam(Header(), rental);
            dl.ExecProc(ref update);
            Assert.Equal("1", db.Database.Tables["Rental"].Rows[0]["Status"]);

            Rental added = new Rental { SNO = 2, Status = "0", RentalDate = "2026-03-02", ReturnDate = "2026-03-05", RentalBetween = 3m, RowState = E_RowState.Inserted };
            // An Inserted rental takes its slip key from the header, so the new row gets HNO "7"
            // even though the object set none.
            CommandParameter insert = dl.GetSaveParam(Header(), added);
            dl.ExecProc(ref insert);
            Assert.Equal("7", db.Database.Tables["Rental"].Rows[1]["HNO"].ToString());
            // FillData given the header command, which was never run, throws JalvaNiaException.
            Assert.Throws<Retail.Util.JalvaNiaException>(() => dl.FillData(Header()));
        }
    }
}
