/*
 * Pairs a CardCompanyName with an Amount and a Count, both strings that must be parsed before
 * summing or comparing.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// POSACDetail Value Object
    /// </summary>
    public class POSACDetail
    {
        public string Amount { get; set; }
        public string CardCompanyName { get; set; }
        public string Count { get; set; }
        public E_RowState RowState { get; set; }
    }
}
