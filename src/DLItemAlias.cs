/*
 * Turns item alias rows from a DataTable into ItemAlias objects and builds the stored-procedure
 * command parameters that read, insert, update and delete them. FillData(object) passes each row
 * through FillData(DataRow), and Merge then hangs the resulting aliases on their items by
 * Item_CODE. Each Param_ method except the select ones stores the command it builds on the alias
 * itself, so the alias carries its own command along with it.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System.Collections.Generic;
    using System.Data;

    public class DLItemAlias : CDataLayerBase
    {
        public DLItemAlias()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then assigns the access layer given by
        /// the caller.
        /// </summary>
        public DLItemAlias(IAccessLayer iaccesslayer) : this()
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
        /// Reg_Employee is passed through the global employee info to get a name, so the loaded
        /// alias holds a name and not the stored code. RowState is set to Unchanged so that a
        /// freshly loaded alias does not count as a pending change.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                ItemAlias alias2 = new ItemAlias
                {
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    SerialNo = ConvertUtil.Instance.ToString(dr["SerialNo"]),
                    AliasCode = ConvertUtil.Instance.ToString(dr["AliasCode"]),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"])
                };
                alias2.RowState = E_RowState.Unchanged;
                return alias2;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// obj must be a DataTable or the cast throws InvalidCastException; an empty table gives an
        /// empty list.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable table = (DataTable) obj;
                List<ItemAlias> list = new List<ItemAlias>();
                foreach (DataRow row in table.Rows)
                {
                    ItemAlias item = (ItemAlias) this.FillData(row);
                    list.Add(item);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each item's ItemAliasList is replaced by every alias whose Item_CODE matches, so an item
        /// with no aliases ends up with an empty list. Aliases with no matching item are not
        /// attached anywhere. The work grows as items times aliases.
        /// </summary>
        public void Merge(List<Item> itemlist, List<ItemAlias> itemaliaslist)
        {
            try
            {
                itemlist.ForEach(delegate (Item item) {
                    item.ItemAliasList = itemaliaslist.FindAll(delegate (ItemAlias p) {
                        return p.Item_CODE == item.Item_CODE;
                    });
                });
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
                ItemAlias alias = (ItemAlias) obj;
                // A delete is keyed by the pair Item_CODE and SerialNo.
                CommandParameter parameter = new CommandParameter("sp_PB_ItemAlias_Delete");
                parameter.AddParameter("@Item_CODE", alias.Item_CODE);
                parameter.AddParameter("@SerialNo", alias.SerialNo);
                alias.CommandParameter = parameter;
                return parameter;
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
                ItemAlias alias = (ItemAlias) obj;
                CommandParameter parameter = new CommandParameter("sp_PB_ItemAlias_Insert");
                parameter.AddParameter("@Item_CODE", alias.Item_CODE);
                // SerialNo is an Int output parameter, so its value is set by the procedure and
                // the alias's current SerialNo is only what gets sent in.
                parameter.AddParameter("@SerialNo", alias.SerialNo, ParameterDirection.Output, SqlDbType.Int);
                parameter.AddParameter("@AliasCode", alias.AliasCode);
                // The registering employee is the logged-in employee's code, not the alias's
                // Reg_Employee, which FillData fills with a name.
                parameter.AddParameter("@REG_EMPLOYEE", ((Employee) LoginEmployee.Instance).Employee_CODE);
                parameter.AddParameter("@HIDE", alias.HIDE);
                alias.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(CommandParameter itemparam, object obj)
        {
            try
            {
                ItemAlias alias = (ItemAlias) obj;
                CommandParameter parameter = new CommandParameter("sp_PB_ItemAlias_Insert");
                // Takes the "@Item_CODE" parameter object from the item's command and does not
                // copy its current value, so the alias insert shares that parameter.
                parameter.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                parameter.AddParameter("@SerialNo", alias.SerialNo, ParameterDirection.Output, SqlDbType.Int);
                parameter.AddParameter("@AliasCode", alias.AliasCode);
                parameter.AddParameter("@REG_EMPLOYEE", ((Employee) LoginEmployee.Instance).Employee_CODE);
                parameter.AddParameter("@HIDE", alias.HIDE);
                alias.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select()
        {
            try
            {
                // With no code given, "%" is sent in place of an item code.
                return this.Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Select(string itemcode)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_ItemAlias_Get");
                parameter.AddParameter("@Item_CODE", itemcode);
                return parameter;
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
                ItemAlias alias = (ItemAlias) obj;
                CommandParameter parameter = new CommandParameter("sp_PB_ItemAlias_Update");
                parameter.AddParameter("@Item_CODE", alias.Item_CODE);
                // For updates SerialNo is a plain input key, unlike the output it is on insert.
                parameter.AddParameter("@SerialNo", alias.SerialNo);
                parameter.AddParameter("@AliasCode", alias.AliasCode);
                parameter.AddParameter("@REG_EMPLOYEE", ((Employee) LoginEmployee.Instance).Employee_CODE);
                parameter.AddParameter("@HIDE", alias.HIDE);
                alias.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }
    }
}
