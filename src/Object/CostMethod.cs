namespace Retail.Object
{
    /// <summary>
    /// 매출 원가 기준 (기초 코드 A0207의 Field1). 그 밖의 값은 세금으로 계산한 원가를 그대로 쓴다
    /// </summary>
    public enum CostMethod
    {
        StandardCost = 1,
        LastInPrice = 2,
        AvgInPrice = 3
    }
}
