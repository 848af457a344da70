/*
 * Builds stored-procedure commands for member records and maps their result tables back into
 * Member objects. Each read creates a CommandParameter holding a procedure name and named values,
 * passes a list of them to GetProc, and reads the returned DataSet tables by position through the
 * FillData overloads. Child records (policy, type, memorial day, sale total, and on some paths
 * shipping address, commission manager and finger print) are filled by sibling DL classes and
 * attached with their Merge methods. Writes either run at once through ExecProc (SaveData) or
 * return an ordered command list (GetSaveParam) that starts with the member command; SetSaveParam
 * reads the new code back after execution. The four list fields are filled by the list-loading
 * GetData overloads and read only by the private Merge, so Merge must run after such a load.
 */
using System;
using System.Collections.Generic;
using Retail.DataAccess;
using System.Data;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Data layer for members; every catch block here uses a bare throw, which rethrows the
    /// original exception with its stack trace unchanged.
    /// </summary>
    public class DLMember : CDataLayerBase
    {
        /// <summary>
        /// These four lists hold the child rows of the most recent list load. They stay null until
        /// GetData(E_ProcType.List, ...) or GetData(searchWhere, searchText) runs, each call
        /// replaces them, and only Merge reads them.
        /// </summary>
        private List<CustomerPolicy> m_customerPolicyList;
        private List<CustomerType> m_customerTypeList;
        private List<CustomerMemorialDay> m_customerMemorialDayList;
        private List<CustomerSaleTotal> m_customerSaleTotalList;

        public DLMember()
        {
        }
        /// <summary>
        /// Takes the access layer that GetProc and ExecProc work through; the parameterless
        /// constructor leaves AccessLayer unset.
        /// </summary>
        public DLMember(IAccessLayer iaccesslayer) : this()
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
        /// Builds the sp_PB_Member_GetNew command; its DataSet is mapped by
        /// FillData(CommandParameter), which reads up to eight tables from it.
        /// </summary>
        public CommandParameter sp_Member_GetNew(string storeCode, string membercode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_GetNew");
                cmdParam.AddParameter("@Store_CODE", storeCode);
                cmdParam.AddParameter("@Member_CODE", membercode);
                // The language field comes from the LoginEmployee singleton at the moment the
                // command is built, so a later change of language needs a new command.
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The where text and order text are sent to the procedure as plain string parameters; this
        /// method doesn't inspect or change them.
        /// </summary>
        public CommandParameter sp_Member_GetList(string storecode, string userwheresql, string orderby)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_GetList");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@UserSQL", userwheresql);
                cmdParam.AddParameter("@OrderBy", orderby);
                cmdParam.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_Member_Insert(Member member)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_Insert");

                cmdParam.AddParameter("@TYPE", member.Type);
                cmdParam.AddParameter("@NAME", member.Name);
                cmdParam.AddParameter("@FirstName", member.FirstName);
                cmdParam.AddParameter("@MiddleName", member.MiddleName);
                cmdParam.AddParameter("@LastName", member.LastName);
                cmdParam.AddParameter("@STATUS", member.Status);
                cmdParam.AddParameter("@USERGROUP", member.UserGroup);
                cmdParam.AddParameter("@IDNO", member.IDNO);
                cmdParam.AddParameter("@ACCOUNTNO", member.AccountNo);
                cmdParam.AddParameter("@CashBillNumber", member.CashBillNumber);
                cmdParam.AddParameter("@PHONE", member.Phone);
                cmdParam.AddParameter("@FAX", member.Fax);
                cmdParam.AddParameter("@MOBILE", member.Mobile);
                cmdParam.AddParameter("@ZIP", member.ZIP);
                cmdParam.AddParameter("@ADDRESS1", member.Address1);
                cmdParam.AddParameter("@ADDRESS2", member.Address2);
                cmdParam.AddParameter("@City", member.City);
                cmdParam.AddParameter("@State", member.State);
                cmdParam.AddParameter("@MAIL", member.Mail);
                cmdParam.AddParameter("@BANKNO", member.BankNo);
                cmdParam.AddParameter("@BANKNAME", member.BankName);
                cmdParam.AddParameter("@SNO", member.SNO);
                cmdParam.AddParameter("@SMSCHK", member.SMSCHK);
                cmdParam.AddParameter("@MAILCHK", member.MAILCHK);
                cmdParam.AddParameter("@DMCHK", member.DMCHK);
                cmdParam.AddParameter("@ADMINSTORE", member.AdminStore);
                cmdParam.AddParameter("@ADMINEMPLOYEE", member.AdminEmployee);
                cmdParam.AddParameter("@PUBLICCHK", member.PublicCHK);
                cmdParam.AddParameter("@LINKCODE", member.LinkCode);
                cmdParam.AddParameter("@DESC1", member.DESC1);
                cmdParam.AddParameter("@DESC2", member.DESC2);
                cmdParam.AddParameter("@DESC3", member.DESC3);
                cmdParam.AddParameter("@TaxApply", member.TaxApply);
                cmdParam.AddParameter("@TaxID", member.TaxID);
                cmdParam.AddParameter("@NOTE", member.Note);
                cmdParam.AddParameter("@POSID", member.POSID);

                // InputOutput direction lets the procedure write a code back into this parameter;
                // after execution SetSaveParam reads it through GetParameterValue("@MEMBERCODE")
                // into Member_CODE.
                cmdParam.AddParameter("@MEMBERCODE", member.Member_CODE, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                cmdParam.AddParameter("@HOBBY", member.Hobby);
                cmdParam.AddParameter("@BLOOD", member.Blood);
                cmdParam.AddParameter("@SEX", member.Sex);
                // When MakeBillDate returns an empty string the raw Birthday text is sent
                // unchanged; otherwise its formatted result is sent. MakeBillDate is called twice
                // for each date field.
                cmdParam.AddParameter("@BIRTHDAY", BizUtil.Instance.MakeBillDate(member.Birthday) == "" ? member.Birthday : BizUtil.Instance.MakeBillDate(member.Birthday));
                cmdParam.AddParameter("@MOONSOLAR", member.MoonSolar);
                cmdParam.AddParameter("@SINGLESECTION", member.SingleSection);
                cmdParam.AddParameter("@WEDDINGDAY", BizUtil.Instance.MakeBillDate(member.WeddingDay) == "" ? member.WeddingDay : BizUtil.Instance.MakeBillDate(member.WeddingDay));
                cmdParam.AddParameter("@JOB", member.Job);
                cmdParam.AddParameter("@COMPANYNAME", member.CompanyName);
                cmdParam.AddParameter("@COMPANYDEPARTMENT", member.CompanyDepartment);
                cmdParam.AddParameter("@COMPANYPOSITION", member.CompanyPosition);
                cmdParam.AddParameter("@JOINREASON", member.JoinReason);
                cmdParam.AddParameter("@RECOMMENDERCODE", member.RecommenderCode);
                // The registering employee is the trimmed Customer_CODE of the logged-in employee
                // from the global employee info, not a value taken from the member, so whoever
                // saves is recorded.
                cmdParam.AddParameter("@REGEMPLOYEE", VarObject.g_EmployeeInfo.m_LoginEmployee.Customer_CODE.Trim());
                cmdParam.AddParameter("@ManagerStore", member.ManagerStore);

                member.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_Member_Update(Member member)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_Update");

                cmdParam.AddParameter("@TYPE", member.Type);
                cmdParam.AddParameter("@NAME", member.Name);
                cmdParam.AddParameter("@FirstName", member.FirstName);
                cmdParam.AddParameter("@MiddleName", member.MiddleName);
                cmdParam.AddParameter("@LastName", member.LastName);
                cmdParam.AddParameter("@STATUS", member.Status);
                cmdParam.AddParameter("@USERGROUP", member.UserGroup);
                cmdParam.AddParameter("@IDNO", member.IDNO);
                cmdParam.AddParameter("@ACCOUNTNO", member.AccountNo);
                cmdParam.AddParameter("@CashBillNumber", member.CashBillNumber);
                cmdParam.AddParameter("@PHONE", member.Phone);
                cmdParam.AddParameter("@FAX", member.Fax);
                cmdParam.AddParameter("@MOBILE", member.Mobile);
                cmdParam.AddParameter("@ZIP", member.ZIP);
                cmdParam.AddParameter("@ADDRESS1", member.Address1);
                cmdParam.AddParameter("@ADDRESS2", member.Address2);
                cmdParam.AddParameter("@City", member.City);
                cmdParam.AddParameter("@State", member.State);
                cmdParam.AddParameter("@MAIL", member.Mail);
                cmdParam.AddParameter("@BANKNO", member.BankNo);
                cmdParam.AddParameter("@BANKNAME", member.BankName);
                cmdParam.AddParameter("@SNO", member.SNO);
                cmdParam.AddParameter("@SMSCHK", member.SMSCHK);
                cmdParam.AddParameter("@MAILCHK", member.MAILCHK);
                cmdParam.AddParameter("@DMCHK", member.DMCHK);
                cmdParam.AddParameter("@ADMINSTORE", member.AdminStore);
                cmdParam.AddParameter("@ADMINEMPLOYEE", member.AdminEmployee);
                cmdParam.AddParameter("@PUBLICCHK", member.PublicCHK);
                cmdParam.AddParameter("@LINKCODE", member.LinkCode);
                cmdParam.AddParameter("@DESC1", member.DESC1);
                cmdParam.AddParameter("@DESC2", member.DESC2);
                cmdParam.AddParameter("@DESC3", member.DESC3);
                cmdParam.AddParameter("@TaxApply", member.TaxApply);
                cmdParam.AddParameter("@TaxID", member.TaxID);
                cmdParam.AddParameter("@NOTE", member.Note);
                cmdParam.AddParameter("@HIDE", member.HIDE);

                cmdParam.AddParameter("@MEMBERCODE", member.Member_CODE, ParameterDirection.InputOutput, SqlDbType.VarChar, 10);
                // The same member code goes out a second time as a plain input, next to the
                // input/output @MEMBERCODE above.
                cmdParam.AddParameter("@MEMBERCODE1", member.Member_CODE);
                cmdParam.AddParameter("@HOBBY", member.Hobby);
                cmdParam.AddParameter("@BLOOD", member.Blood);
                cmdParam.AddParameter("@SEX", member.Sex);
                cmdParam.AddParameter("@BIRTHDAY", BizUtil.Instance.MakeBillDate(member.Birthday) == "" ? member.Birthday : BizUtil.Instance.MakeBillDate(member.Birthday));
                cmdParam.AddParameter("@MOONSOLAR", member.MoonSolar);
                cmdParam.AddParameter("@SINGLESECTION", member.SingleSection);
                // Same empty-string fallback as the birthday: the raw WeddingDay text is sent when
                // MakeBillDate returns "".
                cmdParam.AddParameter("@WEDDINGDAY", BizUtil.Instance.MakeBillDate(member.WeddingDay) == "" ? member.WeddingDay : BizUtil.Instance.MakeBillDate(member.WeddingDay));
                cmdParam.AddParameter("@JOB", member.Job);
                cmdParam.AddParameter("@COMPANYNAME", member.CompanyName);
                cmdParam.AddParameter("@COMPANYDEPARTMENT", member.CompanyDepartment);
                cmdParam.AddParameter("@COMPANYPOSITION", member.CompanyPosition);
                cmdParam.AddParameter("@JOINREASON", member.JoinReason);
                cmdParam.AddParameter("@RECOMMENDERCODE", member.RecommenderCode);
                cmdParam.AddParameter("@REGEMPLOYEE", VarObject.g_EmployeeInfo.m_LoginEmployee.Customer_CODE.Trim());
                cmdParam.AddParameter("@ManagerStore", member.ManagerStore);

                member.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sends only the member code to sp_PB_Member_Delete and keeps the command on the member,
        /// as the insert and update builders do.
        /// </summary>
        public CommandParameter sp_Member_Delete(Member member)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_Delete");

                cmdParam.AddParameter("@MEMBERCODE", member.Member_CODE);

                member.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a lookup of sp_PB_MasterOverlap_Get by code, section and three category levels;
        /// GetDataByMember passes empty strings for all three categories.
        /// </summary>
        public CommandParameter sp_MasterOverlap_Get(string code, string section, string largecategory, string middlecategory, string smallcategory)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_MasterOverlap_Get");

                cmdParam.AddParameter("@Code", code);
                cmdParam.AddParameter("@Section", section);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Maps one row to a Member. A null row returns null. The customer-level fields are filled
        /// first by DLCustomer.FillDataNew on a fresh Member, then the member-specific columns are
        /// copied over. Columns read with the indexer must exist, because DataRow's string indexer
        /// throws ArgumentException for an unknown column name.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                if (dr == null) return null;

                // The cast requires FillDataNew to return a Member; it is given a new Member and
                // its result is cast back.
                Member item = (Member)new DLCustomer().FillDataNew(new Member(), dr);
                
                item.Member_CODE = ConvertUtil.Instance.ToString(dr["Member_CODE"]);
                item.Hobby = ConvertUtil.Instance.ToString(dr["Hobby"]);
                item.Blood = ConvertUtil.Instance.ToString(dr["Blood"]);
                item.Sex = ConvertUtil.Instance.ToString(dr["Sex"]);
                item.Birthday = ConvertUtil.Instance.ToString(dr["Birthday"]);
                item.MoonSolar = ConvertUtil.Instance.ToString(dr["MoonSolar"]);
                item.SingleSection = ConvertUtil.Instance.ToString(dr["SingleSection"]);
                item.WeddingDay = ConvertUtil.Instance.ToString(dr["WeddingDay"]);
                item.Job = ConvertUtil.Instance.ToString(dr["Job"]);
                item.CompanyName = ConvertUtil.Instance.ToString(dr["CompanyName"]);
                item.CompanyDepartment = ConvertUtil.Instance.ToString(dr["CompanyDepartment"]);
                item.CompanyPosition = ConvertUtil.Instance.ToString(dr["CompanyPosition"]);
                item.JoinReason = ConvertUtil.Instance.ToString(dr["JoinReason"]);
                item.RecommenderCode = ConvertUtil.Instance.ToString(dr["RecommenderCode"]);
                // Reg_Employee receives the employee name looked up from the stored code, not the
                // code itself. Insert and update never send this property back; they send the
                // login employee's code.
                item.Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"]));
                item.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                
                item.VisitCount = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "VisitCount"));
                item.TotalAmount = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "TotalAmount"));
                item.CreditAmount = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "CreditAmount"));
                item.RemainStoreCredit = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "RemainStoreCredit"));
                item.BasicPoint = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "BasicPoint"));
                item.AccumulatedPoint = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "AccumulatedPoint"));
                // RemainPoint is read twice: here as text into RemainPoint, and below as a decimal
                // into RemainPointDecimal, so both views come from the same column.
                item.RemainPoint = ConvertUtil.Instance.ToString(ConvertUtil.Instance.DataRowFieldValue(dr, "RemainPoint"));
                item.LastVisitDate = ConvertUtil.Instance.DataRowFieldValue(dr, "LastVisitDate");
                item.EmployeeName = (ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"));
                item.RecommenderName = (ConvertUtil.Instance.DataRowFieldValue(dr, "RecommenderName"));
                item.CheckMaster = (ConvertUtil.Instance.DataRowFieldValue(dr, "CheckMaster"));
                item.OutAmount = (ConvertUtil.Instance.DataRowFieldValue(dr, "OutAmount"));

                item.RemainPointDecimal = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "RemainPoint"));
                item.ManagerStore = ConvertUtil.Instance.ToString(dr["ManagerStore"]);
                
                // Marking the row Unchanged keeps a freshly loaded member out of SaveData and
                // GetSaveParam, whose switches emit commands only for Insert, Update or Delete.
                item.RowState = E_RowState.Unchanged;

                return item;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns a List&lt;Member&gt; with one entry per row in table order; a table with no rows
        /// gives an empty list.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<Member> list = new List<Member>();

                foreach (DataRow dr in dt.Rows)
                {
                    list.Add((Member)this.FillData(dr));
                }

                return list;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Chooses the mapping by the procedure name stored in the command, so the command must
        /// already have run and hold its DataSet. A GetList result maps only table 0. A GetNew
        /// result with no tables returns an empty list; otherwise it falls through to read tables 0
        /// to 7. Any other procedure name throws UTongException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                List<Member> memberList;                

                switch (commandparameter.CommandText)
                {
                    case "sp_PB_Member_GetNew" :
                        memberList = new List<Member>();
                        // When tables exist, indexes 0 to 7 are all read below, so
                        // sp_PB_Member_GetNew must return all eight tables.
                        if (commandparameter.DataSet.Tables.Count == 0) return memberList;
                        break;
                    case "sp_PB_Member_GetList" :
                        // A GetList result returns at once with plain members; no child lists are
                        // merged on this path.
                        return (List<Member>)this.FillData(commandparameter.DataSet.Tables[0]);
                   default :
                        throw new UTongException("Procedure Name different");
                }                
                
                // Table positions are fixed: 0 members, 1 policy, 2 sale total, 3 memorial day, 4
                // type, 5 shipping address, 6 commission manager, 7 finger print. Each child list
                // is mapped by its own DL class and merged into memberList in that order.
                memberList = (List<Member>)this.FillData(commandparameter.DataSet.Tables[0]);
                
                DLCustomerPolicy dlCustomerPolicy = new DLCustomerPolicy();
                List<CustomerPolicy> customerPolicyList = (List<CustomerPolicy>)dlCustomerPolicy.FillData(commandparameter.DataSet.Tables[1]);
                dlCustomerPolicy.Merge(memberList, customerPolicyList);

                DLCustomerSaleTotal dlCustomerSaleTotal = new DLCustomerSaleTotal();
                List<CustomerSaleTotal> customerSaleTotalList = (List<CustomerSaleTotal>)dlCustomerSaleTotal.FillData(commandparameter.DataSet.Tables[2]);
                dlCustomerSaleTotal.Merge(memberList, customerSaleTotalList);

                DLCustomerMemorialDay dlCustomerMemorialDay = new DLCustomerMemorialDay();
                List<CustomerMemorialDay> customerMemorialDayList = (List<CustomerMemorialDay>)dlCustomerMemorialDay.FillData(commandparameter.DataSet.Tables[3]);
                dlCustomerMemorialDay.Merge(memberList, customerMemorialDayList);

                DLCustomerType dlCustomerType = new DLCustomerType();
                List<CustomerType> customerTypeList = (List<CustomerType>)dlCustomerType.FillData(commandparameter.DataSet.Tables[4]);
                dlCustomerType.Merge(memberList, customerTypeList);

                DLShippingAddress dlShippingAddress = new DLShippingAddress();
                List<ShippingAddress> shippingAddressList = (List<ShippingAddress>)dlShippingAddress.FillData(commandparameter.DataSet.Tables[5]);
                dlShippingAddress.Merge(memberList, shippingAddressList);

                DLCommissionManager dlCommissionManager = new DLCommissionManager();
                List<CommissionManager> commissionManagerList = (List<CommissionManager>)dlCommissionManager.FillData(commandparameter.DataSet.Tables[6]);
                dlCommissionManager.Merge(memberList, commissionManagerList);

                DLFingerPrint dlFingerPrint = new DLFingerPrint();
                List<FingerPrint> fingerPrintList = (List<FingerPrint>)dlFingerPrint.FillData(commandparameter.DataSet.Tables[7]);
                dlFingerPrint.Merge(memberList, fingerPrintList);

                return memberList;                
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs sp_PB_Member_GetList as the only command and returns table 0 mapped to a
        /// List&lt;Member&gt;, boxed as object, with no child records attached.
        /// </summary>
        public object GetData(string storeCode, string userwheresql, string orderby)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(sp_Member_GetList(storeCode, userwheresql, orderby));

                DataSet ds = GetProc(ref paramList);

                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Executes inserts and updates for a List&lt;Member&gt; in one ExecProc call. Members in
        /// any other state add no command but are still reset afterwards. Only the member rows are
        /// written: child objects aren't saved here, and the new code isn't read back into
        /// Member_CODE.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                // The cast throws InvalidCastException unless obj is a List<Member>.
                List<Member> list = (List<Member>)obj;

                List<CommandParameter> paramList = new List<CommandParameter>();

                foreach (Member item in list)
                {
                    // Members in the Unchanged or Delete state match no case and add nothing to
                    // the batch.
                    switch (item.RowState)
                    {
                        case E_RowState.Insert: 
                            CommandParameter cmdParam = this.sp_Member_Insert(item);
                            paramList.Add(cmdParam);
                            break;
                        case E_RowState.Update:
                            cmdParam = this.sp_Member_Update(item);
                            paramList.Add(cmdParam);
                            break;
                    }
                }

                this.ExecProc(ref paramList);

                // States are reset only after ExecProc returns. If it throws, the exception
                // propagates first, states stay as they were, and a retry rebuilds the same
                // commands.
                list.ForEach(delegate(Member storeItem) { storeItem.RowState = E_RowState.Unchanged; });
                
                return list;

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the commands needed to save one member and its children without running them.
        /// Insert yields the member insert followed by child inserts; Update yields the member
        /// update followed by a command for each child whose own RowState asks for one; Delete
        /// yields only a member update. Any other state gives an empty list. The member command
        /// always comes first, which SetSaveParam relies on.
        /// </summary>
        public List<CommandParameter> GetSaveParam(Member valueObject)
        {
            try
            {
                CommandParameter cmdParam;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                DLCustomerMemorialDay dlCustomerMemorialDay = new DLCustomerMemorialDay();
                DLCustomerPolicy dlCustomerPolicy = new DLCustomerPolicy();
                DLCustomerType dlCustomerType = new DLCustomerType();
                DLCustomerSaleTotal dlCustomerSaleTotal = new DLCustomerSaleTotal();
                DLShippingAddress dlShippingAddress = new DLShippingAddress();
                DLCommissionManager dlCommissionManager = new DLCommissionManager();
                DLPurchaseSaleTotal dlPurchaseSaleTotal = new DLPurchaseSaleTotal();

                DLFingerPrint dlFingerPrint = new DLFingerPrint();

                switch (valueObject.RowState)
                {
                    case E_RowState.Insert:
                        cmdParam = this.sp_Member_Insert(valueObject);
                        cmdParamList.Add(cmdParam);
                        // On insert, the memorial day, policy, type and sale total commands are
                        // added whatever their own RowState is, and each receives the member
                        // insert command. All four child objects must be non-null.
                        cmdParamList.Add(dlCustomerMemorialDay.sp_CustomerMemorialDay_Insert(cmdParam, valueObject.CustomerMemorialDay));
                        cmdParamList.Add(dlCustomerPolicy.sp_CustomerPolicy_Insert(cmdParam, valueObject.CustomerPolicy));
                        cmdParamList.Add(dlCustomerType.sp_CustomerType_Insert(cmdParam, valueObject.CustomerType));
                        cmdParamList.Add(dlCustomerSaleTotal.sp_CustomerSaleTotal_Insert(cmdParam, valueObject.CustomerSaleTotal));

                        // CommissionManager is read here without a null check, so it must be set
                        // on every inserted member. A non-empty Store_CODE is what adds its
                        // command.
                        if (valueObject.CommissionManager.Store_CODE != "")
                        {
                            cmdParamList.Add(dlCommissionManager.sp_CommissionManager_InsertUpdate(cmdParam, valueObject.CommissionManager, "M"));
                        }

                        // Every shipping address and finger print in the lists is inserted
                        // regardless of its RowState. Both lists must be non-null, since foreach
                        // over null throws NullReferenceException.
                        foreach (ShippingAddress shippingAddress in valueObject.ShippingAddressList)
                        {
                            cmdParamList.Add(dlShippingAddress.sp_ShippingAddress_Insert(cmdParam, shippingAddress));
                        }

                        foreach (FingerPrint fingerPrint in valueObject.FingerPrintList)
                        {
                            cmdParamList.Add(dlFingerPrint.sp_FingerPrint_Insert(cmdParam, fingerPrint));
                        }

                        // The PurchaseSaleTotal trigger is added only when CheckMaster is exactly
                        // the string "1".
                        if (valueObject.CheckMaster == "1")
                        {
                            cmdParamList.Add(dlPurchaseSaleTotal.sp_PurchaseSaleTotal_Trigger(cmdParam, valueObject.PurchaseSaleTotal));
                        }
                        break;
                    case E_RowState.Update:
                        cmdParam = this.sp_Member_Update(valueObject);
                        cmdParamList.Add(cmdParam);

                        // For each of the four single children below, only the Insert and Update
                        // states add a command; Unchanged and Delete add nothing.
                        switch (valueObject.CustomerMemorialDay.RowState)
                        {
                            case E_RowState.Insert: 
                                cmdParamList.Add(dlCustomerMemorialDay.sp_CustomerMemorialDay_Insert(cmdParam, valueObject.CustomerMemorialDay));
                                break;
                            case E_RowState.Update :
                                cmdParamList.Add(dlCustomerMemorialDay.sp_CustomerMemorialDay_Update(cmdParam, valueObject.CustomerMemorialDay));
                                break;
                        }
                        switch (valueObject.CustomerPolicy.RowState)
                        {
                            case E_RowState.Insert:
                                cmdParamList.Add(dlCustomerPolicy.sp_CustomerPolicy_Insert(cmdParam, valueObject.CustomerPolicy));
                                break;
                            case E_RowState.Update:
                                cmdParamList.Add(dlCustomerPolicy.sp_CustomerPolicy_Update(cmdParam, valueObject.CustomerPolicy));
                                break;
                        }
                        switch (valueObject.CustomerType.RowState)
                        {
                            case E_RowState.Insert:
                                cmdParamList.Add(dlCustomerType.sp_CustomerType_Insert(cmdParam, valueObject.CustomerType));
                                break;
                            case E_RowState.Update:
                                cmdParamList.Add(dlCustomerType.sp_CustomerType_Update(cmdParam, valueObject.CustomerType));
                                break;
                        }
                        switch (valueObject.CustomerSaleTotal.RowState)
                        {
                            case E_RowState.Insert:
                                cmdParamList.Add(dlCustomerSaleTotal.sp_CustomerSaleTotal_Insert(cmdParam, valueObject.CustomerSaleTotal));
                                break;
                            case E_RowState.Update:
                                cmdParamList.Add(dlCustomerSaleTotal.sp_CustomerSaleTotal_Update(cmdParam, valueObject.CustomerSaleTotal));
                                break;
                        }

                        // A null CommissionManager is skipped on update. Insert builds its command
                        // with the member command and "M"; Update uses the one-argument overload
                        // built from the commission manager alone.
                        if (valueObject.CommissionManager != null)
                        {
                            switch (valueObject.CommissionManager.RowState)
                            {
                                case E_RowState.Insert:
                                    cmdParamList.Add(dlCommissionManager.sp_CommissionManager_InsertUpdate(cmdParam, valueObject.CommissionManager, "M"));
                                    break;
                                case E_RowState.Update:
                                    cmdParamList.Add(dlCommissionManager.sp_CommissionManager_InsertUpdate(valueObject.CommissionManager));
                                    break;
                            }
                        }
                       
                        // During a member update only newly added shipping addresses produce
                        // commands; addresses in the Update or Delete state add nothing here.
                        foreach (ShippingAddress shippingAddress in valueObject.ShippingAddressList)
                        {
                            if (shippingAddress.RowState == E_RowState.Insert)
                            {
                                cmdParamList.Add(dlShippingAddress.sp_ShippingAddress_Insert(cmdParam, shippingAddress));
                            }
                        }
                        // Delete and Update fall through to the same call, so both build a
                        // sp_FingerPrint_Update command from the finger print alone, without the
                        // member command.
                        foreach (FingerPrint fingerPrint in valueObject.FingerPrintList)
                        {
                            switch (fingerPrint.RowState)
                            {
                                case E_RowState.Insert:
                                    cmdParamList.Add(dlFingerPrint.sp_FingerPrint_Insert(cmdParam, fingerPrint));
                                    break;
                                case E_RowState.Delete:
                                case E_RowState.Update:
                                    cmdParamList.Add(dlFingerPrint.sp_FingerPrint_Update(fingerPrint));
                                    break;
                            }
                        }

                        // With CheckMaster "1", both Insert and Update of PurchaseSaleTotal go
                        // through the trigger command; other states add nothing.
                        if (valueObject.CheckMaster == "1")
                        {
                            switch (valueObject.PurchaseSaleTotal.RowState)
                            {
                                case E_RowState.Insert:
                                case E_RowState.Update:
                                    cmdParamList.Add(dlPurchaseSaleTotal.sp_PurchaseSaleTotal_Trigger(cmdParam, valueObject.PurchaseSaleTotal));
                                    break;
                            }
                        }
                        break;
                    // A member in the Delete state yields the same update command as an Update,
                    // with no child commands; sp_Member_Delete isn't called on this path.
                    case E_RowState.Delete:
                        cmdParamList.Add(this.sp_Member_Update(valueObject));
                        break;
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Concatenates the per-member command lists in list order, so each member's own command
        /// precedes that member's children. In a multi-member list, only the first element is the
        /// first member's command.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<Member> list = (List<Member>)objlist;

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (Member item in list)
                {
                    cmdParamList.AddRange(this.GetSaveParam(item));
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the raw DataSet from sp_PB_MasterOverlap_Get, boxed as object, with no mapping
        /// to Member objects.
        /// </summary>
        public object GetDataByMember(string code, string section)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                cmdParamList.Add(this.sp_MasterOverlap_Get(code, section, string.Empty, string.Empty, string.Empty));

                return GetProc(ref cmdParamList);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Gives the same result as GetSaveParam(object): each member's commands are appended to
        /// cmdTotal in list order. The list in cmdParamList is replaced on each pass.
        /// </summary>
        public List<CommandParameter> GetSaveMasterParam(object objlist)
        {
            try
            {
                List<Member> list = (List<Member>)objlist;
                 List<CommandParameter> cmdParamList = new List<CommandParameter>();
                List<CommandParameter> cmdTotal = new List<CommandParameter>();

                foreach (Member item in list)
                {
                    cmdParamList = this.GetSaveParam(item);
                    cmdTotal.AddRange(cmdParamList);
                }

                return cmdTotal;
            }
            catch
            {                
                throw;
            }
        }

        /// <summary>
        /// Call after the commands from GetSaveParam(Member) have run, with that same list. For an
        /// inserted member it copies the returned code into Member_CODE and then into each of the
        /// four single children still marked Insert. It then marks the member and those four
        /// children Unchanged. Shipping addresses, finger prints, the commission manager and the
        /// purchase sale total are left as they were.
        /// </summary>
        public void SetSaveParam(List<CommandParameter> cmdParamList, Member valueObject)
        {
            try
            {
                if (valueObject.RowState == E_RowState.Insert)
                {
                    // Requires cmdParamList[0] to be this member's insert command. That holds for
                    // a GetSaveParam(Member) result, but in a combined multi-member list it holds
                    // only for the first member.
                    valueObject.Member_CODE = ConvertUtil.Instance.ToString(cmdParamList[0].GetParameterValue("@MEMBERCODE"));
                }

                // Example: if the procedure returned "A1" in @MEMBERCODE, Member_CODE becomes
                // "A1", and a memorial day still in the Insert state gets Customer_CODE "A1". The
                // four children must be non-null.
                if (valueObject.CustomerMemorialDay.RowState == E_RowState.Insert)
                {
                    valueObject.CustomerMemorialDay.Customer_CODE = valueObject.Member_CODE;
                }

                if (valueObject.CustomerPolicy.RowState == E_RowState.Insert)
                {
                    valueObject.CustomerPolicy.Customer_CODE = valueObject.Member_CODE;
                }

                if (valueObject.CustomerSaleTotal.RowState == E_RowState.Insert)
                {
                    valueObject.CustomerSaleTotal.Customer_CODE = valueObject.Member_CODE;
                }

                if (valueObject.CustomerType.RowState == E_RowState.Insert)
                {
                    valueObject.CustomerType.Customer_CODE = valueObject.Member_CODE;
                }
                
                // The resets come last because each check above reads a child's Insert state;
                // resetting earlier would skip the code copy.
                valueObject.RowState = E_RowState.Unchanged;
                valueObject.CustomerMemorialDay.RowState = E_RowState.Unchanged;
                valueObject.CustomerPolicy.RowState = E_RowState.Unchanged;
                valueObject.CustomerSaleTotal.RowState = E_RowState.Unchanged;
                valueObject.CustomerType.RowState = E_RowState.Unchanged;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Uses the logged-in store's code from the global store info and the List procedure type.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, E_ProcType.List);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same as the parameterless overload, with the caller's procedure type.
        /// </summary>
        public CommandParameter Param_Select(E_ProcType procType)
        {
            try
            {
                return Param_Select(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, procType);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Compact selects sp_PB_MemberCompact_Get; every other procedure type selects
        /// sp_PB_Member_Get.
        /// </summary>
        public CommandParameter Param_Select(string storecode, E_ProcType procType)
        {
            try
            {
                CommandParameter cmdParam;
                if (procType.Equals(E_ProcType.Compact))
                {
                    cmdParam = new CommandParameter("sp_PB_MemberCompact_Get");
                }
                else
                {
                    cmdParam = new CommandParameter("sp_PB_Member_Get");
                }

                cmdParam.AddParameter("@STORECODE", storecode);
                // The store type comes from Field1 of the basic-info entry fetched with a fixed
                // key.
                cmdParam.AddParameter("@STORETYPE", VarObject.g_BasInfo.GetBASD("A0114").Field1);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the single-member lookup that GetData(procType, memberCode) runs.
        /// </summary>
        public CommandParameter Param_SelectOne(string memberCode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_GetOne");

                cmdParam.AddParameter("@MEMBERCODE", memberCode);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Searches the logged-in store with "%" as the search text.
        /// </summary>
        public CommandParameter Param_Search()
        {
            try
            {
                return Param_Search(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, "%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Searches the logged-in store with the caller's text.
        /// </summary>
        public CommandParameter Param_Search(string searchtext)
        {
            try
            {
                return Param_Search(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, searchtext);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds sp_PB_Member_Search with the store code and search text as given.
        /// </summary>
        public CommandParameter Param_Search(string storecode, string searchtext)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_Search");

                cmdParam.AddParameter("@STORECODE", storecode);
                cmdParam.AddParameter("@SEARCHTEXT", searchtext);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the logged-in store's code for the search list.
        /// </summary>
        public CommandParameter Param_SearchList(string searchWhere, string searchText)
        {
            try
            {
                return Param_SearchList(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, searchWhere, searchText);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds sp_PB_Member_SearchList; the where value and the search text are passed as
        /// separate parameters.
        /// </summary>
        public CommandParameter Param_SearchList(string storecode, string searchWhere, string searchText)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_SearchList");

                cmdParam.AddParameter("@STORECODE", storecode);
                cmdParam.AddParameter("@SEARCHWHERE", searchWhere);
                cmdParam.AddParameter("@SEARCHTEXT", searchText);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Defaults to the full list load, which also fills the shared child lists.
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData(E_ProcType.List, true);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Compact returns a List&lt;MemberCompact&gt; built from table 0. List runs five commands
        /// in one GetProc call and reads tables 0 to 4 in the order the commands were added, so
        /// adding or reordering a command shifts every index below. Any other procedure type
        /// returns null.
        /// </summary>
        public object GetData(E_ProcType procType, bool list)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                DataSet ds = null;
                switch (procType)
                {
                    case E_ProcType.Compact :
                        cmdParamList.Add(Param_Select(procType));
                        ds = GetProc(ref cmdParamList);
                        return FillDataCompact(ds.Tables[0]);
                    case E_ProcType.List :
                        cmdParamList.Add(Param_Select(procType));
                        cmdParamList.Add(new DLCustomerPolicy().sp_CustomerPolicy_Get());
                        cmdParamList.Add(new DLCustomerType().sp_CustomerType_Get());
                        cmdParamList.Add(new DLCustomerMemorialDay().sp_CustomerMemorialDay_Get());
                        // Sale totals are fetched with "%" for all three arguments of
                        // sp_CustomerSaleTotal_Get.
                        cmdParamList.Add(new DLCustomerSaleTotal().sp_CustomerSaleTotal_Get("%", "%", "%"));

                        ds = GetProc(ref cmdParamList);

                        // These fields are rebuilt on every list load and merged into the members
                        // by Merge.
                        m_customerPolicyList = new List<CustomerPolicy>();
                        m_customerTypeList = new List<CustomerType>();
                        m_customerMemorialDayList = new List<CustomerMemorialDay>();
                        m_customerSaleTotalList = new List<CustomerSaleTotal>();

                        // The policy table is mapped with FillDataTable, while the other three use
                        // FillData.
                        m_customerPolicyList = (List<CustomerPolicy>)new DLCustomerPolicy().FillDataTable(ds.Tables[1]);
                        m_customerTypeList = (List<CustomerType>)new DLCustomerType().FillData(ds.Tables[2]);
                        m_customerMemorialDayList = (List<CustomerMemorialDay>)new DLCustomerMemorialDay().FillData(ds.Tables[3]);
                        m_customerSaleTotalList = (List<CustomerSaleTotal>)new DLCustomerSaleTotal().FillData(ds.Tables[4]);

                        // Merge reads the four fields set just above, so it must come after them.
                        return Merge((List<Member>)FillData(ds.Tables[0]));
                }

                return null;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same load and merge as the List branch above, except the members come from
        /// sp_PB_Member_SearchList and the sale totals from DLCustomerSaleTotal.Param_Select(). It
        /// overwrites the shared child lists.
        /// </summary>
        public object GetData(string searchWhere, string searchText)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                cmdParamList.Add(Param_SearchList(searchWhere, searchText));
                cmdParamList.Add(new DLCustomerPolicy().sp_CustomerPolicy_Get());
                cmdParamList.Add(new DLCustomerType().sp_CustomerType_Get());
                cmdParamList.Add(new DLCustomerMemorialDay().sp_CustomerMemorialDay_Get());
                cmdParamList.Add(new DLCustomerSaleTotal().Param_Select());

                DataSet ds = GetProc(ref cmdParamList);

                m_customerPolicyList = new List<CustomerPolicy>();
                m_customerTypeList = new List<CustomerType>();
                m_customerMemorialDayList = new List<CustomerMemorialDay>();
                m_customerSaleTotalList = new List<CustomerSaleTotal>();

                m_customerPolicyList = (List<CustomerPolicy>)new DLCustomerPolicy().FillDataTable(ds.Tables[1]);
                m_customerTypeList = (List<CustomerType>)new DLCustomerType().FillData(ds.Tables[2]);
                m_customerMemorialDayList = (List<CustomerMemorialDay>)new DLCustomerMemorialDay().FillData(ds.Tables[3]);
                m_customerSaleTotalList = (List<CustomerSaleTotal>)new DLCustomerSaleTotal().FillData(ds.Tables[4]);

                return Merge((List<Member>)FillData(ds.Tables[0]));
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads only the first row of table 0, so an empty result throws IndexOutOfRangeException;
        /// the member must exist. The row is mapped by FillMember, which fills three children from
        /// the same row.
        /// </summary>
        public object GetData(E_ProcType procType, string memberCode)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(Param_SelectOne(memberCode));

                DataSet ds = GetProc(ref cmdParamList);

                return FillMember(ds.Tables[0].Rows[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Runs sp_PB_Member_Search for the logged-in store and maps table 0 to plain members
        /// without child records.
        /// </summary>
        public object GetData(string searchText)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(Param_Search(searchText));

                DataSet ds = GetProc(ref cmdParamList);

                return (List<Member>)FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The argument must be a DataTable; each row becomes a MemberCompact with five columns
        /// read by name, and all five must exist.
        /// </summary>
        public object FillDataCompact(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<MemberCompact> list = new List<MemberCompact>();

                foreach (DataRow dr in dt.Rows)
                {
                    MemberCompact item = new MemberCompact
                    {
                        Name = ConvertUtil.Instance.ToString(dr["Name"]),
                        Member_CODE = ConvertUtil.Instance.ToString(dr["Member_CODE"]),
                        LastVisitDate = ConvertUtil.Instance.ToString(dr["LastVisitDate"]),
                        UserGroup = ConvertUtil.Instance.ToString(dr["UserGroup"]),
                        HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    };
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
        /// Maps one full row into a Member. Base fields come from DLCustomer.FillData (not
        /// FillDataNew as in FillData(DataRow)), and sale total, memorial day and type are each
        /// filled from this same row, so the row must carry their columns too. Policy isn't filled
        /// here.
        /// </summary>
        public object FillMember(object obj)
        {
            try
            {
                DataRow dr = (DataRow)obj;
                Member cust = new Member();

                cust = (Member)new DLCustomer().FillData(cust, dr);
                cust.CustomerSaleTotal = (CustomerSaleTotal)new DLCustomerSaleTotal().FillData(dr);
                cust.CustomerMemorialDay = (CustomerMemorialDay)new DLCustomerMemorialDay().FillData(dr);
                cust.CustomerType = (CustomerType)new DLCustomerType().FillData(dr);
                
                cust.Member_CODE = ConvertUtil.Instance.ToString(dr["Member_CODE"]);
                cust.Hobby = ConvertUtil.Instance.ToString(dr["Hobby"]);
                cust.Blood = ConvertUtil.Instance.ToString(dr["Blood"]);
                cust.Sex = ConvertUtil.Instance.ToString(dr["Sex"]);
                cust.Birthday = ConvertUtil.Instance.ToString(dr["Birthday"]);
                cust.MoonSolar = ConvertUtil.Instance.ToString(dr["MoonSolar"]);
                cust.SingleSection = ConvertUtil.Instance.ToString(dr["SingleSection"]);
                cust.WeddingDay = ConvertUtil.Instance.ToString(dr["WeddingDay"]);
                cust.Job = ConvertUtil.Instance.ToString(dr["Job"]);
                cust.CompanyName = ConvertUtil.Instance.ToString(dr["CompanyName"]);
                cust.CompanyDepartment = ConvertUtil.Instance.ToString(dr["CompanyDepartment"]);
                cust.CompanyPosition = ConvertUtil.Instance.ToString(dr["CompanyPosition"]);
                // Unlike FillData(DataRow), this path reads the three check flags and
                // RecommenderName directly from the row by name.
                cust.SMSCHK = ConvertUtil.Instance.ToString(dr["SMSCHK"]);
                cust.MAILCHK = ConvertUtil.Instance.ToString(dr["MAILCHK"]);
                cust.DMCHK = ConvertUtil.Instance.ToString(dr["DMCHK"]);
                cust.JoinReason = ConvertUtil.Instance.ToString(dr["JoinReason"]);
                cust.RecommenderCode = ConvertUtil.Instance.ToString(dr["RecommenderCode"]);
                cust.RecommenderName = ConvertUtil.Instance.ToString(dr["RecommenderName"]);
                cust.Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"]));
                cust.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                
                // Unchanged keeps a loaded member out of save command building until it is edited.
                cust.RowState = E_RowState.Unchanged;
                return cust;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Attaches the policy, type, memorial day and sale total lists of the last list load.
        /// </summary>
        private List<Member> Merge(List<Member> memberList)
        {
            // Each sibling Merge receives the same memberList, which is returned as is. If no list
            // load has run, the fields are still null when passed here.
            new DLCustomerPolicy().Merge(memberList, m_customerPolicyList);
            new DLCustomerType().Merge(memberList, m_customerTypeList);
            new DLCustomerMemorialDay().Merge(memberList, m_customerMemorialDayList);
            new DLCustomerSaleTotal().Merge(memberList, m_customerSaleTotalList);
            return memberList;
        }

        /// <summary>
        /// Counts rows for the ID number in the logged-in employee's store and returns true when
        /// the count is above zero. The store code comes from the LoginEmployee singleton, not the
        /// global store info used elsewhere.
        /// </summary>
        public bool CheckDuplicateIDNO(string p)
        {
            try
            {
                bool ret; 
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_IDNODupCheck");

                cmdParam.AddParameter("@StoreCode", LoginEmployee.Instance.Store_CODE);
                cmdParam.AddParameter("@IDNO", p);
                
                cmdParamList.Add(cmdParam);

                DataSet ds = GetProc(ref cmdParamList);

                // The first cell of the first table is parsed as an int: "0" gives false, "2"
                // gives true. A non-numeric or DBNull cell (whose ToString is "") makes int.Parse
                // throw FormatException, which propagates.
                if (int.Parse(ds.Tables[0].Rows[0][0].ToString()) > 0)
                    ret = true;
                else
                    ret = false;

                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same count check for a phone number. The customer code is also sent, for the procedure
        /// to use alongside the phone.
        /// </summary>
        public bool CheckDuplicatePhone(string phone, string code)
        {
            try
            {
                bool ret;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                CommandParameter cmdParam = new CommandParameter("sp_PB_Member_PhoneDupCheck");

                cmdParam.AddParameter("@StoreCode", LoginEmployee.Instance.Store_CODE);
                cmdParam.AddParameter("@Phone", phone);
                cmdParam.AddParameter("@Customer_CODE", code);
                
                cmdParamList.Add(cmdParam);

                DataSet ds = GetProc(ref cmdParamList);

                // As in the ID number check: a count above zero means a duplicate, and a
                // non-numeric first cell throws FormatException.
                if (int.Parse(ds.Tables[0].Rows[0][0].ToString()) > 0)
                    ret = true;
                else
                    ret = false;

                return ret;
            }
            catch
            {
                throw;
            }
        }
    }
}
