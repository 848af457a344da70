namespace Retail.Object
{
    /// <summary>
    /// 코드 값 하나: DB 값(Value), 이름의 언어 코드(Code), 목록 순서(OrderNo)
    /// </summary>
    public class UnitCodeValue
    {
        public string Code { get; set; }
        public int OrderNo { get; set; }
        public string Value { get; set; }
    }
}
