using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// 매장 목록과 로그인 매장
    /// </summary>
    public class StoreInfo
    {
        public List<Store> m_StoreList = new List<Store>();
        public Store m_LoginStore = new Store();

        /// <summary>매장 코드의 Store. 없으면 null</summary>
        public Store GetStore(string storecode)
        {
            return m_StoreList.Find(p => p.Store_CODE == storecode);
        }

        /// <summary>매장 코드의 이름. 없으면 빈 문자열</summary>
        public string GetStoreName(string storecode)
        {
            Store store = GetStore(storecode);
            return store == null ? string.Empty : store.Name;
        }
    }
}
