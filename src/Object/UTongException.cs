using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// UTongException Value Object
    /// </summary>
    public class UTongException
    {
    }
}
