/*
 * Describes a barcode slip layout by id and name, with its store name and its width, height and
 * density held as strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BarcodeSlips Value Object
    /// </summary>
    public class BarcodeSlips
    {
        public string Density { get; set; }
        public string Height { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string StoreName { get; set; }
        public string Width { get; set; }
    }
}
