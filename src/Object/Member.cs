using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Member Value Object
    /// </summary>
    public class Member : Customer
    {
        public CustomerType CustomerType { get; set; }
        public string Member_CODE { get; set; }
        public List<ShippingAddress> ShippingAddressList { get; set; }
    }
}
