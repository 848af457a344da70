using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Retail.DataAccess
{
    /// <summary>
    /// WebService와 Backoffice 서비스 사이에 오가는 요청/응답: 명령들, 그 파라미터, 결과 DataSet.
    /// 요청으로 보낸 것이 응답으로 그대로 돌아오며, 응답에는 Output 값과 DataSet이 채워져 있다.
    /// </summary>
    [Serializable]
    public class WebServiceMessage
    {
        public bool IsProcedure;
        public bool IsQuery;
        /// <summary>서비스에서 난 오류. 없으면 null</summary>
        public string Error;
        public List<string> CommandTextList = new List<string>();
        /// <summary>명령마다 파라미터 { 이름, 값, Direction, SqlDbType, Size, 연결된 명령 순번(-1), 연결된 이름 }</summary>
        public List<List<object[]>> ParameterList = new List<List<object[]>>();
        public List<DataSet> DataSetList = new List<DataSet>();

        public WebServiceMessage()
        {
        }

        public WebServiceMessage(List<CommandParameter> paramA, bool isprocedure, bool isquery)
        {
            IsProcedure = isprocedure;
            IsQuery = isquery;
            foreach (CommandParameter param in paramA)
            {
                CommandTextList.Add(param.CommandText);
                ParameterList.Add(param.GetParameterList().ConvertAll(p => new object[] { p.ParameterName, p.Value, p.Direction, p.SqlDbType, p.Size, SourceIndex(paramA, param.GetSourceParam(p)), SourceName(param.GetSourceParam(p)) }));
                if (param.DataSet != null) param.DataSet.RemotingFormat = SerializationFormat.Binary;
                DataSetList.Add(param.DataSet);
            }
        }

        /// <summary>연결된 파라미터의 원래 파라미터가 있는 명령의 순번. 연결되지 않았으면 -1</summary>
        private static int SourceIndex(List<CommandParameter> paramA, SqlParameter source)
        {
            return source == null ? -1 : paramA.FindIndex(param => param.GetParameterList().Contains(source));
        }

        private static string SourceName(SqlParameter source)
        {
            return source == null ? null : source.ParameterName;
        }

        /// <summary>메시지의 명령들을 CommandParameter로 되살린다.</summary>
        public List<CommandParameter> ToCommandParameterList()
        {
            List<CommandParameter> paramA = new List<CommandParameter>();
            for (int i = 0; i < CommandTextList.Count; i++)
            {
                CommandParameter param = new CommandParameter(CommandTextList[i]);
                foreach (object[] p in ParameterList[i])
                {
                    // A parameter linked to another command's parameter stays linked, so an output
                    // value (a new code) still reaches the commands after it.
                    if ((int)p[5] >= 0) param.AddParameter(paramA[(int)p[5]].GetSqlParam((string)p[6]), (string)p[0], (ParameterDirection)p[2]);
                    else param.AddParameter((string)p[0], p[1], (ParameterDirection)p[2], (SqlDbType)p[3], (int)p[4]);
                }
                paramA.Add(param);
            }
            return paramA;
        }

        /// <summary>응답의 Output 값과 DataSet을 보낸 명령들에 돌려준다.</summary>
        public void CopyTo(List<CommandParameter> paramA)
        {
            for (int i = 0; i < paramA.Count; i++)
            {
                paramA[i].DataSet = DataSetList[i];
                foreach (object[] p in ParameterList[i])
                {
                    SqlParameter sqlparam = paramA[i].GetSqlParam((string)p[0]);
                    if (sqlparam.Direction != ParameterDirection.Input) sqlparam.Value = p[1];
                }
            }
        }

        public void Write(Stream stream)
        {
            new BinaryFormatter().Serialize(stream, this);
        }

        public static WebServiceMessage Read(Stream stream)
        {
            return (WebServiceMessage)new BinaryFormatter().Deserialize(stream);
        }
    }
}
