// Stand-in for the SQL Server database and its stored procedures, which can't be had here.
// A plain in-memory IAccessLayer over a DataSet, generic, with no procedure written out:
// - the table of a procedure is its name less the prefix up to "PB_" (sp_PB_, spView_PB_) or
//   "sp_", less its last "_Word": sp_PB_CustomerType_Get -> CustomerType.
// - last word containing Insert adds a row (one column per parameter; an output parameter left
//   empty or sent as 0 gets the next number of its column); Update changes the rows whose first
//   parameter's column matches; Delete removes the rows matching every parameter that names a
//   column; anything else reads the rows matching every parameter that names a column (null, ""
//   or "%" match all, a value ending in "%" matches the start). A read procedure that returns
//   several result sets is told its tables, in order, with Results; its read answers one table
//   per name, each filtered the same way.
// - a list of commands is all or nothing. SQL text is only kept in SqlLog and answers with an
//   empty result.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Retail.DataAccess;

namespace Retail.Stubs
{
    public class StandInDatabase : AccessLayerBase
    {
        /// <summary>The tables, loaded by tests the way a procedure returns its rows.</summary>
        public DataSet Database { get; private set; }

        /// <summary>Every SQL text run, in order.</summary>
        public List<string> SqlLog { get; private set; }

        /// <summary>The result tables, in order, of the read procedures that return several.</summary>
        private Dictionary<string, string[]> results = new Dictionary<string, string[]>();

        public StandInDatabase()
        {
            Database = new DataSet();
            SqlLog = new List<string>();
        }

        /// <summary>Tells the tables, in order, that a read of the procedure returns.</summary>
        public void Results(string procedure, params string[] tables)
        {
            results[procedure] = tables;
        }

        /// <summary>The table of the name, made with the given columns when it is missing.</summary>
        public DataTable Table(string name, params string[] columns)
        {
            DataTable table = Database.Tables[name] ?? Database.Tables.Add(name);
            foreach (string column in columns)
            {
                if (!table.Columns.Contains(column)) table.Columns.Add(column, typeof(object));
            }
            return table;
        }

        protected override void Execute(List<CommandParameter> paramA, bool isprocedure, bool isquery)
        {
            lock (this)
            {
                DataSet before = Database.Copy();
                try
                {
                    foreach (CommandParameter param in paramA)
                    {
                        if (isprocedure) Run(param);
                        else
                        {
                            SqlLog.Add(param.CommandText);
                            param.DataSet = new DataSet();
                            param.DataSet.Tables.Add();
                        }
                    }
                }
                catch
                {
                    Database.Tables.Clear();
                    foreach (DataTable table in before.Tables.Cast<DataTable>().ToList())
                    {
                        before.Tables.Remove(table);
                        Database.Tables.Add(table);
                    }
                    throw;
                }
            }
        }

        private void Run(CommandParameter param)
        {
            string name = param.CommandText;
            int pb = name.IndexOf("PB_");
            name = pb >= 0 ? name.Substring(pb + 3) : (name.StartsWith("sp_") ? name.Substring(3) : name);
            int last = name.LastIndexOf('_');
            string word = last >= 0 ? name.Substring(last + 1) : name;
            string tablename = last >= 0 ? name.Substring(0, last) : name;

            List<SqlParameter> sqlparams = param.GetParameterList();
            DataTable table = Database.Tables[tablename];

            if (word.Contains("Insert"))
            {
                table = Table(tablename, sqlparams.Select(p => p.ParameterName.TrimStart('@')).ToArray());
                DataRow row = table.NewRow();
                foreach (SqlParameter p in sqlparams)
                {
                    string column = p.ParameterName.TrimStart('@');
                    if (p.Direction != ParameterDirection.Input && (IsEmpty(p.Value) || Convert.ToString(p.Value) == "0"))
                    {
                        p.Value = table.Rows.Cast<DataRow>().Select(r => ToNumber(r[column])).DefaultIfEmpty(0).Max() + 1;
                    }
                    row[column] = p.Value ?? DBNull.Value;
                }
                table.Rows.Add(row);
                param.DataSet = new DataSet();
            }
            else if (word.Contains("Update"))
            {
                if (table != null && sqlparams.Count > 0)
                {
                    SqlParameter key = sqlparams[0];
                    foreach (DataRow row in Matching(table, new List<SqlParameter> { key }, false))
                    {
                        foreach (SqlParameter p in sqlparams.Skip(1))
                        {
                            string column = p.ParameterName.TrimStart('@');
                            if (!table.Columns.Contains(column)) table.Columns.Add(column, typeof(object));
                            row[column] = p.Value ?? DBNull.Value;
                        }
                    }
                }
                param.DataSet = new DataSet();
            }
            else if (word.Contains("Delete"))
            {
                if (table != null)
                {
                    Matching(table, sqlparams, false).ForEach(row => table.Rows.Remove(row));
                }
                param.DataSet = new DataSet();
            }
            else
            {
                param.DataSet = new DataSet();
                string[] tablenames;
                if (!results.TryGetValue(param.CommandText, out tablenames)) tablenames = new[] { tablename };
                foreach (string each in tablenames)
                {
                    param.DataSet.Tables.Add(Read(Database.Tables[each], sqlparams));
                }
            }
        }

        /// <summary>A copy of the table holding its rows that match the parameters, or an empty table.</summary>
        private DataTable Read(DataTable table, List<SqlParameter> sqlparams)
        {
            DataTable result = table == null ? new DataTable() : table.Clone();
            if (table != null)
            {
                Matching(table, sqlparams, true).ForEach(row => result.ImportRow(row));
            }
            result.TableName = string.Empty;
            return result;
        }

        /// <summary>Rows matching every parameter that names a column of the table.</summary>
        private List<DataRow> Matching(DataTable table, List<SqlParameter> sqlparams, bool wildcard)
        {
            return table.Rows.Cast<DataRow>().Where(row => sqlparams.All(p =>
            {
                string column = p.ParameterName.TrimStart('@');
                if (!table.Columns.Contains(column)) return true;
                string value = Convert.ToString(p.Value);
                string cell = Convert.ToString(row[column]);
                if (wildcard)
                {
                    if (IsEmpty(p.Value) || value == "%") return true;
                    if (value.EndsWith("%")) return cell.StartsWith(value.TrimEnd('%'), StringComparison.OrdinalIgnoreCase);
                }
                return cell.Equals(value, StringComparison.OrdinalIgnoreCase);
            })).ToList();
        }

        private static bool IsEmpty(object value)
        {
            return value == null || value == DBNull.Value || Convert.ToString(value) == string.Empty;
        }

        private static decimal ToNumber(object value)
        {
            decimal number;
            return decimal.TryParse(Convert.ToString(value), out number) ? number : 0;
        }
    }
}
