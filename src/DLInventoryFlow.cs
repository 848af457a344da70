/*
 * Builds the stored-procedure commands that read the inventory ledger and turns the rows they
 * return into InventoryLedger objects. The two spView methods only assemble a CommandParameter,
 * for a single date or for a date range, and never execute it. The FillData overloads chain from a
 * DataSet to its first DataTable and then to each DataRow, so all column mapping lives in the
 * DataRow overload.
 */
using System.Collections.Generic;
using System.Data;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLInventoryFlow : CDataLayerBase
    {
        #region 인벤토리원장 조회 Param Create

        public CommandParameter spView_InventoryFlow_Get(string storeCode, string warehouseCode, string Date, string itemCode, string billtype, string largecategory, string middlecategory, string smallcategory, string vendorcode)
        {
            try
            {
                CommandParameter cm = new CommandParameter("spView_PB_InventoryFlow_Get");
                cm.AddParameter("@Store_CODE", storeCode);
                cm.AddParameter("@Warehouse_CODE", warehouseCode);
                cm.AddParameter("@Date", Date);
                cm.AddParameter("@Item_CODE", itemCode);
                cm.AddParameter("@LargeCategory", largecategory);
                cm.AddParameter("@MiddleCategory", middlecategory);
                cm.AddParameter("@SmallCategory", smallcategory);
                cm.AddParameter("@VendorCode", vendorcode);
                // @Language is not an argument. It is read from the logged-in employee singleton,
                // so the command depends on the session that builds it.
                cm.AddParameter("@Language", LoginEmployee.Instance.UseLanguageField);
                cm.AddParameter("@BillType", billtype);
                return cm;
            }
            catch
            {
                // The bare rethrow keeps the original stack trace. Every catch block in these
                // classes works this way, so nothing is wrapped or logged.
                throw;
            }
        }

        public CommandParameter spView_InventoryFlowRange_Get(string storeCode, string warehouseCode, string DateFrom, string DateTo, string itemCode, string billtype, string largecategory, string middlecategory, string smallcategory, string vendorcode)
        {
            try
            {
                CommandParameter cm = new CommandParameter("spView_PB_InventoryFlowRange_Get");
                cm.AddParameter("@Store_CODE", storeCode);
                cm.AddParameter("@Warehouse_CODE", warehouseCode);
                cm.AddParameter("@DateFrom", DateFrom);
                cm.AddParameter("@DateTO", DateTo);
                cm.AddParameter("@Item_CODE", itemCode);
                cm.AddParameter("@LargeCategory", largecategory);
                cm.AddParameter("@MiddleCategory", middlecategory);
                cm.AddParameter("@SmallCategory", smallcategory);
                cm.AddParameter("@VendorCode", vendorcode);
                cm.AddParameter("@Language", LoginEmployee.Instance.UseLanguageField);
                cm.AddParameter("@BillType", billtype);
                return cm;
            }
            catch
            {
                throw;
            }
        }

        #endregion 인벤토리원장 조회 Param Create

        /// <summary>
        /// Maps one ledger row by column name. Every listed column must exist, because the DataRow
        /// string indexer throws ArgumentException for an unknown column. The eight in/out
        /// quantity, price, amount and adjust columns go through ToDecimal and then
        /// decimal.ToString(), so they end up as text in the current culture's number format. The
        /// column BillNo fills BillNO, which is separate from BillNumber.
        /// </summary>
        public InventoryLedger FillData(DataRow dr)
        {
            try
            {
                return new InventoryLedger()
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                    WarehouseName = ConvertUtil.Instance.ToString(dr["WarehouseName"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    InQty = ConvertUtil.Instance.ToDecimal(dr["InQty"]).ToString(),
                    InPrice = ConvertUtil.Instance.ToDecimal(dr["InPrice"]).ToString(),
                    InAmount = ConvertUtil.Instance.ToDecimal(dr["InAmount"]).ToString(),
                    InAdjustQty = ConvertUtil.Instance.ToDecimal(dr["InAdjustQty"]).ToString(),
                    OutQty = ConvertUtil.Instance.ToDecimal(dr["OutQty"]).ToString(),
                    OutPrice = ConvertUtil.Instance.ToDecimal(dr["OutPrice"]).ToString(),
                    OutAmount = ConvertUtil.Instance.ToDecimal(dr["OutAmount"]).ToString(),
                    OutAdjustQty = ConvertUtil.Instance.ToDecimal(dr["OutAdjustQty"]).ToString(),
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    CustomerName = ConvertUtil.Instance.ToString(dr["CustomerName"]),
                    BillNO = ConvertUtil.Instance.ToString(dr["BillNo"]),
                    ReasonName = ConvertUtil.Instance.ToString(dr["ReasonName"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),
                    BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]),
                    Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]),
                    Standard = ConvertUtil.Instance.ToString(dr["Standard"]),
                    ItemType = ConvertUtil.Instance.ToString(dr["ItemType"]),
                    UnitName = ConvertUtil.Instance.ToString(dr["UnitName"]),
                    SerialMultiSection = ConvertUtil.Instance.ToString(dr["SerialMultiSection"]),
                    DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]),
                    DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]),
                    DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]),
                };
            }
            catch
            {
                throw;
            }
        }

        /// <summary>DataTable을 Object로 변환한다.</summary>
        /// <param name="dt">DataTable</param>
        public List<InventoryLedger> FillData(DataTable dt)
        {
            try
            {
                // Returns one ledger per row, in the table's row order. A null table gives an
                // empty list, never null, and a row that fails to map aborts the whole call.
                List<InventoryLedger> results = new List<InventoryLedger>();

                if (dt == null)
                {
                    return results;
                }

                foreach (DataRow dr in dt.Rows)
                {
                    InventoryLedger ledger = FillData(dr);

                    results.Add(ledger);
                }

                return results;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>DataSet을 Object로 변환한다.</summary>
        /// <param name="ds">DataSet</param>
        public List<InventoryLedger> FillData(DataSet ds)
        {
            try
            {
                // Only ds.Tables[0] is read, and any further tables are ignored. A null DataSet
                // and a DataSet with no tables both return an empty list.
                List<InventoryLedger> results = new List<InventoryLedger>();

                if (ds == null)
                {
                    return results;
                }

                if (ds.Tables.Count == 0)
                {
                    return results;
                }
                results = FillData(ds.Tables[0]);
                return results;
            }
            catch
            {
                throw;
            }
        }
    }
}
