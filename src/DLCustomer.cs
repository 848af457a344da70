/*
 * Builds stored-procedure calls for customer reads, searches and saves, runs them through the base
 * data layer, and maps the returned rows back into Customer objects. The sp_* methods each return
 * a CommandParameter that names a procedure and carries its arguments. GetData puts one of them in
 * a list and passes it to GetProc. It then splits the resulting DataSet: table 0 becomes Customers
 * through FillData, and table 1 becomes policy or commission-manager objects that are attached to
 * each customer by customer code. SaveData picks the insert, update or delete builder from the
 * Customer's RowState and passes the result to ExecProc. Several values come from process-wide
 * login and lookup state, so results depend on who is logged in and which store is active.
 */
using System;
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Data;

namespace Retail.DataLayer
{
    /// <summary>
    /// Data-layer class for customers; the AccessLayer property and the GetProc and ExecProc calls
    /// used below are inherited from CDataLayerBase rather than declared here.
    /// </summary>
    public class DLCustomer : CDataLayerBase
    {
        /// <summary>
        /// Creates the layer without setting an access layer; the other constructor chains here
        /// before it assigns one.
        /// </summary>
        public DLCustomer()
        {
        }

        /// <summary>
        /// Runs the parameterless constructor first, then stores the given access layer on the
        /// inherited AccessLayer property.
        /// </summary>
        public DLCustomer(IAccessLayer iaccesslayer)
            : this()
        {
            // Every method in this class wraps its body in a catch that rethrows with a bare
            // throw, which keeps the original stack trace; callers see the same exceptions they
            // would without the wrapper.
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }
        #region - CommandParameter Methods -

        /// <summary>
        /// sp_PB_Customer_Get 파라메타를 적용한 CommandParameter 객체 생성
        /// </summary>
        /// <param name="customerCode">고객코드</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_Customer_Get(string customerCode)
        {
            // Uses the store of the current login rather than a caller-supplied store, so the same
            // customer code can return different rows depending on which store is logged in;
            // GetData(string) and GetData() use this overload.
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Customer_Get");
                cmdParam.AddParameter("@Customer_CODE", customerCode);
                // Reads the global VarObject.g_StoreInfo.m_LoginStore; if login has not filled it
                // in, the dereference throws NullReferenceException before any database call is
                // made.
                cmdParam.AddParameter("@Store_CODE", VarObject.g_StoreInfo.m_LoginStore.Store_CODE);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_Customer_Get 파라메타를 적용한 CommandParameter 객체 생성
        /// </summary>
        /// <param name="customerCode">고객코드</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_Customer_Get(string storecode, string customerCode)
        {
            // Same procedure and parameter names as the other overload, but the store code comes
            // from the caller, so it can look up a customer outside the logged-in store.
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Customer_Get");
                cmdParam.AddParameter("@Customer_CODE", customerCode);
                cmdParam.AddParameter("@Store_CODE", storecode);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// sp_PB_Customer_Search 파라메타를 적용한 CommandParameter 객체 생성
        /// </summary>
        /// <param name="customerCode">검색어</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_Customer_Search(string storeCode, string customerCode,
            string storecheck, string vendorcheck, string membercheck, string employeecheck)
        {
            // Before building the search call, this guard can refuse an empty search for vendor or
            // member lists; it runs before the procedure is ever reached.
            try
            {
                // Trim means a whitespace-only search such as "   " counts as empty, and a null
                // customerCode throws NullReferenceException here. Example: customerCode "  ",
                // vendorcheck "C" and IsVendorAllSearch true leads to a UTongException whose
                // message is LoginLanguage key 6431.
                if (customerCode.Trim().Length.Equals(0))
                {
                    // Vendor and member are tested separately: vendorcheck must equal "C" exactly
                    // and membercheck must equal "M" exactly, and either one alone is enough to
                    // throw if its LoginSystem flag is true.
                    if (vendorcheck == "C" && LoginSystem.Instance.IsVendorAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                    if (membercheck == "M" && LoginSystem.Instance.IsMemberAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                }

                // A non-empty search text, or flags that do not match the guard, reach here
                // unchanged; the text and all four check strings are passed through as given.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Customer_Search");
                cmdParam.AddParameter("@StoreCODE", storeCode);
                cmdParam.AddParameter("@SEARCHTEXT", customerCode);
                cmdParam.AddParameter("@StoreCheck", storecheck);
                cmdParam.AddParameter("@VendorCheck", vendorcheck);
                cmdParam.AddParameter("@MemberCheck", membercheck);
                cmdParam.AddParameter("@EmployeeCheck", employeecheck);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_POSCustomer_Search 파라메타를 적용한 CommandParameter 객체 생성
        /// </summary>
        /// <param name="customerCode">검색어</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_POSCustomer_Search(string customerCode,
            string storecheck, string vendorcheck, string membercheck, string employeecheck,
            string namecheck, string idnocheck, string phoencheck, string mobilecheck, string zipcheck, string likechar, string hide)
        {
            // Same empty-search guard as sp_Customer_Search, with the same exception and message
            // key, so both search paths refuse the same vendor and member cases.
            try
            {
                // A null customerCode throws NullReferenceException at the Trim call, before any
                // parameter is built.
                if (customerCode.Trim().Length.Equals(0))
                {
                    if (vendorcheck == "C" && LoginSystem.Instance.IsVendorAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                    if (membercheck == "M" && LoginSystem.Instance.IsMemberAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_POSCustomer_Search");
                // Unlike the other builders, the store code comes from the LoginEmployee singleton
                // cast to Retail.Object.Employee; the cast throws InvalidCastException if that
                // instance is not an Employee.
                cmdParam.AddParameter("@StoreCODE",((Retail.Object.Employee)(LoginEmployee.Instance)).Store_CODE);
                cmdParam.AddParameter("@SEARCHTEXT", customerCode);
                cmdParam.AddParameter("@StoreCheck", storecheck);
                cmdParam.AddParameter("@VendorCheck", vendorcheck);
                cmdParam.AddParameter("@MemberCheck", membercheck);
                cmdParam.AddParameter("@EmployeeCheck", employeecheck);
                cmdParam.AddParameter("@NameCheck", namecheck);
                cmdParam.AddParameter("@IDNOCheck", idnocheck);
                // The argument named phoencheck feeds the @PhoneCheck parameter; keep this pairing
                // if the argument list is reordered.
                cmdParam.AddParameter("@PhoneCheck", phoencheck);
                cmdParam.AddParameter("@MobileCheck", mobilecheck);
                cmdParam.AddParameter("@ZIPCheck", zipcheck);
                cmdParam.AddParameter("@LikeChar", likechar);
                // The hide string goes to the procedure as given; no check on its value is made
                // here.
                cmdParam.AddParameter("@HIDE", hide);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_Customer_Insert 파라메타를 적용한 CommandParameter 객체 생성
        /// </summary>
        /// <param name="valueObject">Customer</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_Customer_Insert(Customer valueObject)
        {
            // Maps 30 Customer properties to procedure parameters. Fields that FillData reads
            // back, such as FirstName, MiddleName, LastName, State, City, BankNo and BankName, are
            // not sent, so changes to them on a Customer are not saved through this call.
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Customer_Insert");
                cmdParam.AddParameter("@CUSTOMERCODE", valueObject.Customer_CODE);
                cmdParam.AddParameter("@TYPE", valueObject.Type);
                cmdParam.AddParameter("@NAME", valueObject.Name);
                cmdParam.AddParameter("@NAMEALIAS", valueObject.NameAlias);
                cmdParam.AddParameter("@STATUS", valueObject.Status);
                cmdParam.AddParameter("@USERGROUP", valueObject.UserGroup);
                cmdParam.AddParameter("@IDNO", valueObject.IDNO);
                cmdParam.AddParameter("@ACCOUNTNO", valueObject.AccountNo);
                cmdParam.AddParameter("@CashBillNumber", valueObject.CashBillNumber);
                cmdParam.AddParameter("@PHONE", valueObject.Phone);
                cmdParam.AddParameter("@FAX", valueObject.Fax);
                cmdParam.AddParameter("@MOBILE", valueObject.Mobile);
                cmdParam.AddParameter("@ZIP", valueObject.ZIP);
                cmdParam.AddParameter("@ADDRESS1", valueObject.Address1);
                cmdParam.AddParameter("@ADDRESS2", valueObject.Address2);
                cmdParam.AddParameter("@MAIL", valueObject.Mail);
                cmdParam.AddParameter("@SNO", valueObject.SNO);
                cmdParam.AddParameter("@SMSCHK", valueObject.SMSCHK);
                cmdParam.AddParameter("@MAILCHK", valueObject.MAILCHK);
                cmdParam.AddParameter("@DMCHK", valueObject.DMCHK);
                cmdParam.AddParameter("@ADMINSTORE", valueObject.AdminStore);
                cmdParam.AddParameter("@ADMINEMPLOYEE", valueObject.AdminEmployee);
                cmdParam.AddParameter("@PUBLICCHK", valueObject.PublicCHK);
                cmdParam.AddParameter("@LINKCODE", valueObject.LinkCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@TaxApply", valueObject.TaxApply);
                cmdParam.AddParameter("@TaxID", valueObject.TaxID);
                cmdParam.AddParameter("@NOTE", valueObject.Note);
                // Stores the built parameter object on the Customer as well as returning it, so
                // the Customer holds the same instance that SaveData passes to ExecProc.
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_Customer_Update 파라메타를 적용한 CommandParameter 객체 생성
        /// </summary>
        /// <param name="valueObject">Customer</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_Customer_Update(Customer valueObject)
        {
            try
            {
                // Uses exactly the same 30 parameters as sp_Customer_Insert; a column added to one
                // procedure call usually needs the same line in the other.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Customer_Update");
                cmdParam.AddParameter("@CUSTOMERCODE", valueObject.Customer_CODE);
                cmdParam.AddParameter("@TYPE", valueObject.Type);
                cmdParam.AddParameter("@NAME", valueObject.Name);
                cmdParam.AddParameter("@NAMEALIAS", valueObject.NameAlias);
                cmdParam.AddParameter("@STATUS", valueObject.Status);
                cmdParam.AddParameter("@USERGROUP", valueObject.UserGroup);
                cmdParam.AddParameter("@IDNO", valueObject.IDNO);
                cmdParam.AddParameter("@ACCOUNTNO", valueObject.AccountNo);
                cmdParam.AddParameter("@CashBillNumber", valueObject.CashBillNumber);
                cmdParam.AddParameter("@PHONE", valueObject.Phone);
                cmdParam.AddParameter("@FAX", valueObject.Fax);
                cmdParam.AddParameter("@MOBILE", valueObject.Mobile);
                cmdParam.AddParameter("@ZIP", valueObject.ZIP);
                cmdParam.AddParameter("@ADDRESS1", valueObject.Address1);
                cmdParam.AddParameter("@ADDRESS2", valueObject.Address2);
                cmdParam.AddParameter("@MAIL", valueObject.Mail);
                cmdParam.AddParameter("@SNO", valueObject.SNO);
                cmdParam.AddParameter("@SMSCHK", valueObject.SMSCHK);
                cmdParam.AddParameter("@MAILCHK", valueObject.MAILCHK);
                cmdParam.AddParameter("@DMCHK", valueObject.DMCHK);
                cmdParam.AddParameter("@ADMINSTORE", valueObject.AdminStore);
                cmdParam.AddParameter("@ADMINEMPLOYEE", valueObject.AdminEmployee);
                cmdParam.AddParameter("@PUBLICCHK", valueObject.PublicCHK);
                cmdParam.AddParameter("@LINKCODE", valueObject.LinkCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@TaxApply", valueObject.TaxApply);
                cmdParam.AddParameter("@TaxID", valueObject.TaxID);
                cmdParam.AddParameter("@NOTE", valueObject.Note);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_Customer_Delete 파라메타를 적용한 CommandParameter 객체 생성
        /// </summary>
        /// <param name="valueObject">Customer</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_Customer_Delete(Customer valueObject)
        {
            try
            {
                // Deletion is keyed only by customer code; no store code is sent here, unlike the
                // get and search calls.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Customer_Delete");
                cmdParam.AddParameter("@CUSTOMERCODE", valueObject.Customer_CODE);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region - Data Access Methods -

        /// <summary>
        /// Passes the literal string "%" as the customer code to the single-argument overload, so
        /// it uses the same procedure and the logged-in store.
        /// </summary>
        public object GetData()
        {
            try
            {
                return this.GetData("%");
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
                // This instance is only used to map the second result table into CustomerPolicy
                // objects.
                DLCustomerPolicy dlCustomerPolicy = new DLCustomerPolicy();

                List<CommandParameter> listCommandParameter = new List<CommandParameter>();
                listCommandParameter.Add(sp_Customer_Get(customerCode));
                // Expects the procedure to return at least two tables; Tables[0] holds customer
                // rows and Tables[1] holds policy rows, and a missing table makes the indexer
                // throw.
                DataSet set = GetProc(ref listCommandParameter);

                // The cast works because FillData(object) builds and returns a List<Customer>.
                List<Customer> customerlist = (List<Customer>)this.FillData(set.Tables[0]);
                List<CustomerPolicy> customerpolicylist = (List<CustomerPolicy>)dlCustomerPolicy.FillDataTable(set.Tables[1]);
                // Attaches to each customer the policies with a matching Customer_CODE; the list
                // is changed in place and then returned.
                Merge(customerlist, customerpolicylist);

                // Returned as object, so callers must cast it back to List<Customer>.
                return customerlist;
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storeCode, string customerCode,
            string storecheck, string vendorcheck, string membercheck, string employeecheck)
        {
            try
            {
                // Going through sp_Customer_Search means the empty-search guard can throw here
                // before GetProc runs.
                List<CommandParameter> listCommandParameter = new List<CommandParameter>();
                listCommandParameter.Add(sp_Customer_Search(storeCode, customerCode,
                    storecheck, vendorcheck, membercheck, employeecheck));
                DataSet set = GetProc(ref listCommandParameter);

                List<Customer> customerlist = (List<Customer>)this.FillData(set.Tables[0]);
                // Table 1 of the search result is mapped by a DLCommissionManager, not by
                // DLCustomerPolicy as in GetData(string); a second DLCommissionManager instance is
                // created for the merge call.
                List<CommissionManager> commissionmanagerlist = (List<CommissionManager>)new DLCommissionManager().FillData(set.Tables[1]);
                // The customer list and the commission managers are passed to
                // DLCommissionManager's Merge; the same customerlist instance is returned
                // afterwards.
                new DLCommissionManager().Merge(customerlist, commissionmanagerlist);

                return customerlist;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// CUD작업 후 테이블 적용(프로시져 호출로 구현)
        /// </summary>
        /// <param name="obj">Customer</param>
        public object SaveData(object obj)
        {
            try
            {
                // The argument must be a Customer; any other type throws InvalidCastException
                // here.
                Customer customer = (Customer)obj;
                List<CommandParameter> listCommandParameter = new List<CommandParameter>();

                // Only Inserted, Updated and Deleted add a command. Any other state, such as
                // Origin, which the FillData mappers set, leaves the list empty, and ExecProc is
                // still called with that empty list.
                switch (customer.RowState)
                {
                    case E_RowState.Inserted:
                        // The builder also sets customer.CommandParameter, so after this call the
                        // Customer and the list hold the same parameter object.
                        CommandParameter cmdParammInsert = this.sp_Customer_Insert(customer);
                        listCommandParameter.Add(cmdParammInsert);
                        break;
                    case E_RowState.Updated:
                        listCommandParameter.Add(this.sp_Customer_Update(customer));
                        break;
                    case E_RowState.Deleted:
                        listCommandParameter.Add(this.sp_Customer_Delete(customer));
                        break;
                }
                
                // The list is passed by ref, so the base method can replace or change the list the
                // caller built.
                this.ExecProc(ref listCommandParameter);

                // Returns the same Customer instance passed in; its RowState is not reset here.
                return customer;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region - Util Method -

        /// <summary>
        /// Turns a DataTable into a List&lt;Customer&gt;, one Customer per row, in the table's row
        /// order; an empty table gives an empty list. Any column read with the dr[...] indexer must
        /// exist, or DataRow throws ArgumentException.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<Customer> coll = new List<Customer>();
                foreach (DataRow dr in dt.Rows)
                {
                    Customer valueobject = new Customer();
                    // Most text fields go through ConvertUtil.ToString on the raw cell value;
                    // DESC1–DESC3, TaxApply, TaxID, Reg_Employee, Reg_Date, Address,
                    // InContractSection, EmployeeName and CheckBool go through DataRowFieldValue
                    // by column name instead.
                    valueobject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                    valueobject.Type = ConvertUtil.Instance.ToString(dr["Type"]);
                    valueobject.Name = ConvertUtil.Instance.ToString(dr["Name"]);
                    valueobject.NameAlias = ConvertUtil.Instance.ToString(dr["NameAlias"]);
					valueobject.FirstName = ConvertUtil.Instance.ToString(dr["FirstName"]);
					valueobject.MiddleName = ConvertUtil.Instance.ToString(dr["MiddleName"]);
					valueobject.LastName = ConvertUtil.Instance.ToString(dr["LastName"]);
                    valueobject.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                    valueobject.UserGroup = ConvertUtil.Instance.ToString(dr["UserGroup"]);
                    valueobject.IDNO = ConvertUtil.Instance.ToString(dr["IDNO"]);
                    valueobject.AccountNo = ConvertUtil.Instance.ToString(dr["AccountNo"]);
                    valueobject.CashBillNumber = ConvertUtil.Instance.ToString(dr["CashBillNumber"]);
                    valueobject.Phone = ConvertUtil.Instance.ToString(dr["Phone"]);
                    valueobject.Fax = ConvertUtil.Instance.ToString(dr["Fax"]);
                    valueobject.Mobile = ConvertUtil.Instance.ToString(dr["Mobile"]);
                    valueobject.ZIP = ConvertUtil.Instance.ToString(dr["ZIP"]);
                    valueobject.State = ConvertUtil.Instance.ToString(dr["State"]);
                    valueobject.Address1 = ConvertUtil.Instance.ToString(dr["Address1"]);
                    valueobject.Address2 = ConvertUtil.Instance.ToString(dr["Address2"]);
                    valueobject.Mail = ConvertUtil.Instance.ToString(dr["Mail"]);
                    valueobject.BankNo = ConvertUtil.Instance.ToString(dr["BankNo"]);
                    valueobject.BankName = ConvertUtil.Instance.ToString(dr["BankName"]);
                    valueobject.SNO = ConvertUtil.Instance.ToString(dr["SNO"]);
                    valueobject.SMSCHK = ConvertUtil.Instance.ToString(dr["SMSCHK"]);
                    valueobject.MAILCHK = ConvertUtil.Instance.ToString(dr["MAILCHK"]);
                    valueobject.DMCHK = ConvertUtil.Instance.ToString(dr["DMCHK"]);
                    valueobject.AdminStore = ConvertUtil.Instance.ToString(dr["AdminStore"]);
                    valueobject.AdminEmployee = ConvertUtil.Instance.ToString(dr["AdminEmployee"]);
                    valueobject.PublicCHK = ConvertUtil.Instance.ToString(dr["PublicCHK"]);
                    valueobject.LinkCode = ConvertUtil.Instance.ToString(dr["LinkCode"]);
                    valueobject.DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1");
                    valueobject.DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2");
                    valueobject.DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3");
                    valueobject.TaxApply = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxApply");
                    valueobject.TaxID = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxID");
                    valueobject.Note = ConvertUtil.Instance.ToString(dr["Note"]);
                    valueobject.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                    valueobject.Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date");
                    valueobject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                    // The UserGroup code is used as the key into the global VarObject.g_BasInfo
                    // lookup to get the display name.
                    valueobject.UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["UserGroup"])];
                    // The display text is chosen by PublicCHK converted to a boolean: true gives
                    // LoginLanguage key 2589 and false gives key 2588; the raw PublicCHK string is
                    // kept separately above.
                    valueobject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588");
                    // Store and employee names come from the global VarObject caches, not from the
                    // row, so they reflect whatever those caches hold at mapping time.
                    valueobject.AdminStoreName = VarObject.g_StoreInfo.GetStoreName(ConvertUtil.Instance.ToString(dr["AdminStore"]));
                    valueobject.AdminEmployeeName = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["AdminEmployee"]));
					// The three balance columns are read with the indexer here, so this mapper
					// requires them; FillData(Customer, DataRow) checks for them first and falls
					// back to 0.
					valueobject.BalanceOut = ConvertUtil.Instance.ToDecimal(dr["BalanceOut"]);
					valueobject.BalanceIn = ConvertUtil.Instance.ToDecimal(dr["BalanceIn"]);
					valueobject.BalanceOutIn = ConvertUtil.Instance.ToDecimal(dr["BalanceOutIn"]);
					valueobject.Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address");
					valueobject.InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection");
                    // Marked Origin so that passing an unchanged Customer to SaveData adds no
                    // command; a caller must set Inserted, Updated or Deleted first.
                    valueobject.RowState = Retail.Object.E_RowState.Origin;
                    // TypeName is derived from the Type code through
                    // UnitCode<Customer.UnitCodeType>.Name, after Type has already been set above.
                    valueobject.TypeName =Retail.Object.UnitCode<Retail.Object.Customer.UnitCodeType>.Name(valueobject.Type);
                    valueobject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                    valueobject.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");
                    coll.Add(valueobject);
                }
                return coll;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills an existing Customer from one row and returns that same object. It differs from
        /// the list mapper in four ways. DESC and tax fields use the indexer. Balances are
        /// optional. CustomerPolicy is built from the same row. RowState is left as it was.
        /// </summary>
        public object FillData(Customer valueObject, DataRow dr)
        {
            try
            {
                valueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                valueObject.Type = ConvertUtil.Instance.ToString(dr["Type"]);
                valueObject.Name = ConvertUtil.Instance.ToString(dr["Name"]);
                valueObject.NameAlias = ConvertUtil.Instance.ToString(dr["NameAlias"]);
                valueObject.FirstName = ConvertUtil.Instance.ToString(dr["FirstName"]);
                valueObject.MiddleName = ConvertUtil.Instance.ToString(dr["MiddleName"]);
                valueObject.LastName = ConvertUtil.Instance.ToString(dr["LastName"]);
                valueObject.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                valueObject.UserGroup = ConvertUtil.Instance.ToString(dr["UserGroup"]);
                valueObject.IDNO = ConvertUtil.Instance.ToString(dr["IDNO"]);
                valueObject.AccountNo = ConvertUtil.Instance.ToString(dr["AccountNo"]);
                valueObject.CashBillNumber = ConvertUtil.Instance.ToString(dr["CashBillNumber"]);
                valueObject.Phone = ConvertUtil.Instance.ToString(dr["Phone"]);
                valueObject.Fax = ConvertUtil.Instance.ToString(dr["Fax"]);
                valueObject.Mobile = ConvertUtil.Instance.ToString(dr["Mobile"]);
                valueObject.ZIP = ConvertUtil.Instance.ToString(dr["ZIP"]);
                valueObject.State = ConvertUtil.Instance.ToString(dr["State"]);
                valueObject.Address1 = ConvertUtil.Instance.ToString(dr["Address1"]);
                valueObject.Address2 = ConvertUtil.Instance.ToString(dr["Address2"]);
                valueObject.Mail = ConvertUtil.Instance.ToString(dr["Mail"]);
                valueObject.BankNo = ConvertUtil.Instance.ToString(dr["BankNo"]);
                valueObject.BankName = ConvertUtil.Instance.ToString(dr["BankName"]);
                valueObject.SNO = ConvertUtil.Instance.ToString(dr["SNO"]);
                valueObject.SMSCHK = ConvertUtil.Instance.ToString(dr["SMSCHK"]);
                valueObject.MAILCHK = ConvertUtil.Instance.ToString(dr["MAILCHK"]);
                valueObject.DMCHK = ConvertUtil.Instance.ToString(dr["DMCHK"]);
                valueObject.AdminStore = ConvertUtil.Instance.ToString(dr["AdminStore"]);
                valueObject.AdminEmployee = ConvertUtil.Instance.ToString(dr["AdminEmployee"]);
                valueObject.PublicCHK = ConvertUtil.Instance.ToString(dr["PublicCHK"]);
                valueObject.LinkCode = ConvertUtil.Instance.ToString(dr["LinkCode"]);
                // DESC1–DESC3, TaxApply and TaxID are read with the indexer here, so these columns
                // must exist in the row's table, unlike in FillData(object).
                valueObject.DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]);
                valueObject.DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]);
                valueObject.DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]);
                valueObject.TaxApply = ConvertUtil.Instance.ToString(dr["TaxApply"]);
                valueObject.TaxID = ConvertUtil.Instance.ToString(dr["TaxID"]);
                valueObject.Note = ConvertUtil.Instance.ToString(dr["Note"]);
                valueObject.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                valueObject.Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date");
                valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                valueObject.UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["UserGroup"])];
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588");
                valueObject.AdminStoreName = VarObject.g_StoreInfo.GetStoreName(ConvertUtil.Instance.ToString(dr["AdminStore"]));
                valueObject.AdminEmployeeName = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["AdminEmployee"]));
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588");
                // Each balance is set only if its column exists in the row's table, otherwise 0.
                // Example: a table with BalanceIn but no BalanceOut gives BalanceOut 0 and
                // BalanceIn taken from the row.
                valueObject.BalanceOut = dr.Table.Columns.Contains("BalanceOut") ? ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceOut")) : 0;
                valueObject.BalanceIn = dr.Table.Columns.Contains("BalanceIn") ? ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceIn")) : 0;
                valueObject.BalanceOutIn = dr.Table.Columns.Contains("BalanceOutIn") ? ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceOutIn")) : 0;
                valueObject.Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address");
                valueObject.TypeName = Retail.Object.UnitCode<Retail.Object.Customer.UnitCodeType>.Name(valueObject.Type);
                valueObject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                valueObject.InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection");
                valueObject.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");
                // The policy object is read from this same row by DLCustomerPolicy.FillData, not
                // from a second result table as GetData(string) does.
                valueObject.CustomerPolicy = (CustomerPolicy)new DLCustomerPolicy().FillData(dr);
                return valueObject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills an existing Customer with a wider column set than FillData(Customer, DataRow). It
        /// adds Name2 and City and reads balances without a column check. It sets RowState to
        /// Origin and builds no CustomerPolicy.
        /// </summary>
        public object FillDataNew(Customer valueObject, DataRow dr)
        {
            try
            {
                valueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                valueObject.Type = ConvertUtil.Instance.ToString(dr["Type"]);
                valueObject.Name = ConvertUtil.Instance.ToString(dr["Name"]);
                // Name2 is read through DataRowFieldValue, while City further down uses the
                // indexer and therefore must be a column of the table.
                valueObject.Name2 = ConvertUtil.Instance.DataRowFieldValue(dr, "Name2");
                valueObject.NameAlias = ConvertUtil.Instance.ToString(dr["NameAlias"]);
                valueObject.FirstName = ConvertUtil.Instance.ToString(dr["FirstName"]);
                valueObject.MiddleName = ConvertUtil.Instance.ToString(dr["MiddleName"]);
                valueObject.LastName = ConvertUtil.Instance.ToString(dr["LastName"]);
                valueObject.Status = ConvertUtil.Instance.ToString(dr["Status"]);
                valueObject.UserGroup = ConvertUtil.Instance.ToString(dr["UserGroup"]);
                valueObject.IDNO = ConvertUtil.Instance.ToString(dr["IDNO"]);
                valueObject.AccountNo = ConvertUtil.Instance.ToString(dr["AccountNo"]);
                valueObject.CashBillNumber = ConvertUtil.Instance.ToString(dr["CashBillNumber"]);
                valueObject.Phone = ConvertUtil.Instance.ToString(dr["Phone"]);
                valueObject.Fax = ConvertUtil.Instance.ToString(dr["Fax"]);
                valueObject.Mobile = ConvertUtil.Instance.ToString(dr["Mobile"]);
                valueObject.ZIP = ConvertUtil.Instance.ToString(dr["ZIP"]);
                valueObject.Address1 = ConvertUtil.Instance.ToString(dr["Address1"]);
                valueObject.Address2 = ConvertUtil.Instance.ToString(dr["Address2"]);
                valueObject.City = ConvertUtil.Instance.ToString(dr["City"]);
                valueObject.State = ConvertUtil.Instance.ToString(dr["State"]);
                valueObject.Mail = ConvertUtil.Instance.ToString(dr["Mail"]);
                valueObject.BankNo = ConvertUtil.Instance.ToString(dr["BankNo"]);
                valueObject.BankName = ConvertUtil.Instance.ToString(dr["BankName"]);
                valueObject.SNO = ConvertUtil.Instance.ToString(dr["SNO"]);
                valueObject.SMSCHK = ConvertUtil.Instance.ToString(dr["SMSCHK"]);
                valueObject.MAILCHK = ConvertUtil.Instance.ToString(dr["MAILCHK"]);
                valueObject.DMCHK = ConvertUtil.Instance.ToString(dr["DMCHK"]);
                valueObject.AdminStore = ConvertUtil.Instance.ToString(dr["AdminStore"]);
                valueObject.AdminEmployee = ConvertUtil.Instance.ToString(dr["AdminEmployee"]);
                valueObject.PublicCHK = ConvertUtil.Instance.ToString(dr["PublicCHK"]);
                valueObject.LinkCode = ConvertUtil.Instance.ToString(dr["LinkCode"]);
                valueObject.DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]);
                valueObject.DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]);
                valueObject.DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]);
                valueObject.TaxApply = ConvertUtil.Instance.ToString(dr["TaxApply"]);
                valueObject.TaxID = ConvertUtil.Instance.ToString(dr["TaxID"]);
                valueObject.Note = ConvertUtil.Instance.ToString(dr["Note"]);
                valueObject.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                valueObject.Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date");
                valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                valueObject.UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["UserGroup"])];
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588");
                // Here the admin store and employee codes are read with DataRowFieldValue before
                // the name lookups, while the other mappers read them with the indexer.
                valueObject.AdminStoreName = VarObject.g_StoreInfo.GetStoreName(ConvertUtil.Instance.DataRowFieldValue(dr, "AdminStore"));
                valueObject.AdminEmployeeName = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.DataRowFieldValue(dr, "AdminEmployee"));
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588");
                // Unlike FillData(Customer, DataRow), there is no Columns.Contains check here;
                // whatever DataRowFieldValue returns for the column is passed straight to
                // ToDecimal.
                valueObject.BalanceOut = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceOut"));
                valueObject.BalanceIn = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceIn"));
                valueObject.BalanceOutIn = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceOutIn"));
                valueObject.Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address");
                valueObject.TypeName = Retail.Object.UnitCode<Retail.Object.Customer.UnitCodeType>.Name(valueObject.Type);
                valueObject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                valueObject.InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection");
                valueObject.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");
                // Set last, so the Customer leaves this method in Origin state, as after
                // FillData(object).
                valueObject.RowState = Retail.Object.E_RowState.Origin;

                return valueObject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lightweight mapper that sets only Customer_CODE, Name and HIDE; every other property,
        /// including RowState, keeps its previous value on the passed Customer, and the row needs
        /// only these three columns.
        /// </summary>
        public object FillCompactData(Customer customer, DataRow dr)
        {
            try
            {
	            customer.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
	            customer.Name = ConvertUtil.Instance.ToString(dr["Name"]);
	            customer.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);

                return customer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// For each customer, scans the whole policy list and assigns a new list of the policies
        /// whose Customer_CODE matches, so work grows with customers times policies. A customer
        /// with no match gets an empty list, not null. Example: customers A and B with policies A,
        /// A and C give A two policies and B none, and the C policy is attached to nothing.
        /// </summary>
        public void Merge(List<Customer> customerlist, List<CustomerPolicy> customerpolicylist)
        {
            try
            {
                customerlist.ForEach(delegate(Customer customer)
                {
                    customer.CustomerPolicyList = customerpolicylist.FindAll(delegate(CustomerPolicy p) { return p.Customer_CODE == customer.Customer_CODE; });
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same matching as the CustomerPolicy overload, but fills POSAcountList; which overload
        /// runs is chosen at compile time by the element type of the second list.
        /// </summary>
        public void Merge(List<Customer> customerlist, List<Retail.Object.POSAcount> posacountlist)
        {
            try
            {
                customerlist.ForEach(delegate(Customer customer)
                {
                    // Each customer gets its own list from FindAll, so later changes to one
                    // customer's POSAcountList do not affect the source list or other customers'
                    // lists.
                    customer.POSAcountList = posacountlist.FindAll(delegate(Retail.Object.POSAcount p) { return p.Customer_CODE == customer.Customer_CODE; });
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
