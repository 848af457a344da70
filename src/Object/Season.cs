/*
 * Holds one season, with its start, finish and basic dates as strings, each next to a separate
 * Format_ string. It inherits from ValueObjectBase instead of declaring CommandParameter and
 * RowState itself.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Season Value Object
    /// </summary>
    public class Season : ValueObjectBase
    {
        public string BasicDate { get; set; }
        public string FinishDate { get; set; }
        /// <summary>
        /// The Format_ strings are set independently of the raw dates, so changing one does not
        /// update the other.
        /// </summary>
        public string Format_BasicData { get; set; }
        public string Format_FinishDate { get; set; }
        public string Format_StartDate { get; set; }
        public string HIDE { get; set; }
        public string Reg_Employee { get; set; }
        public string SeasonCode { get; set; }
        public string StartDate { get; set; }
        public string YYYY { get; set; }
    }
}
