/*
 * Holds a code, name and value triple of strings with a HIDE flag and row state; it has no
 * behaviour.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CodeNameValue Value Object
    /// </summary>
    public class CodeNameValue
    {
        public string Code { get; set; }
        public string HIDE { get; set; }
        public string Name { get; set; }
        public E_RowState RowState { get; set; }
        public string Value { get; set; }
    }
}
