/*
 * Tests the data-layer classes for employees, time breaks, time clocks, fingerprints, login logs,
 * roles and role menus, using a StandInDatabase that TestDatabase.Open returns fresh for each
 * test. Each test seeds rows through Row and reads them back through a data-layer class. It then
 * changes or creates objects with a RowState and saves them. Finally it checks both the objects,
 * for assigned codes, serials and reset states, and the stored table rows. Several tests also set
 * VarObject.g_EmployeeInfo.m_EmployeeList, because reads resolve employees from that shared list.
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
    public class StaffTests
    {
        /// <summary>
        /// Column lists are space-separated and matched to Row's values by position, so reordering
        /// names here shifts every value seeded with them.
        /// </summary>
        const string EmployeeCols = "Employee_CODE Customer_CODE Name Type RoleID DisplayCode Status Store_CODE JoinDate ResignDate Birthday MoonSolar EmployeeLevel PayType PayBasic HolidayPayType UseLanguage WorkDisplayLocation Reg_Employee Reg_Date DiscountLimit DiscountType DiscountPOS NameAlias FirstName MiddleName LastName UserGroup IDNO AccountNo CashBillNumber Phone Fax Mobile ZIP Address1 Address2 City State Mail BankNo BankName SNO SMSCHK MAILCHK DMCHK AdminStore AdminEmployee PublicCHK LinkCode DESC1 DESC2 DESC3 TaxApply TaxID Note HIDE";
        /// <summary>
        /// Tests append extra columns with a leading space, e.g. BreakCols + " Employee_CODE", so
        /// appended values come after Memo.
        /// </summary>
        const string BreakCols = "HDATE BillSerialNo SerialNo HolidayStartTime HolidayEndTime HolidayReason ApplyHolidayStartTime ApplyHolidayEndtime ModifyReason ModifyEmployee ModifyEmployeeName ReasonName Memo";
        const string ClockCols = "HDATE BillSerialNo Employee_CODE FORMATHDATE Employee_Name WorkingStartTime WorkingEndTime ApplyWorkingStartTime ApplyWorkingEndTime DayOverTime TotalWorkingTime WeekOverTime TotalDoubleTime StandardWorkingTime TotalHolidayTime WorkClose ModifyReason ModifyEmployee ModifyEmployeeName StoreName";
        const string RoleCols = "RoleID RoleName Memo HIDE Reg_Employee Reg_Date";
        const string MenuCols = "RoleID MenuID UseLevel Reg_Employee Reg_Date";

        /// <summary>Adds a row with the listed columns; columns past the values get "".</summary>
        static DataTable Row(StandInDatabase db, string table, string columns, params object[] values)
        {
            // A double space would yield an empty column name, since Split keeps empty entries.
            string[] names = columns.Split(' ');
            // Columns and values are interleaved into name/value pairs. For example, columns "A B
            // C" with the single value "x" become {"A","x","B","","C",""}. The DataTable of the
            // added row is returned.
            return db.AddRow(table, names.SelectMany((c, i) => new[] { c, i < values.Length ? values[i] : "" }).ToArray()).Table;
        }

        /// <summary>
        /// Every string field is set to a non-null value, and Employee_CODE is empty. A NewRow save
        /// then gets its code from the data layer ("1" in the first test).
        /// </summary>
        static Employee NewEmployee(E_RowState state)
        {
            return new Employee
            {
                Employee_CODE = "", Name = "Kim", Type = "E", Status = "1", Store_CODE = "S1", RoleID = "01", JoinDate = "", ResignDate = "", Birthday = "", MoonSolar = "",
                EmployeeLevel = "", DisplayCode = "", PayBasic = "0", PayType = "", HolidayPayType = "", UseLanguage = "", WorkDisplayLocation = "", RowState = state
            };
        }

        [Fact]
        public void M1_Employees_are_read_with_their_parts_and_a_new_one_is_saved_with_its_commission()
        {
            StandInDatabase db = TestDatabase.Open();
            // E7 links to role 02 and display D1, which both get rows below. E8 links to 09 and
            // D9, which have none, so E8 is the missing-parts case.
            Row(db, "Employee", EmployeeCols, "E7", "E7", "Lee", "E", "02", "D1");
            Row(db, "Employee", EmployeeCols, "E8", "E8", "Park", "E", "09", "D9");
            // Only E7 gets a login row.
            Row(db, "EmployeeLogin", "Employee_CODE LoginID PasswordChanageDate LoginUseSection LoginIP LoginDate InfomationMessage InfomationMessageOK IrisDataSize ShowExpiryDate IrisData", "E7", "lee");
            // Values run Store_CODE, Customer_CODE, ManageSection, FixAmount, SaleRate, so
            // SaleRate is "5" for customer E7.
            Row(db, "CommissionManager", "Store_CODE Customer_CODE ManageSection FixAmount SaleRate ProfitRate MaxAmount Reg_Employee Reg_Date HIDE", "S1", "E7", "1", "0", "5");
            db.Results("sp_PB_Employee_GetAll", "Employee", "EmployeeLogin", "CommissionManager");
            Row(db, "RolePolicy", RoleCols, "02", "Cashier");
            Row(db, "CustomerPolicy", "Customer_CODE CreditLimit GuaranteeAmount ContractType ContractLevel OrderMinAmount", "E7", "100");
            Row(db, "POSWorkDisplay", "DisplayCode DisplayName DisplaySection UserGroup DisplayClass DisplayClass1 DisplayClass2 DisplayClass3 DisplayClass4 DisplayClass5 DisplayClass6 DisplayClass7 Memo HIDE DisableUserEdit IsScrollableMenu", "D1", "Main", "D");

            // read[0] being Lee relies on the Employee rows coming back in seeding order.
            List<Employee> read = (List<Employee>)new DLEmployee().GetData();
            Employee lee = read[0];
            // Login, role name, credit limit, commission rate and display name are each joined
            // from a different table onto the one employee.
            Assert.Equal(new[] { "lee", "Cashier", "100", "5", "Main" }, new[] { lee.Login.LoginID, lee.RolePolicy.RoleName, lee.CustomerPolicy.CreditLimit, lee.CommissionManager.SaleRate, lee.POSWorkDisplay.DisplayName });
            Assert.Equal(E_RowState.Selected, lee.RowState);
            // Parts missing for an employee become empty objects, never null.
            Assert.Null(read[1].Login.LoginID);
            Assert.Null(read[1].RolePolicy.RoleID);
            Assert.Null(read[1].CommissionManager.Customer_CODE);

            // The save assertions read this second instance, so the test relies on the save
            // landing in the database most recently opened.
            StandInDatabase stand = TestDatabase.Open();
            Employee kim = NewEmployee(E_RowState.NewRow);
            kim.Login.LoginPassword = "pw";
            kim.CommissionManager.SaleRate = "3";
            new DLEmployee().SaveData(kim);
            // The code "1" assigned on insert is copied into Customer_CODE and into the Login and
            // CustomerPolicy parts.
            Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { kim.Employee_CODE, kim.Customer_CODE, kim.Login.Employee_CODE, kim.CustomerPolicy.Customer_CODE });
            // The plain password set before the save is cleared afterwards.
            Assert.Null(kim.Login.LoginPassword);
            Assert.Equal(E_RowState.Selected, kim.RowState);
            // The registrar column holds E01, a value the test never sets on kim.
            Assert.Equal("E01", stand.Database.Tables["Employee"].Rows[0]["REG_EMPLOYEE"]);
            Assert.Equal("1", Convert.ToString(stand.Database.Tables["CommissionManager"].Rows[0]["Customer_CODE"]));
        }

        [Fact]
        public void M1_Employee_save_by_state_updates_deletes_by_update_and_skips_unchanged()
        {
            StandInDatabase db = TestDatabase.Open();
            // Only four columns are seeded, with HIDE "0", so the update and the soft delete below
            // can be seen in those columns.
            Row(db, "Employee", "Type Employee_CODE Name HIDE", "E", "E7", "Lee", "0");
            Employee lee = NewEmployee(E_RowState.Modified);
            lee.Employee_CODE = "E7";
            lee.Name = "Lee2";
            lee.CommissionManager.Customer_CODE = "E7";
            // A Modified employee updates its row by code, and its commission part is written as
            // well.
            new DLEmployee().SaveData(lee);
            Assert.Equal("Lee2", db.Database.Tables["Employee"].Rows[0]["Name"]);
            Assert.Equal("E7", db.Database.Tables["CommissionManager"].Rows[0]["Customer_CODE"]);

            lee.HIDE = "1";
            lee.RowState = E_RowState.Deleted;
            // A Deleted employee is saved as an update carrying HIDE "1". The row stays, and the
            // commission table still holds one row.
            new DLEmployee().SaveData(lee);
            Assert.Equal("1", db.Database.Tables["Employee"].Rows[0]["HIDE"]);
            Assert.Single(db.Database.Tables["CommissionManager"].Rows);

            lee.Name = "Lee3";
            // After the Deleted save the object is in a state SaveData skips, so "Lee3" is never
            // written.
            new DLEmployee().SaveData(lee);
            Assert.Equal("Lee2", db.Database.Tables["Employee"].Rows[0]["Name"]);
        }

        [Fact]
        public void M2_Time_breaks_are_searched_by_range_and_saved_by_state()
        {
            StandInDatabase db = TestDatabase.Open();
            // The fifteen values line up with BreakCols plus Employee_CODE and HolidayTime: start
            // 12:00, reason name "Lunch", 45 minutes.
            Row(db, "EmployeeTimeBreak", BreakCols + " Employee_CODE HolidayTime", "20240301", "7", "1", "2024-03-01 12:00", "", "R1", "", "", "", "", "", "Lunch", "", "E01", "45");
            Row(db, "EmployeeTimeBreak", BreakCols + " Employee_CODE", "20240305", "8", "1");
            DLEmployeeTimeBreak dl = new DLEmployeeTimeBreak();

            // The date range and bill 7 match only the first row. The second row has bill 8.
            EmployeeTimeBreak lunch = dl.GetData("20240301", "20240331", "7", "").Single();
            // HolidayReasonName is filled from the ReasonName column.
            Assert.Equal(new[] { "7", "Lunch" }, new[] { lunch.BillSerialNo, lunch.HolidayReasonName });
            Assert.Equal(12, lunch.HolidayStartTime.Hour);
            Assert.Equal(E_RowState.Unchanged, lunch.RowState);

            lunch.Memo = "long";
            lunch.RowState = E_RowState.Modified;
            EmployeeTimeBreak added = new EmployeeTimeBreak { HDATE = "20240302", BillSerialNo = "7", HolidayTime = TimeSpan.FromMinutes(30), RowState = E_RowState.Inserted };
            EmployeeTimeBreak gone = new EmployeeTimeBreak { HDATE = "20240305", BillSerialNo = "8", SerialNo = "1", RowState = E_RowState.Deleted };
            // A single call handles a modify, an insert and a delete.
            dl.SaveData(new CommandParameter(), new List<EmployeeTimeBreak> { lunch, added, gone });

            DataRow[] rows = db.Database.Tables["EmployeeTimeBreak"].Select();
            // Two rows remain: the modified lunch row and the inserted one. The deleted one
            // (20240305, bill 8, serial 1) is removed.
            Assert.Equal(2, rows.Length);
            Assert.Equal("long", rows[0]["Memo"]);
            // Start time is stored as yyyyMMddHHmm text, and the break length as whole minutes
            // (45).
            Assert.Equal(new object[] { "202403011200", 45 }, new[] { rows[0]["HolidayStartTime"], rows[0]["HolidayTime"] });
            Assert.Equal(new object[] { "20240302", "7", 30 }, new[] { rows[1]["HDATE"], rows[1]["BillSerialNo"], rows[1]["HolidayTime"] });
            // The insert's parameters carry @SerialNo 2, one above the serial 1 already stored for
            // bill 7.
            Assert.Equal("2", ((CommandParameter)added.CommandParameter).GetParameterValue("@SerialNo"));
        }

        [Fact]
        public void M3_Time_clocks_are_read_with_breaks_and_new_breaks_take_their_own_clocks_number()
        {
            StandInDatabase db = TestDatabase.Open();
            // DayOverTime 90 and TotalWorkingTime 480 are minutes, read back as 1.5 hours and 8
            // hours.
            Row(db, "EmployeeTimeClock", ClockCols, "20240301", "5", "E01", "2024-03-01", "Kim", "2024-03-01 09:00", "", "", "", "90", "480");
            // Breaks attach by bill number. Bill 5 joins the clock, and the bill 6 row on the same
            // date does not.
            Row(db, "EmployeeTimeBreak", BreakCols, "20240301", "5", "1");
            Row(db, "EmployeeTimeBreak", BreakCols, "20240301", "6", "1");
            DLEmployeeTimeClock dl = new DLEmployeeTimeClock();

            EmployeeTimeClock day = dl.GetData("20240301", "20240331", "", "E01").Single();
            Assert.Equal(TimeSpan.FromMinutes(90), day.DayOverTime);
            Assert.Equal(TimeSpan.FromHours(8), day.TotalWorkingTime);
            Assert.Equal("1", day.EmployeeTimeBreakList.Single().SerialNo);

            // The new clock has no BillSerialNo. Saving assigns it one.
            EmployeeTimeClock next = new EmployeeTimeClock { HDATE = "20240302", Employee_CODE = "E01", TotalWorkingTime = TimeSpan.FromHours(8), RowState = E_RowState.Insert };
            next.EmployeeTimeBreakList.Add(new EmployeeTimeBreak { HDATE = "20240302", RowState = E_RowState.Insert });
            // An unchanged clock after a new one: its new break keeps its own clock's number.
            day.EmployeeTimeBreakList.Add(new EmployeeTimeBreak { HDATE = "20240301", BillSerialNo = "5", RowState = E_RowState.Insert });
            dl.SaveData(new List<EmployeeTimeClock> { next, day });

            // The new clock gets 6, one above the stored clock number 5.
            Assert.Equal("6", next.BillSerialNo);
            // Rows[1] is the inserted clock, and its 8-hour total is stored as 480 minutes.
            Assert.Equal(480, db.Database.Tables["EmployeeTimeClock"].Rows[1]["TotalWorkingTime"]);
            // The new clock's break takes 6, and the break added to the unchanged clock keeps 5.
            Assert.Equal(new[] { "6", "5" }, new[] { next.EmployeeTimeBreakList[0].BillSerialNo, day.EmployeeTimeBreakList[1].BillSerialNo });
            // The break inserts follow list order: next's break is Rows[2] and day's new break is
            // Rows[3].
            Assert.Equal("5", Convert.ToString(db.Database.Tables["EmployeeTimeBreak"].Rows[3]["BillSerialNo"]));
            // After the save, every break of the saved clock is Unchanged, both the loaded one and
            // the added one.
            Assert.All(day.EmployeeTimeBreakList, b => Assert.Equal(E_RowState.Unchanged, b.RowState));
        }

        [Fact]
        public void M4_Finger_prints_are_read_per_customer_and_saved()
        {
            StandInDatabase db = TestDatabase.Open();
            const string cols = "Customer_CODE F_Index Finger_Mask Device_Modle Quality0 Quality1 template0 template1 template_image0 template_image1 raw_image0 raw_image1 HIDE";
            // Values run Customer_CODE, F_Index, Finger_Mask, Device_Modle, Quality0, Quality1,
            // template0, so M1 has index 1, model BS2 and template T0.
            Row(db, "FingerPrint", cols, "M1", "1", "", "BS2", "", "", "T0");
            Row(db, "FingerPrint", cols, "M2", "2");
            DLFingerPrint dl = new DLFingerPrint();

            // Only M1's row is returned. The M2 row is excluded by the customer filter.
            FingerPrint print = ((List<FingerPrint>)dl.GetData("M1")).Single();
            Assert.Equal(new[] { "1", "BS2", "T0" }, new[] { print.F_Index, print.Device_Modle, print.template0 });

            print.template0 = "T9";
            print.RowState = E_RowState.Update;
            FingerPrint added = new FingerPrint { Customer_CODE = "M2", template0 = "N", RowState = E_RowState.Insert };
            dl.SaveData(new List<FingerPrint> { print, added });

            Assert.Equal("T9", db.Database.Tables["FingerPrint"].Rows[0]["template0"]);
            DataRow stored = db.Database.Tables["FingerPrint"].Rows[2];
            // The new row gets F_Index 3, stored as a decimal, one above the highest stored index
            // 2.
            Assert.Equal(new object[] { "M2", 3m }, new[] { stored["Customer_CODE"], stored["F_Index"] });
            Assert.Equal("3", added.F_Index);
            // A fingerprint insert leaves RowState None, not Unchanged as some other savers do.
            Assert.Equal(E_RowState.None, added.RowState);
        }

        [Fact]
        public void M5_Last_login_is_read_by_program_type_and_a_login_is_logged()
        {
            StandInDatabase db = TestDatabase.Open();
            const string cols = "Employee_CODE ProgramType SerialNo State IPAddress PCName MacAddress StartTime EndTime Reg_Date";
            // E01 has two logs: program type 0 with serial 3, and type 1 with serial 4.
            Row(db, "LoginLog", cols, "E01", "0", "3", "I");
            Row(db, "LoginLog", cols, "E01", "1", "4", "O");
            DLLoginLog dl = new DLLoginLog();

            // POS selects program type "1", so the serial 4 row is the one returned.
            CommandParameter get = dl.sp_LoginLog_GetLast("E01", LoginSystem.E_ProgramType.POS);
            // GetProc runs the procedure and fills get by reference. FillData then maps its
            // results.
            dl.GetProc(ref get);
            LoginLog last = ((List<LoginLog>)dl.FillData(get)).Single();
            Assert.Equal(new[] { "4", "O" }, new[] { last.SerialNo, last.State });
            Assert.Equal(0, last.DiffCount);

            LoginLog log = new LoginLog { Employee_CODE = "E01", ProgramType = "1", PCName = "POS1", RowState = E_RowState.Insert };
            // The "I" passed here is stored in the ProcessType column.
            CommandParameter save = dl.GetSaveParam(log, "I");
            dl.ExecProc(ref save);
            // SetSaveParam runs after ExecProc and copies the assigned serial (5, one above 4)
            // back onto log.
            dl.SetSaveParam(log);
            DataRow stored = db.Database.Tables["LoginLog"].Rows[2];
            Assert.Equal(new object[] { "POS1", "I" }, new[] { stored["PCName"], stored["ProcessType"] });
            Assert.Equal("5", log.SerialNo);
            Assert.Equal(E_RowState.Unchanged, log.RowState);
        }

        [Fact]
        public void M6_Roles_are_read_with_menus_and_staff_and_a_new_role_passes_its_id_on()
        {
            StandInDatabase db = TestDatabase.Open();
            Row(db, "RolePolicy", RoleCols, "01", "Admin");
            Row(db, "RoleMenuControl", MenuCols, "01", "M10", "9");
            Row(db, "RoleMenuControl", MenuCols, "02", "M10", "1");
            // In the table E7 has role 03. In the shared list below it has role 01.
            Row(db, "Employee", "Type Employee_CODE RoleID", "E", "E7", "03");
            // The role's employees come from this shared list, not the Employee table, so E7
            // appears under role 01.
            VarObject.g_EmployeeInfo.m_EmployeeList = new List<Employee> { new Employee { Employee_CODE = "E7", RoleID = "01" } };
            DLRolePolicy dl = new DLRolePolicy();

            // Only role 01 exists, and only its menu row (UseLevel 9) is attached. The role 02
            // menu is not.
            RolePolicy admin = ((List<RolePolicy>)dl.GetData()).Single();
            Assert.Equal("9", admin.RoleMenuControlList.Single().UseLevel);
            Assert.Equal("E7", admin.m_EmployeeList.Single().Employee_CODE);

            RolePolicy role = new RolePolicy { RoleName = "Clerk", HIDE = "0", RowState = E_RowState.Insert };
            role.RoleMenuControlList.Add(new RoleMenuControl { MenuID = "M20", UseLevel = "1", HIDE = "0", RowState = E_RowState.Insert });
            Employee lee = NewEmployee(E_RowState.Update);
            lee.Employee_CODE = "E7";
            // The dictionary keys "RolePolicy" and "Employee" carry the role and the employees to
            // reassign.
            dl.SaveData(new Dictionary<string, object> { { "RolePolicy", role }, { "Employee", new List<Employee> { lee } } });

            // The new role is assigned id "2".
            Assert.Equal("2", role.RoleID);
            // The new id is copied to the employee and to the role's new menu, and the employee
            // also takes the role name.
            Assert.Equal(new[] { "2", "2", "Clerk" }, new[] { lee.RoleID, role.RoleMenuControlList[0].RoleID, lee.RoleName });
            Assert.Equal("2", Convert.ToString(db.Database.Tables["RoleMenuControl"].Rows[2]["RoleID"]));
            Assert.Equal("2", Convert.ToString(db.Database.Tables["Employee"].Rows[0]["RoleID"]));
            // After saving, the role's state is Original.
            Assert.Equal(E_RowState.Original, role.RowState);
        }

        [Fact]
        public void M6_Role_update_adds_new_menus_to_the_role_and_updates_loaded_menus()
        {
            StandInDatabase db = TestDatabase.Open();
            Row(db, "RolePolicy", RoleCols, "01", "Admin");
            // The values run RoleID, MenuID, UseLevel, Reg_Employee, Reg_Date, HIDE, so HIDE is
            // "0".
            Row(db, "RoleMenuControl", MenuCols + " HIDE", "01", "M10", "9", "", "", "0");
            DLRolePolicy dl = new DLRolePolicy();
            RolePolicy admin = ((List<RolePolicy>)dl.GetData()).Single();

            admin.RoleName = "Boss";
            admin.RowState = E_RowState.Update;
            admin.RoleMenuControlList[0].UseLevel = "5";
            admin.RoleMenuControlList[0].RowState = E_RowState.Update;
            admin.RoleMenuControlList.Add(new RoleMenuControl { MenuID = "M30", UseLevel = "1", HIDE = "0", RowState = E_RowState.Insert });
            // An empty employee list is still passed under the "Employee" key.
            dl.SaveData(new Dictionary<string, object> { { "RolePolicy", admin }, { "Employee", new List<Employee>() } });

            DataTable menus = db.Database.Tables["RoleMenuControl"];
            Assert.Equal("Boss", db.Database.Tables["RolePolicy"].Rows[0]["RoleName"]);
            Assert.Equal("5", menus.Rows[0]["UseLevel"]);
            // The added menu is stored under its parent role's id 01, although the test never set
            // one on it.
            Assert.Equal(new object[] { "01", "M30" }, new[] { menus.Rows[1]["RoleID"], menus.Rows[1]["MenuID"] });
        }

        [Fact]
        public void M7_Role_menus_are_read_with_the_registering_name_and_deleted_by_role()
        {
            StandInDatabase db = TestDatabase.Open();
            // The menu for role 01 is registered by E5.
            Row(db, "RoleMenuControl", MenuCols, "01", "M10", "9", "E5");
            Row(db, "RoleMenuControl", MenuCols, "02", "M10", "1");
            // Reads replace Reg_Employee's code with the name found in this shared list, so E5
            // becomes "Choi".
            VarObject.g_EmployeeInfo.m_EmployeeList = new List<Employee> { new Employee { Employee_CODE = "E5", Name = "Choi" } };
            DLRoleMenuControl dl = new DLRoleMenuControl();

            CommandParameter get = dl.Param_Select("01");
            // GetProc returns a result set, and its first table is mapped. HIDE comes back as an
            // empty string, not null.
            List<RoleMenuControl> menus = (List<RoleMenuControl>)dl.FillData(dl.GetProc(ref get).Tables[0]);
            Assert.Equal(new[] { "M10", "Choi", "" }, new[] { menus.Single().MenuID, menus[0].Reg_Employee, menus[0].HIDE });

            CommandParameter delete = dl.Param_Delete(menus[0]);
            dl.ExecProc(ref delete);
            // Deleting role 01's menu leaves only the role 02 row.
            Assert.Equal("02", db.Database.Tables["RoleMenuControl"].Rows.Cast<DataRow>().Single()["RoleID"]);
        }
    }
}
