using System;

namespace Retail.Object
{
    /// <summary>
    /// 업무 규칙 위반을 알리는 예외
    /// </summary>
    public class UTongException : Exception
    {
        public UTongException(string message)
            : base(message)
        {
        }
    }
}
