using System.Collections.Generic;
using System.Data;

namespace Retail.DataAccess
{
    /// <summary>
    /// Database 접근 계층. Proc은 저장 프로시저, Sql은 SQL 문을 실행한다.
    /// 목록을 받는 호출은 모든 명령을 한 Transaction으로 실행한다.
    /// </summary>
    public interface IAccessLayer
    {
        /// <summary>실행 중 대기 메시지를 보일지</summary>
        bool IsShowMessageBox { get; set; }

        object ExecuteScalar(string sql);
        object ExecuteScalar(ref CommandParameter param);

        void ExecProc(ref CommandParameter param);
        void ExecProc(ref List<CommandParameter> paramA);
        DataSet GetProc(ref CommandParameter param);
        DataSet GetProc(ref List<CommandParameter> paramA);
        void GetDataSetProc(ref CommandParameter param);
        void GetDataSetProc(ref List<CommandParameter> paramA);

        DataSet GetSqlParam(ref CommandParameter param);
        DataSet GetSqlParam(ref List<CommandParameter> paramA);
        void GetDataSetSql(ref CommandParameter param);
        void GetDataSetSql(ref List<CommandParameter> paramA);
        void ExecCommand(ref CommandParameter command);
        void ExecSqlParam(ref CommandParameter param);
        void ExecSqlParam(ref List<CommandParameter> param);
    }
}
