using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// InventoryOptimalLevel Value Object
    /// </summary>
    public class InventoryOptimalLevel
    {
    }
}
