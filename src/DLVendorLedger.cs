/*
 * Reads the vendor ledger for a store, customer and date range and maps its rows to VendorLedger
 * objects; it has no write path. GetData builds one sp_PB_VendorLedger_Get command from the four
 * filters, runs it through GetProc and maps table 0. The other IDataLayer members return null or
 * an empty command, or throw NotSupportedException. SaveData runs ExecProc with an empty list. A
 * second FillData overload maps a table with different column names into the same model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// 이용자  : 거래처원장
    /// </summary>
    public class DLVendorLedger : CDataLayerBase, IDataLayer
    {
        /// <summary>
        /// Only runs the base constructor.
        /// </summary>
        public DLVendorLedger() : base()
        {
        }

        /// <summary>
        /// 거래처원장 조회(default)
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select()
        {
            // Returns null, so queries need the four-argument overload; a caller adding this
            // result to a parameter list would add a null entry.
            return null;
        }

        /// <summary>
        /// 거래처원장 조회
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select(string Store_CODE, string Customer_CODE, string startDate, string endDate)
        {
            // All four filters are passed through as strings, unchecked and untrimmed, so the date
            // format is whatever the procedure accepts.
            CommandParameter cmdParam = new CommandParameter("sp_PB_VendorLedger_Get");
            cmdParam.AddParameter("@Store_CODE", Store_CODE);
            cmdParam.AddParameter("@Customer_CODE", Customer_CODE);
            cmdParam.AddParameter("@startDate", startDate);
            cmdParam.AddParameter("@endDate", endDate);

            return cmdParam;
        }

        /// <summary>
        /// 거래처원장 CommandParameter 등록
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                // Returns an empty command with no procedure name and no parameters; obj is not
                // read.
                return new CommandParameter();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 거래처원장 상세 CommandParameter 등록
        /// </summary>
        /// <param name="purchaseOrderParam">상위 CommandParameter</param>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Insert(CommandParameter purchaseOrderParam, object obj)
        {
            try
            {
                // Returns null; neither argument is read.
                return null;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 거래처원장 CommandParameter 수정
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Update(object obj)
        {
            return null;
        }

        /// <summary>
        /// 거래처원장 CommandParameter 삭제
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Delete(object obj)
        {
            return null;
        }

        /// <summary>
        /// 거래처원장 데이터 조회 
        /// </summary>
        public object GetData()
        {
            // Ledger queries need the store, customer and date filters, so only the four-argument
            // overload loads data.
            throw new NotSupportedException();
        }

        public object GetData(string Store_CODE, string Customer_CODE, string startDate, string endDate)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                // Only one command is sent, so only table 0 of the resulting DataSet is read.
                paramList.Add(Param_Select(Store_CODE, Customer_CODE, startDate, endDate));

                DataSet ds = GetProc(ref paramList);

                // The DataTable binds to FillData(object) because this class has no DataTable
                // overload; that method casts it back.
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 거래처원장 데이터 저장
        /// </summary>
        public object SaveData(object obj)
        {
            List<CommandParameter> cmdParamList = new List<CommandParameter>();

            // The list is empty and obj is never read, so nothing from the argument reaches the
            // database, and the method always returns null.
            ExecProc(ref cmdParamList);

            return null;
        }

        /// <summary>
        /// 거래처원장 데이터 정보 모델에 입력
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>object</returns>
        public object FillData(object obj)
        {
            try
            {
                // The argument must be a DataTable; any other type throws InvalidCastException.
                DataTable dt = (DataTable)obj;

                List<VendorLedger> VendorLedgerList = new List<VendorLedger>();

                foreach (DataRow row in dt.Rows)
                {
                    VendorLedger VendorLedger = new VendorLedger()
                    {
                        YYYYMM = ConvertUtil.Instance.ToString(row["YYYYMM"]),
                        Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
                        Customer_CODE = ConvertUtil.Instance.ToString(row["Customer_CODE"]),
                        HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
                        HNO = ConvertUtil.Instance.ToString(row["HNO"]),
                        AccountName = ConvertUtil.Instance.ToString(row["AccountName"]),
                        Gubun = ConvertUtil.Instance.ToString(row["Gubun"]),
                        Standard = ConvertUtil.Instance.ToString(row["Standard"]),
                        Quantity = ConvertUtil.Instance.ToString(row["Quantity"]),
                        Price = ConvertUtil.Instance.ToString(row["Price"]),
                        Amount = ConvertUtil.Instance.ToString(row["Amount"]),
                        Tax = ConvertUtil.Instance.ToString(row["Tax"]),
                        Total = ConvertUtil.Instance.ToString(row["Total"]),
                        SalesTotal = ConvertUtil.Instance.ToString(row["SalesTotal"]),
                        PurchaseTotal = ConvertUtil.Instance.ToString(row["PurchaseTotal"]),
                        NOTE = ConvertUtil.Instance.ToString(row["NOTE"]),
                        UnitCode = ConvertUtil.Instance.ToString(row["UnitCode"]),
                        Desc1 = ConvertUtil.Instance.ToString(row["Desc1"]),
                        Desc2 = ConvertUtil.Instance.ToString(row["Desc2"]),
                        Desc3 = ConvertUtil.Instance.ToString(row["Desc3"]),
                        FORMAT_HDATE = DateTime.Parse(ConvertUtil.Instance.ToString(row["FORMAT_HDATE"])),
                        CustomerName = ConvertUtil.Instance.ToString(row["CustomerName"]),
                        AccountNo = ConvertUtil.Instance.ToString(row["AccountNo"]),
                        CEOName = ConvertUtil.Instance.ToString(row["CEOName"]),
                        Phone = ConvertUtil.Instance.ToString(row["Phone"]),
                        Fax = ConvertUtil.Instance.ToString(row["Fax"]),
                        Address = ConvertUtil.Instance.ToString(row["Address"]),
                    };
                    // FORMAT_HDATE is the only field converted to a non-string type.
                    // DateTime.Parse uses the current culture, and a value it cannot read, such as
                    // an empty string, throws FormatException and aborts the whole list. Each row
                    // starts as Loaded.
                    VendorLedger.RowState = E_RowState.Loaded;

                    VendorLedgerList.Add(VendorLedger);
                }
                return VendorLedgerList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Argument order matters: the balance table comes first and the ledger table second, and
        /// both must be DataTables or the casts throw. The result rows are taken from the ledger
        /// table.
        /// </summary>
        public object FillData(object objBalance, object objVendorLedger)
        {
            try
            {
                DataTable dtVendorLedger = (DataTable)objVendorLedger;
                DataTable dtBalance = (DataTable)objBalance;

                List<VendorLedger> VendorLedgerList = new List<VendorLedger>();

                foreach (DataRow row in dtVendorLedger.Rows)
                {
                    // YYYYMM is filled from HDATE, SalesTotal from SalesPay and PurchaseTotal from
                    // PurchaseHarp. Total, FORMAT_HDATE and the customer contact fields keep their
                    // defaults.
                    VendorLedger VendorLedger = new VendorLedger()
                    {
                        YYYYMM = ConvertUtil.Instance.ToString(row["HDATE"]),
                        Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
                        Customer_CODE = ConvertUtil.Instance.ToString(row["Customer_CODE"]),
                        HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
                        HNO = ConvertUtil.Instance.ToString(row["HNO"]),
                        AccountName = ConvertUtil.Instance.ToString(row["AccountName"]),
                        Gubun = ConvertUtil.Instance.ToString(row["Gubun"]),
                        Standard = ConvertUtil.Instance.ToString(row["Standard"]),
                        Quantity = ConvertUtil.Instance.ToString(row["Quantity"]),
                        Price = ConvertUtil.Instance.ToString(row["Price"]),
                        Amount = ConvertUtil.Instance.ToString(row["Amount"]),
                        Tax = ConvertUtil.Instance.ToString(row["Tax"]),
                        SalesTotal = ConvertUtil.Instance.ToString(row["SalesPay"]),
                        PurchaseTotal = ConvertUtil.Instance.ToString(row["PurchaseHarp"]),
                        NOTE = ConvertUtil.Instance.ToString(row["NOTE"]),
                        UnitCode = ConvertUtil.Instance.ToString(row["UnitCode"]),
                        Desc1 = ConvertUtil.Instance.ToString(row["Desc1"]),
                        Desc2 = ConvertUtil.Instance.ToString(row["Desc2"]),
                        Desc3 = ConvertUtil.Instance.ToString(row["Desc3"]),
                        
                    };
                    // Rows start as Loaded, as in the single-table mapper.
                    VendorLedger.RowState = E_RowState.Loaded;

                    VendorLedgerList.Add(VendorLedger);
                }


                // Returns the rows in the table's order, with no sorting or grouping.
                return VendorLedgerList;
            }
            catch
            {
                throw;
            }
        }
    }

}
