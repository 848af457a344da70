using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Retail.Util.Extensions
{
    /// <summary>
    /// 객체 확장 메서드
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// 깊은 복사: 이 라이브러리의 객체는 필드를 하나씩, 목록은 항목을 하나씩 다시 복사한다.
        /// 문자열, 값, 프레임워크 객체(DataSet, Image, ...)는 그대로 둔다.
        /// </summary>
        public static T DeepClone<T>(this T obj)
        {
            try
            {
                return (T)Clone(obj, new Dictionary<object, object>(new SameObject()));
            }
            catch
            {
                throw;
            }
        }

        private static object Clone(object obj, Dictionary<object, object> copies)
        {
            if (obj == null || obj is string || obj.GetType().IsValueType) return obj;
            object copy;
            if (copies.TryGetValue(obj, out copy)) return copy;
            Type type = obj.GetType();
            if (obj is IList && (type.IsArray || type.GetConstructor(Type.EmptyTypes) != null))
            {
                IList list = type.IsArray ? (IList)((Array)obj).Clone() : (IList)Activator.CreateInstance(type);
                copies[obj] = list;
                int i = 0;
                foreach (object item in (IList)obj)
                {
                    if (type.IsArray) list[i++] = Clone(item, copies);
                    else list.Add(Clone(item, copies));
                }
                return list;
            }
            if (type.Assembly != typeof(ObjectExtensions).Assembly) return obj;
            copy = FormatterServices.GetUninitializedObject(type);
            copies[obj] = copy;
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, Clone(field.GetValue(obj), copies));
                }
            }
            return copy;
        }

        /// <summary>같은 객체(참조)끼리만 같다: 서로 가리키는 객체도 한 번만 복사한다</summary>
        private class SameObject : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }
    }
}
