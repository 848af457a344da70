/*
 * Holds two sets of fingerprint data, suffixed 0 and 1, plus a customer code. Each set has
 * quality, raw image, template and template image strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// FingerPrint Value Object
    /// </summary>
    public class FingerPrint
    {
        public object CommandParameter { get; set; }
        public string Customer_CODE { get; set; }
        public string Device_Modle { get; set; }
        public string F_Index { get; set; }
        public string Finger_Mask { get; set; }
        public string HIDE { get; set; }
        /// <summary>
        /// The 0 and 1 fields are separate properties with no array or count, so handling a third
        /// set needs new members.
        /// </summary>
        public string Quality0 { get; set; }
        public string Quality1 { get; set; }
        /// <summary>
        /// Defaults to None.
        /// </summary>
        public E_RowState RowState { get; set; }
        public string raw_image0 { get; set; }
        public string raw_image1 { get; set; }
        public string template0 { get; set; }
        public string template1 { get; set; }
        public string template_image0 { get; set; }
        public string template_image1 { get; set; }
    }
}
