using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// OneWeek Value Object
    /// </summary>
    public class OneWeek
    {
    }
}
