using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Retail.DataAccess
{
    /// <summary>
    /// 실행할 명령 하나: 저장 프로시저 이름 또는 SQL 문과 그 파라미터, 실행 결과 DataSet.
    /// 다른 명령의 파라미터(GetSqlParam)를 받아 추가하면 그 값은 실행 직전에 원래 파라미터에서 읽는다.
    /// 그래서 같은 Transaction 안에서 앞 명령의 Output 값(@HNO 등)이 뒤 명령으로 넘어간다.
    /// </summary>
    public class CommandParameter
    {
        #region 생성자
        public CommandParameter()
            : this(string.Empty)
        {
        }

        public CommandParameter(string commandtext)
        {
            CommandText = commandtext;
            UniqueID = Guid.NewGuid().ToString();
            m_ParameterList = new List<SqlParameter>();
            m_SourceList = new Dictionary<SqlParameter, SqlParameter>();
        }
        #endregion

        #region 속성
        private List<SqlParameter> m_ParameterList;
        private Dictionary<SqlParameter, SqlParameter> m_SourceList;

        /// <summary>목록 안에서 이 명령을 찾는 ID</summary>
        public string UniqueID { get; set; }

        /// <summary>저장 프로시저 이름 또는 SQL 문</summary>
        public string CommandText { get; set; }

        /// <summary>추가된 파라미터 (연결된 값은 갱신하지 않는다: GetParameterList)</summary>
        public List<SqlParameter> SqlParamList { get { return m_ParameterList; } }

        /// <summary>실행 결과</summary>
        public DataSet DataSet { get; set; }
        #endregion

        #region AddParameter
        public void AddParameter(string name, object value)
        {
            AddParameter(name, value, ParameterDirection.Input);
        }

        public void AddParameter(string name, object value, ParameterDirection direction)
        {
            SqlParameter sqlparam = new SqlParameter(name, value ?? DBNull.Value);
            sqlparam.Direction = direction;
            m_ParameterList.Add(sqlparam);
        }

        public void AddParameter(string name, object value, ParameterDirection direction, SqlDbType dbtype)
        {
            AddParameter(name, value, direction, dbtype, 0);
        }

        public void AddParameter(string name, object value, ParameterDirection direction, SqlDbType dbtype, int size)
        {
            SqlParameter sqlparam = new SqlParameter(name, dbtype, size);
            sqlparam.Value = value ?? DBNull.Value;
            sqlparam.Direction = direction;
            m_ParameterList.Add(sqlparam);
        }

        /// <summary>다른 명령의 파라미터를 같은 이름의 입력값으로 연결한다.</summary>
        public void AddParameter(SqlParameter source)
        {
            AddParameter(source, source.ParameterName, ParameterDirection.Input);
        }

        /// <summary>다른 명령의 파라미터를 name이라는 입력값으로 연결한다.</summary>
        public void AddParameter(SqlParameter source, string name)
        {
            AddParameter(source, name, ParameterDirection.Input);
        }

        public void AddParameter(SqlParameter source, string name, ParameterDirection direction)
        {
            SqlParameter sqlparam = new SqlParameter(name, source.SqlDbType, source.Size);
            sqlparam.Value = source.Value;
            sqlparam.Direction = direction;
            m_ParameterList.Add(sqlparam);
            m_SourceList.Add(sqlparam, source);
        }
        #endregion

        #region 조회
        /// <summary>이름으로 파라미터를 찾는다. 없으면 null</summary>
        public SqlParameter GetSqlParam(string name)
        {
            return m_ParameterList.Find(p => p.ParameterName.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>이름으로 파라미터를 찾는다 (GetSqlParam과 같다).</summary>
        public SqlParameter this[string name]
        {
            get { return GetSqlParam(name); }
        }

        /// <summary>파라미터 값(주로 Output)을 문자열로. 없는 이름이면 빈 문자열</summary>
        public string GetParameterValue(string name)
        {
            SqlParameter sqlparam = GetSqlParam(name);
            if (sqlparam == null || sqlparam.Value == null || sqlparam.Value == DBNull.Value) return string.Empty;
            return sqlparam.Value.ToString();
        }

        /// <summary>연결된 파라미터의 원래 파라미터. 연결되지 않았으면 null</summary>
        public SqlParameter GetSourceParam(SqlParameter sqlparam)
        {
            SqlParameter source;
            return m_SourceList.TryGetValue(sqlparam, out source) ? source : null;
        }

        /// <summary>
        /// 실행할 파라미터 목록. 연결된 파라미터는 원래 파라미터의 현재 값을 먼저 받는다.
        /// </summary>
        public List<SqlParameter> GetParameterList()
        {
            foreach (KeyValuePair<SqlParameter, SqlParameter> link in m_SourceList)
            {
                link.Key.Value = link.Value.Value;
            }
            return m_ParameterList;
        }
        #endregion
    }
}
