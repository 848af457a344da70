using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Error raised by the data layer for a call it cannot serve
    /// </summary>
    public class UTongException : Exception
    {
        public UTongException(string message)
            : base(message)
        {
        }
    }
}
