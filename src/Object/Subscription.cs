using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Subscription Value Object
    /// </summary>
    public class Subscription
    {
        public string ConvertToPOSD_SUB { get; set; }
    }
}
