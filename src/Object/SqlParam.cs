using System.Data.SqlClient;

namespace Retail.Object
{
    /// <summary>
    /// 다른 명령의 파라미터 (CommandParameter.GetSqlParam)를 넘겨 받는 값. SqlParameter와 서로 바뀐다.
    /// </summary>
    public class SqlParam
    {
        public SqlParameter Parameter { get; set; }

        public static implicit operator SqlParam(SqlParameter parameter)
        {
            return parameter == null ? null : new SqlParam { Parameter = parameter };
        }

        public static implicit operator SqlParameter(SqlParam sqlparam)
        {
            return sqlparam == null ? null : sqlparam.Parameter;
        }
    }
}
