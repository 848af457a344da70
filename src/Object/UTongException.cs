using System;

namespace Retail.Object
{
    /// <summary>
    /// 데이터 레이어가 알리는 예외
    /// </summary>
    public class UTongException : Exception
    {
        public UTongException(string message)
            : base(message)
        {
        }
    }
}
