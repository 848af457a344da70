/*
 * Turns objects into DateTime and DateTime into text in a fixed set of formats. ToDateTime takes a
 * DateTime as it is. Anything else is turned into text through ConvertUtil, where null and DBNull
 * become empty. That text is then tried against exact invariant patterns, then a culture-dependent
 * parse, and DateTime.MinValue is the fallback. GetFormatString and its overloads all go through
 * ToDateTime and treat MinValue as no date.
 */
using System;
using System.Globalization;

namespace Retail.Util
{
    /// <summary>
    /// 날짜 변환 Util
    /// </summary>
    public class DateUtil
    {
        #region Instance
        private static readonly DateUtil m_Instance = new DateUtil();
        public static DateUtil Instance { get { return m_Instance; } }
        private DateUtil() { }
        #endregion

        public enum DateTimeFormat
        {
            Default,
            Date,
            DateOnly,
            YYYYMMDD,
            D_YYYYMMDD,
            YearMonthDayHoursMinute,
            Server,
            MY_DATETIME,
            iMDDataFieldFormat
        }

        /// <summary>
        /// These patterns are tried in order by TryParseExact. An eight-digit bill date matches
        /// yyyyMMdd, and a server string with milliseconds matches the .fff pattern.
        /// </summary>
        private static readonly string[] m_Patterns =
        {
            "yyyyMMdd", "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss"
        };

        /// <summary>
        /// DateTime, bill date (yyyyMMdd) 또는 날짜 문자열을 DateTime으로. 변환할 수 없으면 DateTime.MinValue
        /// </summary>
        public DateTime ToDateTime(object value)
        {
            if (value is DateTime) return (DateTime)value;
            string text = ConvertUtil.Instance.ToString(value).Trim();
            DateTime result;
            if (DateTime.TryParseExact(text, m_Patterns, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)) return result;
            // This falls back to the current culture's parse, so the same text can read
            // differently under other regional settings.
            if (DateTime.TryParse(text, out result)) return result;
            return DateTime.MinValue;
        }

        /// <summary>
        /// 날짜를 format 문자열로. 날짜가 아니면 빈 문자열.
        /// </summary>
        public string GetFormatString(object value, DateTimeFormat format)
        {
            DateTime date = ToDateTime(value);
            // MinValue stands for unparseable here, so a real DateTime.MinValue input also yields
            // an empty string.
            if (date == DateTime.MinValue) return string.Empty;
            switch (format)
            {
                case DateTimeFormat.YYYYMMDD: return date.ToString("yyyyMMdd");
                case DateTimeFormat.D_YYYYMMDD: return date.ToString("yyyy-MM-dd");
                case DateTimeFormat.Date:
                // Date and DateOnly both give the current culture's short date.
                case DateTimeFormat.DateOnly: return date.ToShortDateString();
                case DateTimeFormat.YearMonthDayHoursMinute: return date.ToString("yyyyMMddHHmm");
                // Server and MY_DATETIME produce the same invariant text.
                case DateTimeFormat.Server: return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case DateTimeFormat.MY_DATETIME: return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case DateTimeFormat.iMDDataFieldFormat: return date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                // Default, and any format without its own case, uses DateTime.ToString() in the
                // current culture.
                default: return date.ToString();
            }
        }

        /// <summary>지금 시각을 format 문자열로</summary>
        public string GetFormatString(DateTimeFormat format)
        {
            // DateTime.Now is boxed and returned as it is by ToDateTime, so this overload is empty
            // only if the clock reads MinValue.
            return GetFormatString(DateTime.Now, format);
        }

        /// <summary>화면 표시용 날짜 (short date)</summary>
        public string GetDateFormatString(object value)
        {
            return GetFormatString(value, DateTimeFormat.Date);
        }
    }
}
