/*
 * Describes a database connection target: a connect mode plus server, instance, database and login
 * strings.
 */
namespace Retail.Object
{
    /// <summary>
    /// 연결할 Database 정보
    /// </summary>
    public class DatabaseInfo
    {
        public enum Mode { SQL, File }

        /// <summary>
        /// Sets every string to empty so none is null. ConnectMode is left at its default, SQL, the
        /// first member of Mode.
        /// </summary>
        public DatabaseInfo()
        {
            Server = string.Empty;
            ServerInstance = string.Empty;
            Database = string.Empty;
            User = string.Empty;
            Password = string.Empty;
        }

        public Mode ConnectMode { get; set; }
        public string Server { get; set; }
        public string ServerInstance { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }
}
