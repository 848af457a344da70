using System;

namespace Retail.Util
{
    /// <summary>
    /// 업무 Util: 전표일자(bill date, yyyyMMdd) 변환
    /// </summary>
    public class BizUtil
    {
        #region Instance
        private static readonly BizUtil m_Instance = new BizUtil();
        public static BizUtil Instance { get { return m_Instance; } }
        private BizUtil() { }
        #endregion

        /// <summary>날짜를 전표일자 yyyyMMdd로. 날짜가 아니면 빈 문자열</summary>
        public string MakeBillDate(object value)
        {
            return DateUtil.Instance.GetFormatString(value, DateUtil.DateTimeFormat.YYYYMMDD);
        }

        /// <summary>전표일자를 yyyy-MM-dd로</summary>
        public string ConvertBillDate(object value)
        {
            return DateUtil.Instance.GetFormatString(value, DateUtil.DateTimeFormat.D_YYYYMMDD);
        }

        /// <summary>전표일자를 short date로</summary>
        public string ConvertBillDateShort(object value)
        {
            return DateUtil.Instance.GetFormatString(value, DateUtil.DateTimeFormat.Date);
        }
    }
}
