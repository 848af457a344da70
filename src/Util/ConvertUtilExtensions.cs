using System;

namespace Retail.Util
{
    /// <summary>
    /// ConvertUtil 확장: .NET 반올림 방식(MidpointRounding)으로 반올림
    /// </summary>
    public static class ConvertUtilExtensions
    {
        /// <summary>금액을 digits 자리로 주어진 반올림 방식에 따라 반올림한 글</summary>
        public static string RoundAmount(this ConvertUtil util, object value, int digits, MidpointRounding rounding)
        {
            return util.ToString(Math.Round(util.ToDecimal(value), Math.Min(digits, 28), rounding));
        }
    }
}
