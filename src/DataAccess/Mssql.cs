/*
 * Runs a batch of commands against SQL Server over one connection and one transaction per call, so
 * a list either commits as a whole or rolls back as a whole. The connection string is rebuilt from
 * DatabaseInfo each time it is read. Each command gets fresh copies of its parameters. Output
 * values are copied back before the next command starts, so a later command linked to an earlier
 * output sees the new value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Retail.Object;
using Retail.Util;

namespace Retail.DataAccess
{
    /// <summary>
    /// SQL Server에 직접 연결하는 접근 계층 (System.Data.SqlClient)
    /// </summary>
    public class Mssql : AccessLayerBase
    {
        /// <summary>오류를 기록할 Logger</summary>
        public Logger Logger { get; set; }

        /// <summary>DatabaseInfo로 만든 연결 문자열. User가 없으면 Windows 인증</summary>
        public string ConnectionString
        {
            // With Server "POS01" and ServerInstance "SQLEXPRESS" the data source is
            // POS01\SQLEXPRESS; with no instance it is just POS01. A null DatabaseInfo throws
            // NullReferenceException here.
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = string.IsNullOrEmpty(DatabaseInfo.ServerInstance)
                    ? DatabaseInfo.Server
                    : DatabaseInfo.Server + "\\" + DatabaseInfo.ServerInstance;
                builder.InitialCatalog = DatabaseInfo.Database;
                if (string.IsNullOrEmpty(DatabaseInfo.User))
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = DatabaseInfo.User;
                    builder.Password = DatabaseInfo.Password;
                }
                return builder.ConnectionString;
            }
        }

        protected override void Execute(List<CommandParameter> paramA, bool isprocedure, bool isquery)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                SqlTransaction transaction = connection.BeginTransaction();
                try
                {
                    foreach (CommandParameter param in paramA)
                    {
                        using (SqlCommand command = new SqlCommand(param.CommandText, connection, transaction))
                        {
                            command.CommandType = isprocedure ? CommandType.StoredProcedure : CommandType.Text;
                            // A SqlParameter belongs to one command only, so each is copied in and
                            // the outputs are copied back.
                            List<SqlParameter> sqlparams = param.GetParameterList();
                            // Parameters are added in list order, which the copy-back loop below
                            // relies on to match them by index.
                            foreach (SqlParameter sqlparam in sqlparams)
                            {
                                command.Parameters.Add(new SqlParameter(sqlparam.ParameterName, sqlparam.SqlDbType, sqlparam.Size)
                                {
                                    Direction = sqlparam.Direction,
                                    Value = sqlparam.Value
                                });
                            }

                            if (isquery)
                            {
                                DataSet ds = new DataSet();
                                new SqlDataAdapter(command).Fill(ds);
                                param.DataSet = ds;
                            }
                            else
                            {
                                command.ExecuteNonQuery();
                            }

                            // Every direction but Input is copied back, so InputOutput and
                            // ReturnValue values return too, not just Output.
                            for (int i = 0; i < sqlparams.Count; i++)
                            {
                                if (sqlparams[i].Direction != ParameterDirection.Input)
                                {
                                    sqlparams[i].Value = command.Parameters[i].Value;
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback undoes all commands of the call, but DataSets and output values
                    // already set on earlier commands stay on those objects. The error is logged
                    // only when a Logger is set, then rethrown unchanged.
                    transaction.Rollback();
                    if (Logger != null) Logger.WriteLog(ex.ToString());
                    throw;
                }
            }
        }
    }
}
