/*
 * Maps customer type rows, each a customer code with four consumer group values, to CustomerType
 * objects, and builds the stored-procedure commands that read, insert, update and delete them. A
 * read passes a command from sp_CustomerType_Get through GetProc and the FillData overloads.
 * Saving goes either through SaveData in one call, which builds and runs the commands and then
 * resets the states, or in two steps through GetSaveParam and SetSaveParam. The two-step path also
 * copies codes back into added objects. Overloads taking a CommandParameter draw the code from
 * another command, and Merge attaches loaded types to members or vendors by matching codes.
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
    /// Declares no constructor, so only the implicit parameterless one exists; every catch block
    /// only rethrows.
    /// </summary>
    public class DLCustomerType : CDataLayerBase
    {
        #region CustomerType 저장용 CommandParameter 묶음
        public CommandParameter sp_CustomerType_Get(string customer_CODE)
        {
            try
            {
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerType_Get");

                // The code goes out as "@MEMBERCODE", the same name the insert, update and delete
                // commands use.
                paramSet.AddParameter("@MEMBERCODE", customer_CODE);

                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_CustomerType_Insert 호출
        /// </summary>
        /// <param name="customerType">저장할 CustomerType Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerType_Insert(CustomerType customerType)
        {
            try
            {
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerType_Insert");

                // The overloads without a command argument copy the code straight from the object,
                // so whatever code it holds is sent.
                paramSet.AddParameter("@MEMBERCODE", customerType.Customer_CODE);
                paramSet.AddParameter("@CONSUMERGROUP1", customerType.ConsumerGroup1);
                paramSet.AddParameter("@CONSUMERGROUP2", customerType.ConsumerGroup2);
                paramSet.AddParameter("@CONSUMERGROUP3", customerType.ConsumerGroup3);
                paramSet.AddParameter("@CONSUMERGROUP4", customerType.ConsumerGroup4);

                // Keeping the command on the object lets SetSaveParam read "@MEMBERCODE" from it
                // after an insert has run.
                customerType.CommandParameter = paramSet;

                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_CustomerType_Update 호출
        /// </summary>
        /// <param name="customerType">저장할 CustomerType Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerType_Update(CustomerType customerType)
        {
            try
            {
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerType_Update");

                paramSet.AddParameter("@MEMBERCODE", customerType.Customer_CODE);
                paramSet.AddParameter("@CONSUMERGROUP1", customerType.ConsumerGroup1);
                paramSet.AddParameter("@CONSUMERGROUP2", customerType.ConsumerGroup2);
                paramSet.AddParameter("@CONSUMERGROUP3", customerType.ConsumerGroup3);
                paramSet.AddParameter("@CONSUMERGROUP4", customerType.ConsumerGroup4);

                customerType.CommandParameter = paramSet;

                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_CustomerType_Delete 호출
        /// </summary>
        /// <param name="customerType">삭제할 CustomerType Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerType_Delete(CustomerType customerType)
        {
            try
            {
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerType_Delete");

                // Only the code is sent; a delete ignores the group values.
                paramSet.AddParameter("@MEMBERCODE", customerType.Customer_CODE);

                customerType.CommandParameter = paramSet;

                return paramSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sp_PB_CustomerType_Insert 호출 Transaction관련
        /// </summary>
        /// <param name="customerType">저장할 CustomerType Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerType_Insert(CommandParameter param, CustomerType customerType)
        {
            try
            {
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerType_Insert");
                // Takes the code from the other command's "@MEMBERCODE" parameter and does not use
                // customerType.Customer_CODE.
                paramSet.AddParameter(param.GetSqlParam("@MEMBERCODE"));
                paramSet.AddParameter("@CONSUMERGROUP1", customerType.ConsumerGroup1);
                paramSet.AddParameter("@CONSUMERGROUP2", customerType.ConsumerGroup2);
                paramSet.AddParameter("@CONSUMERGROUP3", customerType.ConsumerGroup3);
                paramSet.AddParameter("@CONSUMERGROUP4", customerType.ConsumerGroup4);

                customerType.CommandParameter = paramSet;

                return paramSet;
            }

            catch
            {
                throw;
            }
        }


        /// <summary>
        /// sp_PB_CustomerType_Update 호출 Transaction관련
        /// </summary>
        /// <param name="customerType">저장할 CustomerType Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerType_Update(CommandParameter param, CustomerType customerType)
        {
            try
            {
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerType_Update");

                // Takes the other command's "@MEMBERCODE1" parameter but adds it under
                // "@MEMBERCODE", the name the update procedure receives. The passed command must
                // therefore hold "@MEMBERCODE1".
                paramSet.AddParameter(param.GetSqlParam("@MEMBERCODE1"), "@MEMBERCODE");
                paramSet.AddParameter("@CONSUMERGROUP1", customerType.ConsumerGroup1);
                paramSet.AddParameter("@CONSUMERGROUP2", customerType.ConsumerGroup2);
                paramSet.AddParameter("@CONSUMERGROUP3", customerType.ConsumerGroup3);
                paramSet.AddParameter("@CONSUMERGROUP4", customerType.ConsumerGroup4);

                customerType.CommandParameter = paramSet;

                return paramSet;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// sp_PB_CustomerType_Delete 호출 Transaction관련
        /// </summary>
        /// <param name="customerType">삭제할 CustomerType Object</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter sp_CustomerType_Delete(CommandParameter param, CustomerType customerType)
        {
            try
            {
                CommandParameter paramSet = new CommandParameter("sp_PB_CustomerType_Delete");

                // Takes the code from the other command's "@MEMBERCODE" parameter, as the matching
                // insert overload does.
                paramSet.AddParameter(param.GetSqlParam("@MEMBERCODE"));

                customerType.CommandParameter = paramSet;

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
                // A null row yields null; FillData(DataTable) never passes one, because it walks
                // the table's rows.
                if (dr == null) return null;

                CustomerType sp_CustomerType_Get_ValueObject = new CustomerType();

                // All five columns must exist in the result, since DataRow's string indexer throws
                // ArgumentException for a missing column.
                sp_CustomerType_Get_ValueObject.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
                sp_CustomerType_Get_ValueObject.ConsumerGroup1 = ConvertUtil.Instance.ToString(dr["ConsumerGroup1"]);
                sp_CustomerType_Get_ValueObject.ConsumerGroup2 = ConvertUtil.Instance.ToString(dr["ConsumerGroup2"]);
                sp_CustomerType_Get_ValueObject.ConsumerGroup3 = ConvertUtil.Instance.ToString(dr["ConsumerGroup3"]);
                sp_CustomerType_Get_ValueObject.ConsumerGroup4 = ConvertUtil.Instance.ToString(dr["ConsumerGroup4"]);

                return sp_CustomerType_Get_ValueObject;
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
                List<CustomerType> sp_CustomerType_Get_List = new List<CustomerType>();

                // Produces one object per row, in table order; an empty table gives an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    sp_CustomerType_Get_List.Add((CustomerType)FillData(dr));
                }

                return sp_CustomerType_Get_List;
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
                // Only a sp_PB_CustomerType_Get command is accepted, and only the first table of
                // its DataSet is mapped; any other procedure name throws JalvaNiaException.
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_CustomerType_Get":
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
        public object GetData(string customerCode)
        {
            try
            {
                //입력 파라미터 세팅
                List<CommandParameter> paramSetList = new List<CommandParameter>();

                // The list holds one read command; GetProc returns a DataSet whose first table
                // becomes the list of CustomerType objects, which is empty when no rows match.
                paramSetList.Add(sp_CustomerType_Get(customerCode));

                //  쿼리 실행
                DataSet ds = GetProc(ref paramSetList);

                //ValueObject 로 맵핑
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Object를 파라미터로 변환한 후 프로시져를 실행시킨다
        /// </summary>
        /// <param name="obj">CustomerType List</param>
        public object SaveData(object obj)
        {
            try
            {
                //ValueObject를 List 형태로 변환한다.
                List<CustomerType> vo = (List<CustomerType>)obj;

                List<CommandParameter> paramSetList = new List<CommandParameter>();

                foreach (CustomerType item in vo)
                {
                    // Unchanged rows are rewritten as updates.
                    switch (item.RowState)
                    {
                        // Unlike DLCustomerSaleTotal, deleted objects here produce a delete
                        // command. Objects in state None match no case and produce nothing.
                        case E_RowState.Deleted:
                            paramSetList.Add(sp_CustomerType_Delete(item));
                            break;
                        case E_RowState.Modified:
                        case E_RowState.Unchanged:
                            CommandParameter paramSetUpd = sp_CustomerType_Update(item);
                            paramSetList.Add(paramSetUpd);
                            break;
                        case E_RowState.Added:
                            CommandParameter paramSetIst = sp_CustomerType_Insert(item);
                            paramSetList.Add(paramSetIst);
                            break;
                    }
                }

                //프로시져 실행(Transaction)
                ExecProc(ref paramSetList);

                // States are reset only after ExecProc returns; if it throws, the exception leaves
                // before this line and every object keeps its state. Codes are not read back here,
                // unlike in SetSaveParam.
                vo.ForEach(customerType => customerType.RowState = E_RowState.None);

                // Returns the same list instance that was passed in, not a copy.
                return vo;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Object를 파라미터로 변환한다. 파라미터 리스트는 CommandParameter의 List에 차례대로 쌓이며, 순서대로 수행되므로 Template Method에 건드려지면 안된다.
        /// </summary>
        /// <param name="objlist">ValueObject List</param>
        /// <returns>CommandParameter가 순서대로 담겨진 List</returns>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                //OValueObject가 CustomerType List인지부터 확인
                List<CustomerType> voCustomerType = (List<CustomerType>)objlist;

                // Builds the same commands as SaveData but does not run them; executing them in
                // list order and then calling SetSaveParam is left to the caller.
                List<CommandParameter> paramSetList = new List<CommandParameter>();

                foreach (CustomerType vo in voCustomerType)
                {
                    switch (vo.RowState)
                    {
                        case E_RowState.Deleted:
                            paramSetList.Add(sp_CustomerType_Delete(vo));
                            break;
                        case E_RowState.Modified:
                        case E_RowState.Unchanged:
                            paramSetList.Add(sp_CustomerType_Update(vo));
                            break;
                        case E_RowState.Added:
                            paramSetList.Add(sp_CustomerType_Insert(vo));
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
        /// <param name="objlist">ValueObject List</param>
        public void SetSaveParam(object objlist)
        {
            // Codes are read back under the insert's "@MEMBERCODE" before the states are cleared.
            try
            {
                // The argument must be a List<CustomerType>; any other type throws
                // InvalidCastException here.
                List<CustomerType> saveList = (List<CustomerType>)objlist;

                saveList.ForEach(p =>
                {
                    if (p.RowState == E_RowState.Added)
                    {
                        // The cast requires the object's CommandParameter to hold the
                        // CommandParameter that an insert overload stored on it.
                        p.Customer_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@MEMBERCODE");
                    }
                });

                saveList.ForEach(p => p.RowState = E_RowState.None);
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_CustomerType_Get()
        {
            try
            {
                // Passes the literal "%" as the code, with no other parameter set.
                return sp_CustomerType_Get("%");

            }
            catch
            {
                throw;
            }
        }
        #endregion



        /// <summary>
        /// Compares each member with every type, so the work grows with members times types. When
        /// several types share a code, the last one in the list is kept. A member with no match
        /// keeps whatever CustomerType it already had.
        /// </summary>
        public void Merge(List<Member> memberlist, List<CustomerType> customertypelist)
        {
            try
            {
                foreach (Member member in memberlist)
                {
                    foreach (CustomerType item in customertypelist)
                    {
                        if (member.Member_CODE == item.Customer_CODE)
                        {
                            member.CustomerType = item;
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
        /// Matches the same way as the member overload, keyed on Vendor_CODE against each type's
        /// Customer_CODE; the last match wins.
        /// </summary>
        public void Merge(List<Vendor> vendorlist, List<CustomerType> customertypelist)
        {
            try
            {
                foreach (Vendor vendor in vendorlist)
                {
                    foreach (CustomerType item in customertypelist)
                    {
                        if (vendor.Vendor_CODE == item.Customer_CODE)
                        {
                            vendor.CustomerType = item;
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
