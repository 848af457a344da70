/*
 * Holds placement settings for one element of a barcode slip template: position, height and font
 * as strings, the data it shows and whether it is enabled.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BarcodeSlipProperties Value Object
    /// </summary>
    public class BarcodeSlipProperties
    {
        public string DataFor { get; set; }
        public bool Enabled { get; set; }
        public string Height { get; set; }
        public string TemplateId { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string font { get; set; }
    }
}
