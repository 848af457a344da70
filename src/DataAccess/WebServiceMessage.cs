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
        /// <summary>명령마다 파라미터 { 이름, 값, Direction, SqlDbType, Size }</summary>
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
                ParameterList.Add(param.GetParameterList().ConvertAll(p => new object[] { p.ParameterName, p.Value, p.Direction, p.SqlDbType, p.Size }));
                DataSetList.Add(param.DataSet);
            }
        }

        /// <summary>메시지의 명령들을 CommandParameter로 되살린다.</summary>
        public List<CommandParameter> ToCommandParameterList()
        {
            List<CommandParameter> paramA = new List<CommandParameter>();
            for (int i = 0; i < CommandTextList.Count; i++)
            {
                CommandParameter param = new CommandParameter(CommandTextList[i]);
                ParameterList[i].ForEach(p => param.AddParameter((string)p[0], p[1], (ParameterDirection)p[2], (SqlDbType)p[3], (int)p[4]));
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
