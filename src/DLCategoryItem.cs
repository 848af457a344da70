/*
 * Builds the stored-procedure commands that read, insert, update and delete category items, and
 * turns the rows read back into CategoryItem objects. Each Param_ method creates a
 * CommandParameter for one procedure. The insert, update and delete versions fill it from a
 * CategoryItem passed as object and attach it to that object's CommandParameter property. GetData
 * runs the select through the inherited GetProc and passes the first result table to FillData. On
 * insert and update, the registering employee comes from the logged-in employee singleton rather
 * than from the item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    public class DLCategoryItem: CDataLayerBase
    {
        /// <summary>
        /// 소분류명을 가져오는 Procedure
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Calls the one-argument overload with the literal "%" as the code; this is the
                // command GetData runs to fetch the list.
                return this.Param_Select("%");
            }
            catch
            {
                // A bare throw rethrows the caught exception with its stack trace intact, so this
                // and the other catch blocks add no handling of their own.
                throw;
            }
        }

        public CommandParameter Param_Select(string categoryitemcode)
        {
            try
            {
                CommandParameter objCmdParam = new CommandParameter("sp_PB_CategoryItem_Get");
                //Input
                objCmdParam.AddParameter("@CategoryItem_CODE", categoryitemcode);
                return objCmdParam;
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
                // The code parameter is declared as a VarChar output of size 5, so its value is
                // meant to come back from the procedure rather than be supplied; the command is
                // stored on objInfo so it can be reached from the item after it runs.
                CommandParameter objCmdParam = new CommandParameter("sp_PB_CategoryItem_Insert");
                // A null obj passes this cast and then fails with NullReferenceException on the
                // first property read; any other type fails here with InvalidCastException.
                Retail.Object.CategoryItem objInfo = (Retail.Object.CategoryItem)obj;
                //Input
                objCmdParam.AddParameter("@CategoryItem_CODE", objInfo.CategoryItem_CODE, ParameterDirection.Output, SqlDbType.VarChar, 5);
                objCmdParam.AddParameter("@CategoryItemName", objInfo.CategoryItemName);
                objCmdParam.AddParameter("@HIDE", objInfo.HIDE);
                // Records the logged-in employee's code as the registering employee, whatever the
                // item itself holds.
                objCmdParam.AddParameter("@REG_EMPLOYEE", Retail.Object.LoginEmployee.Instance.Employee_CODE);
                objInfo.CommandParameter = objCmdParam;
                return objCmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(object obj)
        {
            try
            {
                CommandParameter objCmdParam = new CommandParameter("sp_PB_CategoryItem_Update");
                Retail.Object.CategoryItem objInfo = (Retail.Object.CategoryItem)obj;
                //Input
                objCmdParam.AddParameter("@CategoryItem_CODE", objInfo.CategoryItem_CODE);
                objCmdParam.AddParameter("@CategoryItemName", objInfo.CategoryItemName);
                objCmdParam.AddParameter("@HIDE", objInfo.HIDE);
                objCmdParam.AddParameter("@REG_EMPLOYEE", Retail.Object.LoginEmployee.Instance.Employee_CODE);
                objInfo.CommandParameter = objCmdParam;
                return objCmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                // Only the code is sent for deletion; no employee is recorded.
                CommandParameter objCmdParam = new CommandParameter("sp_PB_CategoryItem_Delete");
                Retail.Object.CategoryItem objInfo = (Retail.Object.CategoryItem)obj;
                //Input
                objCmdParam.AddParameter("@CategoryItem_CODE", objInfo.CategoryItem_CODE);
                objInfo.CommandParameter = objCmdParam;
                return objCmdParam;
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            try
            {
                List<CommandParameter> objLst = new List<CommandParameter>();
                objLst.Add(this.Param_Select());
                // GetProc takes the list by ref and returns a DataSet; only its first table is
                // read, so the single select must produce the category rows there.
                DataSet ds = this.GetProc(ref objLst);
                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 전체데이터를 가져오는 함수
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                // The as cast yields null for anything that is not a DataTable, and the Rows
                // access below then throws NullReferenceException; an empty table gives an empty
                // list.
                DataTable objDt = obj as DataTable;
                List<Retail.Object.CategoryItem> objCategoryItemLst = new List<Retail.Object.CategoryItem>();
                for (int i = 0; i < objDt.Rows.Count; ++i)
                {
                    // Reg_Employee is filled with the employee name looked up from the row's code,
                    // not with the code itself, and every item built here gets RowState
                    // DataSource.
                    Retail.Object.CategoryItem objinfo = new Retail.Object.CategoryItem
                    {
                        CategoryItem_CODE = Util.ConvertUtil.Instance.ToString(objDt.Rows[i]["CategoryItem_CODE"]),
                        CategoryItemName = Util.ConvertUtil.Instance.ToString(objDt.Rows[i]["CategoryItemName"]),
                        Reg_Employee = Retail.Object.VarObject.g_EmployeeInfo.GetEmployeeName(Util.ConvertUtil.Instance.ToString(objDt.Rows[i]["Reg_Employee"])),
                        Reg_Date = Util.ConvertUtil.Instance.ToString(objDt.Rows[i]["Reg_Date"]),
                        HIDE = Util.ConvertUtil.Instance.ToString(objDt.Rows[i]["HIDE"]),
                        RowState = Retail.Object.E_RowState.DataSource

                    };
                    objCategoryItemLst.Add(objinfo);
                }

                return objCategoryItemLst;
            }
            catch
            {
                throw;
            }
        }
    }
}
