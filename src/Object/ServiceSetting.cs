/*
 * Describes how a program reaches the database: either directly, using DatabaseInfo, or through
 * the entries in the WebServiceInfo list.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Backoffice 또는 POS가 Database에 연결하는 방법
    /// </summary>
    public class ServiceSetting
    {
        /// <summary>
        /// Direct is the first member, so a new ServiceSetting has ConnectMethod equal to Direct
        /// until it is changed.
        /// </summary>
        public enum Method { Direct, WebService }

        /// <summary>
        /// The constructor creates both connection holders whatever ConnectMethod is, so neither
        /// one is null on a new object.
        /// </summary>
        public ServiceSetting()
        {
            DatabaseInfo = new DatabaseInfo();
            WebServiceInfo = new List<WebServiceInfo>();
        }

        public Method ConnectMethod { get; set; }
        public DatabaseInfo DatabaseInfo { get; set; }
        public List<WebServiceInfo> WebServiceInfo { get; set; }
    }
}
