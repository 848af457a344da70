using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BatchExpiry Value Object
    /// </summary>
    public class BatchExpiry
    {
        public string Item_CODE { get; set; }
        public string Store_CODE { get; set; }
    }
}
