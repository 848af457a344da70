using System;

namespace Retail.Util
{
    /// <summary>
    /// 객체 관련 Util
    /// </summary>
    public class ObjectUtil
    {
        #region Instance
        private static readonly ObjectUtil m_Instance = new ObjectUtil();
        public static ObjectUtil Instance { get { return m_Instance; } }
        private ObjectUtil() { }
        #endregion

        /// <summary>Enum 값(숫자 문자열)의 이름. 정의되지 않은 값은 빈 문자열</summary>
        public string GetEnumName(Type enumtype, string value)
        {
            int number;
            if (!int.TryParse(value, out number) || !Enum.IsDefined(enumtype, number)) return string.Empty;
            return Enum.GetName(enumtype, number);
        }

        /// <summary>Enum 이름의 값(숫자 문자열). 정의되지 않은 이름은 빈 문자열 (GetEnumName의 반대)</summary>
        public string GetEnumValue(Type enumtype, string name)
        {
            if (name == null || !Enum.IsDefined(enumtype, name)) return string.Empty;
            return Convert.ToInt32(Enum.Parse(enumtype, name)).ToString();
        }
    }
}
