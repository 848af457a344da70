/*
 * Builds the CommandParameter objects that name the warehouse stored procedures (get, insert,
 * update, delete), and fills WareHouse objects from the rows a query returns. Each builder only
 * sets the procedure name and parameters; the caller executes them through an access layer. The
 * insert, update and delete builders also store the command on the WareHouse object, so the
 * command can be reached from that object. GetData, SaveData and the object-only Param_Insert
 * throw NotSupportedException.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLWareHouse : CDataLayerBase, DataLayer.IDataLayer
    {
        #region 초기화

        public DLWareHouse()
        {
        }

        public DLWareHouse(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                // Stores the given access layer in the inherited AccessLayer property.
                AccessLayer = iaccesslayer;
            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region Command Parameter 생성

        /// <summary>
        /// 조회를 위한 Command Parameter 를 생성한다.
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%" as the store code, which makes this the same as Param_Select("%",
                // "%").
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
                // Passes "%" as the warehouse code for the given store.
                return Param_Select(storecode, "%");
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 조회를 위한 Command Parameter 를 생성한다.
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select(string storecode, string warehousecode)
        {
            try
            {
                // Both codes go to sp_PB_Warehouse_Get exactly as given. What "%" matches is
                // decided by the procedure.
                CommandParameter oCommandParameter = new CommandParameter("sp_PB_Warehouse_Get");
                oCommandParameter.AddParameter("@STORECODE", storecode);
                oCommandParameter.AddParameter("@WareHouseCode", warehousecode);
                return oCommandParameter;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 미구현이므로 사용하면 안됨!!)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(object obj)
        {
            // Callers that need an insert use one of the overloads that take a store code or a
            // store command.
            throw new NotSupportedException();
        }


        public CommandParameter Param_Insert(CommandParameter storeparam, WareHouse warehouse)
        {
            try
            {
                CommandParameter oCommandParameter = null;
                try
                {
                    oCommandParameter = new CommandParameter("sp_PB_Warehouse_Insert");
                    // Takes the @STORECODE parameter from the given store command through
                    // GetSqlParam rather than from a string. Apart from this, the command matches
                    // the string overload below.
                    oCommandParameter.AddParameter(storeparam.GetSqlParam("@STORECODE"));
                    // @WAREHOUSECODE is an output parameter, VarChar of size 2, so the procedure
                    // can return the code. The object's trimmed code is the starting value.
                    oCommandParameter.AddParameter("@WAREHOUSECODE", warehouse.Warehouse_CODE.Trim(), ParameterDirection.Output, SqlDbType.VarChar, 2);
                    oCommandParameter.AddParameter("@WAREHOUSENAME", warehouse.WareHouseName.Trim());
                    oCommandParameter.AddParameter("@STATUS", warehouse.Status.Trim());
                    oCommandParameter.AddParameter("@BASICWAREHOUSE", warehouse.BasicWareHouse.Trim());
                    // The registering employee comes from LoginEmployee.Instance when the command
                    // is built, not from the WareHouse object.
                    oCommandParameter.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                    oCommandParameter.AddParameter("@HIDE", warehouse.HIDE.Trim());

                    // Attaching the command and its UniqueID to the warehouse lets the caller
                    // match this object to the executed command, e.g. to read the output code
                    // back.
                    warehouse.CommandParameter = oCommandParameter;
                    warehouse.CmdParamID = oCommandParameter.UniqueID;

                    return oCommandParameter;
                }
                catch
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
        }


        public CommandParameter Param_Insert(string storecode, WareHouse warehouse)
        {
            try
            {
                CommandParameter oCommandParameter = null;

                oCommandParameter = new CommandParameter("sp_PB_Warehouse_Insert");
                // Same parameters as the overload above, but the store code is a plain string.
                oCommandParameter.AddParameter("@STORECODE", storecode);
                oCommandParameter.AddParameter("@WAREHOUSECODE", warehouse.Warehouse_CODE.Trim(), ParameterDirection.Output, SqlDbType.VarChar, 2);
                // Each trimmed text field must be non-null, or Trim throws NullReferenceException.
                oCommandParameter.AddParameter("@WAREHOUSENAME", warehouse.WareHouseName.Trim());
                oCommandParameter.AddParameter("@STATUS", warehouse.Status.Trim());
                oCommandParameter.AddParameter("@BASICWAREHOUSE", warehouse.BasicWareHouse.Trim());
                oCommandParameter.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                oCommandParameter.AddParameter("@HIDE", warehouse.HIDE.Trim());

                warehouse.CommandParameter = oCommandParameter;
                warehouse.CmdParamID = oCommandParameter.UniqueID;

                return oCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Update를 위한 Command Parameter를 생성한다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                // obj must be a WareHouse; anything else throws InvalidCastException.
                WareHouse oWareHouse = (WareHouse)obj;

                CommandParameter oCommandParameter = new CommandParameter("sp_PB_Warehouse_Update");
                // The store code is sent untrimmed while the other text fields are trimmed. Here
                // the warehouse code is a plain input, not an output as in the inserts.
                oCommandParameter.AddParameter("@STORECODE", oWareHouse.Store_CODE);
                oCommandParameter.AddParameter("@WAREHOUSECODE", oWareHouse.Warehouse_CODE.Trim());
                oCommandParameter.AddParameter("@WAREHOUSENAME", oWareHouse.WareHouseName.Trim());
                oCommandParameter.AddParameter("@STATUS", oWareHouse.Status.Trim());
                oCommandParameter.AddParameter("@BASICWAREHOUSE", oWareHouse.BasicWareHouse.Trim());
                oCommandParameter.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                oCommandParameter.AddParameter("@HIDE", oWareHouse.HIDE.Trim());

                // Only CommandParameter is set here; CmdParamID keeps whatever value it had.
                oWareHouse.CommandParameter = oCommandParameter;

                return oCommandParameter;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 삭제를 위한 Command Parameter를 생성한다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                WareHouse oWareHouse = (WareHouse)obj;

                CommandParameter oCommandParameter = new CommandParameter("sp_PB_Warehouse_Delete");
                oCommandParameter.AddParameter("@STORECODE", oWareHouse.Store_CODE);
                // Only the two key codes are sent, both untrimmed.
                oCommandParameter.AddParameter("@WAREHOUSECODE", oWareHouse.Warehouse_CODE);

                oWareHouse.CommandParameter = oCommandParameter;

                return oCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        #endregion


        #region Interface Method
        /// <summary>
        /// 미구현이므로 사용하면 안됨!!)
        /// </summary>
        /// <returns></returns>
        public object GetData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 미구현이므로 사용하면 안됨!!)
        /// </summary>
        /// <param name="obj"></param>
        public object SaveData(object obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// DataBase로부터 조회된 데이터를 Object에 채운다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                // obj must be a DataTable. An empty table gives an empty list.
                DataTable dt = (DataTable)obj;
                List<WareHouse> oWareHouseList = new List<WareHouse>();

                foreach (DataRow dr in dt.Rows)
                {
                    // Every listed column must exist in the table, or the row indexer throws. Text
                    // fields are trimmed and Reg_Date is kept as converted. Reg_Employee holds the
                    // employee name looked up from the stored code, not the code itself.
                    WareHouse oWareHouse = new WareHouse
                    {
                        Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]).Trim(),
                        Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]).Trim(),
                        WareHouseName = ConvertUtil.Instance.ToString(dr["WareHouseName"]).Trim(),
                        Status = ConvertUtil.Instance.ToString(dr["Status"]).Trim(),
                        BasicWareHouse = ConvertUtil.Instance.ToString(dr["BasicWareHouse"]).Trim(),
                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                        Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                        HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]).Trim() 
                    };
                    // Every loaded object starts in the Search row state.
                    oWareHouse.RowState = E_RowState.Search;

                    oWareHouseList.Add(oWareHouse);
                }

                return oWareHouseList;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
