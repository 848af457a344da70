// Stand-in for the back-office web service, which can't be had here: an HttpListener on
// 127.0.0.1 at the port of the WebServiceInfo that answers each posted WebServiceMessage by
// running its commands on a stand-in database and sending the message back with the DataSets and
// output values filled (or with Error set).
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.Stubs
{
    public class StandInWebService : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        private readonly StandInDatabase m_Database;

        public StandInWebService(StandInDatabase database, WebServiceInfo webserviceinfo)
        {
            m_Database = database;
            string directory = string.IsNullOrEmpty(webserviceinfo.VirtureDirectory) ? string.Empty : webserviceinfo.VirtureDirectory.Trim('/') + "/";
            m_Listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/{1}", webserviceinfo.Port, directory));
            m_Listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                WebServiceMessage message = WebServiceMessage.Read(context.Request.InputStream);
                try
                {
                    List<CommandParameter> paramA = message.ToCommandParameterList();
                    if (message.IsProcedure && message.IsQuery) m_Database.GetDataSetProc(ref paramA);
                    else if (message.IsProcedure) m_Database.ExecProc(ref paramA);
                    else if (message.IsQuery) m_Database.GetDataSetSql(ref paramA);
                    else m_Database.ExecSqlParam(ref paramA);
                    message = new WebServiceMessage(paramA, message.IsProcedure, message.IsQuery);
                }
                catch (Exception ex)
                {
                    message.Error = ex.Message;
                }
                message.Write(context.Response.OutputStream);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }
}
