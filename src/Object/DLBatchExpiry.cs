using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLBatchExpiry Value Object
    /// </summary>
    public class DLBatchExpiry
    {
        public string GetData { get; set; }
    }
}
