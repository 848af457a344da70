namespace RENRAVEL.Utils.SQLBackup
{
    /// <summary>자동메일 발송 주기. DB에는 int 값으로 저장된다.</summary>
    public enum E_AutoMailSendSchedual { }
}
