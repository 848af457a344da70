/*
 * Holds one grouped total of a WorkChange, keyed by store, POS, date and INO. It pairs a
 * KeySection, KeyValue and KeyName with the count, amount and AmountRate for that key, all as
 * strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// WorkChangeGroup Value Object
    /// </summary>
    public class WorkChangeGroup
    {
        public string Amount { get; set; }
        public string AmountRate { get; set; }
        public object CommandParameter { get; set; }
        public string Count { get; set; }
        public string HDATE { get; set; }
        public string INO { get; set; }
        public string KeyName { get; set; }
        public string KeySection { get; set; }
        public string KeyValue { get; set; }
        public string POS_CODE { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
