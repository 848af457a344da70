/*
 * Builds the commands that read and save commission settings for a store and a customer, employee,
 * member or vendor, and maps result rows to CommissionManager objects. It also attaches those
 * objects to loaded customer, member and vendor lists. sp_CommissionManager_Get selects by store,
 * code and management section. The two InsertUpdate overloads target the same insert-or-update
 * procedure and differ only in where @Customer_CODE comes from. FillData turns a table into a list
 * row by row, and the Merge overloads match that list to other lists by code; amounts travel as
 * strings on the object and become decimals only when a save command is built.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    /// <summary>
    /// 직원마진관리 관련 DataLayer
    /// </summary>
    public class DLCommissionManager : CDataLayerBase
    {
        
        public Retail.DataAccess.CommandParameter sp_CommissionManager_Get(string storeCode, string customercode, string managesection)
        {
            try
            {
                // All three values are passed as given; none is checked or converted here.
                Retail.DataAccess.CommandParameter objCmdParam = new Retail.DataAccess.CommandParameter("sp_PB_CommissionManager_Get");
                //Input
                objCmdParam.AddParameter("@Store_CODE", storeCode);
                objCmdParam.AddParameter("@Customer_CODE", customercode);
                objCmdParam.AddParameter("@ManageSection", managesection);
               
                return objCmdParam;
            }
            catch
            {
                throw;
            }
        }

        public Retail.DataAccess.CommandParameter sp_CommissionManager_InsertUpdate(Retail.DataAccess.CommandParameter cmdparam, Retail.Object.CommissionManager valueObject, string customertype)
        {
            try
            {
                // Unlike the other overload, @Customer_CODE here is not read from valueObject but
                // linked from a parameter of cmdparam, chosen by customertype.
                Retail.DataAccess.CommandParameter objCmdParam = new Retail.DataAccess.CommandParameter("sp_PB_CommissionManager_InsertUpdate");
                //Input

                objCmdParam.AddParameter("@Store_CODE", Retail.Util.ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                // 직원, 회원, 거래처는 id 체계가 달라서 유형별 코드 파라미터를 @Customer_CODE로 받아들임
                switch (customertype)
                {
                    // For "E", "M" and "C", the parameter named @Employee_CODE, @MEMBERCODE or
                    // @Vendor_CODE is taken from cmdparam and added as input under the name
                    // @Customer_CODE; for "S" or any unlisted value, no @Customer_CODE parameter
                    // is added at all.
                    case "E":
                        objCmdParam.AddParameter(cmdparam.GetSqlParam("@Employee_CODE"), "@Customer_CODE", ParameterDirection.Input);
                        break;
                    case "M":
                        objCmdParam.AddParameter(cmdparam.GetSqlParam("@MEMBERCODE"), "@Customer_CODE", ParameterDirection.Input);
                        break;
                    case "C":
                        objCmdParam.AddParameter(cmdparam.GetSqlParam("@Vendor_CODE"), "@Customer_CODE", ParameterDirection.Input);
                        break;
                    case "S":
                        break;
                }
                objCmdParam.AddParameter("@ManageSection", Retail.Util.ConvertUtil.Instance.ToString(valueObject.ManageSection));
                // ToDecimal turns the string amounts held on the object back into decimals for the
                // procedure, since FillData stores them as text.
                objCmdParam.AddParameter("@FixAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.FixAmount));
                objCmdParam.AddParameter("@SaleRate", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.SaleRate));
                objCmdParam.AddParameter("@ProfitRate", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.ProfitRate));
                objCmdParam.AddParameter("@MaxAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.MaxAmount));
             
                // The registering employee is the logged-in one, converted to a string, not a
                // value from valueObject.
                objCmdParam.AddParameter("@REG_EMPLOYEE", Retail.Util.ConvertUtil.Instance.ToString(Retail.Object.LoginEmployee.Instance.Employee_CODE));
                objCmdParam.AddParameter("@HIDE", Retail.Util.ConvertUtil.Instance.ToString(valueObject.HIDE));

                // The built command is kept on valueObject as well as returned.
                valueObject.CommandParameter = objCmdParam;

                return objCmdParam;

            }
            catch
            {
                throw;
            }
        }

        public Retail.DataAccess.CommandParameter sp_CommissionManager_InsertUpdate(Retail.Object.CommissionManager valueObject)
        {
            try
            {
                Retail.DataAccess.CommandParameter objCmdParam = new Retail.DataAccess.CommandParameter("sp_PB_CommissionManager_InsertUpdate");
                //Input

                objCmdParam.AddParameter("@Store_CODE", Retail.Util.ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                // The owner code is taken straight from valueObject.Customer_CODE, so the object
                // must already carry the employee, member or vendor code.
                objCmdParam.AddParameter("@Customer_CODE", Retail.Util.ConvertUtil.Instance.ToString(valueObject.Customer_CODE));
                objCmdParam.AddParameter("@ManageSection", Retail.Util.ConvertUtil.Instance.ToString(valueObject.ManageSection));
                objCmdParam.AddParameter("@FixAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.FixAmount));
                objCmdParam.AddParameter("@SaleRate", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.SaleRate));
                objCmdParam.AddParameter("@ProfitRate", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.ProfitRate));
                objCmdParam.AddParameter("@MaxAmount", Retail.Util.ConvertUtil.Instance.ToDecimal(valueObject.MaxAmount));
                
                objCmdParam.AddParameter("@REG_EMPLOYEE", Retail.Util.ConvertUtil.Instance.ToString(Retail.Object.LoginEmployee.Instance.Employee_CODE));
                objCmdParam.AddParameter("@HIDE", Retail.Util.ConvertUtil.Instance.ToString(valueObject.HIDE));

                valueObject.CommandParameter = objCmdParam;

                return objCmdParam;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Row Data -> Value Object
        /// </summary>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row yields null rather than an object; rows taken from a table by
                // FillData(DataTable) are never null, so that path does not meet this case.
                if (dr == null)
                {
                    return null;
                }
                else
                {
                    // Columns read through the row indexer must exist in the result, because
                    // DataRow throws ArgumentException for an unknown column; the three name
                    // fields are read through DataRowFieldValue instead. Every amount is kept as
                    // text.
                    Retail.Object.CommissionManager objValueObject = new Retail.Object.CommissionManager
                    {
                        Store_CODE = Util.ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                        Customer_CODE = Util.ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                        ManageSection = Util.ConvertUtil.Instance.ToString(dr["ManageSection"]),
                        FixAmount = Util.ConvertUtil.Instance.ToString(dr["FixAmount"]),
                        SaleRate = Util.ConvertUtil.Instance.ToString(dr["SaleRate"]),
                        ProfitRate = Util.ConvertUtil.Instance.ToString(dr["ProfitRate"]),
                        MaxAmount = Util.ConvertUtil.Instance.ToString(dr["MaxAmount"]),
                        Reg_Employee = Util.ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                        Reg_Date = Util.ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                        HIDE = Util.ConvertUtil.Instance.ToString(dr["HIDE"]),
                        StoreName = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                        CustomerName = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName"),
                        EmployeeName = Util.ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName"),
                        RowState = Retail.Object.E_RowState.DataSource
                    };

                    return objValueObject;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 직원마진관리의 조회버튼 DataTable
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public object FillData(DataTable dt)
        {
            try
            {
                List<Retail.Object.CommissionManager> objLst = new List<Retail.Object.CommissionManager>();

                // Rows are converted in table order, so the list keeps the order the procedure
                // returned; an empty table gives an empty list.
                for (int i = 0; i < dt.Rows.Count; ++i)
                {
                    objLst.Add((Retail.Object.CommissionManager)FillData(dt.Rows[i]));
                }

                return objLst;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 불러온 고객리스트에 직원마진을 Merge 
        /// </summary>
        /// <param name="customerlist"></param>
        /// <param name="commissionmanagerlist"></param>
        public void Merge(List<Retail.Object.Customer> customerlist, List<Retail.Object.CommissionManager> commissionmanagerlist)
        {
            try
            {
                customerlist.ForEach((Retail.Object.Customer customer) => {
                    // List.Find returns the first commission whose Customer_CODE equals the
                    // customer's code, or the type's default when none matches, so every
                    // customer's previous CommissionManager is replaced and any duplicates after
                    // the first are ignored. Each customer scans the whole commission list, so the
                    // cost grows with the product of the two list sizes.
                    customer.CommissionManager = commissionmanagerlist.Find(p => p.Customer_CODE == customer.Customer_CODE);
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 불러온 회원리스트에 직원마진을 Merge 
        /// </summary>
        /// <param name="memberlist"></param>
        /// <param name="commissionmanagerlist"></param>
        public void Merge(List<Retail.Object.Member> memberlist, List<Retail.Object.CommissionManager> commissionmanagerlist)
        {
            try
            {
                memberlist.ForEach((Retail.Object.Member member) =>
                {
                    // Members are matched by Member_CODE against the same Customer_CODE field,
                    // since commission rows keep every owner type's code there.
                    member.CommissionManager = commissionmanagerlist.Find(p => p.Customer_CODE == member.Member_CODE);
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 불러온 거래처리스트에 직원마진을 Merge 
        /// </summary>
        /// <param name="vendorlist"></param>
        /// <param name="commissionmanagerlist"></param>
        public void Merge(List<Retail.Object.Vendor> vendorlist, List<Retail.Object.CommissionManager> commissionmanagerlist)
        {
            try
            {
                vendorlist.ForEach((Retail.Object.Vendor vendor) => {
                    // Vendors are matched the same way, by Vendor_CODE; a null list argument
                    // throws NullReferenceException before any matching happens.
                    vendor.CommissionManager = commissionmanagerlist.Find(p => p.Customer_CODE == vendor.Vendor_CODE);
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
