/*
 * Collects SQL text and runs it through the sp_PB_Sql_Excute procedure as one @TSql string.
 * GetSqlData reads a DataSet back through GetProc, and PutSqlData runs the text through ExecProc.
 * Statements pile up in SQLExcuteList through Append until Clear is called, and running them does
 * not empty the list. The single-string overloads bypass the list.
 */
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLSqlExcute:CDataLayerBase
    {
        public DLSqlExcute() 
        {
            SQLExcuteList = new List<string>();
        }

        public DLSqlExcute(IAccessLayer iaccesslayer)
            : this()
        {
            this.AccessLayer = iaccesslayer;
        }

        public List<string> SQLExcuteList { get; set; }
        
        /// <summary>
        /// Call this before building a new batch, since neither GetSqlData nor PutSqlData removes
        /// statements that have already run.
        /// </summary>
        public void Clear() 
        {
            SQLExcuteList.Clear();
        }

        public void Append(string sqlquery)
        {
            SQLExcuteList.Add(sqlquery);
        }

        /// <summary>
        /// Appends ";" after each entry and concatenates the results, so ["A", "B"] gives "A;B;".
        /// An entry that already ends in ";" gets a second one.
        /// </summary>
        private CommandParameter MakeParameter(List<string> sqlexcutelist) 
        {
            try
            {
                string sqlQuery = string.Empty;

                sqlexcutelist.ForEach(sqlExcute =>
                {
                    sqlQuery += string.Format("{0};", sqlExcute);
                });

                CommandParameter cmdParameter = new CommandParameter("sp_PB_Sql_Excute");

                cmdParameter.AddParameter("@TSql", sqlQuery);

                return cmdParameter;

            }
            catch
            {
                throw;
            }
        }

        public  DataSet GetSqlData()
        {
            try
            {
                return GetSqlData(SQLExcuteList);
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetSqlData(string sqlexcute)
        {
            try
            {
                List<string> sqlExcuteList = new List<string>();
                sqlExcuteList.Add(sqlexcute);
                return GetSqlData(sqlExcuteList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// An empty list returns null without calling GetProc, so callers must handle a null
        /// DataSet.
        /// </summary>
        public DataSet GetSqlData(List<string>sqlexcutelist)
        {
            try
            {
                if (sqlexcutelist.Count.Equals(0))
                    return null;

                CommandParameter comparam = MakeParameter(sqlexcutelist);
                
                return GetProc(ref comparam);
            }
            catch 
            {
                throw;
            }
        }

        public void PutSqlData()
        {
            try
            {
                PutSqlData(SQLExcuteList);
            }
            catch
            {
                throw;
            }
        }

        public void PutSqlData(string sqlexcute) 
        {
            try
            {
                List<string> sqlExcuteList = new List<string>();
                sqlExcuteList.Add(sqlexcute);
                PutSqlData(sqlExcuteList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// An empty list does nothing; otherwise the joined text is run through ExecProc and no
        /// result is returned.
        /// </summary>
        public void PutSqlData(List<string> sqlexcutelist)
        {
            try
            {
                if (sqlexcutelist.Count.Equals(0))
                    return;

                CommandParameter comparam = MakeParameter(sqlexcutelist);
                
                ExecProc(ref comparam);
            }
            catch
            {
                throw;
            }
        }

    }
}
