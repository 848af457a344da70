/*
 * Extends Customer with vendor-only details: business status and item, a CEO name, delivery code,
 * name and serial number, in and out amounts, a manager, and a section code with its display name.
 * The CEO name is kept both whole and split into first, middle and last parts. These are separate
 * strings, and nothing here keeps them in step.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Vendor Value Object
    /// </summary>
    public class Vendor : Customer
    {
        public string BusinessItem { get; set; }
        public string BusinessStatus { get; set; }
        public string CEOFirstName { get; set; }
        public string CEOLastName { get; set; }
        public string CEOMiddleName { get; set; }
        public string CEOName { get; set; }
        public string DeliveryCode { get; set; }
        public string DeliveryName { get; set; }
        public string DeliverySerialNo { get; set; }
        public string InAmount { get; set; }
        public string InContractSectionName { get; set; }
        public string OutAmount { get; set; }
        public string VendorManager { get; set; }
        public string VendorSection { get; set; }
        public string VendorSectionName { get; set; }
        public string Vendor_CODE { get; set; }
    }
}
