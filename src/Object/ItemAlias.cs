using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ItemAlias Value Object
    /// </summary>
    public class ItemAlias
    {
    }
}
