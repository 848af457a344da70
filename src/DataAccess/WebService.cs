/*
 * Sends a whole batch of commands to the back office web service in one binary POST. The answer's
 * DataSets and output values are copied back onto the same command objects.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Retail.Object;

namespace Retail.DataAccess
{
    /// <summary>
    /// Backoffice 웹 서비스를 거쳐 Database에 접근하는 계층. 각 호출은 명령들을 POST하고
    /// 결과 DataSet과 Output 값을 받아온다.
    /// </summary>
    public class WebService : AccessLayerBase
    {
        private List<WebServiceInfo> m_ServiceList = new List<WebServiceInfo>();

        /// <summary>호출할 서비스를 등록한다. 처음 등록한 서비스를 쓴다.</summary>
        public void ServiceAdd(WebServiceInfo webserviceinfo)
        {
            m_ServiceList.Add(webserviceinfo);
        }

        /// <summary>http://ServiceURL:Port/VirtureDirectory/ServiceName</summary>
        public string ServiceAddress
        {
            get
            {
                // Only the first registered service is used, and with none registered this throws
                // ArgumentOutOfRangeException. A VirtureDirectory of "/pos/" is trimmed and
                // inserted as "pos/" between the port and ServiceName.
                WebServiceInfo info = m_ServiceList[0];
                string address = string.Format("http://{0}:{1}/", info.ServiceURL, info.Port);
                if (!string.IsNullOrEmpty(info.VirtureDirectory)) address += info.VirtureDirectory.Trim('/') + "/";
                return address + info.ServiceName;
            }
        }

        protected override void Execute(List<CommandParameter> paramA, bool isprocedure, bool isquery)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServiceAddress);
            request.Method = "POST";
            request.ContentType = "application/octet-stream";
            using (var stream = request.GetRequestStream())
            {
                new WebServiceMessage(paramA, isprocedure, isquery).Write(stream);
            }

            WebServiceMessage answer;
            using (WebResponse response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                answer = WebServiceMessage.Read(stream);
            }
            // An error reported by the service becomes a plain Exception carrying its text, and
            // nothing is copied back onto the commands.
            if (answer.Error != null) throw new Exception(answer.Error);

            answer.CopyTo(paramA);
        }
    }
}
