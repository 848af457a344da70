// Stand-in for the outside library RENRAVEL.Utils.SQLBackup, which can't be had here: only the two
// enums that DLAutoMailExportOptionsGroup names. The database keeps their values as ints and the
// files only cast them, so no member is named.
namespace RENRAVEL.Utils.SQLBackup
{
    /// <summary>자동메일 발송 주기. DB에는 int 값으로 저장된다.</summary>
    public enum E_AutoMailSendSchedual { }

    /// <summary>자동메일 첨부 Grid 내보내기 형식. DB에는 int 값으로 저장된다.</summary>
    public enum E_UGridExportOptions { }
}
