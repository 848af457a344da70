using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Month Value Object
    /// </summary>
    public class Month
    {
    }
}
