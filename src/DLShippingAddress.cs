/*
 * Builds stored-procedure commands for a customer's shipping addresses and maps their result rows
 * back into ShippingAddress objects. For reads, sp_ShippingAddress_Select describes the query,
 * GetData runs it through the inherited GetProc, and the FillData overloads map the first result
 * table. For writes, GetSaveParam or SaveData chooses an insert or update command for each item by
 * its RowState, and every insert or update command is also stored on the item's CommandParameter.
 * After those commands have run, SetSaveParam reads the generated INO back from the stored
 * commands and resets RowState to Normal. It therefore has to run after execution and on the same
 * item objects.
 */
using Retail.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLShippingAddress : CDataLayerBase
    {
        public DLShippingAddress() : base()
        {
        }
        /// <summary>
        /// Sets the inherited AccessLayer after the base constructor has run. The catch only
        /// rethrows, as it does in every method of this class.
        /// </summary>
        public DLShippingAddress(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Only the customer code is sent. FillData(CommandParameter) recognises this command's
        /// result by the procedure name set here.
        /// </summary>
        public CommandParameter sp_ShippingAddress_Select(string customerCode)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_ShippingAddress_Select");
                commandparameter.AddParameter("@Customer_CODE", customerCode);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }


        public CommandParameter sp_ShippingAddress_Insert(ShippingAddress shippingaddress)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_ShippingAddress_Insert");
                commandparameter.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(shippingaddress.Customer_CODE));
                // @INO is declared as an Int output, so the procedure can write the new row number
                // back. The item's current INO, converted to Int32, is only the value sent in.
                commandparameter.AddParameter("@INO", ConvertUtil.Instance.ToInt32(shippingaddress.INO), ParameterDirection.Output, SqlDbType.Int);
                // DefaultValue goes out in the text form from ToBoolString and is read back with
                // ToBoolean in SetSaveParam.
                commandparameter.AddParameter("@DefaultValue", ConvertUtil.Instance.ToBoolString(shippingaddress._DefaultValue));
                commandparameter.AddParameter("@Name", ConvertUtil.Instance.ToString(shippingaddress.Name));
                commandparameter.AddParameter("@Company", ConvertUtil.Instance.ToString(shippingaddress.Company));
                commandparameter.AddParameter("@Phone", ConvertUtil.Instance.ToString(shippingaddress.Phone));
                commandparameter.AddParameter("@Mobile", ConvertUtil.Instance.ToString(shippingaddress.Mobile));
                commandparameter.AddParameter("@ZIP", ConvertUtil.Instance.ToString(shippingaddress.ZIP));
                commandparameter.AddParameter("@Address1", ConvertUtil.Instance.ToString(shippingaddress.Address1));
                commandparameter.AddParameter("@Address2", ConvertUtil.Instance.ToString(shippingaddress.Address2));
                commandparameter.AddParameter("@CITY", ConvertUtil.Instance.ToString(shippingaddress.CITY));
                commandparameter.AddParameter("@COUNTY", ConvertUtil.Instance.ToString(shippingaddress.COUNTY));
                commandparameter.AddParameter("@STATE", ConvertUtil.Instance.ToString(shippingaddress.STATE));
                commandparameter.AddParameter("@COUNTRY", ConvertUtil.Instance.ToString(shippingaddress.COUNTRY));
                // @Reg_Employee comes from the logged-in employee singleton, not from the item.
                // The cast to Object.Employee must succeed whenever a save command is built.
                commandparameter.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(((Object.Employee)LoginEmployee.Instance).Employee_CODE));
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(shippingaddress.HIDE));

                // Keeping the command on the item is what lets SetSaveParam find the @INO output
                // after execution.
                shippingaddress.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ShippingAddress_Insert(CommandParameter param, ShippingAddress shippingaddress)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_ShippingAddress_Insert");
                commandparameter.AddParameter(param.GetSqlParam("@MEMBERCODE"), "@Customer_CODE");
                commandparameter.AddParameter("@INO", ConvertUtil.Instance.ToInt32(shippingaddress.INO), ParameterDirection.Output, SqlDbType.Int);
                commandparameter.AddParameter("@DefaultValue", ConvertUtil.Instance.ToBoolString(shippingaddress._DefaultValue));
                commandparameter.AddParameter("@Name", ConvertUtil.Instance.ToString(shippingaddress.Name));
                commandparameter.AddParameter("@Company", ConvertUtil.Instance.ToString(shippingaddress.Company));
                commandparameter.AddParameter("@Phone", ConvertUtil.Instance.ToString(shippingaddress.Phone));
                commandparameter.AddParameter("@Mobile", ConvertUtil.Instance.ToString(shippingaddress.Mobile));
                commandparameter.AddParameter("@ZIP", ConvertUtil.Instance.ToString(shippingaddress.ZIP));
                commandparameter.AddParameter("@Address1", ConvertUtil.Instance.ToString(shippingaddress.Address1));
                commandparameter.AddParameter("@Address2", ConvertUtil.Instance.ToString(shippingaddress.Address2));
                commandparameter.AddParameter("@CITY", ConvertUtil.Instance.ToString(shippingaddress.CITY));
                commandparameter.AddParameter("@COUNTY", ConvertUtil.Instance.ToString(shippingaddress.COUNTY));
                commandparameter.AddParameter("@STATE", ConvertUtil.Instance.ToString(shippingaddress.STATE));
                commandparameter.AddParameter("@COUNTRY", ConvertUtil.Instance.ToString(shippingaddress.COUNTRY));
                commandparameter.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(((Object.Employee)LoginEmployee.Instance).Employee_CODE));
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(shippingaddress.HIDE));

                shippingaddress.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ShippingAddress_Update(ShippingAddress shippingaddress)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_ShippingAddress_Update");
                commandparameter.AddParameter("@Customer_CODE", shippingaddress.Customer_CODE);
                commandparameter.AddParameter("@INO", shippingaddress.INO);
                commandparameter.AddParameter("@DefaultValue", ConvertUtil.Instance.ToBoolString(shippingaddress._DefaultValue));
                commandparameter.AddParameter("@Name", ConvertUtil.Instance.ToString(shippingaddress.Name));
                commandparameter.AddParameter("@Company", ConvertUtil.Instance.ToString(shippingaddress.Company));
                commandparameter.AddParameter("@Phone", ConvertUtil.Instance.ToString(shippingaddress.Phone));
                commandparameter.AddParameter("@Mobile", ConvertUtil.Instance.ToString(shippingaddress.Mobile));
                commandparameter.AddParameter("@ZIP", ConvertUtil.Instance.ToString(shippingaddress.ZIP));
                commandparameter.AddParameter("@Address1", ConvertUtil.Instance.ToString(shippingaddress.Address1));
                commandparameter.AddParameter("@Address2", ConvertUtil.Instance.ToString(shippingaddress.Address2));
                commandparameter.AddParameter("@CITY", ConvertUtil.Instance.ToString(shippingaddress.CITY));
                commandparameter.AddParameter("@COUNTY", ConvertUtil.Instance.ToString(shippingaddress.COUNTY));
                commandparameter.AddParameter("@STATE", ConvertUtil.Instance.ToString(shippingaddress.STATE));
                commandparameter.AddParameter("@COUNTRY", ConvertUtil.Instance.ToString(shippingaddress.COUNTRY));
                commandparameter.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(((Object.Employee)LoginEmployee.Instance).Employee_CODE));
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(shippingaddress.HIDE));

                shippingaddress.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ShippingAddress_Update(CommandParameter param, ShippingAddress shippingaddress)
        {
            try
            {
                // This overload calls the update procedure and passes @INO as a plain input, so
                // INO must already hold the id of an existing row.
                CommandParameter commandparameter = new CommandParameter("sp_PB_ShippingAddress_Update");
                // The customer code is taken from the other command's @MEMBERCODE1 parameter, not
                // @MEMBERCODE as in the insert overload, and renamed to @Customer_CODE.
                commandparameter.AddParameter(param.GetSqlParam("@MEMBERCODE1"), "@Customer_CODE");
                commandparameter.AddParameter("@INO", shippingaddress.INO);
                commandparameter.AddParameter("@DefaultValue", ConvertUtil.Instance.ToBoolString(shippingaddress._DefaultValue));
                commandparameter.AddParameter("@Name", ConvertUtil.Instance.ToString(shippingaddress.Name));
                commandparameter.AddParameter("@Company", ConvertUtil.Instance.ToString(shippingaddress.Company));
                commandparameter.AddParameter("@Phone", ConvertUtil.Instance.ToString(shippingaddress.Phone));
                commandparameter.AddParameter("@Mobile", ConvertUtil.Instance.ToString(shippingaddress.Mobile));
                commandparameter.AddParameter("@ZIP", ConvertUtil.Instance.ToString(shippingaddress.ZIP));
                commandparameter.AddParameter("@Address1", ConvertUtil.Instance.ToString(shippingaddress.Address1));
                commandparameter.AddParameter("@Address2", ConvertUtil.Instance.ToString(shippingaddress.Address2));
                commandparameter.AddParameter("@CITY", ConvertUtil.Instance.ToString(shippingaddress.CITY));
                commandparameter.AddParameter("@COUNTY", ConvertUtil.Instance.ToString(shippingaddress.COUNTY));
                commandparameter.AddParameter("@STATE", ConvertUtil.Instance.ToString(shippingaddress.STATE));
                commandparameter.AddParameter("@COUNTRY", ConvertUtil.Instance.ToString(shippingaddress.COUNTRY));
                commandparameter.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(((Object.Employee)LoginEmployee.Instance).Employee_CODE));
                commandparameter.AddParameter("@HIDE", ConvertUtil.Instance.ToString(shippingaddress.HIDE));

                shippingaddress.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one result row to a ShippingAddress, and a null row gives null. Reg_Employee and
        /// Reg_Date are read here even though no save command in this class sends Reg_Date.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }

                ShippingAddress svalue = new ShippingAddress();
                svalue.Customer_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Customer_CODE");
                svalue.INO = ConvertUtil.Instance.DataRowFieldValue(dr, "INO");
                // The DefaultValue column is turned into a boolean; every other column is assigned
                // as DataRowFieldValue returns it.
                svalue._DefaultValue = ConvertUtil.Instance.ToBoolean(ConvertUtil.Instance.DataRowFieldValue(dr, "DefaultValue"));
                svalue.Name = ConvertUtil.Instance.DataRowFieldValue(dr, "Name");
                svalue.Company = ConvertUtil.Instance.DataRowFieldValue(dr, "Company");
                svalue.Phone = ConvertUtil.Instance.DataRowFieldValue(dr, "Phone");
                svalue.Mobile = ConvertUtil.Instance.DataRowFieldValue(dr, "Mobile");
                svalue.ZIP = ConvertUtil.Instance.DataRowFieldValue(dr, "ZIP");
                svalue.Address1 = ConvertUtil.Instance.DataRowFieldValue(dr, "Address1");
                svalue.Address2 = ConvertUtil.Instance.DataRowFieldValue(dr, "Address2");
                svalue.CITY = ConvertUtil.Instance.DataRowFieldValue(dr, "CITY");
                svalue.COUNTY = ConvertUtil.Instance.DataRowFieldValue(dr, "COUNTY");
                svalue.STATE = ConvertUtil.Instance.DataRowFieldValue(dr, "STATE");
                svalue.COUNTRY = ConvertUtil.Instance.DataRowFieldValue(dr, "COUNTRY");
                svalue.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                svalue.Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date");
                svalue.HIDE = ConvertUtil.Instance.DataRowFieldValue(dr, "HIDE");
                // An item marked Normal produces no command in GetSaveParam or SaveData until the
                // caller changes its RowState.
                svalue.RowState = E_RowState.Normal;
                return svalue;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(System.Data.DataTable dt)
        {
            try
            {
                List<ShippingAddress> list = new List<ShippingAddress>();
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add((ShippingAddress)this.FillData(dr));
                }
                // Sorts by INO as an integer. For example, INO values 10, 2, 9 come out as 2, 9,
                // 10 instead of the text order 10, 2, 9. List.Sort is not stable, so rows with
                // equal INO may change order.
                list.Sort((p1, p2) => (ConvertUtil.Instance.ToInt32(p1.INO)).CompareTo(ConvertUtil.Instance.ToInt32(p2.INO)));
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only the select procedure's result is understood. Any other CommandText throws
        /// JalvaNiaException, and only Tables[0] of the attached DataSet is mapped.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_ShippingAddress_Select")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Only Insert and Update produce a command, so any other state, Delete included, yields an
        /// empty list.
        /// </summary>
        public List<CommandParameter> GetSaveParam(ShippingAddress valueObject)
        {
            try
            {
                List<CommandParameter> lstCommand = new List<CommandParameter>();

                switch (valueObject.RowState)
                {
                    case E_RowState.Insert:
                        lstCommand.Add(this.sp_ShippingAddress_Insert(valueObject));
                        break;
                    case E_RowState.Update:
                        lstCommand.Add(this.sp_ShippingAddress_Update(valueObject));
                        break;
                }
                return lstCommand;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                // objlist must be a List<ShippingAddress>; this direct cast throws for any other
                // type, while SaveData returns null instead.
                List<ShippingAddress> list = (List<ShippingAddress>)objlist;
                List<CommandParameter> lstCommand = new List<CommandParameter>();
                foreach (ShippingAddress valueObject in list)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Insert:
                            lstCommand.Add(this.sp_ShippingAddress_Insert(valueObject));
                            break;
                        // In the list overload, a Delete item falls through to the update
                        // procedure with its current field values. No separate delete procedure is
                        // built anywhere in this class.
                        case E_RowState.Delete:
                        case E_RowState.Update:
                            lstCommand.Add(this.sp_ShippingAddress_Update(valueObject));
                            break;
                    }
                }
                return lstCommand;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(ShippingAddress valueObject)
        {
            try
            {
                if (valueObject.RowState == E_RowState.Insert)
                {
                    CommandParameter cp = (CommandParameter)valueObject.CommandParameter;
                    valueObject.INO = cp.GetParameterValue("@INO");
                    valueObject._DefaultValue = ConvertUtil.Instance.ToBoolean(cp.GetParameterValue("@DefaultValue"));
                }
                // Setting Normal here means a second save pass builds no command for this item.
                valueObject.RowState = E_RowState.Normal;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(object objlist)
        {
            try
            {
                List<ShippingAddress> saveItemList = (List<ShippingAddress>)objlist;
                // Output values are read in this first pass and RowState is reset in a second
                // pass, so the Insert check still sees the state the commands were built from.
                saveItemList.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Insert)
                    {
                        CommandParameter cp = (CommandParameter)p.CommandParameter;
                        p.INO = cp.GetParameterValue("@INO");
                        p._DefaultValue = ConvertUtil.Instance.ToBoolean(cp.GetParameterValue("@DefaultValue"));

                    }
                });

                saveItemList.ForEach(p => p.RowState = E_RowState.Normal);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the literal "%" as the customer code; which rows that matches is decided by the
        /// procedure.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return this.sp_ShippingAddress_Select("%");
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string customerCode)
        {
            try
            {
                var list = new List<CommandParameter>();
                list.Add(this.sp_ShippingAddress_Select(customerCode));
                // GetProc receives the list by ref and returns the DataSet that the mapping below
                // reads.
                DataSet ds = this.GetProc(ref list);

                // The cast to object selects FillData(object), which maps Tables[0] without the
                // INO sort that FillData(DataTable) applies.
                return FillData((object)ds);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null when obj is not a List&lt;ShippingAddress&gt;. Unlike GetSaveParam(object),
        /// Delete items are skipped here. SetSaveParam is not called, so inserted items keep
        /// RowState Insert and their previous INO after this returns.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                List<ShippingAddress> addressList = obj as List<ShippingAddress>;

                if (addressList == null)
                    return null;

                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                addressList.ForEach(address =>
                {
                    switch (address.RowState)
                    {
                        case E_RowState.Insert:
                            cmdParamList.Add(this.sp_ShippingAddress_Insert(address));
                            break;
                        case E_RowState.Update:
                            cmdParamList.Add(this.sp_ShippingAddress_Update(address));
                            break;
                    }

                });

                // All commands go to GetProc in a single call, and its result is returned as is.
                return this.GetProc(ref cmdParamList);
            }
            catch
            {
                throw;
            }
        }

        public object FillData(object obj)
        {
            try
            {
                // A non-DataSet value makes this cast throw, and only the first table is read.
                DataSet ds = (DataSet)obj;

                List<ShippingAddress> addressList = new List<ShippingAddress>();

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    ShippingAddress item = (ShippingAddress)this.FillData(dataRow);
                    // FillData(DataRow) has already set Normal, so this repeats the same state.
                    item.RowState = E_RowState.Normal;

                    addressList.Add(item);
                }

                return addressList;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Gives each member a new list, built by FindAll, of the addresses whose Customer_CODE
        /// equals its own, and replaces any list it held before. A member with no match gets an
        /// empty list. Addresses matching no member are not attached anywhere, and the whole
        /// address list is scanned once per member.
        /// </summary>
        public void Merge(List<Member> memberlist, List<ShippingAddress> shippingAddresslist)
        {
            try
            {
                memberlist.ForEach(member => member.ShippingAddressList = shippingAddresslist.FindAll(p => p.Customer_CODE == member.Customer_CODE));
            }
            catch
            {
                throw;
            }
        }
    }
}
