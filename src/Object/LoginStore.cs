namespace Retail.Object
{
    /// <summary>
    /// 로그인한 매장 (Singleton). 화면이 로그인 때 채운다.
    /// </summary>
    public class LoginStore : Store
    {
        private static readonly LoginStore m_Instance = new LoginStore();
        public static LoginStore Instance { get { return m_Instance; } }

        private LoginStore()
        {
        }
    }
}
