using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;

namespace Retail.Util.Extensions
{
    /// <summary>
    /// 객체 확장 메서드
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>깊은 복사: 필드를 하나씩 복사하고, 참조 필드(목록 포함)는 다시 복사한다</summary>
        public static T DeepClone<T>(this T obj)
        {
            return (T)Clone(obj);
        }

        private static object Clone(object obj)
        {
            if (obj == null || obj is string || obj.GetType().IsPrimitive || obj.GetType().IsEnum || obj is decimal || obj is DateTime) return obj;
            Type type = obj.GetType();
            if (obj is Array)
            {
                Array array = (Array)((Array)obj).Clone();
                for (int i = 0; i < array.Length; i++) array.SetValue(Clone(array.GetValue(i)), i);
                return array;
            }
            object copy = FormatterServices.GetUninitializedObject(type);
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, Clone(field.GetValue(obj)));
                }
            }
            return copy;
        }
    }
}
