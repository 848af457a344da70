using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemMonthStock Value Object
    /// </summary>
    public class ItemMonthStock
    {
    }
}
