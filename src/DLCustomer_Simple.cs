/*
 * Turns rows from customer query results into Customer_Simple and Customer objects. Most columns
 * are copied as strings through ConvertUtil. Display-only fields are derived from global lookup
 * tables in VarObject and from LoginLanguage strings. FillData(object) and FillDataTempFix build a
 * new list per DataTable. FillData(Customer, DataRow), FillDataNew and FillCompactData fill an
 * object the caller supplies and return that same object. The two Merge overloads attach child
 * lists to customers whose Customer_CODE matches. No query is run here: the class only maps rows
 * that another caller has already fetched.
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
    /// 고객 DataLayer Class입니다.
    /// </summary>
    public class DLCustomer_Simple : CDataLayerBase
    {
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public DLCustomer_Simple()
        {
        }

        /// <summary>
        /// Hands the class its data access object by storing it in the inherited AccessLayer
        /// property. The try/catch rethrows with a bare throw, which keeps the original stack
        /// trace.
        /// </summary>
        public DLCustomer_Simple(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                // This class never reads AccessLayer itself; it is only stored for the base class
                // and for callers.
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DataTable의 값을 셋팅한다.
        /// </summary>
        /// <param name="obj">DataTable</param>
        /// <returns>Customer List 정보</returns>
        public object FillData(object obj)
        {
            try
            {
                // A non-DataTable argument fails here with InvalidCastException. A null argument
                // passes the cast but then fails on dt.Rows with NullReferenceException.
                DataTable dt = (DataTable)obj;
                List<Customer_Simple> valueList = new List<Customer_Simple>();

                // One Customer_Simple is created per row, in table order. An empty table yields an
                // empty list, not null.
                foreach (DataRow dr in dt.Rows)
                {
                    Customer_Simple valueObject = new Customer_Simple();

                    // The DataRow string indexer throws ArgumentException when the table has no
                    // column of that name, so every column read this way must be in the query
                    // result.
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
                    // In this method DESC1 through TaxID go through DataRowFieldValue with the row
                    // and column name. FillData(Customer, DataRow) reads the same columns with the
                    // indexer instead, so the two methods place different demands on the source
                    // columns.
                    valueObject.DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1");
                    valueObject.DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2");
                    valueObject.DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3");
                    valueObject.TaxApply = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxApply");
                    valueObject.TaxID = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxID");
                    valueObject.Note = ConvertUtil.Instance.ToString(dr["Note"]);

                    valueObject.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                    valueObject.Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date");
                    valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);

                    // The raw UserGroup code is used as the key into the global
                    // VarObject.g_BasInfo table. The resulting name depends on what that table
                    // holds at the moment this runs.
                    valueObject.UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["UserGroup"])];
                    // PublicCHK is read twice: once as raw text into PublicCHK above, and once
                    // converted to bool here to pick one of two language strings. True selects key
                    // 2589 and false selects key 2588.
                    valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588"); //공용 : 개별
                    // Store and employee names are resolved from the global g_StoreInfo and
                    // g_EmployeeInfo objects, using the same code strings stored in AdminStore and
                    // AdminEmployee.
                    valueObject.AdminStoreName = VarObject.g_StoreInfo.GetStoreName(ConvertUtil.Instance.ToString(dr["AdminStore"]));
                    valueObject.AdminEmployeeName = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["AdminEmployee"]));
                    valueObject.Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address");
                    valueObject.InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection");
                    // Each mapped object is marked Original, the state given to rows just loaded
                    // from the data source.
                    valueObject.RowState = E_RowState.Original;

                    // 구분 추가로 인해
                    valueObject.TypeName = UnitCode<Customer.UnitCodeType>.Name(valueObject.Type);

                    // EmployeeName comes straight from a result column. It is separate from
                    // AdminEmployeeName, which is looked up in g_EmployeeInfo.
                    valueObject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                    valueObject.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");

                    valueList.Add(valueObject);
                }

                // The list is returned as object, so callers must cast it back to
                // List<Customer_Simple>.
                return valueList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a lighter Customer_Simple list holding only name, contact, code, tax ID and
        /// store. Every other field, including RowState and the derived names, keeps its default
        /// value.
        /// </summary>
        public object FillDataTempFix(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<Customer_Simple> valueList = new List<Customer_Simple>();

                foreach (DataRow dr in dt.Rows)
                {
                    Customer_Simple valueObject = new Customer_Simple();

                    valueObject.Name = ConvertUtil.Instance.ToString(dr["Name"]);
                    valueObject.Mobile = ConvertUtil.Instance.ToString(dr["Mobile"]);
                    valueObject.Mail = ConvertUtil.Instance.ToString(dr["Mail"]);
                    valueObject.Phone = ConvertUtil.Instance.ToString(dr["Phone"]);
                    valueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                    valueObject.TaxID = ConvertUtil.Instance.ToString(dr["TaxID"]);
                    // StoreCode is filled from the AdminStore column; there is no StoreCode column
                    // read here.
                    valueObject.StoreCode = ConvertUtil.Instance.ToString(dr["AdminStore"]);

                    valueList.Add(valueObject);
                }

                return valueList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Customer 정보를 가져온다.
        /// </summary>
        /// <param name="valueObject">Customer valueObject</param>
        /// <param name="dr">DataRow</param>
        /// <returns>Customer 정보</returns>
        public object FillData(Customer valueObject, DataRow dr)
        {
            try
            {
                // Writes into the Customer the caller passes in and overwrites its fields, rather
                // than creating a new object.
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
                // DESC1 through TaxID are read with the indexer here, so the row's table must
                // contain these columns or ArgumentException is thrown.
                valueObject.DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]);
                valueObject.DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]);
                valueObject.DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]);
                valueObject.TaxApply = ConvertUtil.Instance.ToString(dr["TaxApply"]);
                valueObject.TaxID = ConvertUtil.Instance.ToString(dr["TaxID"]);
                valueObject.Note = ConvertUtil.Instance.ToString(dr["Note"]);

                valueObject.Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee");
                valueObject.Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date");
                valueObject.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);

                // The derived display names follow the same rules as in FillData(object): a global
                // lookup keyed by the raw code, and a language string chosen by the boolean value
                // of PublicCHK.
                valueObject.UserGroupName = VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["UserGroup"])];
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588"); //공용 : 개별
                valueObject.AdminStoreName = VarObject.g_StoreInfo.GetStoreName(ConvertUtil.Instance.ToString(dr["AdminStore"]));
                valueObject.AdminEmployeeName = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["AdminEmployee"]));
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588"); //공용 : 개별
                valueObject.Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address");

                // 구분 추가로 인해
                valueObject.TypeName = UnitCode<Customer.UnitCodeType>.Name(valueObject.Type);

                valueObject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                valueObject.InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection");
                valueObject.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");

                // The nested CustomerPolicy is built from this same DataRow by a new
                // DLCustomerPolicy, so the row must also carry the columns that mapper reads.
                valueObject.CustomerPolicy = (CustomerPolicy)new DLCustomerPolicy().FillData(dr);

                // Returns the instance the caller passed in. Unlike FillDataNew, this method does
                // not set RowState or fill City and State.
                return valueObject;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Variant of FillData(Customer, DataRow) that also reads City and State and marks the
        /// result Original. It does not build a CustomerPolicy.
        /// </summary>
        public object FillDataNew(Customer valueObject, DataRow dr)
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
                valueObject.Address1 = ConvertUtil.Instance.ToString(dr["Address1"]);
                valueObject.Address2 = ConvertUtil.Instance.ToString(dr["Address2"]);
                // City and State are read with the indexer, so a result set without these columns
                // makes this method throw where FillData(Customer, DataRow) would not.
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
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588"); //공용 : 개별
                // Here the store and employee codes for the name lookups are read through
                // DataRowFieldValue. The stored AdminStore and AdminEmployee fields above use the
                // indexer.
                valueObject.AdminStoreName = VarObject.g_StoreInfo.GetStoreName(ConvertUtil.Instance.DataRowFieldValue(dr, "AdminStore"));
                valueObject.AdminEmployeeName = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.DataRowFieldValue(dr, "AdminEmployee"));
                valueObject.PublicCHKName = ConvertUtil.Instance.ToBoolean(dr["PublicCHK"]) ? LoginLanguage.Instance.GetValue("2589") : LoginLanguage.Instance.GetValue("2588"); //공용 : 개별
                valueObject.Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address");

                // 구분 추가로 인해
                valueObject.TypeName = UnitCode<Customer.UnitCodeType>.Name(valueObject.Type);

                valueObject.EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName");
                valueObject.InContractSection = ConvertUtil.Instance.DataRowFieldValue(dr, "InContractSection");
                valueObject.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");

                // Marks the filled customer as freshly loaded.
                valueObject.RowState = E_RowState.Original;
                return valueObject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills only the code, name and HIDE columns on the caller's Customer and leaves the other
        /// fields unchanged.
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
        /// Gives each customer the policies that share its Customer_CODE. Every customer is
        /// compared against the whole policy list: for example, 3 customers and 100 policies take
        /// 300 comparisons.
        /// </summary>
        public void Merge(List<Customer_Simple> customerlist, List<CustomerPolicy> customerpolicylist)
        {
            try
            {
                customerlist.ForEach(customer =>
                    {
                        // FindAll returns a new list on every call, so a customer with no match
                        // gets an empty list, not null. Duplicate policies are kept. The ==
                        // operator on strings is ordinal and case-sensitive.
                        customer.CustomerPolicyList = customerpolicylist.FindAll(p => p.Customer_CODE == customer.Customer_CODE);
                    });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same matching as the policy overload, for POSAcount lists on full Customer objects. A
        /// null customerlist throws immediately; a null posacountlist throws only once a customer
        /// is processed.
        /// </summary>
        public void Merge(List<Customer> customerlist, List<POSAcount> posacountlist)
        {
            try
            {
                customerlist.ForEach(customer =>
                {
                    customer.POSAcountList = posacountlist.FindAll(p => p.Customer_CODE == customer.Customer_CODE);
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
