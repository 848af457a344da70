namespace Retail.Object
{
    /// <summary>
    /// 로그인한 직원 (Singleton). 화면이 로그인 때 채운다.
    /// </summary>
    public class LoginEmployee : Employee
    {
        private static readonly LoginEmployee m_Instance = new LoginEmployee();
        public static LoginEmployee Instance { get { return m_Instance; } }

        private LoginEmployee()
        {
        }

        /// <summary>POS에서 판매 직원으로 고른 직원 코드</summary>
        public string EmployeeSelectCode { get; set; }

        /// <summary>POS에서 판매 직원으로 고른 직원 이름</summary>
        public string EmployeeSelectName { get; set; }
    }
}
