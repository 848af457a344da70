using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Stubs;
using Xunit;

// VarDataLayer and the login singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Retail.DataLayer.Tests
{
    /// <summary>A stand-in database that also keeps every command sent and the cursor seen.</summary>
    public class RecordingDatabase : StandInDatabase
    {
        public List<CommandParameter> Sent = new List<CommandParameter>();
        public Cursor CursorDuringCall;

        protected override void Execute(List<CommandParameter> paramA, bool isprocedure, bool isquery)
        {
            Sent.AddRange(paramA);
            CursorDuringCall = Cursor.Current;
            base.Execute(paramA, isprocedure, isquery);
        }
    }

    /// <summary>
    /// Points VarDataLayer at a new stand-in database, logged in as employee E01.
    /// </summary>
    public static class TestDatabase
    {
        public static StandInDatabase Open()
        {
            return Open(new StandInDatabase());
        }

        /// <summary>Points VarDataLayer at the given stand-in database, logged in as employee E01.</summary>
        public static T Open<T>(T db) where T : StandInDatabase
        {
            VarDataLayer.AccessBackoffice = db;
            VarDataLayer.AccessPOS = db;
            VarDataLayer.BOState = false;
            VarDataLayer.POSState = false;
            LoginEmployee.Instance.Employee_CODE = "E01";
            return db;
        }

        /// <summary>A table of the given columns; each row is given as column/value pairs.</summary>
        public static DataTable T(string columns, params object[][] rows)
        {
            DataTable t = new DataTable();
            foreach (string c in columns.Split(' ')) t.Columns.Add(c, typeof(object));
            foreach (object[] r in rows)
            {
                DataRow dr = t.NewRow();
                for (int i = 0; i < r.Length; i += 2) dr[(string)r[i]] = r[i + 1];
                t.Rows.Add(dr);
            }
            return t;
        }

        /// <summary>Puts the table into the stand-in under the name, as the rows a procedure returns.</summary>
        public static void Load(this StandInDatabase db, string name, DataTable table)
        {
            table.TableName = name;
            db.Database.Tables.Add(table);
        }

        public static object[] R(params object[] pairs) { return pairs; }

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
