using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// DLCommissionManager Value Object
    /// </summary>
    public class DLCommissionManager
    {
        public string FillData { get; set; }
        public string Merge { get; set; }
        public string sp_CommissionManager_InsertUpdate { get; set; }
    }
}
