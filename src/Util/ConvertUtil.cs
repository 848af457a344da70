using System;
using System.Data;
using System.Globalization;

namespace Retail.Util
{
    /// <summary>
    /// 값 변환 Util: DB 값(null, DBNull 포함)을 안전하게 변환한다. 변환할 수 없는 값은 기본값이 된다.
    /// </summary>
    public class ConvertUtil
    {
        #region Instance
        private static readonly ConvertUtil m_Instance = new ConvertUtil();
        public static ConvertUtil Instance { get { return m_Instance; } }
        private ConvertUtil() { }
        #endregion

        /// <summary>반올림 방식</summary>
        public enum E_RoundType { Round, RoundUp, RoundDown }

        #region To...
        public string ToString(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            return value.ToString();
        }

        /// <summary>빈 값이면 defaultvalue를 돌려준다.</summary>
        public string ToString(object value, string defaultvalue)
        {
            string text = ToString(value);
            return text.Length == 0 ? defaultvalue : text;
        }

        /// <summary>row의 column 값을 문자열로 (DataRowFieldValue와 같다).</summary>
        public string ToString(DataRow row, string column)
        {
            return DataRowFieldValue(row, column);
        }

        public decimal ToDecimal(object value)
        {
            decimal result;
            if (value is decimal) return (decimal)value;
            if (value is IConvertible && !(value is string) && !(value is DBNull)) return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return decimal.TryParse(ToString(value), NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0m;
        }

        public int ToInt32(object value)
        {
            return (int)Math.Truncate(ToDecimal(value));
        }

        public long ToInt64(object value)
        {
            return (long)Math.Truncate(ToDecimal(value));
        }

        public double ToDouble(object value)
        {
            return (double)ToDecimal(value);
        }

        /// <summary>"1", "true", "Y"는 true, 그 외는 false</summary>
        public bool ToBoolean(object value)
        {
            if (value is bool) return (bool)value;
            string text = ToString(value).Trim();
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("Y", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>bool을 DB의 "1"/"0"으로</summary>
        public string ToBoolString(object value)
        {
            return ToBoolean(value) ? "1" : "0";
        }

        /// <summary>변환할 수 없으면 DateTime.MinValue</summary>
        public DateTime ToDateTime(object value)
        {
            return DateUtil.Instance.ToDateTime(value);
        }

        /// <summary>SQL Server에 넘길 날짜 문자열 (yyyy-MM-dd HH:mm:ss)</summary>
        public string ToSQLDateTime(object value)
        {
            return DateUtil.Instance.GetFormatString(value, DateUtil.DateTimeFormat.Server);
        }

        /// <summary>DB에는 분 단위 정수로 저장된 시간을 TimeSpan으로</summary>
        public TimeSpan ToTimeSpan(object value)
        {
            if (value is TimeSpan) return (TimeSpan)value;
            return TimeSpan.FromMinutes(ToDouble(value));
        }

        /// <summary>TimeSpan을 분 단위 정수로 (ToTimeSpan의 반대)</summary>
        public int ToIntFromTimeSpan(object value)
        {
            return value is TimeSpan ? (int)((TimeSpan)value).TotalMinutes : ToInt32(value);
        }

        /// <summary>금액을 digits 자리로 반올림/올림/버림한 글 (값 객체의 금액은 글로 둔다).</summary>
        public string RoundAmount(object value, int digits, E_RoundType roundtype)
        {
            decimal amount = ToDecimal(value);
            decimal scale = (decimal)Math.Pow(10, Math.Min(digits, 28));
            switch (roundtype)
            {
                case E_RoundType.RoundUp:
                    return ToString(Math.Ceiling(amount * scale) / scale);
                case E_RoundType.RoundDown:
                    return ToString(Math.Truncate(amount * scale) / scale);
                default:
                    return ToString(Math.Round(amount, Math.Min(digits, 28), MidpointRounding.AwayFromZero));
            }
        }
        #endregion

        /// <summary>
        /// row의 column 값을 문자열로. 그 column이 없는 row이면 빈 문자열.
        /// </summary>
        public string DataRowFieldValue(DataRow row, string column)
        {
            if (row == null || !row.Table.Columns.Contains(column)) return string.Empty;
            return ToString(row[column]);
        }

        /// <summary>
        /// row의 column 값을 문자열로. 그 column이 없는 row이면 defaultvalue.
        /// </summary>
        public string DataRowFieldValue(DataRow row, string column, string defaultvalue)
        {
            if (row == null || !row.Table.Columns.Contains(column)) return defaultvalue;
            return ToString(row[column]);
        }

        /// <summary>trim이면 앞뒤 공백(고정 길이 char 열)을 뗀 값</summary>
        public string DataRowFieldValue(DataRow row, string column, bool trim)
        {
            string value = DataRowFieldValue(row, column);
            return trim ? value.Trim() : value;
        }
    }
}
