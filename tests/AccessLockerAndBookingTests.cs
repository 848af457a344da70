/*
 * Tests check data-layer classes for access logs, user sync, lockers, appointments, reservations
 * and subscriptions against the in-memory StandInDatabase, with no server involved. Each test
 * opens a database through TestDatabase, loads rows or registers the ordered result tables of a
 * procedure, reads through a DL class and checks the mapped objects. It then saves inserted,
 * changed or deleted objects and inspects the stored tables, the numbered codes and the row states
 * the save leaves behind. Several tests first set the global employee or code lists in VarObject,
 * because the readers look names up there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Stubs;
using Xunit;

using static Retail.DataLayer.Tests.TestDatabase;

namespace Retail.DataLayer.Tests
{
    public class AccessLockerAndBookingTests
    {
        /// <summary>
        /// Each constant is a space-separated column list that is split on single spaces to build a
        /// table; TimeColumns is also appended to reservation rows and, prefixed with R_, to
        /// appointment rows.
        /// </summary>
        const string AccessColumns = "ID Store_CODE POS_CODE HDATE BillType HNO ParentLogID Customer_Code BillNumber SNO Pause_Code Item_Code OperationType TransactionType GenerationType CreationDate OperationScheduledDate LasModifiedDate OperationFinished OperationSuccess OperationCancelled AccessGroupsIDs_SeparatedComa_ToBeEffacted Effacted_AccessGroupsIDs_SeparatedComa FaileCounter LastFaileDate LastErrorMessage";
        const string SyncColumns = "Customer_Code GenerationType CreationDate LasModifiedDate OperationFinished OperationSuccess OperationCancelled FaileCounter LastFaileDate LastErrorMessage";
        const string LockerDColumns = "LockerD_CODE Store_CODE CategoryCode LargeCategory Name Barcode SalesTaxCode Price Memo Length Width Hight HIDE Reg_Date LockerH_Code";
        const string LockerHColumns = "LockerH_Code LockerH_Store_CODE LockerH_Price LockerH_Period_ByDay LockerH_Memo LockerH_PriceLevel0 LockerH_PriceLevel1 LockerH_PriceLevel2 LockerH_PriceLevel3 LockerH_PriceLevel4 LockerH_PriceLevel5 LockerH_PriceLevel6 LockerH_PriceLevel7 LockerH_PriceLevel8 LockerH_PriceLevel9 HIDE Reg_Date";
        const string TimeColumns = "IsCalcPriceBsedOnTime TimeUnitAmount TimeUnitDay TimeUnitHoure TimeUnitMinut FreeTimeUnitDay FreeTimeUnitHoure FreeTimeUnitMinut DefultTimeUnitDay DefultTimeUnitHoure DefultTimeUnitMinut CanChangeDefultTime CanOverLap MaxOverLap";
        const string AppointmentColumns = "R_StartTime R_EndTime R_TagIndex R_Type R_AllDay R_ReminderInfo R_RecurrenceInfo R_ResourceIDs R_ReccoranceBillMode R_ReccoranceFirstLink_ID Store_Code POS_Code UniqueID IsNoReceipt AppointmentID A_IsCanceled A_Price D_Item_CODE D_Memo H_Customer_CODE H_MemberName H_PhoneNumber H_Mobile H_Mail H_MailCHK";
        const string ReservationColumns = "Store_CODE StoreName CategoryCode LargeCategory ItemName Barcode SalesTaxCode Price MinimumOutPrice Memo DiscountUse NotRefund HIDE Reg_Employee PublicItem Reg_Date Item_CODE AutharizationType";
        const string SubscriptionColumns = "Subscription_CODE Store_CODE CategoryCode LargeCategory Name Barcode SalesTaxCode Period_ByDay Price PriceLevel1 PriceLevel2 PriceLevel3 PriceLevel4 PriceLevel5 PriceLevel6 PriceLevel7 PriceLevel8 PriceLevel9 PriceLevel10 CanBe_Paused Maximum_PauseCount Maximum_TotalPauseDays Memo HIDE Reg_Date UserGroup";

        /// <summary>Adds a row with every column of the list to the stand-in's table.</summary>
        static void Add(StandInDatabase db, string table, string columns, params object[] pairs)
        {
            // Table only adds the columns that are missing, so a second call for the same table
            // keeps its earlier rows and columns.
            db.Table(table, columns.Split(' '));
            db.AddRow(table, pairs);
        }

        /// <summary>Opens the stand-in with the tables loaded under the names, as the result tables of the procedure.</summary>
        static StandInDatabase Results(string procedure, string names, params DataTable[] tables)
        {
            // Each name is paired with the table at the same position; the procedure's read then
            // answers with these tables in this order, each filtered by the read's parameters that
            // name its columns.
            StandInDatabase db = TestDatabase.Open();
            string[] each = names.Split(' ');
            for (int i = 0; i < tables.Length; i++) db.Load(each[i], tables[i]);
            db.Results(procedure, each);
            return db;
        }

        /// <summary>
        /// The name is the code prefixed with N, which lets a test tell a name copied from the
        /// global employee list apart from a code-only link row.
        /// </summary>
        static Employee Emp(string code) { return new Employee { Employee_CODE = code, Name = "N" + code }; }

        /// <summary>
        /// Returns the live table of the database, not a copy, so rows added by a save show up at
        /// once; it is null for a table never created.
        /// </summary>
        static DataTable Stored(StandInDatabase db, string table) { return db.Database.Tables[table]; }

        [Fact]
        public void M8_BioStar_access_logs_read_saved_and_trigger_switched()
        {
            StandInDatabase db = TestDatabase.Open();
            // The comma-separated group list 3,7 is stored as one text cell and expected back
            // split into two IDs.
            Add(db, "BioStarAccess", AccessColumns, "ID", "5", "Customer_Code", "C1", "SNO", "2", "OperationFinished", "1", "AccessGroupsIDs_SeparatedComa_ToBeEffacted", "3,7");
            DLBioStarAccess dl = new DLBioStarAccess();

            BioStarAccess log = dl.GetElapsedLogs(DateTime.Now).Single();
            Assert.Equal(new[] { "3", "7" }, log.AGs_IDs_ToBeEffacted);
            Assert.True(log.OperationFinished);
            Assert.Equal(2, log.SNO);

            log.LastErrorMessage = "timeout";
            log.RowState = E_RowState.Modified;
            BioStarAccess added = new BioStarAccess { Customer_Code = "C2", OperationScheduledDate = "2026-12-20 08:30:00", RowState = E_RowState.Added };
            // One save carries both the modified log, which becomes an update keyed on its first
            // parameter, and the added log, which becomes an insert.
            dl.SaveData(new List<BioStarAccess> { log, added });
            DataTable t = Stored(db, "BioStarAccess");
            Assert.Equal("timeout", t.Rows[0]["LastErrorMessage"]);
            // the insert's output @ID is numbered, and the scheduled date keeps its day and time
            Assert.Equal("6", ((CommandParameter)added.CommandParameter).GetParameterValue("@ID"));
            Assert.Equal("2026-12-20 08:30:00", t.Rows[1]["OperationScheduledDate"]);
            Assert.All(new[] { log, added }, p => Assert.Equal(E_RowState.Original, p.RowState));

            dl.DisableSyncTriger();
            dl.EnableSyncTriger();
            // Plain SQL text is only logged, never run, so the log shows the two trigger
            // statements in call order.
            Assert.Equal(new[] { "DISABLE", "ENABLE" }, db.SqlLog.Select(s => s.Split(' ')[0]));
            Assert.All(db.SqlLog, s => Assert.Contains("[TRIG_PB_PB_BioStarAccess_LasChangedDateTime_I_U_D] ON [dbo].[PB_BioStarAccess]", s));
        }

        [Fact]
        public void M8_Deleted_log_is_deleted_by_SaveData_and_in_a_batch()
        {
            StandInDatabase db = TestDatabase.Open();
            Add(db, "BioStarAccess", AccessColumns, "ID", "5", "Pause_Code", "P1");
            DLBioStarAccess dl = new DLBioStarAccess();
            // Both ID and Pause_Code are set because the delete removes only rows matching every
            // parameter that names a column, and the stored row holds both.
            BioStarAccess log = new BioStarAccess { ID = "5", Pause_Code = "P1", RowState = E_RowState.Deleted };

            Assert.Equal("sp_PB_BioStarAccess_Delete", dl.GetSaveParam(new List<BioStarAccess> { log }).Single().CommandText);
            dl.SaveData(new List<BioStarAccess> { log });
            Assert.Empty(Stored(db, "BioStarAccess").Rows);
            // After the delete the table is empty, so this read returns no rows, and FillData is
            // expected to throw JalvaNiaException.
            Assert.Throws<Retail.Util.JalvaNiaException>(() => dl.FillData(new CommandParameter("sp_PB_BioStarAccess_GetViewData")));
        }

        [Fact]
        public void M9_BioStar_user_sync_read_saved_and_merged_with_fingerprints()
        {
            StandInDatabase db = TestDatabase.Open();
            Add(db, "BioStarUserSync", SyncColumns, "Customer_Code", "C1", "OperationSuccess", "1", "FaileCounter", "2");
            Add(db, "BioStarUserSync", SyncColumns, "Customer_Code", "C2");
            DLBioStarUserSync dl = new DLBioStarUserSync();

            // Rows C1 and C2 are stored, and the read is filtered by the customer code, so exactly
            // one object is expected.
            BioStarUserSync user = ((List<BioStarUserSync>)dl.GetData("C1")).Single();
            Assert.True(user.OperationSuccess);
            Assert.Equal(2, user.FaileCounter);
            Assert.Equal(E_RowState.Normal, user.RowState);

            BioStarUserSync gone = new BioStarUserSync { Customer_Code = "C2", RowState = E_RowState.Remove };
            BioStarUserSync added = new BioStarUserSync { Customer_Code = "C3", GenerationType = "1", RowState = E_RowState.New };
            dl.SaveData(new List<BioStarUserSync> { user, gone, added });
            // C2 is gone and C3 was appended after C1; the Normal row causes no change in the
            // table.
            Assert.Equal(new[] { "C1", "C3" }, Stored(db, "BioStarUserSync").Rows.Cast<DataRow>().Select(r => r["Customer_Code"]));
            Assert.All(new[] { gone, added }, p => Assert.Equal(E_RowState.Normal, p.RowState));
            // a batch inserts New rows and deletes Remove rows
            gone.RowState = E_RowState.Remove;
            added.RowState = E_RowState.New;
            // The unchanged Normal row yields no command, so the batch holds exactly the delete
            // and the insert.
            Assert.Equal(new[] { "sp_PB_BioStarUserSync_Delete", "sp_PB_BioStarUserSync_Insert" }, dl.GetSaveParam(new List<BioStarUserSync> { user, gone, added }).Select(c => c.CommandText));

            dl.DisableSyncTriger();
            Assert.Equal("DISABLE TRIGGER [dbo].[TRIG_PB_PB_BioStarUserSync_LasChangedDateTime_I_U] ON [dbo].[PB_BioStarUserSync]", db.SqlLog.Single());

            // The elapsed-log read returns two tables: users with their names, and fingerprint
            // rows keyed by Customer_CODE.
            Results("sp_PB_BioStarUserSync_GetElapsedLogs", "BioStarUserSync FingerPrint",
                T(SyncColumns + " Name Phone Hide", R("Customer_Code", "C1", "Name", "Kim", "Hide", "0"), R("Customer_Code", "C2", "Name", "Lee")),
                T("Customer_CODE F_Index Device_Modle template0 template1 HIDE", R("Customer_CODE", "C1", "F_Index", "1"), R("Customer_CODE", "C1", "F_Index", "2")));
            List<BioStarUserSync> elapsed = new DLBioStarUserSync().GetElapsedLogs();
            Assert.Equal("Kim", elapsed[0].Name);
            // Fingerprints are matched to users by customer code: both rows belong to C1, and C2
            // is expected to end up with an empty list.
            Assert.Equal(new[] { "1", "2" }, elapsed[0].FingerPrints.Select(f => f.F_Index));
            Assert.Empty(elapsed[1].FingerPrints);
        }

        [Fact]
        public void M10_Locker_rental_periods_are_worked_out_and_a_new_locker_gets_its_code()
        {
            DateTime now = DateTime.Now;
            // L1 has one rental running now and one that ended two days ago; L2 has only a rental
            // starting in two days.
            StandInDatabase db = Results("sp_PB_LockerD_GetAll", "LockerD LockerRental",
                T(LockerDColumns, R("LockerD_CODE", "L1", "Store_CODE", "S1", "Name", "Box 1", "Price", "5"), R("LockerD_CODE", "L2", "Store_CODE", "S1")),
                T("Item_CODE LockerH_StartDate LockerH_EndDate", R("Item_CODE", "L1", "LockerH_StartDate", now.AddDays(-1), "LockerH_EndDate", now.AddDays(1)),
                    R("Item_CODE", "L1", "LockerH_StartDate", now.AddDays(-30), "LockerH_EndDate", now.AddDays(-2)),
                    R("Item_CODE", "L2", "LockerH_StartDate", now.AddDays(2), "LockerH_EndDate", now.AddDays(9))));
            DLLockerD dl = new DLLockerD();

            List<LockerD> lockers = (List<LockerD>)dl.GetData("S1");
            Assert.Equal("Box 1", lockers[0].ItemName);
            // A locker counts as rented when now falls inside one of its periods, while
            // NumberOfRentals counts every period, past and future, as the asserts on L1 and L2
            // show.
            Assert.True(lockers[0].IsCurrentlyRented);
            Assert.Equal(2, lockers[0].NumberOfRentals);
            Assert.False(lockers[1].IsCurrentlyRented);
            Assert.Equal(1, lockers[1].NumberOfRentals);

            LockerD added = new LockerD { AdminStore = "S1", ItemName = "Box 3", RowState = E_RowState.Inserted };
            dl.SaveData(added);
            // The existing codes L1 and L2 are not numbers and count as 0, so the highest is 0 and
            // the new code is 1.
            Assert.Equal("1", added.Item_CODE);
            Assert.Equal(E_RowState.Saved, added.RowState);
            Assert.Equal("Box 3", Stored(db, "LockerD").Rows[2]["Name"]);
            // A just-saved locker is expected to be refused by Param_Delete with UTongException.
            Assert.Throws<UTongException>(() => dl.Param_Delete(added));
        }

        [Fact]
        public void M11_Locker_groups_read_with_employees_and_lockers_and_saved_with_their_links()
        {
            // Authorized employees are looked up in this global list by code, so it must be set
            // before the read.
            VarObject.g_EmployeeInfo.m_EmployeeList = new List<Employee> { Emp("K1"), Emp("K2") };
            DateTime now = DateTime.Now;
            StandInDatabase db = Results("sp_PB_LockerH_GetAll", "LockerH LockerHEmployees LockerD LockerRental",
                T(LockerHColumns, R("LockerH_Code", "H1", "LockerH_Price", "10"), R("LockerH_Code", "H2")),
                T("LockerH_Code Employee_CODE", R("LockerH_Code", "H1", "Employee_CODE", "K2")),
                T(LockerDColumns, R("LockerD_CODE", "L1", "LockerH_Code", "H1"), R("LockerD_CODE", "L2", "LockerH_Code", "H2")),
                T("Item_CODE LockerH_StartDate LockerH_EndDate", R("Item_CODE", "L1", "LockerH_StartDate", now.AddDays(-1), "LockerH_EndDate", now.AddDays(1))));
            DLLockerH dl = new DLLockerH();

            List<LockerH> groups = (List<LockerH>)dl.GetData();
            Assert.Equal("K2", groups[0].LockerH_AutharizedEmployees_List.Single().Employee_CODE);
            // The group gets a copy of the employee, not the list's instance, but with the name
            // taken from the list: the link row itself holds only codes.
            Assert.NotSame(VarObject.g_EmployeeInfo.m_EmployeeList[1], groups[0].LockerH_AutharizedEmployees_List[0]);
            Assert.Equal("NK2", groups[0].LockerH_AutharizedEmployees_List[0].Name);
            Assert.Empty(groups[1].LockerH_AutharizedEmployees_List);
            Assert.True(groups[0].LockerDs.Single().IsCurrentlyRented);
            Assert.Equal("L2", groups[1].LockerDs.Single().Item_CODE);

            LockerH added = new LockerH { LockerH_Name = "Gym", RowState = E_RowState.Inserted };
            added.LockerH_AutharizedEmployees_List.Add(Emp("K1"));
            added.LockerDs.Add(new LockerD { Item_CODE = "L1" });
            dl.SaveData(added);
            // LockerH codes H1 and H2 are not numeric, so the new group is numbered 1, and each
            // link row then carries that code first.
            Assert.Equal("1", added.LockerH_Code);
            Assert.Equal(E_RowState.Original, added.RowState);
            // Joining ItemArray checks both the column order of the link table and that it holds
            // exactly these two values.
            Assert.Equal("1|K1", string.Join("|", Stored(db, "LockerHAutharedEmployees").Rows[0].ItemArray));
            Assert.Equal("1|L1", string.Join("|", Stored(db, "LockerHsLockerDs").Rows[0].ItemArray));

            // a deleted group is hidden through the update and its links are rewritten
            added.HIDE = "1";
            added.LockerDs.Clear();
            added.RowState = E_RowState.Deleted;
            dl.SaveData(added);
            // The new group is the third row, after H1 and H2, and its HIDE value is changed in
            // place rather than the row being removed.
            Assert.Equal("1", Stored(db, "LockerH").Rows[2]["HIDE"]);
            Assert.Empty(Stored(db, "LockerHsLockerDs").Rows);
            // The employee link survives because the group still lists K1, while the cleared
            // locker list leaves no locker links.
            Assert.Single(Stored(db, "LockerHAutharedEmployees").Rows);
        }

        [Fact]
        public void M12_Appointment_conflicts_count_sale_lines_and_stored_bookings()
        {
            DateTime start = new DateTime(2026, 12, 20, 10, 0, 0);
            StandInDatabase db = TestDatabase.Open();
            // The appointment table carries the time settings under R_-prefixed names next to the
            // appointment columns.
            db.Table("POSD_RESERV_Appointments", AppointmentColumns.Split(' ').Concat(TimeColumns.Split(' ').Select(c => "R_" + c)).ToArray());
            db.AddRow("POSD_RESERV_Appointments", "R_StartTime", start, "R_EndTime", start.AddHours(1), "R_Type", "0", "A_IsCanceled", "0", "AppointmentID", "A1", "D_Item_CODE", "R1");
            // A2 is cancelled and A3 has R_Type 1; the counts below show that neither is counted
            // as a stored booking.
            db.AddRow("POSD_RESERV_Appointments", "R_StartTime", start, "R_EndTime", start.AddHours(1), "R_Type", "0", "A_IsCanceled", "1", "AppointmentID", "A2");
            db.AddRow("POSD_RESERV_Appointments", "R_StartTime", start, "R_EndTime", start.AddHours(1), "R_Type", "1", "A_IsCanceled", "0", "AppointmentID", "A3");
            POSD line = new POSD { Item_CODE = "R1", SNO = 1 };
            line.POSD_Reserv.StartTime = start.AddMinutes(30);
            line.POSD_Reserv.EndTime = start.AddHours(2);
            // This line ends exactly at 10:00 when the booking starts, so touching ends are not
            // counted as an overlap.
            POSD touching = new POSD { Item_CODE = "R1", SNO = 2 };
            touching.POSD_Reserv.StartTime = start.AddHours(-1);
            touching.POSD_Reserv.EndTime = start;
            List<POSD> sale = new List<POSD> { line, touching };
            DLAppointment dl = new DLAppointment();
            // The booking runs 10:00 to 11:00; line, from 10:30 to 12:00, overlaps it, and so does
            // A1, giving a count of 2.
            Appointment booking = new Appointment { D_Item_CODE = "R1", CanOverLap = "1", MaxOverLap = "2", StartTime = start, EndTime = start.AddHours(1) };

            // one overlapping sale line and one active stored booking reach the limit of 2
            Assert.True(dl.IsConflict(booking, sale, true, 0, null));
            // the stored copy of the booking being edited is not counted
            Assert.False(dl.IsConflict(booking, sale, true, 0, "A1"));
            // the sale line of the booking being edited is not counted against itself
            Assert.False(dl.IsConflict(booking, sale, false, 1, "A1"));
            // With a maximum of 3, the two overlaps stay below the limit; with a maximum of 0 and
            // overlap allowed, no conflict is reported either.
            Assert.False(dl.IsConflict("R1", true, 3, start, start.AddHours(1), sale, true, 0, null));
            Assert.False(dl.IsConflict("R1", true, 0, start, start.AddHours(1), sale, true, 0, null));
            // no overlap allowed: any one overlap is a conflict, whatever the maximum
            Assert.True(dl.IsConflict("R1", false, 5, start, start.AddHours(1), sale, true, 0, "A1"));

            Appointment added = new Appointment { D_Item_CODE = "R1", A_Price = "12.5", StartTime = start, EndTime = start.AddHours(1), RowState = E_RowState.Insert };
            // The Appointment table does not exist yet, so the insert creates it and the first
            // UniqueID is 1, the default 0 plus one.
            dl.SaveData(added);
            Assert.Equal("1", added.UniqueID);
            Assert.Equal(E_RowState.None, added.RowState);
            // The database stores a parameter's value unchanged, so the decimal 12.5 shows the
            // price was sent as a number, not as the text 12.5.
            Assert.Equal(12.5m, Stored(db, "Appointment").Rows[0]["A_Price"]);
        }

        [Fact]
        public void M13_Reservation_items_read_with_staff_and_closed_dates_and_saved()
        {
            VarObject.g_EmployeeInfo.m_EmployeeList = new List<Employee> { Emp("K1"), Emp("K2") };
            // R2's link names K9, which is not in the global employee list set above, and its
            // employee list is expected to be empty.
            StandInDatabase db = Results("sp_PB_Reservation_GetAll", "Reservation ReservationEmployees ReservationClosedDates",
                T(ReservationColumns + " " + TimeColumns, R("Item_CODE", "R1", "Store_CODE", "S1", "ItemName", "Court", "MinimumOutPrice", 4.5m, "NotRefund", "1", "MaxOverLap", "2"), R("Item_CODE", "R2", "Store_CODE", "S1")),
                T("Reservation_CODE Employee_CODE", R("Reservation_CODE", "R1", "Employee_CODE", "K1"), R("Reservation_CODE", "R2", "Employee_CODE", "K9")),
                T("Reservation_Code StartDateTime EndDateTime", R("Reservation_Code", "R1", "StartDateTime", "2026-12-24 00:00:00", "EndDateTime", "2026-12-26 00:00:00")));
            DLReservation dl = new DLReservation();

            List<Reservation> items = (List<Reservation>)dl.GetData("S1");
            Assert.Equal(4.5m, items[0].MinimumOutPrice);
            Assert.True(items[0].NotRefund);
            Assert.Equal("K1", items[0].AutharizedEmployees_List.Single().Employee_CODE);
            Assert.Equal("2026-12-24 00:00:00", items[0].UnAvilableDates.Single().StartDateTime);
            Assert.Empty(items[1].AutharizedEmployees_List);
            Assert.Empty(items[1].UnAvilableDates);

            Reservation added = new Reservation { ItemName = "Room", OutPrice = "30", RowState = E_RowState.Inserted };
            added.AutharizedEmployees_List.Add(Emp("K2"));
            added.UnAvilableDates.Add(new SartEndDateTime("2026-12-31 00:00:00", "2027-01-01 00:00:00"));
            dl.SaveData(added);
            Assert.Equal("1", added.Item_CODE);
            // The new reservation is the third row after R1 and R2; its code is 1 because those
            // codes are not numeric, and the price text 30 is stored as a decimal.
            Assert.Equal(30m, Stored(db, "Reservation").Rows[2]["OutPrice"]);
            Assert.Equal("1|K2", string.Join("|", Stored(db, "ReservationAutharedEmployees").Rows[0].ItemArray));
            DataRow closed = Stored(db, "ReservationUnAvilableDates").Rows[0];
            Assert.Equal("1", closed["Reservation_CODE"]);
            // The closed period is saved as a DateTime under the new reservation's code, while the
            // read side keeps it as text.
            Assert.Equal(new DateTime(2026, 12, 31), closed["StartDateTime"]);
            Assert.Equal(E_RowState.Original, added.RowState);
        }

        [Fact]
        public void M14_Subscriptions_read_with_staff_and_saved()
        {
            VarObject.g_EmployeeInfo.m_EmployeeList = new List<Employee> { Emp("K1"), Emp("K2") };
            // UserGroup M901 is M9 followed by 01, the codes of the Gold entry, and CategoryCode
            // M805 is M8 followed by 05.
            VarObject.g_BasInfo.m_BASDList.Add(new BASD { BASH_CODE = "M9", BASD_CODE = "01", Name = "Gold" });
            VarObject.g_BasInfo.m_BASDList.Add(new BASD { BASH_CODE = "M8", BASD_CODE = "05", Name = "Fitness" });
            StandInDatabase db = Results("sp_PB_Subscription_GetAll", "Subscription SubscriptionEmployees",
                T(SubscriptionColumns, R("Subscription_CODE", "S9", "Name", "Monthly", "CategoryCode", "M805", "UserGroup", "M901", "CanBe_Paused", "1", "PriceLevel10", "90")),
                T("Subscription_CODE Employee_CODE", R("Subscription_CODE", "S9", "Employee_CODE", "K2")));
            DLSubscription dl = new DLSubscription();

            Subscription sub = ((List<Subscription>)dl.GetData()).Single();
            Assert.Equal("Gold", sub.UserGroupName);
            Assert.True(sub.CanBe_Paused);
            Assert.Equal("90", sub.PriceLevel10);
            Assert.Equal("K2", sub.AutharizedEmployees_List.Single().Employee_CODE);
            Assert.Equal(E_RowState.Unchanged, sub.RowState);

            Subscription added = new Subscription { ItemName = "Yearly", Period_ByDay = "365", RowState = E_RowState.Inserted };
            added.AutharizedEmployees_List.Add(Emp("K1"));
            dl.SaveData(added);
            // The only stored code, S9, is not a number and counts as 0, so the new subscription
            // is numbered 1.
            Assert.Equal("1", added.Item_CODE);
            Assert.Equal("365", Stored(db, "Subscription").Rows[1]["Period_ByDay"]);
            Assert.Equal("1|K1", string.Join("|", Stored(db, "SubscriptionAutharedEmployees").Rows[0].ItemArray));
            Assert.Equal(E_RowState.Unchanged, added.RowState);

            sub.RowState = E_RowState.Deleted;
            dl.SaveData(sub);
            // Deleting S9 removes both its row and its employee link, leaving only the rows of the
            // new subscription.
            Assert.Equal(new[] { "1" }, Stored(db, "Subscription").Rows.Cast<DataRow>().Select(r => r["Subscription_CODE"].ToString()));
            Assert.Equal(new[] { "1" }, Stored(db, "SubscriptionAutharedEmployees").Rows.Cast<DataRow>().Select(r => r["Subscription_CODE"].ToString()));
        }
    }
}
