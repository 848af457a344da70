using System.Reflection;

namespace Retail.Object
{
    /// <summary>
    /// 코드 묶음(UnitCode...)의 기반: T에 선언된 문자열 상수가 코드이고 상수 이름이 그 이름이다.
    /// </summary>
    public class UnitCode<T>
    {
        /// <summary>코드의 이름. T에 없는 코드는 빈 문자열</summary>
        public static string Name(string code)
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.IsLiteral && object.Equals(field.GetValue(null), code)) return field.Name;
            }
            return string.Empty;
        }
    }
}
