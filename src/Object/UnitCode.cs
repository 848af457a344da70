using System.Linq;
using System.Reflection;

namespace Retail.Object
{
    /// <summary>
    /// 코드 목록 T(UnitCodeValue static 필드를 가진 class/struct)에서 DB 값의 이름을 찾는다.
    /// Value Object 안의 코드 class는 UnitCode&lt;자신&gt;을 상속해 X.UnitCodeY.Name(값)으로도 부른다.
    /// </summary>
    public class UnitCode<T>
    {
        /// <summary>값의 이름 (로그인 언어). 목록에 없는 값이면 빈 문자열</summary>
        public static string Name(string value)
        {
            UnitCodeValue unitcode = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(UnitCodeValue))
                .Select(f => (UnitCodeValue)f.GetValue(null))
                .FirstOrDefault(u => u != null && u.Value == value);
            return unitcode == null ? string.Empty : LoginLanguage.Instance.GetValue(unitcode.Code);
        }
    }
}
