/*
 * Builds stored-procedure command descriptions for POS account rows and maps the returned tables
 * back into POSAcount and POSAcountHeader objects. The save paths turn each object's RowState into
 * an insert or update command, run the commands through the base class's ExecProc, then copy the
 * @HNO value back into newly added objects and reset the saved objects to Unchanged. In a list
 * save, the first row, when it is Added, produces the main insert, and later added rows without an
 * HNO take their @HNO parameter from that command, so the order of the list and of the commands
 * matters. The read paths take result tables by position: customers, customer policies, detail
 * rows and summary rows, plus check-account rows for the closing query. The Merge overloads then
 * attach the related lists or records to each parent object by matching codes.
 */
using System;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Data;
using System.Collections.Generic;
namespace Retail.DataLayer
{
    /// <summary>
    /// 회계용POS관리 (enw)
    /// </summary>
    public class DLPOSAccount : CDataLayerBase
    {
        #region 생성자
        public DLPOSAccount() { }
        /// <summary>
        /// Stores the given access layer in the base class's AccessLayer. The parameterless
        /// constructor leaves that property as the base class sets it, which is how GetData creates
        /// its own helper instance just for mapping rows.
        /// </summary>
        public DLPOSAccount(IAccessLayer iaccesslayer) : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch
            {
                // The catch only rethrows with a bare throw, which keeps the original stack trace;
                // this same pattern wraps every method here, so all errors reach the caller
                // unchanged.
                throw;
            }
        }
        #endregion

        #region 초기 생성 소스
        /// <summary>
        /// sp_POSAccount_Get   2010-01-19
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="poscode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="hno"></param>
        /// <returns></returns>
        public CommandParameter sp_POSAccount_Get(string storecode, string poscode, string startdate, string enddate, string hno)
        {
            try
            {
                // Only builds the command; nothing runs here. It uses the procedure name that
                // FillData(CommandParameter) accepts, so the result of this command can be mapped
                // there. Unlike the five-argument Param_Select, which builds the same procedure
                // and parameters, it also passes the logged-in employee's UseLanguageField value
                // as @LanguageField.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccount_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@POS_CODE", poscode);
                cmdParam.AddParameter("@StartDate", startdate);
                cmdParam.AddParameter("@EndDate", enddate);
                cmdParam.AddParameter("@HNO", hno);
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return cmdParam;
            }
            catch { throw; }
        }
        /// <summary>
        /// Builds the view query filtered by store, customer, date range, account code and the
        /// INCheck value, all passed as given strings. Its parameter names use the StoreCode and
        /// CustomerCode form rather than the Store_CODE form of the other get commands, so they
        /// have to match this procedure's own parameter list.
        /// </summary>
        public CommandParameter spView_POSAccount_Get(string storecode, string customercode, string startdate, string enddate, string accountcode, string incheck)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("spView_PB_POSAccount_Get");
                cmdParam.AddParameter("@StoreCode", storecode);
                cmdParam.AddParameter("@CustomerCode", customercode);
                cmdParam.AddParameter("@StartDate", startdate);
                cmdParam.AddParameter("@EndDate", enddate);
                cmdParam.AddParameter("@ACCOUNT_CODE", accountcode);
                cmdParam.AddParameter("@INCheck", incheck);
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// sp_POSAccount_Insert   2010-01-19
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter sp_POSAccount_Insert(POSAcount valueObject)
        {
            try
            {
                // Builds the insert command and links it to the object through CommandParameter
                // and CmdParamID, so the @HNO value can be found again after the command has run.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccount_Insert");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                cmdParam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
                // When HNO converts to null or empty, @HNO is declared as a VarChar output of size
                // 6 so the procedure can return a header number; otherwise the existing HNO is
                // sent as a plain input and the row is inserted under that header. Example: an
                // object with HNO "" gets the output parameter, while one with HNO "000123" sends
                // that value.
                if (string.IsNullOrEmpty(ConvertUtil.Instance.ToString(valueObject.HNO)))
                {
                    cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueObject.HNO), ParameterDirection.Output, SqlDbType.VarChar, 6);
                }
                else
                {
                    cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueObject.HNO));
                }
                cmdParam.AddParameter("@SNO", ConvertUtil.Instance.ToDecimal(valueObject.SNO));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueObject.Status));
                cmdParam.AddParameter("@BillType", ConvertUtil.Instance.ToString(valueObject.BillType));
                cmdParam.AddParameter("@ACCOUNT_CODE", valueObject.ACCOUNT_CODE);
				cmdParam.AddParameter("@DCSection", ConvertUtil.Instance.ToString(valueObject.DCSection));
                cmdParam.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
                cmdParam.AddParameter("@CurrencyUnit", ConvertUtil.Instance.ToString(valueObject.CurrencyUnit));
                cmdParam.AddParameter("@CurrencyAmt", ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.CurrencyAmt)));
                cmdParam.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.ApplyCurrencyRate)));
                cmdParam.AddParameter("@CurrencyAmount", ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.CurrencyAmount)));
                cmdParam.AddParameter("@REMA", ConvertUtil.Instance.ToString(valueObject.REMA));
                cmdParam.AddParameter("@REMB", ConvertUtil.Instance.ToString(valueObject.REMB));
                cmdParam.AddParameter("@REMC", ConvertUtil.Instance.ToString(valueObject.REMC));
                cmdParam.AddParameter("@REMD", ConvertUtil.Instance.ToString(valueObject.REMD));
                cmdParam.AddParameter("@REME", ConvertUtil.Instance.ToString(valueObject.REME));
                cmdParam.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(valueObject.BillNumber));
                cmdParam.AddParameter("@BatchNumber", ConvertUtil.Instance.ToString(valueObject.BatchNumber));
                cmdParam.AddParameter("@CommonMemo", ConvertUtil.Instance.ToString(valueObject.CommonMemo));
                // @Reg_Employee comes from the logged-in employee and not from the object, so the
                // registering user is whoever runs the save, whatever the object's Reg_Employee
                // field holds.
                cmdParam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                // From here on the values are passed without ConvertUtil, so whatever the object
                // holds reaches AddParameter unchanged.
                cmdParam.AddParameter("@RemainingAmount", valueObject.RemainingAmount);
                cmdParam.AddParameter("@VendorInvoiceNo", valueObject.InvoiceNo);
                cmdParam.AddParameter("@VendorInvoiceAmt", valueObject.InvoiceAmount);
                cmdParam.AddParameter("@PurchaseBillNumber", valueObject.PurchaseBillNumber);
                // InvoiceNumber, AmountBeforeTax, TaxAmount and TaxSalesH_CODE are sent only by
                // this insert; neither sp_POSAccount_Update nor Param_Insert adds them.
                cmdParam.AddParameter("@InvoiceNumber", valueObject.InvoiceNumber);
                cmdParam.AddParameter("@AmountBeforeTax", valueObject.AmountBeforeTax);
                cmdParam.AddParameter("@TaxAmount", valueObject.TaxAmount);
                cmdParam.AddParameter("@TaxSalesH_CODE", valueObject.TaxSalesH_CODE);
                cmdParam.AddParameter("@isExpense", valueObject.isExpense);
                
                // Storing the command on the object, and its UniqueID in CmdParamID, is what lets
                // SaveData and SetSaveParam read the @HNO of this very command once it has been
                // executed.
                valueObject.CommandParameter = cmdParam;
                valueObject.CmdParamID = cmdParam.UniqueID;
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// sp_POSAccount_Update 2010-01-19
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter sp_POSAccount_Update(POSAcount valueObject)
        {
            try
            {
                // Builds the update command from the row's current values, with @HNO always sent
                // as an input, so HNO must already be set. GetSaveParam and both SaveData
                // overloads also use it for Deleted rows; no parameter here marks a deletion, so
                // whatever distinguishes one has to be carried in the object's own fields.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccount_Update");
                cmdParam.AddParameter("@Store_CODE",                ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                cmdParam.AddParameter("@POS_CODE",                  ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                cmdParam.AddParameter("@HDATE",                     ConvertUtil.Instance.ToString(valueObject.HDATE));
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueObject.HNO));
                cmdParam.AddParameter("@SNO",                       ConvertUtil.Instance.ToDecimal(valueObject.SNO));
                cmdParam.AddParameter("@Status",                    ConvertUtil.Instance.ToString(valueObject.Status));
                cmdParam.AddParameter("@BillType",                  ConvertUtil.Instance.ToString(valueObject.BillType));
                cmdParam.AddParameter("@ACCOUNT_CODE",              valueObject.ACCOUNT_CODE);
				cmdParam.AddParameter("@DCSection", ConvertUtil.Instance.ToString(valueObject.DCSection));
                cmdParam.AddParameter("@Customer_CODE",             ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
                cmdParam.AddParameter("@CurrencyUnit",              ConvertUtil.Instance.ToString(valueObject.CurrencyUnit));
                cmdParam.AddParameter("@CurrencyAmt",               ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.CurrencyAmt)));
                cmdParam.AddParameter("@ApplyCurrencyRate",         ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.ApplyCurrencyRate)));
                cmdParam.AddParameter("@CurrencyAmount",            ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.CurrencyAmount)));
                cmdParam.AddParameter("@REMA",                      ConvertUtil.Instance.ToString(valueObject.REMA));
                cmdParam.AddParameter("@REMB",                      ConvertUtil.Instance.ToString(valueObject.REMB));
                cmdParam.AddParameter("@REMC",                      ConvertUtil.Instance.ToString(valueObject.REMC));
                cmdParam.AddParameter("@REMD",                      ConvertUtil.Instance.ToString(valueObject.REMD));
                cmdParam.AddParameter("@REME",                      ConvertUtil.Instance.ToString(valueObject.REME));
                cmdParam.AddParameter("@BillNumber",                ConvertUtil.Instance.ToString(valueObject.BillNumber));
                cmdParam.AddParameter("@BatchNumber",               ConvertUtil.Instance.ToString(valueObject.BatchNumber));
                cmdParam.AddParameter("@CommonMemo",                ConvertUtil.Instance.ToString(valueObject.CommonMemo));
                cmdParam.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                cmdParam.AddParameter("@HIDE",                      ConvertUtil.Instance.ToString(valueObject.HIDE));
                cmdParam.AddParameter("@RemainingAmount", valueObject.RemainingAmount);
                cmdParam.AddParameter("@VendorInvoiceNo", valueObject.InvoiceNo);
                cmdParam.AddParameter("@VendorInvoiceAmt", valueObject.InvoiceAmount);
                cmdParam.AddParameter("@PurchaseBillNumber", valueObject.PurchaseBillNumber);
                cmdParam.AddParameter("@isExpense", valueObject.isExpense);
                
                // CmdParamID is not set here; only added rows have a value read back from their
                // command after execution.
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// sp_POSAccount_Delete   2010-01-19
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
		public CommandParameter Param_Delete(POSAcount valueObject) 
		{
			try
			{
                // Builds the delete command with @Store_CODE as its only parameter. The save paths
                // in this class do not call it; they send Deleted rows through
                // sp_POSAccount_Update instead.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccount_Delete");
                cmdParam.AddParameter("@Store_CODE", valueObject.Store_CODE);
                
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
			}
			catch{throw;}
		}

		/// <summary>
        /// FillData 2010-01-19
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row gives null. The DataRow indexer used below throws ArgumentException
                // when a column is missing, so every column read with dr[...] must exist in any
                // result set mapped by this method.
                if (dr == null) return null;
                POSAcount valueObject = new POSAcount();
                                valueObject.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                                valueObject.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                                valueObject.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                                valueObject.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
                valueObject.SNO = ConvertUtil.Instance.DataRowFieldValue(dr, "SNO");
                                valueObject.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                                valueObject.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
                valueObject.ACCOUNT_CODE = ConvertUtil.Instance.DataRowFieldValue(dr,"ACCOUNT_CODE");
								valueObject.DCSection = ConvertUtil.Instance.ToString(dr["DCSection"]);
                                valueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                                valueObject.CurrencyUnit = ConvertUtil.Instance.ToString(dr["CurrencyUnit"]);
                                valueObject.CurrencyAmt = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(dr["CurrencyAmt"]));
                                valueObject.ApplyCurrencyRate = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(dr["ApplyCurrencyRate"]));
                                valueObject.CurrencyAmount = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(dr["CurrencyAmount"]));
                valueObject.REMA = ConvertUtil.Instance.DataRowFieldValue(dr,"REMA");
                valueObject.REMB = ConvertUtil.Instance.DataRowFieldValue(dr,"REMB"); ;
                valueObject.REMC = ConvertUtil.Instance.DataRowFieldValue(dr,"REMC"); ;
                valueObject.REMD = ConvertUtil.Instance.DataRowFieldValue(dr,"REMD"); ;
                valueObject.REME = ConvertUtil.Instance.DataRowFieldValue(dr,"REME");
                                valueObject.BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"]);
                                valueObject.BatchNumber = ConvertUtil.Instance.ToString(dr["BatchNumber"]);
                                valueObject.CommonMemo = ConvertUtil.Instance.ToString(dr["CommonMemo"]);
                                // Reg_Employee ends up holding the name found through the shared
                                // employee info for the stored code, not the code itself; the save
                                // commands never send this field back, since they take
                                // @Reg_Employee from the logged-in employee.
                                valueObject.Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"]));
                                valueObject.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                                valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                //추가
                valueObject.PONumber = ConvertUtil.Instance.DataRowFieldValue(dr, "PONumber");
                // RemainingAmount goes through ToDecimal, so the object holds a decimal whatever
                // type the column delivers.
                valueObject.RemainingAmount = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "RemainingAmount"));
                // InvoiceNo first takes the VendorInvoiceNo column; if the table also has an
                // InvoiceNo column, that value replaces it just below. Example: a row with
                // VendorInvoiceNo "A1" and InvoiceNo "B2" ends with InvoiceNo "B2".
                valueObject.InvoiceNo = ConvertUtil.Instance.DataRowFieldValue(dr, "VendorInvoiceNo");
                valueObject.InvoiceAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "VendorInvoiceAmt");
                valueObject.PurchaseBillNumber = ConvertUtil.Instance.DataRowFieldValue(dr, "PurchaseBillNumber");
                if (dr.Table.Columns.IndexOf("InvoiceNo") > -1)
                {
                    valueObject.InvoiceNo = ConvertUtil.Instance.DataRowFieldValue(dr, "InvoiceNo");
                }
                // TaxAmount is read only when the column exists; otherwise it keeps whatever value
                // a new POSAcount starts with.
                if (dr.Table.Columns.IndexOf("TaxAmount") > -1)
                {
                    valueObject.TaxAmount = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "TaxAmount"));
                }
                // TotalAmount is computed here rather than read from the row: CurrencyAmount 100
                // with TaxAmount 15 gives 115, and without a TaxAmount column the total is
                // CurrencyAmount plus TaxAmount's initial value.
                valueObject.TotalAmount = valueObject.CurrencyAmount + valueObject.TaxAmount;
                valueObject.InvoiceDate = ConvertUtil.Instance.DataRowFieldValue(dr, "InvoiceDate");

                valueObject.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                valueObject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                valueObject.CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");
                valueObject.POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName");
                valueObject.ACCOUNTName = ConvertUtil.Instance.DataRowFieldValue(dr, "ACCOUNTName");

                valueObject.colFORMAT_HDATE = ConvertUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "colFORMAT_HDATE"));
                // Unchanged rows match no case in GetSaveParam or in either SaveData overload, so
                // a freshly loaded row is not saved until the caller changes its RowState.
                valueObject.RowState = E_RowState.Unchanged;
                return valueObject;
            }
            catch { throw; }
        }

        /// <summary>
        /// 전체조회에 대한 데이터 리턴
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillAllData(object obj)
        {
            try
            {
                // Requires a DataTable; any other object makes the cast throw
                // InvalidCastException. It maps the summary rows, reading only header-level
                // columns and setting detail fields such as SNO, BillType and ACCOUNT_CODE to
                // empty strings and CurrencyAmt and ApplyCurrencyRate to zero, so these objects
                // carry no line detail.
                DataTable dt = (DataTable)obj;
                List<POSAcount> objList = new List<POSAcount>();
                foreach (DataRow dr in dt.Rows)
                {
                    POSAcount valueObject = new POSAcount();
                    valueObject.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                    valueObject.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                    valueObject.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                    valueObject.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
                    valueObject.SNO = "";
                    valueObject.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                    valueObject.BillType = "";
                    valueObject.ACCOUNT_CODE = "";
					valueObject.DCSection = "";
                    valueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                    valueObject.CurrencyUnit = "";
                    valueObject.CurrencyAmt = 0;
                    valueObject.ApplyCurrencyRate = 0;
                    valueObject.CurrencyAmount = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(dr["CurrencyAmount"]));
                    valueObject.REMA = "";
                    valueObject.REMB = "";
                    valueObject.REMC = "";
                    valueObject.REMD = "";
                    valueObject.REME = "";
                    valueObject.BillNumber = "";
                    valueObject.CommonMemo = ConvertUtil.Instance.ToString(dr["CommonMemo"]);
                    // The registering employee is turned into a name the same way
                    // FillData(DataRow) does it.
                    valueObject.Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"]));
                    valueObject.Reg_Date = "";
                    valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);

                    valueObject.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                    valueObject.CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");
                    valueObject.POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName");
                    valueObject.ACCOUNTName = "";
                    valueObject.colFORMAT_HDATE = ConvertUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "colFORMAT_HDATE"));
                    // InvoiceNo is taken only from VendorInvoiceNo here; the InvoiceNo column
                    // override that FillData(DataRow) applies is not done for summary rows.
                    valueObject.InvoiceNo = ConvertUtil.Instance.DataRowFieldValue(dr, "VendorInvoiceNo");
                    valueObject.InvoiceAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "VendorInvoiceAmt");
                    valueObject.PurchaseBillNumber = ConvertUtil.Instance.DataRowFieldValue(dr,"PurchaseBillNumber");
                    // Marked Unchanged like the detail rows, so these objects are skipped by the
                    // save paths too.
                    valueObject.RowState = E_RowState.Unchanged;
                    objList.Add(valueObject);

                }
                return objList;
            }
            catch { throw; }
        }


        /// <summary>
        /// FillData 2010-01-19
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public object FillData(DataTable dt)
        {
            try
            {
                // Each row is handed to FillData(DataRow). An empty table gives an empty list, and
                // a column that FillData reads with the indexer but the table lacks fails on the
                // first row.
                List<POSAcount> objList = new List<POSAcount>();
                foreach (DataRow dr in dt.Rows)
                {
                    objList.Add((POSAcount)FillData(dr));
                }
                return objList;
            }
            catch { throw; }
        }

        /// <summary>
        /// FillData
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public object FillHeaderData(DataTable dt)
        {
            try
            {
                // Maps every row through the private FillHeaderData(DataRow) overload and returns
                // the List<POSAcountHeader> typed as object, so callers must cast it back.
                List<POSAcountHeader> objList = new List<POSAcountHeader>();
                foreach (DataRow dr in dt.Rows)
                {
                    objList.Add(FillHeaderData(dr));
                }
                return objList;
            }
            catch { throw; }
        }

        /// <summary>
        /// Header rows must contain a FORMAT_HDATE column, read with the indexer, unlike detail
        /// rows, which read colFORMAT_HDATE through DataRowFieldValue.
        /// </summary>
        private POSAcountHeader FillHeaderData(DataRow dr)
        {
            try
            {
                if (dr == null) return null;
                POSAcountHeader valueObject = new POSAcountHeader();
                valueObject.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                valueObject.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                valueObject.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                valueObject.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
                valueObject.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                valueObject.CommonMemo = ConvertUtil.Instance.ToString(dr["CommonMemo"]);
                valueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                valueObject.FORMAT_HDATE = ConvertUtil.Instance.ToString(dr["FORMAT_HDATE"]);
                valueObject.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
                valueObject.CustomerName = ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");
                // Reg_Employee is copied as stored, without the name lookup that the detail
                // mapping performs.
                valueObject.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                valueObject.CurrencyAmountSum = ConvertUtil.Instance.DataRowFieldValue(dr, "CurrencyAmountSum");
                // RemainingAmount is filled from the RemainingAmountSum column, while
                // CurrencyAmountSum keeps the same name as its column.
                valueObject.RemainingAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "RemainingAmountSum");
                valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                valueObject.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);



                valueObject.RowState = E_RowState.Unchanged;
                return valueObject;
            }
            catch { throw; }
        }



        /// <summary>
        /// FillData 2010-01-19
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Accepts only a command whose CommandText is sp_PB_POSAccount_Get, as built by
                // sp_POSAccount_Get or the five-argument Param_Select, and maps its third result
                // table, index 2, which holds the detail rows; any other procedure name throws.
                // The command must already have been run so that its DataSet is filled.
                if (commandparameter.CommandText == "sp_PB_POSAccount_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[2]);
                }
                throw new UTongException("Procedure Name different");
            }
            catch { throw; }
        }

        #endregion

        #region Param_Select
        /// <summary>
        /// 고객결제조회 [POSAccount , POSCustomerPayment] lib에서 사용
        /// </summary>
        /// <param name="customerCode">고객코드</param>
        /// <param name="customerpaymentgubun">고객결제구분(0:일반고객 1:유니온)</param>
        /// <param name="startdate">기준일자</param>
        /// <returns></returns>
        public CommandParameter Param_Select(string customerCode,string customerpaymentgubun, string startdate,string storeCode=null)
        {
            try
            {
                // When storeCode is left null, the ?? operator sends the logged-in employee's
                // Store_CODE instead; an empty string is not null, so it is sent as it is.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccountNew_Get");
                cmdParam.AddParameter("@Customer_CODE", customerCode);
                cmdParam.AddParameter("@Store_CODE", storeCode??LoginEmployee.Instance.Store_CODE);
                cmdParam.AddParameter("@CustomerPaymentGubun", customerpaymentgubun);
                cmdParam.AddParameter("@StartDate", startdate);
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// 집계마감 조회 [POSAccount lib에서 사용]
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="poscode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="hno"></param>
        /// <returns></returns>
        public CommandParameter Param_Select(string storecode, string poscode, string startdate, string enddate, string hno)
        {
            try
            {
                // Same procedure and parameters as sp_POSAccount_Get but without @LanguageField;
                // GetData with five arguments runs this version.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccount_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@POS_CODE", poscode);
                cmdParam.AddParameter("@StartDate", startdate);
                cmdParam.AddParameter("@EndDate", enddate);
                cmdParam.AddParameter("@HNO", hno);
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// 회계적용 된 전표 그룹별 조회
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public CommandParameter Param_GroupSelect(string storecode, string customercode)
        {
            try
            {
                // Delegates with a fixed start and end date string covering a wide range and "0"
                // for both @Check and @POSCheckExcept, so callers only have to supply store and
                // customer.
                return Param_GroupSelect(storecode, customercode, "19010101", "21000101", "0","0");
            }
            catch { throw; }
        }

        /// <summary>
        /// All six arguments are strings passed unchanged; nothing here converts or checks the date
        /// format, so it must be one the procedure accepts.
        /// </summary>
        public CommandParameter Param_GroupSelect(string storecode, string customercode, string startdate, string enddate, string check, string poscheckexcept)
        {
            try
            {

                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccountGroup_Get");
                cmdParam.AddParameter("@StoreCode", storecode);
                cmdParam.AddParameter("@CustomerCode", customercode);
                cmdParam.AddParameter("@StartDate", startdate);
                cmdParam.AddParameter("@EndDate", enddate);
                cmdParam.AddParameter("@Check",  check);
                cmdParam.AddParameter("@POSCheckExcept", poscheckexcept);
                return cmdParam;
            }
            catch { throw; }
        }
        #endregion

        #region  Param_Insert


        /// <summary>
        /// 멀티데이터 회계정보 Insert (헤더 번호는 mainposaccount 의 @HNO 사용)
        /// </summary>
        /// <param name="mainposaccount"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        /// 2010-01-22
        public CommandParameter Param_Insert(CommandParameter mainposaccount,object obj)
        {
            try
            {
                // Casts obj to POSAcount and throws InvalidCastException for any other type.
                // Instead of an HNO value of its own, it adds the parameter returned by
                // mainposaccount.GetSqlParam("@HNO"), so the main insert has to be built before
                // this one and placed ahead of it in the command list.
                POSAcount valueObject = (POSAcount)obj;
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccount_Insert");
                cmdParam.AddParameter("@Store_CODE", valueObject.Store_CODE);
                cmdParam.AddParameter("@POS_CODE", valueObject.POS_CODE);
                cmdParam.AddParameter("@HDATE", valueObject.HDATE);
                cmdParam.AddParameter(mainposaccount.GetSqlParam("@HNO"));
                // Apart from the three currency amounts, values go in without ConvertUtil;
                // isExpense and the invoice and tax fields that sp_POSAccount_Insert sends are not
                // added here.
                cmdParam.AddParameter("@SNO", valueObject.SNO);
                cmdParam.AddParameter("@Status", valueObject.Status);
                cmdParam.AddParameter("@BillType", valueObject.BillType);
                cmdParam.AddParameter("@ACCOUNT_CODE", valueObject.ACCOUNT_CODE);
                cmdParam.AddParameter("@DCSection", valueObject.DCSection);
                cmdParam.AddParameter("@Customer_CODE", valueObject.Customer_CODE);
                cmdParam.AddParameter("@CurrencyUnit", valueObject.CurrencyUnit);
                cmdParam.AddParameter("@CurrencyAmt", ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.CurrencyAmt)));
                cmdParam.AddParameter("@ApplyCurrencyRate", ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.ApplyCurrencyRate)));
                cmdParam.AddParameter("@CurrencyAmount", ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.ToDecimal(valueObject.CurrencyAmount)));
                cmdParam.AddParameter("@REMA", valueObject.REMA);
                cmdParam.AddParameter("@REMB", valueObject.REMB);
                cmdParam.AddParameter("@REMC", valueObject.REMC);
                cmdParam.AddParameter("@REMD", valueObject.REMD);
                cmdParam.AddParameter("@REME", valueObject.REME);
                cmdParam.AddParameter("@BillNumber", valueObject.BillNumber);
                cmdParam.AddParameter("@BatchNumber", valueObject.BatchNumber);
                cmdParam.AddParameter("@CommonMemo", valueObject.CommonMemo);
                cmdParam.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);
                //추가
                cmdParam.AddParameter("@RemainingAmount", valueObject.RemainingAmount);
                cmdParam.AddParameter("@VendorInvoiceNo", valueObject.InvoiceNo);
                cmdParam.AddParameter("@VendorInvoiceAmt", valueObject.InvoiceAmount);
                cmdParam.AddParameter("@PurchaseBillNumber", valueObject.PurchaseBillNumber);

                // CmdParamID is set as in sp_POSAccount_Insert, so SaveData can find this command
                // again in the executed list by that ID.
                valueObject.CommandParameter = cmdParam;
                valueObject.CmdParamID = cmdParam.UniqueID;
                return cmdParam;
            } 
            catch { throw; }
        }
        /// <summary>
        /// 멀티리스트 회계정보에 대한 쿼리 
        /// </summary>
        /// <param name="objlist"></param>
        /// <returns></returns>
        /// 2010-01-22
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                // Only builds commands; nothing runs here. Added rows become inserts, Modified and
                // Deleted rows become updates, and Unchanged rows add nothing, so the list can be
                // shorter than the input. Every added row gets its own sp_POSAccount_Insert, so
                // each one without an HNO declares its own output @HNO rather than sharing the
                // first row's header as SaveData does.
                List<POSAcount> values = (List<POSAcount>)objlist;
                List<CommandParameter> paramlist = new List<CommandParameter>();
                foreach (POSAcount valueObject in values)
                {
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Added:
                            paramlist.Add(sp_POSAccount_Insert(valueObject));
                            break;
                        case E_RowState.Modified:
                            paramlist.Add(sp_POSAccount_Update(valueObject));
                            break;
                        // Deleted rows go through the same update procedure as Modified ones.
                        case E_RowState.Deleted:
                            paramlist.Add(sp_POSAccount_Update(valueObject));
                            break;
                    }
                }
                return paramlist;
            }
            catch { throw; }
        }
        /// <summary>
        /// 저장을 한 상태(로우의 상태와 헤더코드를 설정 해주는 단계)
        /// </summary>
        /// <param name="objlist"></param>
        public void SetSaveParam(object objlist)
        {
            try
            {
                // Must run after the commands from GetSaveParam have been executed: it reads @HNO
                // from each added row's own CommandParameter, which sp_POSAccount_Insert attached
                // to that row.
                List<POSAcount> values = (List<POSAcount>)objlist;
                values.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Added)
                    {
                        p.HNO = p.CommandParameter.GetParameterValue("@HNO");
                    }
                });
                // RowState is reset in a second pass only after every added row has read its HNO;
                // resetting first would stop the check above from recognising added rows.
                values.ForEach(p => p.RowState = E_RowState.Unchanged);
            }
            catch { throw; }
        }

        /// <summary>
        /// 고객결제조회 : 고객, 고객정책, 회계정보를 조회 후 고객별로 병합
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="customerpaymentgubun"></param>
        /// <param name="startdate"></param>
        /// <param name="storeCode"></param>
        /// <returns></returns>
        public object GetData(string customercode, string customerpaymentgubun, string startdate, string storeCode = null)
        {
            try
            {
                // Runs sp_PB_POSAccountNew_Get through GetProc and reads tables 0 to 3 by position
                // as customers, customer policies, detail rows and summary rows; if the procedure
                // returns fewer tables, the Tables indexer throws.
                DLCustomer dlcustomer = new DLCustomer();
                DLCustomerPolicy dlcustomerpolicy = new DLCustomerPolicy();
                // A separate DLPOSAccount instance is created with no access layer; it is used
                // only for FillData and FillAllData, which map rows and make no database call.
                DLPOSAccount dlposaccount = new DLPOSAccount();
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(Param_Select(customercode, customerpaymentgubun, startdate, storeCode));
                DataSet ds = GetProc(ref paramlist);
                List<Customer> customerlist = (List<Customer>)dlcustomer.FillData((object)ds.Tables[0]);
                List<CustomerPolicy> customerpolicylist = (List<CustomerPolicy>)dlcustomerpolicy.FillDataTable(ds.Tables[1]);
                List<POSAcount> posacountlist = (List<POSAcount>)dlposaccount.FillData(ds.Tables[2]);
                List<POSAcount> posacountalllist = (List<POSAcount>)dlposaccount.FillAllData(ds.Tables[3]);
                // Each customer gets the policies and detail rows whose Customer_CODE equals its
                // own; customers without any get empty lists, and rows for customers missing from
                // the first table are not returned at all, since only customerlist is handed back.
                Merge(customerlist, customerpolicylist);
                Merge(customerlist, posacountlist);
                return customerlist;
            }
            catch { throw; }
        }

        /// <summary>
        /// 집계마감 조회 : 고객, 회계정보, 전체 회계정보, 수표정보
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="poscode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="hno"></param>
        /// <returns></returns>
        public Dictionary<string, object> GetData(string storecode, string poscode, string startdate, string enddate, string hno)
        {
            try
            {
                // Returns a dictionary keyed by the exact strings "Customer", "POSAcount" and
                // "POSAcountAll", so callers must look the lists up under these names.
                Dictionary<string, object> result = new Dictionary<string, object>();
                DLCustomer dlcustomer = new DLCustomer();
                DLCustomerPolicy dlcustomerpolicy = new DLCustomerPolicy();
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(Param_Select(storecode, poscode, startdate, enddate, hno));
                // Reads tables 0 to 4 by position, so the procedure has to return all five result
                // sets in this order: customers, policies, detail rows, summary rows and
                // check-account rows.
                DataSet ds = GetProc(ref paramlist);
                List<Customer> customerlist = (List<Customer>)dlcustomer.FillData((object)ds.Tables[0]);
                List<CustomerPolicy> customerpolicylist = (List<CustomerPolicy>)dlcustomerpolicy.FillDataTable(ds.Tables[1]);
                // The policy merge here goes through DLCustomer's own Merge rather than this
                // class's overload of the same shape.
                dlcustomer.Merge(customerlist, customerpolicylist);
                result.Add("Customer", customerlist);
                List<POSAcount> posacountlist = (List<POSAcount>)FillData(ds.Tables[2]);
                result.Add("POSAcount", posacountlist);
                List<POSAcount> posacountalllist = (List<POSAcount>)FillAllData(ds.Tables[3]);
                result.Add("POSAcountAll", posacountalllist);
                DLPOSCheckAcount dlposcheckacount = new DLPOSCheckAcount();
                // The check-account list is not put in the dictionary; Merge attaches each record
                // to its matching detail object, and those objects are the same instances already
                // stored under "POSAcount", so callers see the link through that entry.
                List<POSCheckAccount> poscheckaccountlist = (List<POSCheckAccount>)dlposcheckacount.FillData(ds.Tables[4]);
                Merge(posacountlist, poscheckaccountlist);
                return result;
            }
            catch { throw; }
        }

        /// <summary>
        /// POSAccount 리스트 저장 (첫 Insert 의 @HNO 를 나머지 Insert 에 사용)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object SaveData(object obj)
        {
            List<CommandParameter> cmdParamList;
            try
            {
                // Builds every command first and runs them all in one ExecProc call. The first row
                // of the list is handled apart: when it is Added it is inserted with
                // sp_POSAccount_Insert and becomes mainParam, whose @HNO later added rows without
                // an HNO reuse through Param_Insert.
                List<POSAcount> values = (List<POSAcount>)obj;
                cmdParamList = new List<CommandParameter>();
                DLPOSCheckAcount dlposcheckacount = new DLPOSCheckAcount();
                // isFirst turns true on the first row whatever its state; if that row is not
                // Added, it falls through to the switch below like any other row.
                bool isFirst = false;
                CommandParameter mainParam = new CommandParameter();
                foreach (POSAcount valueObject in values)
                {
                    if (!isFirst)
                    {
                        isFirst = true;
                        if (valueObject.RowState == E_RowState.Added)
                        {
                            mainParam = sp_POSAccount_Insert(valueObject);
                            cmdParamList.Add(mainParam);
                            // Rows whose ACCOUNT_CODE equals "21102" also get a check-account
                            // command built from the row's POSCheckAccount and this row's insert
                            // command, added right after the insert so it follows it in the list.
                            if (valueObject.ACCOUNT_CODE == "21102")
                            {
                                cmdParamList.Add(dlposcheckacount.sp_POSCheckAccount_InsertUpdate(mainParam, valueObject.POSCheckAccount));
                            }
                            // continue skips the switch so the first added row is not inserted a
                            // second time.
                            continue;
                        }
                    }
                    switch (valueObject.RowState)
                    {
                        case E_RowState.Added:
                            // An added row with an empty HNO joins the first row's header through
                            // Param_Insert; one that already has an HNO gets its own insert, which
                            // sends that HNO as an input. Example: for rows A new, B new and C new
                            // with HNO "000123", A creates the header, B uses A's @HNO parameter
                            // and C keeps "000123".
                            CommandParameter insertParam = string.IsNullOrEmpty(valueObject.HNO) ? Param_Insert(mainParam, valueObject) : sp_POSAccount_Insert(valueObject);
                            cmdParamList.Add(insertParam);
                            if (valueObject.ACCOUNT_CODE == "21102")
                            {
                                cmdParamList.Add(dlposcheckacount.sp_POSCheckAccount_InsertUpdate(insertParam, valueObject.POSCheckAccount));
                            }
                            break;
                        case E_RowState.Modified:
                            cmdParamList.Add(sp_POSAccount_Update(valueObject));
                            if (valueObject.ACCOUNT_CODE == "21102")
                            {
                                // For Modified rows the check-account command receives null in
                                // place of an insert command, since no new header number is
                                // involved.
                                cmdParamList.Add(dlposcheckacount.sp_POSCheckAccount_InsertUpdate(null, valueObject.POSCheckAccount));
                            }
                            break;
                        // Deleted rows are sent through the update procedure and get no
                        // check-account command.
                        case E_RowState.Deleted:
                            cmdParamList.Add(sp_POSAccount_Update(valueObject));
                            break;
                    }
                }
                // Every command runs together through the base class's ExecProc; output values are
                // read only after it returns.
                ExecProc(ref cmdParamList);
                values.ForEach(posAcount =>
                {
                    if (posAcount.RowState == E_RowState.Added)
                    {
                        // Both insert builders store their command's UniqueID in CmdParamID, so
                        // each added row finds its own command in cmdParamList by that ID and
                        // takes @HNO from it.
                        posAcount.HNO = GetParameterValue(cmdParamList, posAcount.CmdParamID, "@HNO");
                    }
                });
                // States are reset only after the HNO pass above, because that pass picks out
                // added rows by their RowState.
                values.ForEach(posAcount => posAcount.RowState = E_RowState.Unchanged);
                return values;
            }
            catch { throw; }
        }

        /// <summary>
        /// POSAccount.. 하나만 업데이트 했을 경우 Insert, Update.Cancel  2012-03-31
        /// </summary>
        /// <param name="posacount"></param>
        /// <returns></returns>
        public object SaveData(POSAcount posacount)
        {
            try
            {
                // Saves one object with one command chosen by RowState; as in the list save,
                // Deleted objects go through the update procedure.
                CommandParameter commandParameter = new CommandParameter();
                switch (posacount.RowState)
                {
                    case E_RowState.Added:
                        commandParameter = sp_POSAccount_Insert(posacount);
                        break;
                    case E_RowState.Modified:
                        commandParameter = sp_POSAccount_Update(posacount);
                        break;
                    case E_RowState.Deleted:
                        commandParameter = sp_POSAccount_Update(posacount);
                        break;
                }
                ExecProc(ref commandParameter);
                // Only an added object reads @HNO back from the command that sp_POSAccount_Insert
                // built for it.
                if (posacount.RowState == E_RowState.Added)
                {
                    posacount.HNO = commandParameter.GetParameterValue("@HNO");
                }
                // The object is marked Unchanged after the save, so saving it again without a
                // change matches no case in the switch.
                posacount.RowState = E_RowState.Unchanged;
                return posacount;
            }
            catch { throw; }
        }
        #endregion

        #region Merge
        /// <summary>
        /// Replaces each customer's CustomerPolicyList with a new list of the policies whose
        /// Customer_CODE matches; FindAll scans the whole policy list once per customer, and a
        /// customer with no match gets an empty list.
        /// </summary>
        public void Merge(List<Customer> customerlist, List<CustomerPolicy> customerpolicylist)
        {
            try
            {
                customerlist.ForEach(new Action<Customer>(customer =>
                {
                    customer.CustomerPolicyList = customerpolicylist.FindAll(new Predicate<CustomerPolicy>(p => p.Customer_CODE == customer.Customer_CODE));
                }));
            }
            catch { throw; }
        }
        /// <summary>
        /// Same matching as the policy merge, filling each customer's POSAcountList with the detail
        /// rows that share its Customer_CODE; earlier contents of that list are replaced.
        /// </summary>
        public void Merge(List<Customer> customerlist, List<POSAcount> posacountlist)
        {
            try
            {
                customerlist.ForEach(new Action<Customer>(customer =>
                {
                    customer.POSAcountList = posacountlist.FindAll(new Predicate<POSAcount>(p => p.Customer_CODE == customer.Customer_CODE));
                }));
            }
            catch { throw; }
        }
        /// <summary>
        /// Gives each detail row the check-account record that matches it on all five of
        /// Store_CODE, POS_CODE, HDATE, HNO and SNO; Find returns only the first match and null
        /// when none matches, so rows without a check record end with POSCheckAccount set to null.
        /// </summary>
        public void Merge(List<POSAcount> posacountlist, List<POSCheckAccount> poscheckaccountlist)
        {
            try
            {
                posacountlist.ForEach(new Action<POSAcount>(posacount =>
                {
                    posacount.POSCheckAccount = poscheckaccountlist.Find(new Predicate<POSCheckAccount>(p =>
                        p.Store_CODE == posacount.Store_CODE &&
                        p.POS_CODE == posacount.POS_CODE &&
                        p.HDATE == posacount.HDATE &&
                        p.HNO == posacount.HNO &&
                        p.SNO == posacount.SNO
                        ));
                }));
            }
            catch { throw; }
        }
        #endregion

        /// <summary>
        /// sp_POSAccount_Get new 20131106
        /// </summary>
        /// <param name="storecode">판매상점</param>
        /// <param name="poscode">판매 POS</param>
        /// <param name="hdate">판매일자</param>
        /// <param name="hno">판매번호</param>
        /// <param name="billType">빌타입</param>
        /// <param name="Customer_Code">고객코드</param>
        /// <returns></returns>
        public CommandParameter sp_POSAccount_Get2(string storecode, string poscode, string hdate, string hno, string billType, string Customer_Code)
        {
            try
            {
                // Builds a lookup for one document by store, POS, HDATE, HNO, bill type and
                // customer, using a single HDATE rather than a date range. Its procedure name
                // differs from sp_PB_POSAccount_Get, so FillData(CommandParameter) rejects its
                // result and the tables have to be mapped another way.
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSAccount_Get2");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@POS_CODE", poscode);
                cmdParam.AddParameter("@HDATE", hdate);
                cmdParam.AddParameter("@BillType", billType);
                cmdParam.AddParameter("@HNO", hno);
                cmdParam.AddParameter("@Customer_Code", Customer_Code);
                return cmdParam;
            }
            catch { throw; }
        }
    }
}
