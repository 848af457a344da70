/*
 * Holds a role with its name, memo, menu entries and employees. Callers load and read it.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// RolePolicy Value Object
    /// </summary>
    public class RolePolicy
    {
        /// <summary>
        /// Only RoleMenuControlList is created here. m_EmployeeList stays null until it is
        /// assigned, so code that reads it must check for null first.
        /// </summary>
        public RolePolicy()
        {
            RoleMenuControlList = new List<RoleMenuControl>();
        }

        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string HIDE { get; set; }
        public string Memo { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string RoleID { get; set; }
        public List<RoleMenuControl> RoleMenuControlList { get; set; }
        public string RoleName { get; set; }
        public E_RowState RowState { get; set; }
        public List<Employee> m_EmployeeList { get; set; }
    }
}
