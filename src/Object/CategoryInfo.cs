/*
 * Maps large, middle and small category codes to names; all three getters share one lookup that
 * gives an empty string for unknown codes.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// 대/중/소 분류 코드 → 이름
    /// </summary>
    public class CategoryInfo
    {
        public Dictionary<string, string> m_LargeCategoryList = new Dictionary<string, string>();
        public Dictionary<string, string> m_MiddleCategoryList = new Dictionary<string, string>();
        public Dictionary<string, string> m_SmallCategoryList = new Dictionary<string, string>();

        public string GetLargeCategoryName(string code) { return GetName(m_LargeCategoryList, code); }
        public string GetMiddleCategoryName(string code) { return GetName(m_MiddleCategoryList, code); }
        public string GetSmallCategoryName(string code) { return GetName(m_SmallCategoryList, code); }

        /// <summary>없는 코드는 빈 문자열</summary>
        private string GetName(Dictionary<string, string> list, string code)
        {
            string name;
            // A null code becomes the empty string first, because Dictionary.TryGetValue throws on
            // a null key; keys compare case-sensitively, so "a1" does not find "A1".
            return list.TryGetValue(code ?? string.Empty, out name) ? name : string.Empty;
        }
    }
}
