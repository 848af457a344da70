using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLVoucherEntry Value Object
    /// </summary>
    public class DLVoucherEntry
    {
        public string ForEach { get; set; }
    }
}
