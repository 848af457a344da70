namespace Retail.Util.Extensions
{
    /// <summary>
    /// 객체 확장 메서드
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>깊은 복사본 (ObjectUtil.CopyObject)</summary>
        public static T DeepClone<T>(this T source)
        {
            return (T)ObjectUtil.Instance.CopyObject(source);
        }
    }
}
