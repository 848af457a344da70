using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// ValueCommonUse Value Object
    /// </summary>
    public class ValueCommonUse
    {
    }
}
