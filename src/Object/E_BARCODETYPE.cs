using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// E_BARCODETYPE Value Object
    /// </summary>
    public class E_BARCODETYPE
    {
    }
}
