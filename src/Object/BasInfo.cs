using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// 기초 코드(BASD) 목록. 코드는 BASH_CODE + BASD_CODE (예: "A0" + "207" = "A0207")
    /// </summary>
    public class BasInfo
    {
        public List<BASD> m_BASDList = new List<BASD>();

        /// <summary>코드의 BASD. 없으면 빈 BASD</summary>
        public BASD GetBASD(string code)
        {
            return m_BASDList.Find(p => p.BASH_CODE + p.BASD_CODE == code) ?? new BASD();
        }

        /// <summary>코드의 이름. 없으면 빈 문자열</summary>
        public string this[string code]
        {
            get { return GetBASD(code).Name ?? string.Empty; }
        }

        /// <summary>BASH_CODE가 bashcode인 BASD 목록</summary>
        public List<BASD> GetBASDList(string bashcode)
        {
            return m_BASDList.FindAll(p => p.BASH_CODE == bashcode);
        }
    }
}
