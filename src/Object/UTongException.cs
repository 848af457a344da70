using System;

namespace Retail.Object
{
    /// <summary>
    /// 데이터 계층이 알리는 예외
    /// </summary>
    public class UTongException : Exception
    {
        public UTongException(string message)
            : base(message)
        {
        }
    }
}
