/*
 * Stores up to three memorial dates for a customer as strings; unlike the other value objects
 * here, it derives from ValueObjectBase.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CustomerMemorialDay Value Object
    /// </summary>
    public class CustomerMemorialDay : ValueObjectBase
    {
        public string Customer_CODE { get; set; }
        public string MemorialDay1 { get; set; }
        public string MemorialDay2 { get; set; }
        public string MemorialDay3 { get; set; }
        public E_RowState RowState { get; set; }
    }
}
