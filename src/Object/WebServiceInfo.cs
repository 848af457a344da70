namespace Retail.Object
{
    /// <summary>
    /// Backoffice 웹 서비스 주소: http://ServiceURL:Port/VirtureDirectory/ServiceName
    /// </summary>
    public class WebServiceInfo
    {
        public string ServiceURL { get; set; }
        public int Port { get; set; }
        public string VirtureDirectory { get; set; }
        public string ServiceName { get; set; }
    }
}
