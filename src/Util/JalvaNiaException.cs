using System;

namespace Retail.Util
{
    /// <summary>
    /// 업무 규칙 위반을 알리는 예외
    /// </summary>
    public class JalvaNiaException : Exception
    {
        public JalvaNiaException(string message)
            : base(message)
        {
        }
    }
}
