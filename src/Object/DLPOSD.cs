using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLPOSD Value Object
    /// </summary>
    public class DLPOSD
    {
        public string Add { get; set; }
        public string FillData { get; set; }
        public string FindIndex { get; set; }
        public string ForEach { get; set; }
        public string GetReceiveCredit { get; set; }
        public string GetSaveParam { get; set; }
        public string MakePOSDByVoucherEntry { get; set; }
        public string Merge { get; set; }
        public string SetSaveParam { get; set; }
    }
}
