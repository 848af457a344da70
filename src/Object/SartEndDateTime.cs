using System;

namespace Retail.Object
{
    /// <summary>
    /// SartEndDateTime Value Object: 시작과 끝 일시 (문자열)
    /// </summary>
    public class SartEndDateTime
    {
        public SartEndDateTime(string startdatetime, string enddatetime)
        {
            StartDateTime = startdatetime;
            EndDateTime = enddatetime;
        }
        public string EndDateTime { get; set; }
        public string StartDateTime { get; set; }
    }
}
