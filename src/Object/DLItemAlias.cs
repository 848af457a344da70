using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLItemAlias Value Object
    /// </summary>
    public class DLItemAlias
    {
        public string FillData { get; set; }
        public string Merge { get; set; }
        public string Param_Delete { get; set; }
        public string Param_Insert { get; set; }
        public string Param_Update { get; set; }
    }
}
