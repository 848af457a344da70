using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// 프로그램 메뉴 (Singleton). 시작 화면(Splash)이 읽은 전체 메뉴를 둔다.
    /// </summary>
    public class SystemMenu
    {
        private static readonly SystemMenu m_Instance = new SystemMenu();
        public static SystemMenu Instance { get { return m_Instance; } }

        private SystemMenu()
        {
            m_AllMenusFromSplash = new List<MenuManager>();
        }

        /// <summary>시작 화면에서 읽은 전체 메뉴</summary>
        public List<MenuManager> m_AllMenusFromSplash { get; set; }
    }
}
