/*
 * Builds stored-procedure commands for reading and writing vendor records and turns the returned
 * tables into Vendor objects. Each sp_ method only fills a CommandParameter with named values. The
 * Get and Save methods collect those commands in a list, run them through the inherited GetProc or
 * ExecProc, and then read the result tables by position. Reads start with FillData on the first
 * table, which fills the shared customer fields through a DLCustomer helper and then the vendor
 * columns; related policy, sales total, memorial day and type rows are then attached by matching
 * Customer_CODE. Writes pick the procedure from each vendor's RowState, and the insert command
 * carries an output vendor code that is copied back onto the object, either inside SaveData or
 * through SetSaveParamOne and SetSaveParam for callers that run the commands themselves. Several
 * overloads default the store to the login store held in VarObject, and every write command
 * records the logged-in employee code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Util;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>
    /// Inherits GetProc and ExecProc from CDataLayerBase, and the data access methods use them to
    /// run the command lists built here. Apart from the one helper field below, the class keeps no
    /// state between calls.
    /// </summary>
    public class DLVendor : CDataLayerBase
    {
        #region Private variable declaration

        /// <summary>
        /// Helper that fills the fields vendors share with customers. It is assigned only in
        /// FillData(DataTable), so FillData(DataRow) depends on that overload having run first on
        /// this instance, either directly or through the CommandParameter and Get paths. Otherwise
        /// the field is still null when a row is mapped.
        /// </summary>
        DLCustomer m_dLCustomer;

        #endregion

        #region Stored Procedure declaration

        // 단일 조회
        public CommandParameter sp_Vendor_Get(string storecode, string vendorcode)
        {
            // Only builds the command for sp_PB_Vendor_Get; nothing runs until the command is
            // handed to GetProc or ExecProc. The catch rethrows with a bare throw, which keeps the
            // original stack trace, and the same pattern repeats in every method below.
            try
            {
                CommandParameter command = new CommandParameter("sp_PB_Vendor_Get");
                command.AddParameter("@Store_Code", storecode);
                // The vendor code is sent under the @Customer_CODE parameter name, so the
                // procedure receives it under that name.
                command.AddParameter("@Customer_CODE", vendorcode);
                return command;
            }
            catch 
            {
                throw;
            }
        }

        // 조회
        public CommandParameter sp_Vendor_GetList(string storecode, string userwheresql, string orderby, string checkhide)
        {
            try
            {
                // The WHERE text and ORDER BY text from the caller are added unchanged as plain
                // parameter values. This method does not inspect or alter them.
                CommandParameter command = new CommandParameter("sp_PB_Vendor_GetList");
                command.AddParameter("@Store_CODE", storecode);
                command.AddParameter("@UserSQL", userwheresql);
                command.AddParameter("@OrderBy", orderby);
                command.AddParameter("@CheckHide", checkhide);
                // The language field is read from the logged-in employee after a cast to Employee,
                // so this overload needs a login session whose instance is an Employee. None of
                // the other query builders here send a language value.
                command.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return command;
            }
            catch
            {
                throw;
            }
        }

        // 조회
        public CommandParameter sp_Vendor_GetList(string storecode, string vendorcode)
        {
            try
            {
                // Uses the same procedure as the four-argument overload but sends only the store
                // code. @UserSQL, @OrderBy, @CheckHide and @LanguageField are never added.
                CommandParameter command = new CommandParameter("sp_PB_Vendor_GetList");
                command.AddParameter("@Store_Code", storecode);
                return command;
            }
            catch
            {
                throw;
            }
        }

        // 전체 조회
        public CommandParameter sp_Vendor_GetAll()
        {
            try
            {
                // The three overloads form a chain of defaults. With no argument the login store
                // is used, and the one-argument overload then adds "%" as the vendor code. For
                // example, with login store S01, sp_Vendor_GetAll() yields sp_PB_Vendor_GetAll
                // with @StoreCode S01 and @VendorCode %.
                return sp_Vendor_GetAll(VarObject.g_StoreInfo.m_LoginStore.Store_CODE);
            }
            catch
            {
                throw;
            }
        }

        // 전체 조회
        public CommandParameter sp_Vendor_GetAll(string storecode)
        {
            try
            {
                // The literal "%" is passed in place of a specific vendor code, so GetData and
                // GetData(storecode) end up here with that value.
                return sp_Vendor_GetAll(storecode, "%");
            }
            catch
            {
                throw;
            }
        }

        // 전체 조회
        public CommandParameter sp_Vendor_GetAll(string storecode, string vendorcode)
        {
            try
            {
                // The parameter names here are @StoreCode and @VendorCode, not the underscored
                // spelling used by the Get procedure. Each name has to match its own procedure.
                CommandParameter command = new CommandParameter("sp_PB_Vendor_GetAll");
                command.AddParameter("@StoreCode", storecode);
                command.AddParameter("@VendorCode", vendorcode);
                return command;
            }
            catch
            {
                throw;
            }
        }

        // 검색
        public CommandParameter sp_Vendor_Search()
        {
            try
            {
                // With no search text, the literal "%" is sent as @SEARCHTEXT for the login store.
                // The one-argument overload below also uses the login store but sends the caller's
                // text.
                return sp_Vendor_Search(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, "%");
            }
            catch
            {
                throw;
            }
        }

        // 검색
        public CommandParameter sp_Vendor_Search(string searchtext)
        {
            try
            {
                return sp_Vendor_Search(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, searchtext);
            }
            catch
            {
                throw;
            }
        }

        // 검색
        public CommandParameter sp_Vendor_Search(string storecode, string searchtext)
        {
            try
            {
                // Every search overload lands here. FillData(CommandParameter) recognises the
                // resulting command text and maps only its first table.
                CommandParameter command = new CommandParameter("sp_PB_Vendor_Search");
                command.AddParameter("@STORECODE", storecode);
                command.AddParameter("@SEARCHTEXT", searchtext);
                return command;
            }
            catch
            {
                throw;
            }
        }

        // 입력
        public CommandParameter sp_Vendor_Insert(Vendor valueObject)
        {
            try
            {
                // Nearly every value goes through ConvertUtil.ToString or ToDecimal before being
                // added, so each property is converted when the command is built, not when it
                // runs. The parameter list matches sp_Vendor_Update except that @Vendor_CODE is an
                // output here.
                CommandParameter command = new CommandParameter("sp_PB_Vendor_Insert");
                command.AddParameter("@Type", ConvertUtil.Instance.ToString(valueObject.Type));
                command.AddParameter("@Name", ConvertUtil.Instance.ToString(valueObject.Name));
                command.AddParameter("@NameAlias", ConvertUtil.Instance.ToString(valueObject.NameAlias));
                command.AddParameter("@Status", ConvertUtil.Instance.ToString(valueObject.Status));
                command.AddParameter("@UserGroup", ConvertUtil.Instance.ToString(valueObject.UserGroup));
                command.AddParameter("@IDNO", ConvertUtil.Instance.ToString(valueObject.IDNO));
                command.AddParameter("@AccountNo", ConvertUtil.Instance.ToString(valueObject.AccountNo));
                command.AddParameter("@CashBillNumber", ConvertUtil.Instance.ToString(valueObject.CashBillNumber));
                command.AddParameter("@Phone", ConvertUtil.Instance.ToString(valueObject.Phone));
                command.AddParameter("@Fax", ConvertUtil.Instance.ToString(valueObject.Fax));
                command.AddParameter("@Mobile", ConvertUtil.Instance.ToString(valueObject.Mobile));
                command.AddParameter("@ZIP", ConvertUtil.Instance.ToString(valueObject.ZIP));
                command.AddParameter("@Address1", ConvertUtil.Instance.ToString(valueObject.Address1));
                command.AddParameter("@Address2", ConvertUtil.Instance.ToString(valueObject.Address2));
                command.AddParameter("@City", ConvertUtil.Instance.ToString(valueObject.City));
                command.AddParameter("@State", ConvertUtil.Instance.ToString(valueObject.State));
                command.AddParameter("@Mail", ConvertUtil.Instance.ToString(valueObject.Mail));
                command.AddParameter("@BankNo", ConvertUtil.Instance.ToString(valueObject.BankNo));
                command.AddParameter("@BankName", ConvertUtil.Instance.ToString(valueObject.BankName));
                command.AddParameter("@SNO", ConvertUtil.Instance.ToString(valueObject.SNO));
                command.AddParameter("@SMSCHK", ConvertUtil.Instance.ToString(valueObject.SMSCHK));
                command.AddParameter("@MAILCHK", ConvertUtil.Instance.ToString(valueObject.MAILCHK));
                command.AddParameter("@DMCHK", ConvertUtil.Instance.ToString(valueObject.DMCHK));
                command.AddParameter("@AdminStore", ConvertUtil.Instance.ToString(valueObject.AdminStore));
                command.AddParameter("@AdminEmployee", ConvertUtil.Instance.ToString(valueObject.AdminEmployee));
                command.AddParameter("@PublicCHK", ConvertUtil.Instance.ToString(valueObject.PublicCHK));
                command.AddParameter("@LinkCode", ConvertUtil.Instance.ToString(valueObject.LinkCode));
                command.AddParameter("@DESC1", ConvertUtil.Instance.ToString(valueObject.DESC1));
                command.AddParameter("@DESC2", ConvertUtil.Instance.ToString(valueObject.DESC2));
                command.AddParameter("@DESC3", ConvertUtil.Instance.ToString(valueObject.DESC3));
                command.AddParameter("@TaxApply", ConvertUtil.Instance.ToString(valueObject.TaxApply));
                command.AddParameter("@TaxID", ConvertUtil.Instance.ToString(valueObject.TaxID));
                command.AddParameter("@Note", ConvertUtil.Instance.ToString(valueObject.Note));
                command.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                // The credit and contract values come from the nested CustomerPolicy object, so it
                // must be set before an insert is built or the property access throws. The two
                // amounts are sent as decimals, while OrderMinAmount is sent as a string.
                command.AddParameter("@CreditLimit", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.CreditLimit));
                command.AddParameter("@GuaranteeAmount", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.GuaranteeAmount));
                command.AddParameter("@ContractType", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.ContractType));
                command.AddParameter("@ContractLevel", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.ContractLevel));
                command.AddParameter("@OrderMinAmount", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.OrderMinAmount));
                // @Vendor_CODE is an output parameter of type VarChar, size 8. After execution,
                // SaveData, SetSaveParamOne and SetSaveParam read the value the procedure placed
                // here with GetParameterValue.
                command.AddParameter("@Vendor_CODE", valueObject.Vendor_CODE, ParameterDirection.Output, SqlDbType.VarChar, 8);
                // Trim is called before conversion on VendorSection, CEOName, VendorManager,
                // BusinessStatus, BusinessItem, InContractSection and DeliveryCode. All seven must
                // be non-null, or the call throws before the command is complete.
                command.AddParameter("@VendorSection", ConvertUtil.Instance.ToString(valueObject.VendorSection.Trim()));
                command.AddParameter("@CEOName", ConvertUtil.Instance.ToString(valueObject.CEOName.Trim()));
                // The three CEO name parts are added as they are, with no trimming and no
                // ConvertUtil conversion.
                command.AddParameter("@CEOFirstName", valueObject.CEOFirstName);
                command.AddParameter("@CEOMiddleName", valueObject.CEOMiddleName);
                command.AddParameter("@CEOLastName", valueObject.CEOLastName);
                command.AddParameter("@VendorManager", ConvertUtil.Instance.ToString(valueObject.VendorManager.Trim()));
                command.AddParameter("@BusinessStatus", ConvertUtil.Instance.ToString(valueObject.BusinessStatus.Trim()));
                command.AddParameter("@BusinessItem", ConvertUtil.Instance.ToString(valueObject.BusinessItem.Trim()));
                command.AddParameter("@InContractSection", ConvertUtil.Instance.ToString(valueObject.InContractSection.Trim()));
                command.AddParameter("@DELIVERYCODE", ConvertUtil.Instance.ToString(valueObject.DeliveryCode.Trim()));
                // DeliverySerialNo is held as text on the object (FillData stores it with
                // ToString) and is converted to a decimal here.
                command.AddParameter("@DELIVERYSERIALNO", ConvertUtil.Instance.ToDecimal(valueObject.DeliverySerialNo));
                // The registering employee is always the logged-in employee, never a value taken
                // from the vendor object.
                command.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                // Storing the command on the vendor lets SetSaveParamOne and SetSaveParam read the
                // output code later, after the caller has executed the list.
                valueObject.CommandParameter = command;

                return command;
            }
            catch
            {
                throw;
            }
        }

        // 수정
        public CommandParameter sp_Vendor_Update(Vendor valueObject)
        {
            try
            {
                // Carries the same values as the insert. Here @Vendor_CODE is an ordinary input
                // taken from the trimmed Vendor_CODE, so Vendor_CODE must be non-null as well.
                CommandParameter command = new CommandParameter("sp_PB_Vendor_Update");
                command.AddParameter("@Type", ConvertUtil.Instance.ToString(valueObject.Type));
                command.AddParameter("@Name", ConvertUtil.Instance.ToString(valueObject.Name));
                command.AddParameter("@NameAlias", ConvertUtil.Instance.ToString(valueObject.NameAlias));
                command.AddParameter("@Status", ConvertUtil.Instance.ToString(valueObject.Status));
                command.AddParameter("@UserGroup", ConvertUtil.Instance.ToString(valueObject.UserGroup));
                command.AddParameter("@IDNO", ConvertUtil.Instance.ToString(valueObject.IDNO));
                command.AddParameter("@AccountNo", ConvertUtil.Instance.ToString(valueObject.AccountNo));
                command.AddParameter("@CashBillNumber", ConvertUtil.Instance.ToString(valueObject.CashBillNumber));
                command.AddParameter("@Phone", ConvertUtil.Instance.ToString(valueObject.Phone));
                command.AddParameter("@Fax", ConvertUtil.Instance.ToString(valueObject.Fax));
                command.AddParameter("@Mobile", ConvertUtil.Instance.ToString(valueObject.Mobile));
                command.AddParameter("@ZIP", ConvertUtil.Instance.ToString(valueObject.ZIP));
                command.AddParameter("@Address1", ConvertUtil.Instance.ToString(valueObject.Address1));
                command.AddParameter("@Address2", ConvertUtil.Instance.ToString(valueObject.Address2));
                command.AddParameter("@City", ConvertUtil.Instance.ToString(valueObject.City));
                command.AddParameter("@State", ConvertUtil.Instance.ToString(valueObject.State));
                command.AddParameter("@Mail", ConvertUtil.Instance.ToString(valueObject.Mail));
                command.AddParameter("@BankNo", ConvertUtil.Instance.ToString(valueObject.BankNo));
                command.AddParameter("@BankName", ConvertUtil.Instance.ToString(valueObject.BankName));
                command.AddParameter("@SNO", ConvertUtil.Instance.ToString(valueObject.SNO));
                command.AddParameter("@SMSCHK", ConvertUtil.Instance.ToString(valueObject.SMSCHK));
                command.AddParameter("@MAILCHK", ConvertUtil.Instance.ToString(valueObject.MAILCHK));
                command.AddParameter("@DMCHK", ConvertUtil.Instance.ToString(valueObject.DMCHK));
                command.AddParameter("@AdminStore", ConvertUtil.Instance.ToString(valueObject.AdminStore));
                command.AddParameter("@AdminEmployee", ConvertUtil.Instance.ToString(valueObject.AdminEmployee));
                command.AddParameter("@PublicCHK", ConvertUtil.Instance.ToString(valueObject.PublicCHK));
                command.AddParameter("@LinkCode", ConvertUtil.Instance.ToString(valueObject.LinkCode));
                command.AddParameter("@DESC1", ConvertUtil.Instance.ToString(valueObject.DESC1));
                command.AddParameter("@DESC2", ConvertUtil.Instance.ToString(valueObject.DESC2));
                command.AddParameter("@DESC3", ConvertUtil.Instance.ToString(valueObject.DESC3));
                command.AddParameter("@TaxApply", ConvertUtil.Instance.ToString(valueObject.TaxApply));
                command.AddParameter("@TaxID", ConvertUtil.Instance.ToString(valueObject.TaxID));
                command.AddParameter("@Note", ConvertUtil.Instance.ToString(valueObject.Note));
                command.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                command.AddParameter("@CreditLimit", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.CreditLimit));
                command.AddParameter("@GuaranteeAmount", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.GuaranteeAmount));
                command.AddParameter("@ContractType", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.ContractType));
                command.AddParameter("@ContractLevel", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.ContractLevel));
                command.AddParameter("@OrderMinAmount", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.OrderMinAmount));
                command.AddParameter("@Vendor_CODE", ConvertUtil.Instance.ToString(valueObject.Vendor_CODE.Trim()));
                command.AddParameter("@VendorSection", ConvertUtil.Instance.ToString(valueObject.VendorSection.Trim()));
                command.AddParameter("@CEOName", ConvertUtil.Instance.ToString(valueObject.CEOName.Trim()));
                command.AddParameter("@CEOFirstName", valueObject.CEOFirstName);
                command.AddParameter("@CEOMiddleName", valueObject.CEOMiddleName);
                command.AddParameter("@CEOLastName", valueObject.CEOLastName);
                command.AddParameter("@VendorManager", ConvertUtil.Instance.ToString(valueObject.VendorManager.Trim()));
                command.AddParameter("@BusinessStatus", ConvertUtil.Instance.ToString(valueObject.BusinessStatus.Trim()));
                command.AddParameter("@BusinessItem", ConvertUtil.Instance.ToString(valueObject.BusinessItem.Trim()));
                command.AddParameter("@InContractSection", ConvertUtil.Instance.ToString(valueObject.InContractSection.Trim()));
                command.AddParameter("@DELIVERYCODE", ConvertUtil.Instance.ToString(valueObject.DeliveryCode.Trim()));
                command.AddParameter("@DELIVERYSERIALNO", ConvertUtil.Instance.ToDecimal(valueObject.DeliverySerialNo));
                command.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                // Kept on the object like the insert command, although no output value is read
                // back for an update.
                valueObject.CommandParameter = command;

                return command;
            }
            catch
            {
                throw;
            }
        }

        // 저장
        public CommandParameter sp_MasterVendor_InsertUpdate(Vendor valueObject)
        {
            try
            {
                // Combined save command. It carries the same values as sp_Vendor_Update plus the
                // two amounts at the end, and GetSaveMasterParam uses it for both new and changed
                // vendors.
                CommandParameter command = new CommandParameter("sp_PB_MasterVendor_InsertUpdate");
                command.AddParameter("@Type", ConvertUtil.Instance.ToString(valueObject.Type));
                command.AddParameter("@Name", ConvertUtil.Instance.ToString(valueObject.Name));
                command.AddParameter("@NameAlias", ConvertUtil.Instance.ToString(valueObject.NameAlias));
                command.AddParameter("@Status", ConvertUtil.Instance.ToString(valueObject.Status));
                command.AddParameter("@UserGroup", ConvertUtil.Instance.ToString(valueObject.UserGroup));
                command.AddParameter("@IDNO", ConvertUtil.Instance.ToString(valueObject.IDNO));
                command.AddParameter("@AccountNo", ConvertUtil.Instance.ToString(valueObject.AccountNo));
                command.AddParameter("@CashBillNumber", ConvertUtil.Instance.ToString(valueObject.CashBillNumber));
                command.AddParameter("@Phone", ConvertUtil.Instance.ToString(valueObject.Phone));
                command.AddParameter("@Fax", ConvertUtil.Instance.ToString(valueObject.Fax));
                command.AddParameter("@Mobile", ConvertUtil.Instance.ToString(valueObject.Mobile));
                command.AddParameter("@ZIP", ConvertUtil.Instance.ToString(valueObject.ZIP));
                command.AddParameter("@Address1", ConvertUtil.Instance.ToString(valueObject.Address1));
                command.AddParameter("@Address2", ConvertUtil.Instance.ToString(valueObject.Address2));
                command.AddParameter("@City", ConvertUtil.Instance.ToString(valueObject.City));
                command.AddParameter("@State", ConvertUtil.Instance.ToString(valueObject.State));
                command.AddParameter("@Mail", ConvertUtil.Instance.ToString(valueObject.Mail));
                command.AddParameter("@BankNo", ConvertUtil.Instance.ToString(valueObject.BankNo));
                command.AddParameter("@BankName", ConvertUtil.Instance.ToString(valueObject.BankName));
                command.AddParameter("@SNO", ConvertUtil.Instance.ToString(valueObject.SNO));
                command.AddParameter("@SMSCHK", ConvertUtil.Instance.ToString(valueObject.SMSCHK));
                command.AddParameter("@MAILCHK", ConvertUtil.Instance.ToString(valueObject.MAILCHK));
                command.AddParameter("@DMCHK", ConvertUtil.Instance.ToString(valueObject.DMCHK));
                command.AddParameter("@AdminStore", ConvertUtil.Instance.ToString(valueObject.AdminStore));
                command.AddParameter("@AdminEmployee", ConvertUtil.Instance.ToString(valueObject.AdminEmployee));
                command.AddParameter("@PublicCHK", ConvertUtil.Instance.ToString(valueObject.PublicCHK));
                command.AddParameter("@LinkCode", ConvertUtil.Instance.ToString(valueObject.LinkCode));
                command.AddParameter("@DESC1", ConvertUtil.Instance.ToString(valueObject.DESC1));
                command.AddParameter("@DESC2", ConvertUtil.Instance.ToString(valueObject.DESC2));
                command.AddParameter("@DESC3", ConvertUtil.Instance.ToString(valueObject.DESC3));
                command.AddParameter("@TaxApply", ConvertUtil.Instance.ToString(valueObject.TaxApply));
                command.AddParameter("@TaxID", ConvertUtil.Instance.ToString(valueObject.TaxID));
                command.AddParameter("@Note", ConvertUtil.Instance.ToString(valueObject.Note));
                command.AddParameter("@HIDE", ConvertUtil.Instance.ToString(valueObject.HIDE));
                command.AddParameter("@CreditLimit", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.CreditLimit));
                command.AddParameter("@GuaranteeAmount", ConvertUtil.Instance.ToDecimal(valueObject.CustomerPolicy.GuaranteeAmount));
                command.AddParameter("@ContractType", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.ContractType));
                command.AddParameter("@ContractLevel", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.ContractLevel));
                command.AddParameter("@OrderMinAmount", ConvertUtil.Instance.ToString(valueObject.CustomerPolicy.OrderMinAmount));
                command.AddParameter("@Vendor_CODE", ConvertUtil.Instance.ToString(valueObject.Vendor_CODE.Trim()));
                command.AddParameter("@VendorSection", ConvertUtil.Instance.ToString(valueObject.VendorSection.Trim()));
                command.AddParameter("@CEOName", ConvertUtil.Instance.ToString(valueObject.CEOName.Trim()));
                command.AddParameter("@CEOFirstName", valueObject.CEOFirstName);
                command.AddParameter("@CEOMiddleName", valueObject.CEOMiddleName);
                command.AddParameter("@CEOLastName", valueObject.CEOLastName);
                command.AddParameter("@VendorManager", ConvertUtil.Instance.ToString(valueObject.VendorManager.Trim()));
                command.AddParameter("@BusinessStatus", ConvertUtil.Instance.ToString(valueObject.BusinessStatus.Trim()));
                command.AddParameter("@BusinessItem", ConvertUtil.Instance.ToString(valueObject.BusinessItem.Trim()));
                command.AddParameter("@InContractSection", ConvertUtil.Instance.ToString(valueObject.InContractSection.Trim()));
                command.AddParameter("@DELIVERYCODE", ConvertUtil.Instance.ToString(valueObject.DeliveryCode.Trim()));
                command.AddParameter("@DELIVERYSERIALNO", ConvertUtil.Instance.ToDecimal(valueObject.DeliverySerialNo));
                command.AddParameter("@REG_EMPLOYEE", ConvertUtil.Instance.ToString(LoginEmployee.Instance.Employee_CODE));
                // OutAmount and InAmount are the values FillData reads with DataRowFieldValue;
                // they are sent back here converted to decimals.
                command.AddParameter("@OutAmount", ConvertUtil.Instance.ToDecimal(valueObject.OutAmount));
                command.AddParameter("@InAmount", ConvertUtil.Instance.ToDecimal(valueObject.InAmount));
                valueObject.CommandParameter = command;

                return command;
            }
            catch
            {
                throw;
            }
        }

        // 삭제
        public CommandParameter sp_Vendor_Delete(Vendor valueObject)
        {
            try
            {
                // Only the vendor code is sent, untrimmed and without conversion, so the procedure
                // receives exactly what Vendor_CODE holds.
                CommandParameter command = new CommandParameter("sp_PB_Vendor_Delete");
                command.AddParameter("@Vendor_CODE", valueObject.Vendor_CODE);
                // Stored like the other write commands. The Set methods read the output code only
                // for inserted rows, so for a delete this stored command is not read again by this
                // class.
                valueObject.CommandParameter = command;

                return command;
            }
            catch 
            {
                throw;
            }
        }

        // 거래처에 따른 자료 조회
        public CommandParameter sp_MasterOverlap_Get(string code, string section, string largecategory, string middlecategory, string smallcategory)
        {
            try
            {
                // Sends the code and section plus three category filters. GetDataByVendor passes
                // empty strings for all three categories.
                CommandParameter command = new CommandParameter("sp_PB_MasterOverlap_Get");
                command.AddParameter("@Code", code);
                command.AddParameter("@Section", section);
                command.AddParameter("@LargeCategory", largecategory);
                command.AddParameter("@MiddleCategory", middlecategory);
                command.AddParameter("@SmallCategory", smallcategory);
                return command;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Data Fill method

        /// <summary>
        /// Maps one result row to a Vendor. A null row gives null. Otherwise the customer-level
        /// fields come from m_dLCustomer.FillDataNew and the vendor columns are copied by name, so
        /// every listed column must exist in the row's table or the DataRow indexer throws.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                {
                    return null;
                }

                Vendor vendor = new Vendor();
                // FillDataNew receives the new Vendor, and its return value, cast back to Vendor,
                // replaces the local. The helper must already exist (see m_dLCustomer).
                vendor = (Vendor)m_dLCustomer.FillDataNew(vendor, dr);
                vendor.Vendor_CODE = ConvertUtil.Instance.ToString(dr["Vendor_CODE"]);
                vendor.VendorSection = ConvertUtil.Instance.ToString(dr["VendorSection"]);
                vendor.CEOName = ConvertUtil.Instance.ToString(dr["CEOName"]);
                vendor.CEOFirstName = ConvertUtil.Instance.ToString(dr["CEOFirstName"]);
                vendor.CEOMiddleName = ConvertUtil.Instance.ToString(dr["CEOMiddleName"]);
                vendor.CEOLastName = ConvertUtil.Instance.ToString(dr["CEOLastName"]);
                vendor.VendorManager = ConvertUtil.Instance.ToString(dr["VendorManager"]);
                vendor.BusinessStatus = ConvertUtil.Instance.ToString(dr["BusinessStatus"]);
                vendor.BusinessItem = ConvertUtil.Instance.ToString(dr["BusinessItem"]);
                vendor.InContractSection = ConvertUtil.Instance.ToString(dr["InContractSection"]);
                vendor.DeliveryCode = ConvertUtil.Instance.ToString(dr["DeliveryCode"]);
                vendor.DeliverySerialNo = ConvertUtil.Instance.ToString(dr["DeliverySerialNo"]);
                // Reg_Employee ends up holding an employee name, not the code. The row's code is
                // looked up through the global employee info with GetEmployeeName, and the result
                // is converted back to a string.
                vendor.Reg_Employee = ConvertUtil.Instance.ToString(VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])));
                vendor.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                // DeliveryName is looked up in the global VarObject.g_BasInfo using the row's
                // DeliveryCode, so the result depends on what that global holds for the code.
                vendor.DeliveryName = ConvertUtil.Instance.ToString(VarObject.g_BasInfo[ConvertUtil.Instance.ToString(dr["DeliveryCode"])]);

                // VendorSection codes "0" to "4" become localized display names through
                // LoginLanguage. Any other value matches no case and leaves VendorSectionName as
                // it was after FillDataNew.
                switch (ConvertUtil.Instance.ToString(dr["VendorSection"]))
                {
                    case "0":
                        vendor.VendorSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2619"));
                        break;
                    case "1":
                        vendor.VendorSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2620"));
                        break;
                    case "2":
                        vendor.VendorSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2621"));
                        break;
                    case "3":
                        vendor.VendorSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2622"));
                        break;
                    case "4":
                        vendor.VendorSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2623"));
                        break;
                }

                // InContractSection follows the same pattern with codes "0" to "2". An unmatched
                // code leaves InContractSectionName unchanged.
                switch (ConvertUtil.Instance.ToString(dr["InContractSection"]))
                {
                    case "0":
                        vendor.InContractSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2295"));   //없음
                        break;
                    case "1":
                        vendor.InContractSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2594"));   //정식
                        break;
                    case "2":
                        vendor.InContractSectionName = ConvertUtil.Instance.ToString(LoginLanguage.Instance.GetValue("2595"));   //가계약
                        break;
                }

                // The two amounts are read through ConvertUtil.DataRowFieldValue with the row and
                // the column name, not through dr[...] like the columns above. These are the
                // amounts sp_MasterVendor_InsertUpdate sends back.
                vendor.OutAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "OutAmount");
                vendor.InAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "InAmount");

                // A freshly loaded vendor is marked Normal, and no save builder handles Normal. It
                // is therefore skipped until the caller changes its state to Inserted, Selected or
                // Deleted.
                vendor.RowState = E_RowState.Normal;

                return vendor;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts every row of the table in order, so each list index matches its row index. An
        /// empty table gives an empty list.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<Vendor> vendorlist = new List<Vendor>();

                // A new DLCustomer is created on each call before the loop, which is what makes
                // the row overload usable.
                m_dLCustomer = new DLCustomer();
                foreach (DataRow dr in dt.Rows)
                {
                    vendorlist.Add((Vendor)FillData(dr));
                }

                return vendorlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Chooses the mapping from the command's procedure name and reads the tables held in the
        /// command's DataSet.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                List<Vendor> vendorlist = new List<Vendor>();
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_Vendor_Get":
                        // For sp_PB_Vendor_Get, a result with no tables returns an empty list.
                        // Otherwise control leaves the switch and the detailed mapping below runs,
                        // which reads tables 0 to 5 and so needs at least six tables.
                        if (commandparameter.DataSet.Tables.Count == 0) { return vendorlist; }
                        break;

                    case "sp_PB_Vendor_GetList":
                    case "sp_PB_Vendor_GetAll":
                    case "sp_PB_Vendor_Search":
                        // List, GetAll and Search results are mapped from the first table only,
                        // with no related data attached.
                        return FillData(commandparameter.DataSet.Tables[0]);
                    default:
                        // Any other procedure name throws a UTongException, so only these four
                        // command texts are accepted.
                        throw new UTongException("Procedure Name different");
                }

                // Table 0 holds the vendors. Tables 1 to 5 are read by position as policy, sales
                // total, memorial day, type and commission manager rows, each mapped by its own
                // data layer and attached by that layer's Merge rather than by this class's Merge
                // overloads.
                vendorlist = (List<Vendor>)FillData(commandparameter.DataSet.Tables[0]);

                DLCustomerPolicy cpd = new DLCustomerPolicy();
                List<CustomerPolicy> Customerpolicylist = (List<CustomerPolicy>)cpd.FillData(commandparameter.DataSet.Tables[1]);
                cpd.Merge(vendorlist, Customerpolicylist);

                DLCustomerSaleTotal cst = new DLCustomerSaleTotal();
                List<CustomerSaleTotal> CustomerSaleTotallist = (List<CustomerSaleTotal>)cst.FillData(commandparameter.DataSet.Tables[2]);
                cst.Merge(vendorlist, CustomerSaleTotallist);

                DLCustomerMemorialDay cmd = new DLCustomerMemorialDay();
                List<CustomerMemorialDay> CustomerMemorialDaylist = (List<CustomerMemorialDay>)cmd.FillData(commandparameter.DataSet.Tables[3]);
                cmd.Merge(vendorlist, CustomerMemorialDaylist);

                DLCustomerType ctd = new DLCustomerType();
                List<CustomerType> CustomerTypelist = (List<CustomerType>)ctd.FillData(commandparameter.DataSet.Tables[4]);
                ctd.Merge(vendorlist, CustomerTypelist);

                // The commission manager table is attached on this path. GetData requests only
                // five tables and never attaches it.
                DLCommissionManager cmd1 = new DLCommissionManager();
                List<CommissionManager> commissionmanagerlist = (List<CommissionManager>)cmd1.FillData(commandparameter.DataSet.Tables[5]);
                cmd1.Merge(vendorlist, commissionmanagerlist);

                return vendorlist;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Data Access method

        /// <summary>
        /// Loads full vendor data for the login store with "%" as the vendor code, going through
        /// the chain of GetData overloads.
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData(VarObject.g_StoreInfo.m_LoginStore.Store_CODE);
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storecode)
        {
            try
            {
                return GetData(storecode, "%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds five commands in one list and runs them with a single GetProc call. The code
        /// reads ds.Tables[0] to [4] in the same order as the Add calls, so the two orders must be
        /// changed together.
        /// </summary>
        public object GetData(string storecode, string vendorcode)
        {
            try
            {
                DLCustomerPolicy CustomerPolicy = new DLCustomerPolicy();
                DLCustomerSaleTotal cst = new DLCustomerSaleTotal();
                DLCustomerMemorialDay cmd = new DLCustomerMemorialDay();
                DLCustomerType ctd = new DLCustomerType();

                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                commandparameterlist.Add(sp_Vendor_GetAll(storecode, vendorcode));
                commandparameterlist.Add(CustomerPolicy.sp_CustomerPolicy_Get(vendorcode));
                // The sales total query receives "%" as its first and third arguments and the
                // vendor code as its second.
                commandparameterlist.Add(cst.sp_CustomerSaleTotal_Get("%", vendorcode, "%"));
                commandparameterlist.Add(cmd.sp_CustomerMemorialDay_Get(vendorcode));
                commandparameterlist.Add(ctd.sp_CustomerType_Get(vendorcode));

                DataSet ds = GetProc(ref commandparameterlist);

                // FillData(DataTable) also creates the DLCustomer helper that the row mapping
                // needs, so it must be called before any row is mapped.
                List<Vendor> vendorlist = (List<Vendor>)FillData(ds.Tables[0]);

                List<CustomerPolicy> Customerpolicylist = (List<CustomerPolicy>)CustomerPolicy.FillData(ds.Tables[1]);
                // These calls use this class's own Merge overloads. Each gives every vendor the
                // first related row whose Customer_CODE equals the vendor's Customer_CODE, or null
                // when none matches.
                Merge(vendorlist, Customerpolicylist);

                List<CustomerSaleTotal> CustomerSaleTotallist = (List<CustomerSaleTotal>)cst.FillData(ds.Tables[2]);
                Merge(vendorlist, CustomerSaleTotallist);

                List<CustomerMemorialDay> CustomerMemorialDaylist = (List<CustomerMemorialDay>)cmd.FillData(ds.Tables[3]);
                Merge(vendorlist, CustomerMemorialDaylist);

                List<CustomerType> CustomerTypelist = (List<CustomerType>)ctd.FillData(ds.Tables[4]);
                Merge(vendorlist, CustomerTypelist);

                return vendorlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the same vendor query as GetData, but alone. Only table 0 is mapped and no related
        /// lists are merged onto the vendors.
        /// </summary>
        public object GetSimpleData(string storecode, string vendorcode)
        {
            try
            {
                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                commandparameterlist.Add(sp_Vendor_GetAll(storecode, vendorcode));

                DataSet ds = GetProc(ref commandparameterlist);

                List<Vendor> vendorlist = (List<Vendor>)FillData(ds.Tables[0]);

                return vendorlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Searches the login store with the given text and maps the first table. No related data
        /// is merged.
        /// </summary>
        public object GetSearchData(string searchtext)
        {
            try
            {
                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                commandparameterlist.Add(sp_Vendor_Search(searchtext));

                DataSet ds = GetProc(ref commandparameterlist);

                List<Vendor> vendorlist = (List<Vendor>)FillData(ds.Tables[0]);
                return vendorlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one vendor immediately. One command is chosen from RowState and executed with
        /// ExecProc, then the vendor is returned with its state reset. A vendor in any other state
        /// adds no command, so ExecProc receives an empty list.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                Vendor vendor = (Vendor)obj;

                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                switch (vendor.RowState)
                {
                    case E_RowState.Inserted:
                        CommandParameter cp = sp_Vendor_Insert(vendor);
                        commandparameterlist.Add(cp);
                        break;
                    case E_RowState.Selected:
                        commandparameterlist.Add(sp_Vendor_Update(vendor));
                        break;
                    case E_RowState.Deleted:
                        commandparameterlist.Add(sp_Vendor_Delete(vendor));
                        break;
                }

                ExecProc(ref commandparameterlist);

                // Only an insert reads the output @Vendor_CODE, from the first and only command,
                // and writes it to both the Customer code and the Vendor code so the two match.
                // For example, if the procedure returns V0000123, both properties become V0000123.
                if (vendor.RowState == E_RowState.Inserted)
                {
                    ((Customer)vendor).Customer_CODE = commandparameterlist[0].GetParameterValue("@Vendor_CODE");
                    vendor.Vendor_CODE = commandparameterlist[0].GetParameterValue("@Vendor_CODE");
                }

                // The state is reset to Normal in every branch, including Deleted, so the returned
                // object no longer marks a pending change.
                vendor.RowState = E_RowState.Normal;
                return vendor;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds, but does not run, the commands for one vendor together with its commission
        /// manager. The caller executes the list and then calls SetSaveParamOne to copy the output
        /// code back.
        /// </summary>
        public List<CommandParameter> GetSaveParamOne(object obj)
        {
            try
            {
                Vendor vendor = (Vendor)obj;

                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();

                DLCommissionManager commissiondl = new DLCommissionManager();

                CommandParameter cp;

                switch (vendor.RowState)
                {
                    case E_RowState.Inserted:
                        cp = sp_Vendor_Insert(vendor);
                        commandparameterlist.Add(cp);
                        // For an insert, the commission command is built from the vendor's own
                        // insert command plus the value "C". It is added right after that command.
                        commandparameterlist.Add(commissiondl.sp_CommissionManager_InsertUpdate(cp, ((Customer)vendor).CommissionManager, "C"));
                        break;
                    case E_RowState.Selected:
                        cp = sp_Vendor_Update(vendor);
                        commandparameterlist.Add(cp);
                        // The update case uses the single-argument overload, which receives only
                        // the commission manager and no vendor command.
                        commandparameterlist.Add(commissiondl.sp_CommissionManager_InsertUpdate(((Customer)vendor).CommissionManager));
                        break;
                    case E_RowState.Deleted:
                        // A delete adds only the vendor command; no commission command is built.
                        cp = sp_Vendor_Delete(vendor);
                        commandparameterlist.Add(cp);
                        break;
                }

                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds commands for a whole list in list order, one for each vendor that is Inserted,
        /// Selected or Deleted. Normal vendors are skipped and no commission commands are added.
        /// After execution, SetSaveParam copies the output codes back.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<Vendor> vendorlist = (List<Vendor>)objlist;

                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (Vendor vendor in vendorlist)
                {
                    switch (vendor.RowState)
                    {
                        case E_RowState.Inserted:
                            commandparameterlist.Add(sp_Vendor_Insert(vendor));
                            break;
                        case E_RowState.Selected:
                            commandparameterlist.Add(sp_Vendor_Update(vendor));
                            break;
                        case E_RowState.Deleted:
                            commandparameterlist.Add(sp_Vendor_Delete(vendor));
                            break;
                    }
                }

                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }

        // 거래처 기본 데이타 업데이트
        public List<CommandParameter> GetSaveVendorUpdateParam(object objlist)
        {
            // Unlike GetSaveParam, an Inserted vendor is also sent to the update procedure. This
            // path never produces an insert command, so there is no output vendor code to read.
            try
            {
                List<Vendor> vendorlist = (List<Vendor>)objlist;

                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (Vendor vendor in vendorlist)
                {
                    switch (vendor.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Selected:
                            commandparameterlist.Add(sp_Vendor_Update(vendor));
                            break;
                        case E_RowState.Deleted:
                            commandparameterlist.Add(sp_Vendor_Delete(vendor));
                            break;
                    }
                }

                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }

        // Vendor 저장 파라미터
        public List<CommandParameter> GetSaveMasterParam(object objlist)
        {
            // New and changed vendors both go to the combined sp_PB_MasterVendor_InsertUpdate
            // command, which also carries the in and out amounts. Deleted vendors use the ordinary
            // delete command.
            try
            {
                List<Vendor> vendorlist = (List<Vendor>)objlist;

                // 쿼리 생성
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (Vendor vendor in vendorlist)
                {
                    switch (vendor.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Selected:
                            commandparameterlist.Add(sp_MasterVendor_InsertUpdate(vendor));
                            break;
                        case E_RowState.Deleted:
                            commandparameterlist.Add(sp_Vendor_Delete(vendor));
                            break;
                    }
                }

                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }

        // 거래처별 관련 자료 조회
        public object GetDataByVendor(string code, string section)
        {
            // Runs the overlap query with empty category filters and returns the raw DataSet from
            // GetProc, without mapping it to objects.
            try
            {
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                commandparameterlist.Add(sp_MasterOverlap_Get(code, section, string.Empty, string.Empty, string.Empty));

                return GetProc(ref commandparameterlist);
            }
            catch
            {
                throw;
            }
        }

        // 저정 Parameter
        public void SetSaveParamOne(object obj)
        {
            try
            {
                // Expects the insert command stored on the vendor to have been executed already,
                // so that its output @Vendor_CODE holds a value. As in SaveData, both codes are
                // set from it.
                Vendor vendor = (Vendor)obj;
                if (vendor.RowState == E_RowState.Inserted)
                {
                    ((Customer)vendor).Customer_CODE = ((CommandParameter)vendor.CommandParameter).GetParameterValue("@Vendor_CODE");
                    vendor.Vendor_CODE = ((CommandParameter)vendor.CommandParameter).GetParameterValue("@Vendor_CODE");
                }

                // The state is reset for every RowState, not only for inserts.
                vendor.RowState = E_RowState.Normal;
            }
            catch
            {
                throw;
            }
        }

        // 저정 Parameter
        public void SetSaveParam(object objlist)
        {
            try
            {
                // List version of SetSaveParamOne. For inserted vendors it sets only Vendor_CODE
                // and does not touch the Customer code.
                List<Vendor> vendorlist = (List<Vendor>)objlist;

                vendorlist
                    .ForEach(p =>
                    {
                        if (p.RowState == E_RowState.Inserted)
                        {
                            p.Vendor_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Vendor_CODE");
                        }
                    });

                // Second pass: states are reset only after all codes are read, because the first
                // pass relies on RowState still being Inserted.
                vendorlist
                   .ForEach(p =>
                   {
                       p.RowState = E_RowState.Normal;
                   });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Private method

        /// <summary>
        /// Attaches policy rows to vendors by Customer_CODE, using each vendor cast to Customer.
        /// List.Find returns the first match or null, so duplicates after the first are ignored.
        /// For example, with vendors A and B and policy rows only for A, A gets its row and B gets
        /// null.
        /// </summary>
        public void Merge(List<Vendor> vendorlist, List<CustomerPolicy> customerpolicylist)
        {
            try
            {
                vendorlist
                    .ForEach(vendor => { ((Customer)vendor).CustomerPolicy = customerpolicylist.Find(p => p.Customer_CODE == ((Customer)vendor).Customer_CODE); });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same matching rule for sales totals: first row with an equal Customer_CODE, or null.
        /// Each vendor scans the whole list.
        /// </summary>
        public void Merge(List<Vendor> vendorlist, List<CustomerSaleTotal> customersaletotallist)
        {
            try
            {
                vendorlist
                    .ForEach(vendor => { ((Customer)vendor).CustomerSaleTotal = customersaletotallist.Find(p => p.Customer_CODE == ((Customer)vendor).Customer_CODE); });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same matching rule for memorial days. Only one row is kept per vendor even if the list
        /// holds several for the same code.
        /// </summary>
        public void Merge(List<Vendor> vendorlist, List<CustomerMemorialDay> customermemorialdaylist)
        {
            try
            {
                vendorlist
                    .ForEach(vendor => { ((Customer)vendor).CustomerMemorialDay = customermemorialdaylist.Find(p => p.Customer_CODE == ((Customer)vendor).Customer_CODE); });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same matching rule for customer types: the first matching row wins and a vendor with no
        /// row gets null.
        /// </summary>
        public void Merge(List<Vendor> vendorlist, List<CustomerType> customertypelist)
        {
            try
            {
                vendorlist
                    .ForEach(vendor => { ((Customer)vendor).CustomerType = customertypelist.Find(p => p.Customer_CODE == ((Customer)vendor).Customer_CODE); });
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
