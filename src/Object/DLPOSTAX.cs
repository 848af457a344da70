using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLPOSTAX Value Object
    /// </summary>
    public class DLPOSTAX
    {
        public string Count { get; set; }
        public string ForEach { get; set; }
    }
}
