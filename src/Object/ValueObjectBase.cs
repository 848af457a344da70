using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Value Object의 공통 부분: 저장 때 만든 명령 (Output 값을 다시 읽는다)
    /// </summary>
    public class ValueObjectBase
    {
        public object CommandParameter { get; set; }
    }
}
