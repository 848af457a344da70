/*
 * Builds stored-procedure commands for role-to-menu permissions and maps result tables into
 * RoleMenuControl objects. Of the IDataLayer members, only Param_Select, Param_Update,
 * Param_Delete and FillData do work. GetData, SaveData and the single-argument Param_Insert throw
 * NotSupportedException, so inserts go through the two overloads that take a role and a
 * RoleMenuControl. Execution is left to the caller, and each builder stores its command on the
 * object's CommandParameter property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// RoleMenuControl Layer Class
    /// </summary>
    public class DLRoleMenuControl : CDataLayerBase, IDataLayer
    {
        /// <summary>
        /// Select
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%" as the role ID; how that value matches roles is up to the procedure.
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Select
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select(string roleid)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_RoleMenuControl_Get");
                param.AddParameter("@RoleID", roleid);

                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(object obj)
        {
            // Callers must use one of the overloads below, which take the role ID separately from
            // the object.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="rolepolicyparam"></param>
        /// <param name="rolemenucontrol"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(CommandParameter rolepolicyparam, RoleMenuControl rolemenucontrol)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_RoleMenuControl_Insert");

                // Adds the @RoleID SqlParameter taken from another command, so the role comes from
                // that command rather than from rolemenucontrol.RoleID. That command must already
                // have a @RoleID parameter.
                param.AddParameter(rolepolicyparam.GetSqlParam("@RoleID"));
                // Trim() is called on MenuID, UseLevel and HIDE, so a null in any of them throws
                // NullReferenceException before a command is returned.
                param.AddParameter("@MenuID", rolemenucontrol.MenuID.Trim());
                param.AddParameter("@UseLevel", rolemenucontrol.UseLevel.Trim());
                param.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);                
                param.AddParameter("@HIDE", rolemenucontrol.HIDE.Trim());

                rolemenucontrol.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="roleid"></param>
        /// <param name="rolemenucontrol"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(string roleid, RoleMenuControl rolemenucontrol)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_RoleMenuControl_Insert");

                // The role ID is given directly here and trimmed, so a null roleid throws.
                param.AddParameter("@RoleID", roleid.Trim());
                param.AddParameter("@MenuID", rolemenucontrol.MenuID.Trim());
                param.AddParameter("@UseLevel", rolemenucontrol.UseLevel.Trim());
                param.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);                
                param.AddParameter("@HIDE", rolemenucontrol.HIDE.Trim());

                rolemenucontrol.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                RoleMenuControl rolemenucontrol = (RoleMenuControl)obj;
                CommandParameter param = new CommandParameter("sp_PB_RoleMenuControl_Update");

                // RoleID is sent untrimmed here while the other text fields are trimmed, so any
                // padding in RoleID reaches the procedure as is.
                param.AddParameter("@RoleID", rolemenucontrol.RoleID);
                param.AddParameter("@MenuID", rolemenucontrol.MenuID.Trim());
                param.AddParameter("@UseLevel", rolemenucontrol.UseLevel.Trim());
                param.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);                
                param.AddParameter("@HIDE", rolemenucontrol.HIDE.Trim());

                rolemenucontrol.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                RoleMenuControl rolemenucontrol = (RoleMenuControl)obj;

                CommandParameter param = new CommandParameter("sp_PB_RoleMenuControl_Delete");
                // The delete command carries only @RoleID and no menu ID; which rows it affects is
                // decided by the procedure.
                param.AddParameter("@RoleID", rolemenucontrol.RoleID);

                rolemenucontrol.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }
        
        public object GetData()
        {
            throw new NotSupportedException();
        }

        public object SaveData(object obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 데이타레이어에서 사용하기 용이한 vo 변환 처리
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                // The argument must be a DataTable, and the result is a List<RoleMenuControl>
                // typed as object.
                DataTable dt = (DataTable)obj;

                List<RoleMenuControl> rolemenucontrollist = new List<RoleMenuControl>();
                foreach (DataRow dr in dt.Rows)
                {
                    // Reg_Employee holds the name that VarObject.g_EmployeeInfo.GetEmployeeName
                    // returns for the stored code, not the code itself. The inserts and
                    // Param_Update never send this field back and use the logged-in employee's
                    // code instead. HIDE is read through DataRowFieldValue, while the other
                    // columns use dr[...], which throws if a column is missing.
                    RoleMenuControl rolemenucontrol = new RoleMenuControl()
                    {
                        RoleID = ConvertUtil.Instance.ToString(dr["RoleID"]),
                        MenuID = ConvertUtil.Instance.ToString(dr["MenuID"]),
                        UseLevel = ConvertUtil.Instance.ToString(dr["UseLevel"]),
                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                        Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                        HIDE = ConvertUtil.Instance.DataRowFieldValue(dr, "HIDE"),

                    };

                    // Loaded rows start Unchanged.
                    rolemenucontrol.RowState = E_RowState.Unchanged;

                    rolemenucontrollist.Add(rolemenucontrol);
                }
                return rolemenucontrollist;
            }
            catch
            {
                throw;
            }
        }
    } //end class
} //end namespace
