/*
 * Holds a company's business contact and address details, its agent or reseller contact, and a
 * linked Customer record.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Company Value Object
    /// </summary>
    public class Company
    {
        /// <summary>
        /// The constructor creates an empty Customer, so Customer is non-null on a new object
        /// unless a caller later sets it to null.
        /// </summary>
        public Company()
        {
            Customer = new Customer();
        }

        public string AgentEmail { get; set; }
        public string AgentName { get; set; }
        public string AgentPhone { get; set; }
        public string AgentReseller { get; set; }
        public string BusinessName { get; set; }
        public string BusinessPhone { get; set; }
        public string City { get; set; }
        public string ContactEmail { get; set; }
        public string ContactPhone { get; set; }
        public string Country { get; set; }
        public Customer Customer { get; set; }
        public string State { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
    }
}
