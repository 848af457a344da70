namespace Retail.Object
{
    /// <summary>
    /// 거래처원장 합계 행 구분: 1 이월, 2 일계, 3 월계
    /// </summary>
    public class ValueVendorLedgerSumType
    {
        public static readonly UnitCodeValue CarriedForward = new UnitCodeValue { Value = "1" };
        public static readonly UnitCodeValue DaySum = new UnitCodeValue { Value = "2" };
        public static readonly UnitCodeValue MonthSum = new UnitCodeValue { Value = "3" };
    }
}
