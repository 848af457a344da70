/*
 * Holds one line of a TM document: item name, standard, quantity, price, amount and tax, all as
 * strings. It also has an integer SNO and an HNumber, a field TMHeader also has.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TMItem Value Object
    /// </summary>
    public class TMItem
    {
        public string Amount { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string HNumber { get; set; }
        public string ItemName { get; set; }
        public string Price { get; set; }
        public string Quantity { get; set; }
        public E_RowState RowState { get; set; }
        public int SNO { get; set; }
        public string Standard { get; set; }
        public string Tax { get; set; }
    }
}
