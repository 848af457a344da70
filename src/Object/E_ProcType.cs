namespace Retail.Object
{
    /// <summary>
    /// 조회 프로시저 종류: Compact는 가벼운 목록, List는 전체 목록
    /// </summary>
    public enum E_ProcType
    {
        Compact, List
    }
}
