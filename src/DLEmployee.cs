/*
 * Maps employee records between the database and Employee entities. The Param_* methods each build
 * a CommandParameter that names one stored procedure and its inputs, and GetData, GetSearchData,
 * GetComboData and SaveData gather such commands into a list for the base class's GetProc or
 * ExecProc. Read results come back as a DataSet whose tables are used strictly by position:
 * FillData turns rows into Employee objects, and the Merge overloads then attach login,
 * commission, role, customer-policy and display records to each employee. Saving has a required
 * order: the insert command is built first, its UniqueID is stored on the entity, and only after
 * ExecProc can the generated employee code be read back from the same list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Windows.Forms;
namespace Retail.DataLayer
{
    /// <summary>
    /// Declares no fields of its own. Each call builds fresh helper data layers and command lists,
    /// and uses the base class's GetProc, ExecProc, GetParameterValue and AccessLayer.
    /// </summary>
    public class DLEmployee : CDataLayerBase, IDataLayer
    {
        public DLEmployee()
            : base()
        {
            // The try block is empty, so nothing runs beyond the base constructor. This and every
            // other member rethrows with a bare throw, which passes the exception up unchanged
            // with its original stack trace.
            try
            {
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor through this() first, then stores the given
        /// access layer on the base class's AccessLayer property.
        /// </summary>
        public DLEmployee(IAccessLayer iaccesslayer)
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


        #region 입력 파라미터 DataSet

        /// <summary>
        /// 콤보박스용 입력 파라미터
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Goes through the one-argument overload, so Param_Select() ends up sending "%"
                // for both @StoreCode and @EmployeeCode.
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보박스용 입력 파라미터
        /// </summary>
        public CommandParameter Param_Select(string storecode)
        {
            try
            {
                return Param_Select(storecode, "%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보박스용 입력 파라미터
        /// </summary>
        public CommandParameter Param_Select(string storecode, string employeecode)
        {
            try
            {
                // Only builds the command; nothing runs until it is put in a list that is passed
                // to GetProc. GetData adds it first in its batch and reads Tables[0] of the result
                // with this class's FillData.
                CommandParameter cmdparam = new CommandParameter("sp_PB_Employee_GetAll");
                cmdparam.AddParameter("@StoreCode", storecode);
                cmdparam.AddParameter("@EmployeeCode", employeecode);

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 신규 등록시 입력 파라미터를 설정한다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                // The cast throws InvalidCastException for anything that is not an Employee.
                // data.CustomerPolicy and data.Login must be non-null, and so must every field
                // passed through Trim below; otherwise a NullReferenceException escapes. Employees
                // loaded by GetData always have a non-null CustomerPolicy and Login, because the
                // Merge overloads replace missing matches with empty objects.
                Employee data = (Employee)obj;
                CommandParameter cmdparam = new CommandParameter("sp_PB_Employee_Insert");

                cmdparam.AddParameter("@Type", data.Type);
                cmdparam.AddParameter("@Name", data.Name);
                cmdparam.AddParameter("@FirstName", data.FirstName);
                cmdparam.AddParameter("@MiddleName", data.MiddleName);
                cmdparam.AddParameter("@LastName", data.LastName);
                cmdparam.AddParameter("@Status", data.Status);
                cmdparam.AddParameter("@UserGroup", data.UserGroup);
                cmdparam.AddParameter("@IDNO", data.IDNO);
                cmdparam.AddParameter("@AccountNo", data.AccountNo);
                cmdparam.AddParameter("@CashBillNumber", data.CashBillNumber);
                cmdparam.AddParameter("@Phone", data.Phone);
                cmdparam.AddParameter("@Fax", data.Fax);
                cmdparam.AddParameter("@Mobile", data.Mobile);
                cmdparam.AddParameter("@ZIP", data.ZIP);
                cmdparam.AddParameter("@Address1", data.Address1);
                cmdparam.AddParameter("@Address2", data.Address2);
                cmdparam.AddParameter("@City", data.City);
                cmdparam.AddParameter("@State", data.State);
                cmdparam.AddParameter("@Mail", data.Mail);
                cmdparam.AddParameter("@BankNo", data.BankNo);
                cmdparam.AddParameter("@BankName", data.BankName);
                cmdparam.AddParameter("@SNO", data.SNO);
                cmdparam.AddParameter("@SMSCHK", data.SMSCHK);
                cmdparam.AddParameter("@MAILCHK", data.MAILCHK);
                cmdparam.AddParameter("@DMCHK", data.DMCHK);
                cmdparam.AddParameter("@AdminStore", data.AdminStore);
                cmdparam.AddParameter("@AdminEmployee", data.AdminEmployee);
                cmdparam.AddParameter("@PublicCHK", data.PublicCHK);
                cmdparam.AddParameter("@LinkCode", data.LinkCode);
                cmdparam.AddParameter("@DESC1", data.DESC1);
                cmdparam.AddParameter("@DESC2", data.DESC2);
                cmdparam.AddParameter("@DESC3", data.DESC3);
                cmdparam.AddParameter("@TaxApply", data.TaxApply);
                cmdparam.AddParameter("@TaxID", data.TaxID);
                cmdparam.AddParameter("@Note", data.Note);
                cmdparam.AddParameter("@HIDE", data.HIDE);
                // Credit limit and guarantee amount are converted with ConvertUtil.ToDecimal
                // before sending. The Param_Update overload that takes a role command sends the
                // same two values unconverted.
                cmdparam.AddParameter("@CreditLimit", ConvertUtil.Instance.ToDecimal(data.CustomerPolicy.CreditLimit));
                cmdparam.AddParameter("@GuaranteeAmount", ConvertUtil.Instance.ToDecimal(data.CustomerPolicy.GuaranteeAmount));
                cmdparam.AddParameter("@ContractType", data.CustomerPolicy.ContractType);
                cmdparam.AddParameter("@ContractLevel", data.CustomerPolicy.ContractLevel);
                cmdparam.AddParameter("@LoginID", data.Login.LoginID);
                cmdparam.AddParameter("@LoginPassword", data.Login.LoginPassword);
                cmdparam.AddParameter("@PasswordChanageDate", data.Login.PasswordChanageDate);
                cmdparam.AddParameter("@LoginUseSection", data.Login.LoginUseSection);
                cmdparam.AddParameter("@InfomationMessage", data.Login.InfomationMessage);
                cmdparam.AddParameter("@InfomationMessageOK", data.Login.InfomationMessageOK);
                // The iris data and its size are given explicit SqlDbType values, Image and Int,
                // instead of the plain name-and-value form used for the other fields.
                cmdparam.AddParameter("@IrisData", data.Login.IrisData, ParameterDirection.Input, SqlDbType.Image);
                cmdparam.AddParameter("@IrisDataSize", data.Login.IrisDataSize, ParameterDirection.Input, SqlDbType.Int);
                // @Employee_CODE is declared as an output VarChar of size 6, so the procedure can
                // fill it during ExecProc. SaveData reads it back through the UniqueID recorded
                // below. The value passed in is whatever data.Employee_CODE holds before the
                // insert.
                cmdparam.AddParameter("@Employee_CODE", data.Employee_CODE, ParameterDirection.Output, SqlDbType.VarChar, 6);
                // From here on, string fields are trimmed before sending; for example, a
                // Store_CODE of " 001 " goes out as "001".
                cmdparam.AddParameter("@Store_CODE", data.Store_CODE.Trim());
                cmdparam.AddParameter("@RoleID", data.RoleID.Trim());
                cmdparam.AddParameter("@JoinDate", data.JoinDate.Trim());
                cmdparam.AddParameter("@ResignDate", data.ResignDate.Trim());
                cmdparam.AddParameter("@Birthday", data.Birthday.Trim());
                cmdparam.AddParameter("@MoonSolar", data.MoonSolar.Trim());
                cmdparam.AddParameter("@EmployeeLevel", data.EmployeeLevel.Trim());
                cmdparam.AddParameter("@DisplayCode", data.DisplayCode.Trim());
                // PayBasic is sent as trimmed text here, while Param_Update(object) converts it
                // with ConvertUtil.ToDecimal.
                cmdparam.AddParameter("@PayBasic", data.PayBasic.Trim());
                cmdparam.AddParameter("@PayType", data.PayType.Trim());
                cmdparam.AddParameter("@HolidayPayType", data.HolidayPayType.Trim());
                cmdparam.AddParameter("@UseLanguage", data.UseLanguage.Trim());
                cmdparam.AddParameter("@WorkDisplayLocation", data.WorkDisplayLocation.Trim());
                // Records the code of the logged-in employee. The cast throws if
                // LoginEmployee.Instance does not hold an Employee.
                cmdparam.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                // The UniqueID stored on the entity is the key SaveData passes to
                // GetParameterValue to find this command in the executed list and read
                // @Employee_CODE. The command itself is also kept on the entity.
                data.CmdParamID = cmdparam.UniqueID;
                data.CommandParameter = cmdparam;
                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 수정시 입력 파라미터를 설정한다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                // Maps the same fields as Param_Insert, with these differences: @Employee_CODE is
                // a plain input that identifies the row, Status is sent in its string form, and
                // discount limit and discount type are added. No UniqueID is stored, since
                // SaveData reads output parameters back only for new rows.
                Employee data = (Employee)obj;
                CommandParameter cmdparam = new CommandParameter("sp_PB_Employee_Update");

                cmdparam.AddParameter("@Type", data.Type);
                cmdparam.AddParameter("@Name", data.Name);
                cmdparam.AddParameter("@FirstName", data.FirstName);
                cmdparam.AddParameter("@MiddleName", data.MiddleName);
                cmdparam.AddParameter("@LastName", data.LastName);
                cmdparam.AddParameter("@Status", data.Status.ToString());
                cmdparam.AddParameter("@UserGroup", data.UserGroup);
                cmdparam.AddParameter("@IDNO", data.IDNO);
                cmdparam.AddParameter("@AccountNo", data.AccountNo);
                cmdparam.AddParameter("@CashBillNumber", data.CashBillNumber);
                cmdparam.AddParameter("@Phone", data.Phone);
                cmdparam.AddParameter("@Fax", data.Fax);
                cmdparam.AddParameter("@Mobile", data.Mobile);
                cmdparam.AddParameter("@ZIP", data.ZIP);
                cmdparam.AddParameter("@Address1", data.Address1);
                cmdparam.AddParameter("@Address2", data.Address2);
                cmdparam.AddParameter("@City", data.City);
                cmdparam.AddParameter("@State", data.State);
                cmdparam.AddParameter("@Mail", data.Mail);
                cmdparam.AddParameter("@BankNo", data.BankNo);
                cmdparam.AddParameter("@BankName", data.BankName);
                cmdparam.AddParameter("@SNO", data.SNO);
                cmdparam.AddParameter("@SMSCHK", data.SMSCHK);
                cmdparam.AddParameter("@MAILCHK", data.MAILCHK);
                cmdparam.AddParameter("@DMCHK", data.DMCHK);
                cmdparam.AddParameter("@AdminStore", data.AdminStore);
                cmdparam.AddParameter("@AdminEmployee", data.AdminEmployee);
                cmdparam.AddParameter("@PublicCHK", data.PublicCHK);
                cmdparam.AddParameter("@LinkCode", data.LinkCode);
                cmdparam.AddParameter("@DESC1", data.DESC1);
                cmdparam.AddParameter("@DESC2", data.DESC2);
                cmdparam.AddParameter("@DESC3", data.DESC3);
                cmdparam.AddParameter("@TaxApply", data.TaxApply);
                cmdparam.AddParameter("@TaxID", data.TaxID);
                cmdparam.AddParameter("@Note", data.Note);
                cmdparam.AddParameter("@HIDE", data.HIDE);
                cmdparam.AddParameter("@DiscountLimit", data.DiscountLimit);
                cmdparam.AddParameter("@DiscountType", data.DiscountType);
                cmdparam.AddParameter("@CreditLimit", ConvertUtil.Instance.ToDecimal(data.CustomerPolicy.CreditLimit));
                cmdparam.AddParameter("@GuaranteeAmount", ConvertUtil.Instance.ToDecimal(data.CustomerPolicy.GuaranteeAmount));
                cmdparam.AddParameter("@ContractType", data.CustomerPolicy.ContractType);
                cmdparam.AddParameter("@ContractLevel", data.CustomerPolicy.ContractLevel);
                cmdparam.AddParameter("@LoginID", data.Login.LoginID);
                cmdparam.AddParameter("@LoginPassword", data.Login.LoginPassword);
                cmdparam.AddParameter("@PasswordChanageDate", data.Login.PasswordChanageDate);
                cmdparam.AddParameter("@LoginUseSection", data.Login.LoginUseSection);
                cmdparam.AddParameter("@InfomationMessage", data.Login.InfomationMessage);
                cmdparam.AddParameter("@InfomationMessageOK", data.Login.InfomationMessageOK);
                cmdparam.AddParameter("@IrisData", data.Login.IrisData, ParameterDirection.Input, SqlDbType.Image);
                cmdparam.AddParameter("@IrisDataSize", data.Login.IrisDataSize, ParameterDirection.Input, SqlDbType.Int);
                cmdparam.AddParameter("@Employee_CODE", data.Employee_CODE);
                cmdparam.AddParameter("@Store_CODE", data.Store_CODE.Trim());
                cmdparam.AddParameter("@RoleID", data.RoleID.Trim());
                cmdparam.AddParameter("@JoinDate", data.JoinDate.Trim());
                cmdparam.AddParameter("@ResignDate", data.ResignDate.Trim());
                cmdparam.AddParameter("@Birthday", data.Birthday.Trim());
                cmdparam.AddParameter("@MoonSolar", data.MoonSolar.Trim());
                cmdparam.AddParameter("@EmployeeLevel", data.EmployeeLevel.Trim());
                cmdparam.AddParameter("@DisplayCode", data.DisplayCode.Trim());
                // Unlike Param_Insert and the role-command overload, which send PayBasic as
                // trimmed text, this overload converts it to decimal.
                cmdparam.AddParameter("@PayBasic", ConvertUtil.Instance.ToDecimal(data.PayBasic));
                cmdparam.AddParameter("@PayType", data.PayType.Trim());
                cmdparam.AddParameter("@HolidayPayType", data.HolidayPayType.Trim());
                cmdparam.AddParameter("@UseLanguage", data.UseLanguage.Trim());
                cmdparam.AddParameter("@WorkDisplayLocation", data.WorkDisplayLocation.Trim());
                cmdparam.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                data.CommandParameter = cmdparam;
                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(CommandParameter rolepolicyparam, object obj)
        {
            try
            {
                Employee data = (Employee)obj;
                CommandParameter cmdparam = new CommandParameter("sp_PB_Employee_Update");

                cmdparam.AddParameter("@Type", data.Type);
                cmdparam.AddParameter("@Name", data.Name);
                cmdparam.AddParameter("@Status", data.Status.ToString());
                cmdparam.AddParameter("@UserGroup", data.UserGroup);
                cmdparam.AddParameter("@IDNO", data.IDNO);
                cmdparam.AddParameter("@AccountNo", data.AccountNo);
                cmdparam.AddParameter("@CashBillNumber", data.CashBillNumber);
                cmdparam.AddParameter("@Phone", data.Phone);
                cmdparam.AddParameter("@Fax", data.Fax);
                cmdparam.AddParameter("@Mobile", data.Mobile);
                cmdparam.AddParameter("@ZIP", data.ZIP);
                cmdparam.AddParameter("@Address1", data.Address1);
                cmdparam.AddParameter("@Address2", data.Address2);
                cmdparam.AddParameter("@City", data.City);
                cmdparam.AddParameter("@State", data.State);
                cmdparam.AddParameter("@Mail", data.Mail);
                cmdparam.AddParameter("@BankNo", data.BankNo);
                cmdparam.AddParameter("@BankName", data.BankName);
                cmdparam.AddParameter("@SNO", data.SNO);
                cmdparam.AddParameter("@SMSCHK", data.SMSCHK);
                cmdparam.AddParameter("@MAILCHK", data.MAILCHK);
                cmdparam.AddParameter("@DMCHK", data.DMCHK);
                cmdparam.AddParameter("@AdminStore", data.AdminStore);
                cmdparam.AddParameter("@AdminEmployee", data.AdminEmployee);
                cmdparam.AddParameter("@PublicCHK", data.PublicCHK);
                cmdparam.AddParameter("@LinkCode", data.LinkCode);
                cmdparam.AddParameter("@DESC1", data.DESC1);
                cmdparam.AddParameter("@DESC2", data.DESC2);
                cmdparam.AddParameter("@DESC3", data.DESC3);
                cmdparam.AddParameter("@TaxApply", data.TaxApply);
                cmdparam.AddParameter("@TaxID", data.TaxID);
                cmdparam.AddParameter("@Note", data.Note);
                cmdparam.AddParameter("@HIDE", data.HIDE);
                cmdparam.AddParameter("@DiscountLimit", data.DiscountLimit);
                cmdparam.AddParameter("@DiscountType", data.DiscountType);
                cmdparam.AddParameter("@CreditLimit", data.CustomerPolicy.CreditLimit);
                cmdparam.AddParameter("@GuaranteeAmount", data.CustomerPolicy.GuaranteeAmount);
                cmdparam.AddParameter("@ContractType", data.CustomerPolicy.ContractType);
                cmdparam.AddParameter("@ContractLevel", data.CustomerPolicy.ContractLevel);
                cmdparam.AddParameter("@LoginID", data.Login.LoginID);
                cmdparam.AddParameter("@LoginPassword", data.Login.LoginPassword);
                cmdparam.AddParameter("@PasswordChanageDate", data.Login.PasswordChanageDate);
                cmdparam.AddParameter("@LoginUseSection", data.Login.LoginUseSection);
                cmdparam.AddParameter("@InfomationMessage", data.Login.InfomationMessage);
                cmdparam.AddParameter("@InfomationMessageOK", data.Login.InfomationMessageOK);
                cmdparam.AddParameter("@IrisData", data.Login.IrisData, ParameterDirection.Input, SqlDbType.Image);
                cmdparam.AddParameter("@IrisDataSize", data.Login.IrisDataSize, ParameterDirection.Input, SqlDbType.Int);
                cmdparam.AddParameter("@Employee_CODE", data.Employee_CODE);
                cmdparam.AddParameter("@Store_CODE", data.Store_CODE.Trim());
                // The role command's @RoleID parameter, looked up by name through GetSqlParam,
                // supplies the role value for this update.
                cmdparam.AddParameter(rolepolicyparam.GetSqlParam("@RoleID"));
                cmdparam.AddParameter("@JoinDate", data.JoinDate.Trim());
                cmdparam.AddParameter("@ResignDate", data.ResignDate.Trim());
                cmdparam.AddParameter("@Birthday", data.Birthday.Trim());
                cmdparam.AddParameter("@MoonSolar", data.MoonSolar.Trim());
                cmdparam.AddParameter("@EmployeeLevel", data.EmployeeLevel.Trim());
                cmdparam.AddParameter("@DisplayCode", data.DisplayCode.Trim());
                cmdparam.AddParameter("@PayBasic", data.PayBasic.Trim());
                cmdparam.AddParameter("@PayType", data.PayType.Trim());
                cmdparam.AddParameter("@HolidayPayType", data.HolidayPayType.Trim());
                cmdparam.AddParameter("@UseLanguage", data.UseLanguage.Trim());
                cmdparam.AddParameter("@WorkDisplayLocation", data.WorkDisplayLocation.Trim());
                cmdparam.AddParameter("@REG_EMPLOYEE", ((Employee)LoginEmployee.Instance).Employee_CODE);
                data.CommandParameter = cmdparam;
                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 삭제시 입력 파라미터를 설정한다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                // Only the employee code is sent; every other field of the entity is ignored.
                Employee data = (Employee)obj;
                CommandParameter cmdparam = new CommandParameter("sp_PB_Employee_Delete");

                cmdparam.AddParameter("@Employee_CODE", data.Employee_CODE);
                data.CommandParameter = cmdparam;
                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        #endregion 입력 파라미터 DataSet

        #region 데이타 입출력

        /// <summary>
        /// 리스트 체크박스를 위한 메서드
        /// </summary>
        /// <returns></returns>
        public object GetData()
        {
            try
            {
                // Passes "%" on to GetData(string), which forwards it again, so both codes end up
                // as "%".
                return GetData("%");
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
        /// Loads employees and their related records in a single GetProc batch of five commands,
        /// then reads Tables[0] through Tables[5] of the returned DataSet by index. Each index must
        /// line up with the order of the result sets that come back, so changing the order of the
        /// Add calls, or of a procedure's result sets, shifts every mapping below. Only
        /// employeecode is passed to the customer policy command; storecode reaches only the
        /// employee command.
        /// </summary>
        public object GetData(string storecode, string employeecode)
        {
            try
            {
                // These helper data layers are built with their parameterless constructors. They
                // are used here only to build commands and convert tables, while the batch itself
                // runs through this instance's GetProc.
                DLEmployeeLogin dl_employeelogin = new DLEmployeeLogin();
                DLRolePolicy dl_rolepolicy = new DLRolePolicy();
                DLCustomerPolicy dl_customerpolicy = new DLCustomerPolicy();
                DLPOSWorkDisplay dl_posworkdisplay = new DLPOSWorkDisplay();
                DLCommissionManager dl_commission = new DLCommissionManager();

                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                cmdparamlist.Add(this.Param_Select(storecode, employeecode));
                cmdparamlist.Add(dl_rolepolicy.Param_Select());
                cmdparamlist.Add(dl_customerpolicy.sp_CustomerPolicy_Get(employeecode));
                cmdparamlist.Add(dl_posworkdisplay.sp_POSWorkDisplay_Get("%", "D"));
                cmdparamlist.Add(dl_posworkdisplay.sp_POSWorkDisplay_Get("%", "D"));

                DataSet ds = GetProc(ref cmdparamlist);

                // Tables[0] becomes the employee list that every Merge below updates in place.
                // After all five merges, each employee has non-null Login, CommissionManager,
                // RolePolicy, CustomerPolicy and POSWorkDisplay, even when no related row matched.
                List<Employee> employeelist = (List<Employee>)FillData(ds.Tables[0]);
                List<EmployeeLogin> employeeloginlist = (List<EmployeeLogin>)dl_employeelogin.FillData(ds.Tables[1]);
                Merge(employeelist, employeeloginlist);

                List<CommissionManager> commissionlist = (List<CommissionManager>)dl_commission.FillData(ds.Tables[2]);
                // Commission and customer policy records are matched on Customer_CODE, not
                // Employee_CODE. FillData does not assign Customer_CODE itself, so it holds
                // whatever DLCustomer.FillDataNew put there.
                Merge(employeelist, commissionlist);

                List<RolePolicy> rolepolicylist = (List<RolePolicy>)dl_rolepolicy.FillData(ds.Tables[3]);
                Merge(employeelist, rolepolicylist);

                List<CustomerPolicy> customerpolicylist = (List<CustomerPolicy>)dl_customerpolicy.FillData(ds.Tables[4]);
                Merge(employeelist, customerpolicylist);

                List<POSWorkDisplay> posworkdisplaylist = (List<POSWorkDisplay>)dl_posworkdisplay.FillData(ds.Tables[5]);
                Merge(employeelist, posworkdisplaylist);

                // Returned as object to fit the signature; the runtime type is List<Employee>.
                return employeelist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs a single search command and converts Tables[0] with FillData only. No Merge is
        /// called, so Login, RolePolicy, CustomerPolicy, CommissionManager and POSWorkDisplay keep
        /// whatever a new Employee holds by default.
        /// </summary>
        public object GetSearchData(string searchtext)
        {
            try
            {
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                cmdparamlist.Add(this.Param_Search(searchtext));
                DataSet ds = GetProc(ref cmdparamlist);
                return (List<Employee>)FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches roles and POS display settings in one batch. Both ref arguments are overwritten
        /// with new lists: Tables[0] for roles and Tables[1] for displays, in the same order as the
        /// Add calls.
        /// </summary>
        public void GetComboData(ref List<RolePolicy> rolepolicylist, ref List<POSWorkDisplay> posworkdisplaylist)
        {
            try
            {
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                DLRolePolicy dl_rolepolicy = new DLRolePolicy();
                DLPOSWorkDisplay dl_posworkdisplay = new DLPOSWorkDisplay();

                cmdparamlist.Add(dl_rolepolicy.Param_Select());
                cmdparamlist.Add(dl_posworkdisplay.sp_POSWorkDisplay_Get("%", "D"));

                DataSet ds = GetProc(ref cmdparamlist);

                rolepolicylist = (List<RolePolicy>)dl_rolepolicy.FillData(ds.Tables[0]);
                posworkdisplaylist = (List<POSWorkDisplay>)dl_posworkdisplay.FillData(ds.Tables[1]);
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Search(string searchtext)
        {
            try
            {
                // Scopes the search to the logged-in employee's code, so LoginEmployee.Instance
                // must already hold an Employee, or the cast throws.
                return Param_Search(((Employee)LoginEmployee.Instance).Employee_CODE, searchtext);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both values are passed exactly as given; no wildcard is added to searchtext here.
        /// </summary>
        public CommandParameter Param_Search(string employeecode, string searchtext)
        {
            try
            {
                CommandParameter cmdparam = new CommandParameter("sp_PB_Employee_Search");
                cmdparam.AddParameter("@EMPLOYEECODE", employeecode);
                cmdparam.AddParameter("@SEARCHTEXT", searchtext);

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 입력 DataSet을 넘겨 받아, 입력 파라이터 설정 후 처리 결과를 리턴하는 메서드
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object SaveData(object obj)
        {
            try
            {
                Employee data = (Employee)obj;
                DLCommissionManager dl_commission = new DLCommissionManager();
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();

                // Commands are chosen by RowState. A new row gets an insert plus a commission
                // command, a modified row gets an update plus a commission command, and a deleted
                // row gets an update only. Any other state adds no command, yet ExecProc is still
                // called with the empty list and the entity is still reset below.
                switch (data.RowState)
                {
                    case E_RowState.NewRow:                   // 신규 등록시
                        // data.Employee_CODE is not yet assigned here, because the code comes back
                        // only as the insert's output parameter. The commission command is
                        // therefore built from the insert command itself, together with
                        // data.CommissionManager and "E".
                        CommandParameter employeeparam = Param_Insert(data);
                        cmdparamlist.Add(employeeparam);
                        cmdparamlist.Add(dl_commission.sp_CommissionManager_InsertUpdate(employeeparam, data.CommissionManager, "E"));
                        break;
                    case E_RowState.Modified:                // 기존 데이타 수정시
                        // For an existing employee, the commission command is built from
                        // data.CommissionManager alone, without the employee command or the "E"
                        // argument.
                        cmdparamlist.Add(Param_Update(data));
                        cmdparamlist.Add(dl_commission.sp_CommissionManager_InsertUpdate(data.CommissionManager));
                        break;
                    case E_RowState.Deleted:                                // 기존 데이타 삭제시
                        cmdparamlist.Add(Param_Update(data));     // 삭제시도 수정 프로시져 실행처리
                        break;
                }
                // The whole list goes to ExecProc in one call. Output parameters are then read
                // from this same list, which is why it is passed by reference and kept.
                ExecProc(ref cmdparamlist);

                // 신규 입력후 데이타셋에 저장된 코드값을 엔티티에 다시 넘긴다. 
                if (data.RowState == E_RowState.NewRow)
                {
                    // GetParameterValue finds the insert command by the CmdParamID set in
                    // Param_Insert. The generated code is written into the entity's Customer_CODE
                    // and Employee_CODE and into the nested CustomerPolicy and Login. That keeps
                    // the keys the Merge overloads compare in agreement on the returned entity.
                    data.Customer_CODE = GetParameterValue(cmdparamlist, data.CmdParamID, "@Employee_CODE");
                    data.CustomerPolicy.Customer_CODE = GetParameterValue(cmdparamlist, data.CmdParamID, "@Employee_CODE");
                    data.Employee_CODE = GetParameterValue(cmdparamlist, data.CmdParamID, "@Employee_CODE");
                    data.Login.Employee_CODE = GetParameterValue(cmdparamlist, data.CmdParamID, "@Employee_CODE");
                }

                //Sync log상 비밀번호 전달은 보안상 좋지않음
                data.Login.LoginPassword = null;

                // Marks the entity as saved, so passing it to SaveData again without changing
                // RowState adds no command. The password was cleared just above, so a later update
                // built from this object sends null for @LoginPassword.
                data.RowState = E_RowState.Selected;
                return data;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DataRow 를 엔티티로 변환하는 메서드
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                // Expects a DataTable and returns a List<Employee> typed as object; an empty table
                // gives an empty list. Every column read through the datarow[...] indexer must
                // exist in the table, because DataRow throws ArgumentException for an unknown
                // column name.
                DataTable datatable = (DataTable)obj;
                List<Employee> employeelist = new List<Employee>();

                DLCustomer dl_customer = new DLCustomer();

                foreach (DataRow datarow in datatable.Rows)
                {
                    Employee data = new Employee();
                    // DLCustomer.FillDataNew fills the fields Employee shares with customers
                    // first, and the employee columns below are then assigned on the object it
                    // returns. That return value is cast back to Employee, so FillDataNew must
                    // hand back an Employee.
                    data = (Employee)dl_customer.FillDataNew(data, datarow);

                    data.Employee_CODE = ConvertUtil.Instance.ToString(datarow["Employee_CODE"]);
                    data.Store_CODE = ConvertUtil.Instance.ToString(datarow["Store_CODE"]);
                    data.RoleID = ConvertUtil.Instance.ToString(datarow["RoleID"]);
                    data.JoinDate = ConvertUtil.Instance.ToString(datarow["JoinDate"]);
                    data.ResignDate = ConvertUtil.Instance.ToString(datarow["ResignDate"]);
                    data.Birthday = ConvertUtil.Instance.ToString(datarow["Birthday"]);
                    data.MoonSolar = ConvertUtil.Instance.ToString(datarow["MoonSolar"]);
                    data.EmployeeLevel = ConvertUtil.Instance.ToString(datarow["EmployeeLevel"]);
                    data.DisplayCode = ConvertUtil.Instance.ToString(datarow["DisplayCode"]);
                    data.PayType = ConvertUtil.Instance.ToString(datarow["PayType"]);
                    data.PayBasic = ConvertUtil.Instance.ToString(datarow["PayBasic"]);
                    data.HolidayPayType = ConvertUtil.Instance.ToString(datarow["HolidayPayType"]);
                    data.UseLanguage = ConvertUtil.Instance.ToString(datarow["UseLanguage"]);
                    data.WorkDisplayLocation = ConvertUtil.Instance.ToString(datarow["WorkDisplayLocation"]);
                    // Reg_Employee holds a display name, not the stored code: the code from the
                    // row is turned into a name through VarObject.g_EmployeeInfo. The save
                    // commands never send this field; they use LoginEmployee for @REG_EMPLOYEE
                    // instead.
                    data.Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(datarow["Reg_Employee"]));
                    data.Reg_Date = ConvertUtil.Instance.ToString(datarow["Reg_Date"]);
                    data.DiscountLimit = ConvertUtil.Instance.ToString(datarow["DiscountLimit"]);
                    data.DiscountType = ConvertUtil.Instance.ToString(datarow["DiscountType"]);
                    data.DiscountPOS = ConvertUtil.Instance.ToString(datarow["DiscountPOS"]);

                    // The level, pay type, holiday pay type and language names are found by
                    // looking the row's code up in VarObject.g_BasInfo. Store, role and display
                    // names are read straight from the row.
                    data.EmployeeLevelName = VarObject.g_BasInfo[ConvertUtil.Instance.DataRowFieldValue(datarow, "EmployeeLevel")];
                    data.StoreName = ConvertUtil.Instance.DataRowFieldValue(datarow, "StoreName");
                    data.PayTypeName = VarObject.g_BasInfo[ConvertUtil.Instance.DataRowFieldValue(datarow, "PayType")];
                    data.HolidayPayTypeName = VarObject.g_BasInfo[ConvertUtil.Instance.DataRowFieldValue(datarow, "HolidayPayType")];
                    data.UseLanguageName = VarObject.g_BasInfo[ConvertUtil.Instance.DataRowFieldValue(datarow, "UseLanguage")];
                    data.RoleName = ConvertUtil.Instance.DataRowFieldValue(datarow, "RoleName");
                    data.DisplayName = ConvertUtil.Instance.DataRowFieldValue(datarow, "DisplayName");
                    data.StatusName = UnitCode<Employee.UnitCodeEmployeeStatus>.Name(ConvertUtil.Instance.DataRowFieldValue(datarow, "Status"));
                    // Freshly loaded entities start as Selected, so SaveData adds no command for
                    // them until the caller changes RowState.
                    data.RowState = E_RowState.Selected;

                    employeelist.Add(data);
                }
                return employeelist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Employee에 dataset을 붙여 주는 메서드
        /// </summary>
        /// <param name="employeelist"></param>
        /// <param name="employeeloginlist"></param>
        public void Merge(List<Employee> employeelist, List<EmployeeLogin> employeeloginlist)
        {
            // For each employee, Find returns the first login whose Employee_CODE equals the
            // employee's. With duplicates only the first is used, and with no match an empty
            // EmployeeLogin is assigned, so Login is never null afterwards. Equals is called on
            // each login's own code, so a login whose Employee_CODE is null throws
            // NullReferenceException.
            try
            {
                employeelist.ForEach(employee =>
                    {
                        employee.Login = employeeloginlist.Find(p => p.Employee_CODE.Equals(employee.Employee_CODE));
                        if (employee.Login == null)
                        {
                            employee.Login = new EmployeeLogin();
                        }
                    });
            }
            catch
            {
                throw;
            }
        }
        public void Merge(List<Employee> employeelist, List<RolePolicy> rolepolicylist)
        {
            // Uses the same pattern keyed on RoleID: the first role whose RoleID equals the
            // employee's is attached, otherwise an empty RolePolicy. Every role in the list must
            // have a non-null RoleID for the comparison to work.
            try
            {
                employeelist.ForEach(employee =>
                    {
                        employee.RolePolicy = rolepolicylist.Find(p => p.RoleID.Equals(employee.RoleID));
                        if (employee.RolePolicy == null)
                        {
                            employee.RolePolicy = new RolePolicy();
                        }
                    });
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<Employee> employeelist, List<POSWorkDisplay> posworkdisplaylist)
        {
            // Matches on DisplayCode, which FillData reads from the row. An employee whose code
            // matches no display gets a new POSWorkDisplay instead of null.
            try
            {
                employeelist.ForEach(employee =>
                    {
                        employee.POSWorkDisplay = posworkdisplaylist.Find(p => p.DisplayCode.Equals(employee.DisplayCode));
                        if (employee.POSWorkDisplay == null)
                        {
                            employee.POSWorkDisplay = new POSWorkDisplay();
                        }
                    });
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<Employee> employeelist, List<CustomerPolicy> customerpolicylist)
        {
            // Matches on Customer_CODE. For a newly inserted employee, SaveData writes the
            // generated code into both Customer_CODE and CustomerPolicy.Customer_CODE, which is
            // the pair compared here.
            try
            {
                employeelist.ForEach(employee =>
                    {
                        employee.CustomerPolicy = customerpolicylist.Find(p => p.Customer_CODE.Equals(employee.Customer_CODE));
                        if (employee.CustomerPolicy == null)
                        {
                            employee.CustomerPolicy = new CustomerPolicy();
                        }
                    });
            }
            catch
            {
                throw;
            }
        }
        public void Merge(List<Employee> employeelist, List<CommissionManager> commissionmanagerlist)
        {
            // Commission records are also matched on Customer_CODE, with the first match attached
            // and an empty CommissionManager used when none is found. Each record in the list
            // needs a non-null Customer_CODE, since Equals is called on it.
            try
            {
                employeelist.ForEach(employee =>
                {
                    employee.CommissionManager = commissionmanagerlist.Find(p => p.Customer_CODE.Equals(employee.Customer_CODE));
                    if (employee.CommissionManager == null)
                    {
                        employee.CommissionManager = new CommissionManager();
                    }

                });
            }
            catch
            {
                throw;
            }
        }
        #endregion 데이타 입출력
    }
}
