using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLItemMonthStock Value Object
    /// </summary>
    public class DLItemMonthStock
    {
        public string FillData { get; set; }
    }
}
