using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SHIPINFOMATION Value Object
    /// </summary>
    public class SHIPINFOMATION
    {
        public string BillType { get; set; }
        public string Customer_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public List<object> POSDList { get; set; }
        public string POS_CODE { get; set; }
        public E_RowState RowState { get; set; }
        public string Store_CODE { get; set; }
    }
}
