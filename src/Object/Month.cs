/*
 * Supplies twelve shared, read-only UnitCodeValue instances whose Value strings run from "1" to
 * "12" in calendar order. The class has no instance members, so callers read the static fields
 * directly, for example Month.March.Value gives "3".
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Months of the year (codes for UnitCode)
    /// </summary>
    public class Month
    {
        public static readonly UnitCodeValue January = new UnitCodeValue { Value = "1" };
        public static readonly UnitCodeValue February = new UnitCodeValue { Value = "2" };
        public static readonly UnitCodeValue March = new UnitCodeValue { Value = "3" };
        public static readonly UnitCodeValue April = new UnitCodeValue { Value = "4" };
        public static readonly UnitCodeValue May = new UnitCodeValue { Value = "5" };
        public static readonly UnitCodeValue June = new UnitCodeValue { Value = "6" };
        public static readonly UnitCodeValue July = new UnitCodeValue { Value = "7" };
        public static readonly UnitCodeValue August = new UnitCodeValue { Value = "8" };
        public static readonly UnitCodeValue September = new UnitCodeValue { Value = "9" };
        /// <summary>
        /// Values have no zero padding, so "10" through "12" are two characters. In a string
        /// comparison they sort before "2", so numeric ordering needs int.Parse.
        /// </summary>
        public static readonly UnitCodeValue October = new UnitCodeValue { Value = "10" };
        public static readonly UnitCodeValue November = new UnitCodeValue { Value = "11" };
        public static readonly UnitCodeValue December = new UnitCodeValue { Value = "12" };
    }
}
