using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLSerialItemTransaction Value Object
    /// </summary>
    public class DLSerialItemTransaction
    {
        public string FillData { get; set; }
        public string GetSaveParam { get; set; }
    }
}
