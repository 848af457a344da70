using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CommissionManager Value Object
    /// </summary>
    public class CommissionManager
    {
        public string Customer_CODE { get; set; }
    }
}
