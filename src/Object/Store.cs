using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Store Value Object
    /// </summary>
    public class Store
    {
        public string AccountNo { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string BusinessItem { get; set; }
        public string BusinessStatus { get; set; }
        public string CEOName { get; set; }
        public string Name { get; set; }
        public string Store_CODE { get; set; }
        public List<WareHouse> WareHouseList { get; set; }
    }
}
