namespace Retail.Object
{
    /// <summary>
    /// 거래처원장 합계 행 구분: 1 이월, 2 일계, 3 월계
    /// </summary>
    public class ValueVendorLedgerSumType
    {
        public static readonly CodeNameValue CarriedForward = new CodeNameValue { Value = "1", Name = "Carried Forward" };
        public static readonly CodeNameValue DaySum = new CodeNameValue { Value = "2", Name = "Day Total" };
        public static readonly CodeNameValue MonthSum = new CodeNameValue { Value = "3", Name = "Month Total" };
    }
}
