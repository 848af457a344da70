/*
 * Converts between enum numbers and enum names as strings, and deep-copies object graphs by
 * reflection. CopyObject starts the recursive Copy with a map from each original reference to its
 * copy. Because of that map, shared references stay shared in the copy and cycles end.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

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
            // Text that is not an integer, or a number with no defined member, gives an empty
            // string.
            if (!int.TryParse(value, out number) || !Enum.IsDefined(enumtype, number)) return string.Empty;
            return Enum.GetName(enumtype, number);
        }

        /// <summary>객체의 깊은 복사본. 문자열과 값 형식은 그대로, 나머지는 모든 필드를 복사한다.</summary>
        public object CopyObject(object source)
        {
            return Copy(source, new Dictionary<object, object>());
        }

        private object Copy(object source, Dictionary<object, object> copied)
        {
            // Strings and value types are returned as they are, so reference fields inside a boxed
            // struct are shared, not copied.
            if (source == null || source is string || source.GetType().IsValueType) return source;
            object target;
            // An object already met returns its existing copy, which keeps shared references
            // shared and ends cycles.
            if (copied.TryGetValue(source, out target)) return target;
            Type type = source.GetType();
            if (type.IsArray)
            {
                Array array = (Array)((Array)source).Clone();
                // The clone is registered before its elements are copied, so an array holding
                // itself resolves to the clone.
                copied.Add(source, array);
                for (int i = 0; i < array.Length; i++) array.SetValue(Copy(array.GetValue(i), copied), i);
                return array;
            }
            // The copy is made without running a constructor, then filled field by field up the
            // base chain. DeclaredOnly visits each base type's private fields once.
            target = FormatterServices.GetUninitializedObject(type);
            copied.Add(source, target);
            for (; type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(target, Copy(field.GetValue(source), copied));
            }
            return target;
        }

        /// <summary>Enum 이름의 값(숫자 문자열). 정의되지 않은 이름은 빈 문자열 (GetEnumName의 반대)</summary>
        public string GetEnumValue(Type enumtype, string name)
        {
            // Enum.IsDefined on a name is case-sensitive. The member's value is returned as int
            // text, the reverse of GetEnumName.
            if (name == null || !Enum.IsDefined(enumtype, name)) return string.Empty;
            return Convert.ToInt32(Enum.Parse(enumtype, name)).ToString();
        }
    }
}
