using System;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// 로그인한 POS (Singleton). POS 화면이 로그인 때 채운다.
    /// </summary>
    public class LoginPOS
    {
        private static readonly LoginPOS m_Instance = new LoginPOS();
        public static LoginPOS Instance { get { return m_Instance; } }

        private LoginPOS()
        {
        }

        /// <summary>새 전표의 판매일자 (yyyyMMdd, 오늘)</summary>
        public string GetBillHDATE()
        {
            return BizUtil.Instance.MakeBillDate(DateTime.Now);
        }
    }
}
