/*
 * Supplies seven shared, read-only UnitCodeValue instances with Value strings "1" to "7", numbered
 * from Sunday.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Days of the week (codes for UnitCode)
    /// </summary>
    public class OneWeek
    {
        /// <summary>
        /// Sunday is "1" here but 0 in .NET's DayOfWeek, so converting adds one: DayOfWeek.Saturday
        /// (6) maps to "7".
        /// </summary>
        public static readonly UnitCodeValue Sunday = new UnitCodeValue { Value = "1" };
        public static readonly UnitCodeValue Monday = new UnitCodeValue { Value = "2" };
        public static readonly UnitCodeValue Tuesday = new UnitCodeValue { Value = "3" };
        public static readonly UnitCodeValue Wednesday = new UnitCodeValue { Value = "4" };
        public static readonly UnitCodeValue Thursday = new UnitCodeValue { Value = "5" };
        public static readonly UnitCodeValue Friday = new UnitCodeValue { Value = "6" };
        public static readonly UnitCodeValue Saturday = new UnitCodeValue { Value = "7" };
    }
}
