using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLSubscription Value Object
    /// </summary>
    public class DLSubscription
    {
        public string GetData { get; set; }
    }
}
