using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// LockerH Value Object
    /// </summary>
    public class LockerH
    {
        public string ConvertToPOSD_SUB { get; set; }
        public string LockerH_OutRateBracket { get; set; }
        public string LockerH_Price { get; set; }
    }
}
