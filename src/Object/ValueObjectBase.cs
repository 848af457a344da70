/*
 * Holds only CommandParameter and RowState. Many value objects here declare these same two members
 * themselves instead of inheriting them.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ValueObjectBase Value Object
    /// </summary>
    public class ValueObjectBase
    {
        public object CommandParameter { get; set; }
        public E_RowState RowState { get; set; }
    }
}
