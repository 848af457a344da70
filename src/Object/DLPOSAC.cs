using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLPOSAC Value Object
    /// </summary>
    public class DLPOSAC
    {
        public string ForEach { get; set; }
    }
}
