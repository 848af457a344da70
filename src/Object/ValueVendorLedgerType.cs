namespace Retail.Object
{
    /// <summary>
    /// 거래처원장 구분(Section) 코드
    /// </summary>
    public class ValueVendorLedgerType
    {
        public static readonly CodeNameValue Purchase = new CodeNameValue { Value = "1", Name = "Purchase" };
        public static readonly CodeNameValue Return = new CodeNameValue { Value = "2", Name = "Return" };
        public static readonly CodeNameValue Payment = new CodeNameValue { Value = "3", Name = "Payment" };
    }
}
