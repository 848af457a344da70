using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// 로그인한 직원의 언어 (Singleton): 메시지 코드를 그 언어의 글로 바꾼다.
    /// </summary>
    public class LoginLanguage
    {
        private static readonly LoginLanguage m_Instance = new LoginLanguage();
        public static LoginLanguage Instance { get { return m_Instance; } }

        private LoginLanguage()
        {
            m_LanguageList = new Dictionary<string, string>();
        }

        public E_Language UseLanguageEnum { get; set; }

        /// <summary>메시지 코드 → 글. 언어 팩을 읽을 때 채운다.</summary>
        public Dictionary<string, string> m_LanguageList { get; set; }

        /// <summary>코드의 글. 언어 팩에 없으면 코드를 그대로 돌려준다.</summary>
        public string GetValue(string code)
        {
            string text;
            return m_LanguageList.TryGetValue(code, out text) ? text : code;
        }
    }
}
