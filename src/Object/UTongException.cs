using System;

namespace Retail.Object
{
    /// <summary>
    /// 업무 처리 중 잘못을 알리는 예외
    /// </summary>
    public class UTongException : Exception
    {
        public UTongException(string message)
            : base(message)
        {
        }
    }
}
