using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Voucher Value Object
    /// </summary>
    public class Voucher
    {
        public object CommandParameter { get; set; }
        public List<VoucherEntry> VoucherEntryList { get; set; }
        public string Voucher_CODE { get; set; }
    }
}
