/*
 * Converts customer sale totals between database rows and CustomerSaleTotal objects, and builds
 * the stored-procedure commands that read and save them. A read runs a command through GetProc,
 * and the FillData overloads map the first result table to objects whose RowState is None. A save
 * has two steps. GetSaveParam turns each object's RowState into an insert or update command; that
 * command takes the customer code from a member command and is stored on the object. After those
 * commands run, SetSaveParam copies the code back into added objects and resets their state. The
 * Merge overloads attach loaded totals to members or vendors by matching codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Relies on the base class for GetProc and the AccessLayer property. Every catch block only
    /// rethrows with throw;, so exceptions reach the caller with their original stack trace.
    /// </summary>
    public class DLCustomerSaleTotal : CDataLayerBase
    {
        #region "Constructor"
        /// <summary>
        /// The parameterless constructor leaves AccessLayer unassigned; the other constructor
        /// chains to it before assigning one.
        /// </summary>
        public DLCustomerSaleTotal()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the given access layer on the base
        /// class; nothing here checks the argument.
        /// </summary>
        public DLCustomerSaleTotal(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region CustomerSaleTotalTotal 저장용 CommandParameter 묶음
        /// <summary>
        /// Builds the four-argument read call. The language field comes from the logged-in
        /// employee.
        /// </summary>
        public CommandParameter sp_CustomerSaleTotal_Get(string storeCode, string customerCode, string type)
        {
            try
            {
                // FillData(CommandParameter) accepts this same procedure name, so a command built
                // here can be mapped by it.
                var paramSet = new CommandParameter("sp_PB_CustomerSaleTotal_Get");
                paramSet.AddParameter("@Store_CODE", storeCode);
                paramSet.AddParameter("@Customer_CODE", customerCode);
                paramSet.AddParameter("@Type", type);
                // The cast requires LoginEmployee.Instance to hold an Employee; any other type
                // throws InvalidCastException here.
                paramSet.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_CustomerSaleTotal_Insert 호출
        /// </summary>
        /// <param name="valueObject">저장할 CustomerSaleTotal Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerSaleTotal_Insert(CommandParameter memberparam, CustomerSaleTotal valueObject)
        {
            try
            {
                var paramSet = new CommandParameter("sp_PB_CustomerSaleTotal_Insert");

                // The customer code is not a literal value. It is the "@MEMBERCODE" parameter
                // taken from the member command passed in, added under the name "@Customer_CODE"
                // as input. SetSaveParam later reads "@Customer_CODE" back from this command for
                // added objects.
                paramSet.AddParameter(memberparam.GetSqlParam("@MEMBERCODE"), "@Customer_CODE", ParameterDirection.Input);
                // An insert sends only the customer code and the two basic balances; the
                // accumulated and used amounts are sent only by sp_CustomerSaleTotal_Trigger.
                paramSet.AddParameter("@BasicStoreCredit", ConvertUtil.Instance.ToDecimal(valueObject.BasicStoreCredit));
                paramSet.AddParameter("@BasicPoint", ConvertUtil.Instance.ToDecimal(valueObject.BasicPoint));

                // Storing the command on the object lets SetSaveParam find it again after the save
                // has run.
                valueObject.CommandParameter = paramSet;

                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_CustomerSaleTotal_Update 호출
        /// </summary>
        /// <param name="valueObject">저장할 CustomerSaleTotal Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerSaleTotal_Update(CommandParameter memberparam, CustomerSaleTotal valueObject)
        {
            try
            {
                var paramSet = new CommandParameter("sp_PB_CustomerSaleTotal_Update");

                // The update takes the member command's "@MEMBERCODE1" parameter, where the insert
                // takes "@MEMBERCODE", but still adds it as "@Customer_CODE". The member command
                // passed in must therefore carry "@MEMBERCODE1".
                paramSet.AddParameter(memberparam.GetSqlParam("@MEMBERCODE1"), "@Customer_CODE", ParameterDirection.Input);
                paramSet.AddParameter("@BasicStoreCredit", ConvertUtil.Instance.ToDecimal(valueObject.BasicStoreCredit));
                paramSet.AddParameter("@BasicPoint", ConvertUtil.Instance.ToDecimal(valueObject.BasicPoint));

                // As with the insert, the command is kept on the object.
                valueObject.CommandParameter = paramSet;

                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_CustomerSaleTotal_Trigger 호출
        /// </summary>
        /// <param name="valueObject">저장할 CustomerSaleTotal Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerSaleTotal_Trigger(CustomerSaleTotal valueObject)
        {
            try
            {
                var paramSet = new CommandParameter("sp_PB_CustomerSaleTotal_Trigger");

                // Unlike the insert and update, this command takes the customer code from the
                // object itself rather than from a member command. It sends the visit count as
                // Int32 and the other figures as decimals.
                paramSet.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
                paramSet.AddParameter("@VisitCount", ConvertUtil.Instance.ToInt32(valueObject.VisitCount));
                paramSet.AddParameter("@TotalAmount", ConvertUtil.Instance.ToDecimal(valueObject.TotalAmount));
                paramSet.AddParameter("@AccumulateStoreCredit", ConvertUtil.Instance.ToDecimal(valueObject.AccumulateStoreCredit));
                paramSet.AddParameter("@UseStoreCredit", ConvertUtil.Instance.ToDecimal(valueObject.UseStoreCredit));
                paramSet.AddParameter("@AccumulatePoint", ConvertUtil.Instance.ToDecimal(valueObject.AccumulatePoint));
                paramSet.AddParameter("@UsePoint", ConvertUtil.Instance.ToDecimal(valueObject.UsePoint));
                paramSet.AddParameter("@Deposit", ConvertUtil.Instance.ToDecimal(valueObject.Deposit));
                paramSet.AddParameter("@CreditAmount", ConvertUtil.Instance.ToDecimal(valueObject.CreditAmount));

                valueObject.CommandParameter = paramSet;

                return paramSet;
            }
            catch
            {
                throw;
            }
        }
        #endregion



        #region "IDataProvider Members"

        /// <summary>
        /// dr을 개체에 바인딩 시킨다.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row gives null, not an empty object.
                if (dr == null) return null;

                // Every column read through the row indexer must exist in the result, because
                // DataRow's string indexer throws ArgumentException for a missing column. The
                // fields after this initializer are read through DataRowFieldValue instead.
                CustomerSaleTotal sp_CustomerSaleTotal_Get_ValueObject = new CustomerSaleTotal
                                                            {
                                                                Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                                                                VisitCount = ConvertUtil.Instance.ToDecimal(dr["VisitCount"]),
                                                                TotalAmount = ConvertUtil.Instance.ToDecimal(dr["TotalAmount"]),
                                                                LastVisitDate = ConvertUtil.Instance.ToString(dr["LastVisitDate"]),
                                                                BasicStoreCredit = ConvertUtil.Instance.ToDecimal(dr["BasicStoreCredit"]),
                                                                AccumulateStoreCredit = ConvertUtil.Instance.ToDecimal(dr["AccumulateStoreCredit"]),
                                                                UseStoreCredit = ConvertUtil.Instance.ToDecimal(dr["UseStoreCredit"]),
                                                                RemainStoreCredit = ConvertUtil.Instance.ToDecimal(dr["RemainStoreCredit"]),
                                                                BasicPoint = ConvertUtil.Instance.ToDecimal(dr["BasicPoint"]),
                                                                AccumulatePoint = ConvertUtil.Instance.ToDecimal(dr["AccumulatePoint"]),
                                                                UsePoint = ConvertUtil.Instance.ToDecimal(dr["UsePoint"]),
                                                                RemainPoint = ConvertUtil.Instance.ToDecimal(dr["RemainPoint"]),
                                                                Deposit = ConvertUtil.Instance.ToDecimal(dr["Deposit"]),
                                                                CreditAmount = ConvertUtil.Instance.ToDecimal(dr["CreditAmount"]),
                                                                Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"])
                                                            };

                // The name is blanked for the general member. A row whose Customer_CODE equals
                // LoginSystem.Instance.GeneralMemberCode gets CustomerName "", and any other row
                // gets its CustomerName column.
                sp_CustomerSaleTotal_Get_ValueObject.CustomerName = ConvertUtil.Instance.ToString(dr["Customer_CODE"]) == LoginSystem.Instance.GeneralMemberCode ? "" : ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");
                sp_CustomerSaleTotal_Get_ValueObject.UserGroup = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroup");

                sp_CustomerSaleTotal_Get_ValueObject.Phone = ConvertUtil.Instance.DataRowFieldValue(dr, "Phone");
                sp_CustomerSaleTotal_Get_ValueObject.Address = ConvertUtil.Instance.DataRowFieldValue(dr, "Address");

                sp_CustomerSaleTotal_Get_ValueObject.UserGroupName = ConvertUtil.Instance.DataRowFieldValue(dr, "UserGroupName");
                sp_CustomerSaleTotal_Get_ValueObject.BalanceStoreCredit = ConvertUtil.Instance.DataRowFieldValue(dr, "BalanceStoreCredit");

                sp_CustomerSaleTotal_Get_ValueObject.Type = ConvertUtil.Instance.DataRowFieldValue(dr, "Type");

                // None matches no case in GetSaveParam. A freshly loaded object therefore produces
                // no save command until its state is changed to Added, Modified or Unchanged.
                sp_CustomerSaleTotal_Get_ValueObject.RowState = E_RowState.None;

                return sp_CustomerSaleTotal_Get_ValueObject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// dt에 담겨있는 데이터를 ValueObject에 바인딩시킨다.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<CustomerSaleTotal> sp_CustomerSaleTotal_Get_List = new List<CustomerSaleTotal>();

                // Produces one object per row, in table order; an empty table returns an empty
                // list, not null.
                foreach (DataRow dr in dt.Rows)
                {
                    sp_CustomerSaleTotal_Get_List.Add((CustomerSaleTotal)FillData(dr));
                }

                return sp_CustomerSaleTotal_Get_List;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// commandparameterset을 받아서 dataset의 값을 ValueObject로 바인딩 시킨다.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only a sp_PB_CustomerSaleTotal_Get command is recognised, and only the first
                // table of its DataSet is mapped; any other procedure name throws
                // JalvaNiaException.
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_CustomerSaleTotal_Get":
                        return FillData(commandparameter.DataSet.Tables[0]);

                    default:
                        throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region "IDataLayerBase Members"

        /// <summary>
        /// 고객코드로 주어진 고객의 내역을 조회한다
        /// </summary>
        public object GetData(string storeCode, string customerCode, string type)
        {
            try
            {
                //입력 파라미터 세팅
                List<CommandParameter> paramSetList = new List<CommandParameter>();

                // GetProc takes the one-command list by ref and returns a DataSet. Only its first
                // table is mapped, so a query with no rows yields an empty list.
                paramSetList.Add(sp_CustomerSaleTotal_Get(storeCode, customerCode, type));

                //  쿼리 실행
                DataSet ds = this.GetProc(ref paramSetList);

                //ValueObject 로 맵핑
                return FillData(ds.Tables[0]);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Object를 파라미터로 변환한다. 파라미터 리스트는 CommandParameter의 List에 차례대로 쌓이며, 순서대로 수행되므로 Template Method에 건드려지면 안된다.
        /// </summary>
        /// <param name="valueObject">1개의 ValueObject</param>
        /// <returns>CommandParameter가 순서대로 담겨진 List</returns>
        public List<CommandParameter> GetSaveParam(CommandParameter cmdParamMember, CustomerSaleTotal valueObject)
        {
            try
            {
                List<CommandParameter> paramSetList = new List<CommandParameter>();
                // Deleted adds nothing, Modified and Unchanged add an update, and Added adds an
                // insert. None, the state FillData sets, has no case and also adds nothing, so the
                // returned list can be empty.
                switch (valueObject.RowState)
                {
                    case E_RowState.Deleted:
                        break;
                    case E_RowState.Modified:
                    case E_RowState.Unchanged:
                        paramSetList.Add(sp_CustomerSaleTotal_Update(cmdParamMember, valueObject));
                        break;
                    case E_RowState.Added:
                        paramSetList.Add(sp_CustomerSaleTotal_Insert(cmdParamMember, valueObject));
                        break;
                }

                return paramSetList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Object를 파라미터로 변환한다. 파라미터 리스트는 CommandParameter의 List에 차례대로 쌓이며, 순서대로 수행되므로 Template Method에 건드려지면 안된다.
        /// </summary>
        /// <param name="valueObjectList">ValueObject List</param>
        /// <returns>CommandParameter가 순서대로 담겨진 List</returns>
        public List<CommandParameter> GetSaveParam(CommandParameter cmdParamMember, List<CustomerSaleTotal> valueObjectList)
        {
            try
            {
                List<CommandParameter> paramSetList = new List<CommandParameter>();

                // Commands follow the input order, at most one per object, and every one draws its
                // customer code from the same member command.
                foreach (CustomerSaleTotal vo in valueObjectList)
                {
                    switch (vo.RowState)
                    {
                        case E_RowState.Deleted:
                            break;
                        case E_RowState.Modified:
                        case E_RowState.Unchanged:
                            paramSetList.Add(sp_CustomerSaleTotal_Update(cmdParamMember, vo));
                            break;
                        case E_RowState.Added:
                            paramSetList.Add(sp_CustomerSaleTotal_Insert(cmdParamMember, vo));
                            break;
                    }
                }

                return paramSetList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 저장후 ValueObject의 RowState를 최신화한다. ValueObject의 NEW_코드를 실제코드로 변환시킨다.
        /// </summary>
        /// <param name="valueObject">1개의 ValueObject</param>
        public void SetSaveParam(CustomerSaleTotal valueObject)
        {
            try
            {
                // Only added objects get their code replaced, read from the "@Customer_CODE" value
                // of the insert command stored on them. This must run after the commands execute
                // and before the state reset, because the Added test depends on the old state.
                if (valueObject.RowState == E_RowState.Added)
                {
                    valueObject.Customer_CODE = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@Customer_CODE");
                }

                //저장후 RowState = None
                valueObject.RowState = E_RowState.None;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 저장후 ValueObject의 RowState를 최신화한다. ValueObject의 NEW_코드를 실제코드로 변환시킨다.
        /// </summary>
        /// <param name="objlist">ValueObject List</param>
        public void SetSaveParam(object objlist)
        {
            try
            {
                // The argument must be a List<CustomerSaleTotal>; any other type throws
                // InvalidCastException on this cast.
                List<CustomerSaleTotal> saveList = (List<CustomerSaleTotal>)objlist;

                // Codes are read in a first pass and states are reset in a second, so every Added
                // object is still recognised when its code is read.
                saveList.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Added)
                    {
                        p.Customer_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Customer_CODE");
                    }
                });

                saveList.ForEach(p => p.RowState = E_RowState.None);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조회를 하기위한 조건을 파라미터 셋으로 변환한다.
        /// 전체 고객을 조회한다.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes the literal "%" as the customer code; GetData() sends this value when no
                // code is given.
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조회를 하기위한 조건을 파라미터 셋으로 변환한다.
        /// </summary>
        /// <param name="customercode">고객코드</param>
        public CommandParameter Param_Select(string customercode)
        {
            try
            {
                // Sets only "@Customer_CODE", whereas sp_CustomerSaleTotal_Get also sends store,
                // type and language field.
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerSaleTotal_Get");

                //입력 파라미터
                paramSet.AddParameter("@Customer_CODE", customercode);

                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조회조건의 값으로 데이터를 조회하여 ValueObject로 변환 후 리스트로 리턴한다
        /// </summary>
        public object GetData()
        {
            try
            {
                // The empty list is returned as is when the query has no rows, so the caller gets
                // an empty list rather than null.
                List<CustomerSaleTotal> retValue = new List<CustomerSaleTotal>();

                //DL 각각에 구현되어 있는 변수가 아니라, 넘어온 변수이다. 넘어온 변수로 조회조건을 만든다.
                CommandParameter paramSet = Param_Select();

                //코맨드 파라미터를 실행시킨다.
                DataSet ds = GetProc(ref paramSet);

                //리턴값이 없을 경우 쿼리 안함
                if (ds.Tables[0].Rows.Count.Equals(0)) return retValue;

                //데이터셋을 ValueObject의 List로 변환
                retValue = (List<CustomerSaleTotal>)FillData(ds.Tables[0]);

                return retValue;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조회조건의 값으로 데이터를 조회하여 ValueObject로 변환 후 리턴한다
        /// </summary>
        /// <param name="customer_CODE">고객코드</param>
        public object GetData(string customer_CODE)
        {
            try
            {
                // With no rows, this new blank CustomerSaleTotal is returned rather than null.
                // When several rows come back, only the first is mapped and the rest are ignored.
                CustomerSaleTotal retValue = new CustomerSaleTotal();

                //DL 각각에 구현되어 있는 변수가 아니라, 넘어온 변수이다. 넘어온 변수로 조회조건을 만든다.
                CommandParameter paramSet = Param_Select(customer_CODE);

                //코맨드 파라미터를 실행시킨다.
                DataSet ds = GetProc(ref paramSet);

                //리턴값이 없을 경우 쿼리 안함
                if (ds.Tables[0].Rows.Count.Equals(0)) return retValue;

                //첫 행을 ValueObject로 변환
                retValue = (CustomerSaleTotal)FillData(ds.Tables[0].Rows[0]);

                return retValue;
            }
            catch
            {
                throw;
            }
        }

        #endregion



        /// <summary>
        /// Compares each member with every total, so the work grows with members times totals. When
        /// several totals share a code, the last one in the list is kept. A member with no match
        /// keeps whatever CustomerSaleTotal it already had.
        /// </summary>
        public void Merge(List<Member> memberlist, List<CustomerSaleTotal> customersaletotallist)
        {
            try
            {
                foreach (Member member in memberlist)
                {
                    foreach (CustomerSaleTotal item in customersaletotallist)
                    {
                        if (member.Member_CODE == item.Customer_CODE)
                        {
                            member.CustomerSaleTotal = item;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Matches the same way as the member overload, but keyed on Vendor_CODE against each
        /// total's Customer_CODE; the last match wins and unmatched vendors are left unchanged.
        /// </summary>
        public void Merge(List<Vendor> vendorlist, List<CustomerSaleTotal> customersaletotallist)
        {
            try
            {
                foreach (Vendor vendor in vendorlist)
                {
                    foreach (CustomerSaleTotal item in customersaletotallist)
                    {
                        if (vendor.Vendor_CODE == item.Customer_CODE)
                        {
                            vendor.CustomerSaleTotal = item;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
