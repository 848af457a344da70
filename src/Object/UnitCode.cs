using System.Reflection;

namespace Retail.Object
{
    /// <summary>
    /// T의 static UnitCodeValue 필드 묶음(예: Customer.UnitCodeType)에서 값의 이름을 찾는다.
    /// </summary>
    public class UnitCode<T>
    {
        /// <summary>
        /// 값이 같은 필드의 이름: Code가 있으면 그 언어의 글, 없으면 필드 이름. 없는 값이면 빈 문자열
        /// </summary>
        public static string Name(string value)
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                UnitCodeValue unitcode = field.GetValue(null) as UnitCodeValue;
                if (unitcode == null || unitcode.Value != value) continue;
                return string.IsNullOrEmpty(unitcode.Code) ? field.Name : LoginLanguage.Instance.GetValue(unitcode.Code);
            }
            return string.Empty;
        }
    }
}
