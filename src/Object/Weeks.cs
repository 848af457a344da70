using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Weeks Value Object
    /// </summary>
    public class Weeks
    {
    }
}
