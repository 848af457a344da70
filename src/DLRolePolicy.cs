/*
 * Moves role policies between stored procedures and RolePolicy objects, along with each role's
 * menu controls and employees. The Param_ methods only build CommandParameter objects that name a
 * procedure and its arguments. GetData and SaveData gather those into a list and run them in one
 * GetProc or ExecProc call. Reading fills RolePolicy rows, then attaches menu controls and
 * employees by matching RoleID. Saving picks commands from each object's RowState, reads back the
 * new RoleID after an insert, copies it and the role name to related objects, and marks everything
 * Original.
 */
using System.Collections.Generic;
using System.Data;
using Retail.Util;
using Retail.Object;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLRolePolicy : CDataLayerBase, IDataLayer
    {
		#region Param
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string roleid)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_RolePolicy_Get");
				cmdParam.AddParameter("@RoleID", roleid);
				return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                RolePolicy rolepolicy = (RolePolicy) obj;
				CommandParameter cmdParam = new CommandParameter("sp_PB_RolePolicy_Insert");
                cmdParam.AddParameter("@RoleID", rolepolicy.RoleID,ParameterDirection.Output,SqlDbType.VarChar,3);
				cmdParam.AddParameter("@RoleName", rolepolicy.RoleName);
				cmdParam.AddParameter("@Memo", rolepolicy.Memo);
				// REG_EMPLOYEE comes from the logged-in employee, not from the RolePolicy.
				cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
				cmdParam.AddParameter("@HIDE", rolepolicy.HIDE);
                rolepolicy.CommandParameter = cmdParam;
                rolepolicy.CmdParamID = cmdParam.UniqueID;
				return cmdParam;
            }

            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike Param_Insert, this sends RoleID as input and leaves CmdParamID unset, since
        /// nothing is read back after an update.
        /// </summary>
        public CommandParameter Param_Update(object obj)
        {
            RolePolicy rolepolicy = (RolePolicy) obj;
			CommandParameter cmdParam = new CommandParameter("sp_PB_RolePolicy_Update");
			cmdParam.AddParameter("@RoleID", rolepolicy.RoleID);
			cmdParam.AddParameter("@RoleName", rolepolicy.RoleName);
			cmdParam.AddParameter("@Memo", rolepolicy.Memo);
			cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
			cmdParam.AddParameter("@HIDE", rolepolicy.HIDE);
            rolepolicy.CommandParameter = cmdParam;
			return cmdParam;
		}

        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                RolePolicy rolepolicy = (RolePolicy) obj;
				CommandParameter cmdParam = new CommandParameter("sp_PB_RolePolicy_Delete");
				cmdParam.AddParameter("@RoleID", rolepolicy.RoleID);
                rolepolicy.CommandParameter = cmdParam;
				return cmdParam;
            }
            catch
            {
                throw;
            }
        }
		#endregion

		#region Function
        /// <summary>
        /// Both selects go in one list, so Tables[0] holds the role policy rows and Tables[1] the
        /// role menu control rows, in the order the commands were added.
        /// </summary>
        public object GetData()
        {
            try
            {
                DLRoleMenuControl rolemenucontrol = new DLRoleMenuControl();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(Param_Select());
                cmdParamList.Add(rolemenucontrol.Param_Select());
                DataSet dataSet = GetProc(ref cmdParamList);
                List<RolePolicy> rolepolicylist = (List<RolePolicy>) FillData(dataSet.Tables[0]);
                List<RoleMenuControl> rolemenucontrollist = (List<RoleMenuControl>) rolemenucontrol.FillData(dataSet.Tables[1]);
                // Each role gets the menu controls and employees whose RoleID equals its own. A
                // role with no match gets an empty list, and children whose RoleID matches no role
                // are attached nowhere. Employees come from the global employee list, not from
                // this query.
                Merge(rolepolicylist, rolemenucontrollist);
                MergeEmployee(rolepolicylist, VarObject.g_EmployeeInfo.m_EmployeeList);
                return rolepolicylist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// obj must be a dictionary with a RolePolicy under "RolePolicy" and a List&lt;Employee&gt;
        /// under "Employee". A missing key throws KeyNotFoundException before any command is built.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                Dictionary<string, object> dicObject = (Dictionary<string, object>)obj; 
                RolePolicy rolepolicy = (RolePolicy) dicObject["RolePolicy"];
                List<Employee> employeelist = (List<Employee>)dicObject["Employee"];
                
                DLRoleMenuControl rollmenucontrol = new DLRoleMenuControl();
                DLEmployee dlEmployee = new DLEmployee();
                
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                switch (rolepolicy.RowState)
                {
                    case E_RowState.Insert:
                        // Menu control and employee commands receive the insert command itself
                        // rather than a RoleID, because the new id exists only as that command's
                        // output until ExecProc runs. For example, a new role with 2 menu controls
                        // and 3 employees yields 1 + 2 + 3 = 6 commands.
                        CommandParameter cmdParam = Param_Insert(rolepolicy);
                        cmdParamList.Add(cmdParam);
                        rolepolicy.RoleMenuControlList.ForEach(roleMenuControl => cmdParamList.Add(rollmenucontrol.Param_Insert(cmdParam, roleMenuControl)));
                        foreach (Employee empl in employeelist)
                        {
                            cmdParamList.Add(dlEmployee.Param_Update(cmdParam,empl));
                        }
                        break;
                    // Only changed children are sent here: menu controls in Insert or Update state
                    // and employees in Update state. Menu controls in states Insert, Original,
                    // Update and employees in Update, Original, Original give 1 + 2 + 1 = 4
                    // commands.
                    case E_RowState.Update:
                        cmdParamList.Add(Param_Update(rolepolicy));
                        rolepolicy.RoleMenuControlList.ForEach(
                            delegate(RoleMenuControl rolemenucontrol)
                            {
                                switch (rolemenucontrol.RowState)
                                {
                                    case E_RowState.Insert:
                                        cmdParamList.Add(rollmenucontrol.Param_Insert(rolepolicy.RoleID, rolemenucontrol));
                                        break;
                                    case E_RowState.Update:
                                        cmdParamList.Add(rollmenucontrol.Param_Update(rolemenucontrol));
                                        break;
                                }
                            }
                        );
                        foreach (Employee empl in employeelist.FindAll(p => p.RowState == E_RowState.Update))
                        {
                            cmdParamList.Add(dlEmployee.Param_Update(empl));
                        }
                        break;
                    case E_RowState.Delete:
                        cmdParamList.Add(Param_Update(rolepolicy));
                        break;
                }

                // If ExecProc throws, the exception leaves before any object below is changed, so
                // every RowState stays as it was.
                ExecProc(ref cmdParamList);

                if (rolepolicy.RowState == E_RowState.Insert)
                {
                    // Finds the insert command by the UniqueID saved in Param_Insert and copies
                    // its @RoleID output to the role and then to every employee in the list.
                    rolepolicy.RoleID = GetParameterValue(cmdParamList, rolepolicy.CmdParamID, "@RoleID");
                    employeelist.ForEach(
                        delegate(Employee employee)
                        {
                            employee.RoleID = rolepolicy.RoleID;
                        });
                }
                // The role name is copied to every employee in the list, whatever its RowState.
                employeelist.ForEach(
                    delegate(Employee employee)
                    {
                        employee.RoleName = rolepolicy.RoleName;
                    });

                // Menu controls still in Insert state take the role's id; on the Update path this
                // is the RoleID the role already held.
                foreach (RoleMenuControl rolmenucontrol in rolepolicy.RoleMenuControlList)
                {
                    if (rolmenucontrol.RowState == E_RowState.Insert)
                    {
                        rolmenucontrol.RoleID = rolepolicy.RoleID;
                    }

                }

                // States are reset only after the checks above, which depend on the old Insert
                // state; resetting earlier would skip reading back the new id.
                rolepolicy.RowState = E_RowState.Original;
                rolepolicy.RoleMenuControlList.ForEach(
                    delegate(RoleMenuControl rolemenucontrol)
                    {
                        rolemenucontrol.RowState = E_RowState.Original;
                    }
                );
                employeelist.ForEach(
                    delegate(Employee employee)
                    {
                        employee.RowState = E_RowState.Original;
                    }
                );
                return dicObject;
            }
            catch
            {
                throw;
            }
        }
          
         /// <summary>
         /// Reg_Employee holds the employee name looked up from the stored code, and every column,
         /// Reg_Date included, is kept as a string through ConvertUtil.
         /// </summary>
         public object FillData(object obj)
        {
            try
            {
                DataRow row = (DataRow) obj;
                RolePolicy rolepolicy = new RolePolicy
                {
		  RoleID	= ConvertUtil.Instance.ToString(row["RoleID"]),
		  RoleName	= ConvertUtil.Instance.ToString(row["RoleName"]),
		  Memo	= ConvertUtil.Instance.ToString(row["Memo"]),
		  HIDE	= ConvertUtil.Instance.ToString(row["HIDE"]),
		  Reg_Employee	= VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(row["Reg_Employee"])),
		  Reg_Date	= ConvertUtil.Instance.ToString(row["Reg_Date"])
                };
                rolepolicy.RowState = E_RowState.Original;
                return rolepolicy;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Builds one RolePolicy per row in table order; an empty table gives an empty list.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<RolePolicy> rolepolicylist = new List<RolePolicy>();
                foreach (DataRow row in dt.Rows)
                {
                    RolePolicy rolepolicy = (RolePolicy) FillData(row);
                    rolepolicylist.Add(rolepolicy);
                }
                return rolepolicylist;
            }
            catch
            {
                throw;
            }

        }

        public void Merge(List<RolePolicy> rolepolicylist, List<RoleMenuControl> rolemenucontrollist)
        {
            try
            {
                rolepolicylist.ForEach(
                    delegate(RolePolicy rolepolicy)
                    {
                        rolepolicy.RoleMenuControlList = rolemenucontrollist.FindAll(p => p.RoleID == rolepolicy.RoleID);
                    }
                );
            }
            catch
            {
                throw;
            }
        }

        public void MergeEmployee(List<RolePolicy> rolepolicylist, List<Employee> employeelist)
        {
            try
            {
                rolepolicylist.ForEach(
                    delegate(RolePolicy rolepolicy)
                    {
                        rolepolicy.m_EmployeeList = employeelist.FindAll(p => p.RoleID == rolepolicy.RoleID);
                    }
                );
            }
            catch
            {
                throw;
            }
        }

		#endregion
	}
}
