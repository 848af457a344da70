/*
 * Describes a tax location by code, name, type and description. TaxLocationAliasList holds
 * TaxLocationAlias rows that carry the same TaxLocation_CODE and an alternative name in Arias.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// TaxLocation Value Object
    /// </summary>
    public class TaxLocation
    {
        public TaxLocation()
        {
            // Created empty so alias rows can be added right after construction.
            TaxLocationAliasList = new List<TaxLocationAlias>();
        }

        public object CommandParameter { get; set; }
        public string Description { get; set; }
        public string HIDE { get; set; }
        public string Name { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public List<TaxLocationAlias> TaxLocationAliasList { get; set; }
        public string TaxLocation_CODE { get; set; }
        public string Type { get; set; }
    }
}
