using System.Data;
using Retail.DataLayer;
using Retail.Object;
using Retail.Stubs;
using Xunit;

// VarDataLayer and the login singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Retail.DataLayer.Tests
{
    /// <summary>
    /// Points VarDataLayer at a new stand-in database, logged in as employee E01.
    /// </summary>
    public static class TestDatabase
    {
        public static StandInDatabase Open()
        {
            StandInDatabase db = new StandInDatabase();
            VarDataLayer.AccessBackoffice = db;
            VarDataLayer.AccessPOS = db;
            VarDataLayer.BOState = false;
            VarDataLayer.POSState = false;
            LoginEmployee.Instance.Employee_CODE = "E01";
            return db;
        }

        /// <summary>Adds a row to the table, making the columns it names.</summary>
        public static DataRow AddRow(this StandInDatabase db, string table, params object[] namesandvalues)
        {
            string[] columns = new string[namesandvalues.Length / 2];
            for (int i = 0; i < columns.Length; i++) columns[i] = (string)namesandvalues[2 * i];
            DataTable dt = db.Table(table, columns);
            DataRow row = dt.NewRow();
            for (int i = 0; i < columns.Length; i++) row[columns[i]] = namesandvalues[2 * i + 1];
            dt.Rows.Add(row);
            return row;
        }
    }
}
