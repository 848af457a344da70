using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Months of the year (codes for UnitCode)
    /// </summary>
    public class Month
    {
        public const string January = "1";
        public const string February = "2";
        public const string March = "3";
        public const string April = "4";
        public const string May = "5";
        public const string June = "6";
        public const string July = "7";
        public const string August = "8";
        public const string September = "9";
        public const string October = "10";
        public const string November = "11";
        public const string December = "12";
    }
}
