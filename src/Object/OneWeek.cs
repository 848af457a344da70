using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Days of the week (codes for UnitCode)
    /// </summary>
    public class OneWeek
    {
        public const string Sunday = "1";
        public const string Monday = "2";
        public const string Tuesday = "3";
        public const string Wednesday = "4";
        public const string Thursday = "5";
        public const string Friday = "6";
        public const string Saturday = "7";
    }
}
