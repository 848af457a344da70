namespace Retail.Object
{
    /// <summary>
    /// 로그인한 POS 단말의 정보 (Singleton)
    /// </summary>
    public class LoginPOS
    {
        #region Instance
        private static readonly LoginPOS m_Instance = new LoginPOS();
        public static LoginPOS Instance { get { return m_Instance; } }

        private LoginPOS()
        {
            POSMode = E_POSMode.Normal;
        }
        #endregion

        /// <summary>POS 단말의 실행 방식</summary>
        public enum E_POSMode { Normal }

        public E_POSMode POSMode { get; set; }
    }
}
