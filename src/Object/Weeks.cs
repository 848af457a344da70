using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Weeks of the month (codes for UnitCode)
    /// </summary>
    public class Weeks
    {
        public const string First = "1";
        public const string Second = "2";
        public const string Third = "3";
        public const string Fourth = "4";
        public const string Fifth = "5";
    }
}
