namespace Retail.Object
{
    /// <summary>
    /// 코드 값 하나: 저장되는 값(Value), 이름의 언어 코드(Code), 보이는 순서(OrderNo)
    /// </summary>
    public class UnitCodeValue
    {
        public string Code { get; set; }
        public int OrderNo { get; set; }
        public string Value { get; set; }
    }
}
