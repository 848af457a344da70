using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLSHIPINFORMATION Value Object
    /// </summary>
    public class DLSHIPINFORMATION
    {
        public string FillData { get; set; }
        public string GetSaveParam { get; set; }
    }
}
