using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSUnit Value Object
    /// </summary>
    public class POSUnit
    {
        public List<POSDevice> POSDeviceList { get; set; }
        public string POS_CODE { get; set; }
        public string Store_CODE { get; set; }
    }
}
