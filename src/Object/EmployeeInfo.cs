using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// 직원 목록과 로그인 직원
    /// </summary>
    public class EmployeeInfo
    {
        public List<Employee> m_EmployeeList = new List<Employee>();
        public Employee m_LoginEmployee = LoginEmployee.Instance;

        /// <summary>직원 코드의 이름. 목록에 없으면 코드를 그대로 돌려준다.</summary>
        public string GetEmployeeName(string employeecode)
        {
            Employee employee = m_EmployeeList.Find(p => p.Employee_CODE == employeecode);
            return employee == null ? employeecode : employee.Name;
        }
    }
}
