using System.Reflection;

namespace Retail.Object
{
    /// <summary>
    /// T의 static UnitCodeValue 필드로 된 코드 목록
    /// </summary>
    public static class UnitCode<T>
    {
        /// <summary>저장 값의 이름 (로그인 언어). 목록에 없으면 빈 문자열</summary>
        public static string Name(string value)
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                UnitCodeValue unitcode = field.GetValue(null) as UnitCodeValue;
                if (unitcode != null && unitcode.Value == value) return LoginLanguage.Instance.GetValue(unitcode.Code);
            }
            return string.Empty;
        }
    }
}
