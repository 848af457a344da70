/*
 * Lists the week-of-month codes "1" to "5" as UnitCodeValue fields. None of them sets Code, so
 * UnitCode<Weeks>.Name("3") returns the field name "Third", and an unknown value such as "6"
 * returns an empty string.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Weeks of the month (codes for UnitCode)
    /// </summary>
    public class Weeks
    {
        public static readonly UnitCodeValue First = new UnitCodeValue { Value = "1" };
        public static readonly UnitCodeValue Second = new UnitCodeValue { Value = "2" };
        public static readonly UnitCodeValue Third = new UnitCodeValue { Value = "3" };
        public static readonly UnitCodeValue Fourth = new UnitCodeValue { Value = "4" };
        public static readonly UnitCodeValue Fifth = new UnitCodeValue { Value = "5" };
    }
}
