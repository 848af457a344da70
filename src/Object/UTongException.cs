using System;

namespace Retail.Object
{
    /// <summary>
    /// 데이터 층이 처리할 수 없는 경우를 알리는 예외
    /// </summary>
    public class UTongException : Exception
    {
        public UTongException(string message)
            : base(message)
        {
        }
    }
}
