using System;

namespace Retail.Object
{
    /// <summary>
    /// 화면에 그대로 보일 업무 메시지를 알리는 예외
    /// </summary>
    public class UTongException : Exception
    {
        public UTongException(string message)
            : base(message)
        {
        }
    }
}
