using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CostMethod Value Object
    /// </summary>
    public class CostMethod
    {
        public string AvgInPrice { get; set; }
        public string LastInPrice { get; set; }
        public string StandardCost { get; set; }
    }
}
