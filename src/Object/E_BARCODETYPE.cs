namespace Retail.Object
{
    /// <summary>
    /// 바코드 종류. 품목의 BarcodeType 값이 이 Enum의 값이다.
    /// </summary>
    public enum E_BARCODETYPE
    {
    }
}
