namespace RENRAVEL.Utils.SQLBackup
{
    /// <summary>자동메일 첨부 Grid 내보내기 형식. DB에는 int 값으로 저장된다.</summary>
    public enum E_UGridExportOptions { }
}
