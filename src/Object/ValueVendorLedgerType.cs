/*
 * Lists the vendor ledger section codes as UnitCodeValue fields. None of them sets Code, so
 * UnitCode<ValueVendorLedgerType>.Name("2") returns the field name "Return".
 */
namespace Retail.Object
{
    /// <summary>
    /// 거래처원장 구분(Section) 코드
    /// </summary>
    public class ValueVendorLedgerType
    {
        public static readonly UnitCodeValue Purchase = new UnitCodeValue { Value = "1" };
        public static readonly UnitCodeValue Return = new UnitCodeValue { Value = "2" };
        public static readonly UnitCodeValue Payment = new UnitCodeValue { Value = "3" };
    }
}
