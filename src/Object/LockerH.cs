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
        public string LockerH_PriceLevel0 { get; set; }
        public string LockerH_PriceLevel1 { get; set; }
        public string LockerH_PriceLevel2 { get; set; }
        public string LockerH_PriceLevel3 { get; set; }
        public string LockerH_PriceLevel4 { get; set; }
        public string LockerH_PriceLevel5 { get; set; }
        public string LockerH_PriceLevel6 { get; set; }
        public string LockerH_PriceLevel7 { get; set; }
        public string LockerH_PriceLevel8 { get; set; }
        public string LockerH_PriceLevel9 { get; set; }
    }
}
