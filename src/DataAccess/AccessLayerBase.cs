/*
 * Gives both access layers one shape: every public call hands a list of CommandParameter objects
 * to the subclass's Execute with two flags, stored procedure or SQL text and query or non-query.
 * Single-command calls go through Run, which wraps the command in a one-item list and returns it
 * so the result can be read from its first item. Results come back on the command objects
 * themselves, which is how the void Get... methods still deliver data: through param.DataSet and
 * output parameter values.
 */
using System.Collections.Generic;
using System.Data;

namespace Retail.DataAccess
{
    /// <summary>
    /// IAccessLayer의 공통 부분: 모든 호출은 Execute 하나로 모인다. 조회(isquery)이면 각 명령의
    /// 결과가 그 명령의 DataSet에 담기고, Get...은 모든 명령의 결과 Table을 차례대로 담은 DataSet을 돌려준다.
    /// </summary>
    public abstract class AccessLayerBase : IAccessLayer
    {
        public bool IsShowMessageBox { get; set; }

        /// <summary>연결할 Database</summary>
        public Retail.Object.DatabaseInfo DatabaseInfo { get; set; }

        /// <summary>
        /// 명령들을 한 Transaction으로 실행하고, Output 파라미터 값을 각 명령에 돌려준다.
        /// </summary>
        protected abstract void Execute(List<CommandParameter> paramA, bool isprocedure, bool isquery);

        #region 실행
        private List<CommandParameter> Run(CommandParameter param, bool isprocedure, bool isquery)
        {
            List<CommandParameter> paramA = new List<CommandParameter>() { param };
            Execute(paramA, isprocedure, isquery);
            return paramA;
        }

        /// <summary>
        /// With one command, its DataSet is returned as is, possibly null. With several, each table
        /// is copied, because a DataTable already in one DataSet cannot be added to another. The
        /// copies are renamed Table, Table1, Table2 and so on, the same scheme a data adapter uses.
        /// Two tables from the first command and one from the second end up as Table, Table1 and
        /// Table2. Commands without a DataSet add nothing.
        /// </summary>
        private DataSet Result(List<CommandParameter> paramA)
        {
            if (paramA.Count == 1) return paramA[0].DataSet;

            DataSet result = new DataSet();
            foreach (CommandParameter param in paramA)
            {
                if (param.DataSet == null) continue;
                foreach (DataTable table in param.DataSet.Tables)
                {
                    DataTable copy = table.Copy();
                    copy.TableName = "Table" + (result.Tables.Count == 0 ? string.Empty : result.Tables.Count.ToString());
                    result.Tables.Add(copy);
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the first column of the first row of the first table, or null when the set or any
        /// of those is missing. A database NULL comes back as DBNull, not null.
        /// </summary>
        private object Scalar(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Columns.Count == 0) return null;
            return ds.Tables[0].Rows[0][0];
        }

        public object ExecuteScalar(string sql)
        {
            return Scalar(Run(new CommandParameter(sql), false, true)[0].DataSet);
        }

        public object ExecuteScalar(ref CommandParameter param)
        {
            return Scalar(Run(param, true, true)[0].DataSet);
        }

        /// <summary>
        /// Run is called only for its effect: output values land on param itself.
        /// </summary>
        public void ExecProc(ref CommandParameter param)
        {
            Run(param, true, false);
        }

        public void ExecProc(ref List<CommandParameter> paramA)
        {
            Execute(paramA, true, false);
        }

        public DataSet GetProc(ref CommandParameter param)
        {
            return Result(Run(param, true, true));
        }

        public DataSet GetProc(ref List<CommandParameter> paramA)
        {
            Execute(paramA, true, true);
            return Result(paramA);
        }

        public void GetDataSetProc(ref CommandParameter param)
        {
            Run(param, true, true);
        }

        public void GetDataSetProc(ref List<CommandParameter> paramA)
        {
            Execute(paramA, true, true);
        }

        public DataSet GetSqlParam(ref CommandParameter param)
        {
            return Result(Run(param, false, true));
        }

        public DataSet GetSqlParam(ref List<CommandParameter> paramA)
        {
            Execute(paramA, false, true);
            return Result(paramA);
        }

        public void GetDataSetSql(ref CommandParameter param)
        {
            Run(param, false, true);
        }

        public void GetDataSetSql(ref List<CommandParameter> paramA)
        {
            Execute(paramA, false, true);
        }

        public void ExecCommand(ref CommandParameter command)
        {
            Run(command, false, false);
        }

        public void ExecSqlParam(ref CommandParameter param)
        {
            Run(param, false, false);
        }

        public void ExecSqlParam(ref List<CommandParameter> param)
        {
            Execute(param, false, false);
        }
        #endregion
    }
}
