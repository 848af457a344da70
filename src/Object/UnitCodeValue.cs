namespace Retail.Object
{
    /// <summary>
    /// 코드 목록의 한 값: 저장 값(Value), 이름의 언어 코드(Code), 순서(OrderNo)
    /// </summary>
    public class UnitCodeValue
    {
        public string Code { get; set; }
        public int OrderNo { get; set; }
        public string Value { get; set; }
    }
}
