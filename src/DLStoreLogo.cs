/*
 * Reads and writes store logos through stored procedures, one StoreLogo per store code with its
 * image held as binary. GetData runs a single select for all stores and turns each result row into
 * a StoreLogo. SaveData picks the insert, update or delete command from the object's RowState,
 * runs it, and marks the object Original. The Param_ methods only build commands and record them
 * on the StoreLogo.
 */
using System.Collections.Generic;
using System.Data;
using Retail.Util;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLStoreLogo : CDataLayerBase, IDataLayer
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

        public CommandParameter Param_Select(string storecode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_StoreLogo_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The image goes with SqlDbType.Image so the byte array is passed as binary. REG_EMPLOYEE
        /// is the logged-in employee, not a field of the StoreLogo.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                StoreLogo storelogo = (StoreLogo)obj;
                CommandParameter cmdParam = new CommandParameter("sp_PB_StoreLogo_Insert");
                cmdParam.AddParameter("@Store_CODE", storelogo.Store_CODE);
                cmdParam.AddParameter("@StoreImage", storelogo.StoreImage,
                    ParameterDirection.Input, SqlDbType.Image);
                cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                storelogo.CommandParameter = cmdParam;
                return cmdParam;
            }

            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the same three values as Param_Insert and names the existing row by Store_CODE.
        /// </summary>
        public CommandParameter Param_Update(object obj)
        {
            StoreLogo storelogo = (StoreLogo)obj;
            CommandParameter cmdParam = new CommandParameter("sp_PB_StoreLogo_Update");
            cmdParam.AddParameter("@Store_CODE", storelogo.Store_CODE);
            cmdParam.AddParameter("@StoreImage", storelogo.StoreImage,
                ParameterDirection.Input, SqlDbType.Image);
            cmdParam.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
            storelogo.CommandParameter = cmdParam;
            return cmdParam;
        }

        /// <summary>
        /// Store_CODE alone names the row to delete.
        /// </summary>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                StoreLogo storelogo = (StoreLogo)obj;
                CommandParameter cmdParam = new CommandParameter("sp_PB_StoreLogo_Delete");
                cmdParam.AddParameter("@Store_CODE", storelogo.Store_CODE);
                storelogo.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Function
        public object GetData()
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(Param_Select());
                DataSet dataSet = GetProc(ref cmdParamList);
                // Only Tables[0] is read, because the list holds the single select command.
                return (List<StoreLogo>) FillData(dataSet.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                StoreLogo storelogo = (StoreLogo)obj;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // A StoreLogo in any other state, such as Original, adds no command to the list.
                switch (storelogo.RowState)
                {
                    case E_RowState.Insert:
                        CommandParameter cmdParam = Param_Insert(storelogo);
                        cmdParamList.Add(cmdParam);
                        break;

                    case E_RowState.Update:
                        cmdParamList.Add(Param_Update(storelogo));
                        break;
                    case E_RowState.Delete:
                        cmdParamList.Add(Param_Delete(storelogo));
                        break;

                }

                // If ExecProc throws, the exception leaves before the line below, so RowState
                // stays as it was.
                ExecProc(ref cmdParamList);

                storelogo.RowState = E_RowState.Original;

                return storelogo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// StoreImage is cast straight to byte[], so the column must hold binary data; a DBNull
        /// value makes the cast throw InvalidCastException. Reg_Employee becomes the employee name
        /// found for the stored code, and Reg_Date is kept as a string.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataRow row = (DataRow)obj;
                StoreLogo storelogo = new StoreLogo
                {
                    Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
                    StoreImage = (byte[])row["StoreImage"],
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(row["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(row["Reg_Date"])
                };
                storelogo.RowState = E_RowState.Original;
                return storelogo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one StoreLogo per row in table order; an empty table returns an empty list.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<StoreLogo> storelogolist = new List<StoreLogo>();
                foreach (DataRow row in dt.Rows)
                {
                    StoreLogo storelogo = (StoreLogo)FillData(row);
                    storelogolist.Add(storelogo);
                }
                return storelogolist;
            }
            catch
            {
                throw;
            }

        }

        #endregion
    }
}
