using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SerialItemTransaction Value Object
    /// </summary>
    public class SerialItemTransaction
    {
        public string HDATE { get; set; }
        public string Item_CODE { get; set; }
        public string SerialNo1 { get; set; }
        public string SerialNo2 { get; set; }
        public string SerialNo3 { get; set; }
        public string Store_CODE { get; set; }
        public string Target_Store { get; set; }
        public string WarrantExpires { get; set; }
    }
}
