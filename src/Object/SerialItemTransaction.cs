using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SerialItemTransaction Value Object
    /// </summary>
    public class SerialItemTransaction
    {
        public string Item_CODE { get; set; }
        public string Store_CODE { get; set; }
    }
}
