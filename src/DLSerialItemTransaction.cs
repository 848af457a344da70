/*
 * Builds stored-procedure commands that insert, update, delete and search serial-numbered item
 * transaction rows, and maps result rows back into SerialItemTransaction objects. For saving,
 * GetSaveParam picks insert, update or delete for each object from its RowState and returns one
 * command per object, with null for objects that need none. After those commands have been
 * handled, SetSaveParam marks the objects Original again. Searching goes through GetData_Search,
 * which runs the search command via GetProc and maps its first result table with FillData. Inserts
 * take the bill number and date parameters from a command passed in by the caller, so that command
 * has to be built first.
 */
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Resource;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLSerialItemTransaction : CDataLayerBase
    {
        public CommandParameter sp_SerialItemTransaction_Insert(CommandParameter commandParam, SerialItemTransaction valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SerialItemTransaction_Insert");
                commandparameter.AddParameter("@BillSection", valueobject.BillSection);
                commandparameter.AddParameter("@Item_CODE", valueobject.Item_CODE);
                commandparameter.AddParameter("@SerialNo1", valueobject.SerialNo1);
                commandparameter.AddParameter("@SerialNo2", valueobject.SerialNo2);
                commandparameter.AddParameter("@SerialNo3", valueobject.SerialNo3);
                commandparameter.AddParameter("@Store_Code", valueobject.Store_CODE);
                commandparameter.AddParameter("@Warehouse_CODE", valueobject.Warehouse_CODE);
                commandparameter.AddParameter(commandParam.GetSqlParam("@BillNumber"));
                commandparameter.AddParameter("@Target_Store", valueobject.Target_Store);
                commandparameter.AddParameter("@Target_Warehouse", valueobject.Target_Warehouse);
                commandparameter.AddParameter("@Status", valueobject.Status);
                commandparameter.AddParameter("@Quantity", valueobject.Quantity);
                commandparameter.AddParameter("@Reg_Employee", global::Retail.Object.LoginEmployee.Instance.EmployeeSelectCode);
                commandparameter.AddParameter(commandParam.GetSqlParam("@HDATE"));
                commandparameter.AddParameter("@HIDE", valueobject.HIDE);
                commandparameter.AddParameter("@WarrantExpires", ConvertUtil.Instance.ToSQLDateTime(valueobject.WarrantExpires));

                valueobject.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every filter is passed exactly as given. The procedure name set here is the only one
        /// FillData(CommandParameter) accepts, so its spelling, with a lower-case t in transaction,
        /// must stay identical in both places.
        /// </summary>
        public CommandParameter sp_SerialItemtransaction_Search(string storeCode, string itemCode, string SerialNo1, string SerialNo2, string SerialNo3, string billSection, string billNumber)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SerialItemtransaction_Search");
                commandparameter.AddParameter("@Store_CODE", storeCode);
                commandparameter.AddParameter("@Item_CODE", itemCode);
                commandparameter.AddParameter("@SerialNo1", SerialNo1);
                commandparameter.AddParameter("@SerialNo2", SerialNo2);
                commandparameter.AddParameter("@SerialNo3", SerialNo3);
                commandparameter.AddParameter("@BillSection", billSection);
                commandparameter.AddParameter("@BillNumber", billNumber);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The row to delete is identified by store, item, the three serial numbers, bill section,
        /// bill number and warehouse; every other field of valueobject is ignored.
        /// </summary>
        public CommandParameter sp_SerialItemtransaction_Delete(SerialItemTransaction valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SerialItemtransaction_Delete");
                commandparameter.AddParameter("@Store_CODE", valueobject.Store_CODE);
                commandparameter.AddParameter("@Item_CODE", valueobject.Item_CODE);
                commandparameter.AddParameter("@SerialNo1", valueobject.SerialNo1);
                commandparameter.AddParameter("@SerialNo2", valueobject.SerialNo2);
                commandparameter.AddParameter("@SerialNo3", valueobject.SerialNo3);
                commandparameter.AddParameter("@BillSection", valueobject.BillSection);
                commandparameter.AddParameter("@BillNumber", valueobject.BillNumber);
                commandparameter.AddParameter("@Warehouse_CODE", valueobject.Warehouse_CODE);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SerialItemtransaction_Update(SerialItemTransaction valueobject)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_SerialItemtransaction_Update");
                commandparameter.AddParameter("@Store_CODE", valueobject.Store_CODE);
                commandparameter.AddParameter("@Item_CODE", valueobject.Item_CODE);
                commandparameter.AddParameter("@SerialNo1", valueobject.SerialNo1);
                commandparameter.AddParameter("@SerialNo2", valueobject.SerialNo2);
                commandparameter.AddParameter("@SerialNo3", valueobject.SerialNo3);
                commandparameter.AddParameter("@BillNumber", valueobject.BillNumber);

                commandparameter.AddParameter("@BillSection", valueobject.BillSection);
                commandparameter.AddParameter("@Warehouse_CODE", valueobject.Warehouse_CODE);
                commandparameter.AddParameter("@HDATE", valueobject.HDATE);
                commandparameter.AddParameter("@Target_Store", valueobject.Target_Store);
                commandparameter.AddParameter("@Target_Warehouse", valueobject.Target_Warehouse);
                commandparameter.AddParameter("@Status", valueobject.Status);
                commandparameter.AddParameter("@Quantity", valueobject.Quantity);
                commandparameter.AddParameter("@Reg_Employee", global::Retail.Object.LoginEmployee.Instance.EmployeeSelectCode);
                commandparameter.AddParameter("@WarrantExpires", ConvertUtil.Instance.ToSQLDateTime(valueobject.WarrantExpires));
                commandparameter.AddParameter("@HIDE", valueobject.HIDE);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one result row to a new SerialItemTransaction, and a null row yields null. Columns
        /// read with dr[...] must be present, because the DataRow indexer throws for an unknown
        /// column name. The display names go through ConvertUtil.DataRowFieldValue instead. The
        /// object is marked Original, so GetSaveParam produces no command for it until its RowState
        /// changes.
        /// </summary>
        public SerialItemTransaction FillData(DataRow dr)
        {
            try
            {
                if (dr == null) 
                    return null;

                SerialItemTransaction serialitemtransaction = new SerialItemTransaction();
                serialitemtransaction.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                serialitemtransaction.SerialNo1 = ConvertUtil.Instance.ToString(dr["SerialNo1"]);
                serialitemtransaction.SerialNo2 = ConvertUtil.Instance.ToString(dr["SerialNo2"]);
                serialitemtransaction.SerialNo3 = ConvertUtil.Instance.ToString(dr["SerialNo3"]);
                serialitemtransaction.BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"]);
                serialitemtransaction.BillSection = ConvertUtil.Instance.ToString(dr["BillSection"]);
                serialitemtransaction.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                serialitemtransaction.Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]);
                serialitemtransaction.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                serialitemtransaction.Target_Store = ConvertUtil.Instance.ToString(dr["Target_Store"]);
                serialitemtransaction.Target_Warehouse = ConvertUtil.Instance.ToString(dr["Target_Warehouse"]);
                serialitemtransaction.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                serialitemtransaction.Quantity = ConvertUtil.Instance.ToString(dr["Quantity"]);
                serialitemtransaction.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                // Reg_Date is parsed to a DateTime and turned back into text with
                // DateTime.ToString, so the stored string uses the current culture's default date
                // and time format rather than the database text.
                serialitemtransaction.Reg_Date = ConvertUtil.Instance.ToDateTime(dr["Reg_Date"]).ToString();
                serialitemtransaction.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                // Derived display values: the section code is resolved through
                // SerialItemTransaction.UnitCodeBillSection.Name, and the raw HDATE text is
                // reformatted by BizUtil.ConvertBillDateShort.
                serialitemtransaction.BillSectionName = SerialItemTransaction.UnitCodeBillSection.Name(ConvertUtil.Instance.ToString(dr["BillSection"]));
                serialitemtransaction.HdateFormat = BizUtil.Instance.ConvertBillDateShort(dr["HDATE"].ToString()); ;
                serialitemtransaction.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                serialitemtransaction.WarehouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WarehouseName");
                serialitemtransaction.TargetStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "TargetStoreName");
                serialitemtransaction.TargetWarehouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "TargetWarehouseName");
                serialitemtransaction.Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName");
                serialitemtransaction.WarrantExpires = ConvertUtil.Instance.ToDateTime(dr["WarrantExpires"]);
                
                serialitemtransaction.RowState = E_RowState.Original;
                return serialitemtransaction;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the rows in table order, and an empty table gives an empty list. DataTable rows are
        /// never null, so the row overload's null result never reaches this list.
        /// </summary>
        public List<SerialItemTransaction> FillData(DataTable dt)
        {
            try
            {
                List<SerialItemTransaction> objlist = new List<SerialItemTransaction>();
                foreach(DataRow dr in dt.Rows)
                {
                    objlist.Add(this.FillData(dr));
                }
                return objlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the first result table only when the command was built by
        /// sp_SerialItemtransaction_Search; any other CommandText raises UTongException.
        /// commandparameter.DataSet must hold at least one table.
        /// </summary>
        public List<SerialItemTransaction> FillData(CommandParameter commandparameter)
        {
            try
            {
                if (commandparameter.CommandText == "sp_PB_SerialItemtransaction_Search")
                {
                    return this.FillData(commandparameter.DataSet.Tables[0]);
                }
                else
                {
                    throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The single search command is wrapped in a list because GetProc takes the list by ref.
        /// The first table of the returned DataSet is then mapped.
        /// </summary>
        public List<SerialItemTransaction> GetData_Search(string storeCode, string itemCode, string SerialNo1, string SerialNo2, string SerialNo3, string billSection, string billNumber)
        {
            try
            {
                List<CommandParameter> cmdparams = new List<CommandParameter>();
                cmdparams.Add(sp_SerialItemtransaction_Search(storeCode, itemCode, SerialNo1, SerialNo2, SerialNo3, billSection, billNumber));
                DataSet dataset = this.GetProc(ref cmdparams);
                return this.FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Chooses the command from RowState: Inserted and Added both insert, Modified updates,
        /// Deleted deletes. Any other state, such as Original after FillData or SetSaveParam,
        /// returns null. Only the insert path uses cmdparam.
        /// </summary>
        public CommandParameter GetSaveParam(CommandParameter cmdparam, SerialItemTransaction valueobject)
        {
            try
            {
                // A Quantity of at least three characters that starts with two minus signs loses
                // the first one, so "--5" becomes "-5". The two-character "--" and "-5" are left
                // unchanged. The change is made on valueobject itself.
                if (valueobject.Quantity.Length >= 3 && valueobject.Quantity[0] == valueobject.Quantity[1] && valueobject.Quantity[0] == '-')
                {
                    valueobject.Quantity = valueobject.Quantity.Remove(0, 1);
                }
                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                    case E_RowState.Added: return sp_SerialItemTransaction_Insert(cmdparam, valueobject);
                    case E_RowState.Modified: return sp_SerialItemtransaction_Update(valueobject);
                    case E_RowState.Deleted: return sp_SerialItemtransaction_Delete(valueobject);
                    default: return null;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one entry per object in the same order, including null entries for objects that
        /// need no command, so whoever consumes the list has to skip nulls. Every insert shares the
        /// same cmdparam.
        /// </summary>
        public List<CommandParameter> GetSaveParam(CommandParameter cmdparam, List<SerialItemTransaction> valueobjectlist)
        {
            try
            {
                List<CommandParameter> objlist = new List<CommandParameter>();
                foreach(SerialItemTransaction obj in valueobjectlist)
                {
                    objlist.Add(this.GetSaveParam(cmdparam, obj));
                }
                return objlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Resets every object to Original once its commands have been handled, so a second
        /// GetSaveParam on the same list yields only nulls instead of repeating the inserts,
        /// updates and deletes.
        /// </summary>
        public void SetSaveParam(List<SerialItemTransaction> valueobjectlist)
        {
            try
            {
                valueobjectlist.ForEach(m => m.RowState = E_RowState.Original);
            }
            catch
            {
                throw;
            }
        }
    }
}
