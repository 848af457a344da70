using System.Reflection;

namespace Retail.Object
{
    /// <summary>
    /// 코드 → 이름. T의 public static CodeNameValue 필드들이 코드(Value)와 이름(Name)을 갖는다.
    /// </summary>
    public static class UnitCode<T>
    {
        /// <summary>코드의 이름. 없는 코드는 빈 문자열</summary>
        public static string Name(string code)
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                CodeNameValue unit = field.GetValue(null) as CodeNameValue;
                if (unit != null && unit.Value == code) return unit.Name;
            }
            return string.Empty;
        }
    }
}
