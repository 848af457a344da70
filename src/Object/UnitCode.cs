using System.Reflection;

namespace Retail.Object
{
    /// <summary>
    /// 코드 → 이름. T의 public const string 필드가 코드를 갖고, 필드 이름이 그 코드의 이름이다.
    /// </summary>
    public static class UnitCode<T>
    {
        /// <summary>코드의 이름. 없는 코드는 빈 문자열</summary>
        public static string Name(string code)
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.IsLiteral && (field.GetValue(null) as string) == code) return field.Name;
            }
            return string.Empty;
        }
    }
}
