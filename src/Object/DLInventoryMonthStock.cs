using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLInventoryMonthStock Value Object
    /// </summary>
    public class DLInventoryMonthStock
    {
        public string FillData { get; set; }
    }
}
