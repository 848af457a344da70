/*
 * Builds stored-procedure command parameters for TaxSalesD rows, maps result rows to TaxSalesD
 * objects and links loaded rows to their Tax and TaxLocation objects by code. Each row belongs to
 * a TaxSalesH code and carries a location code, a tax code and an SNO number produced on insert.
 * Param_Delete, GetData and SaveData throw NotSupportedException, so the commands built here must
 * be executed by the caller, which can then map the results with FillData and link them with the
 * Merge overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;


namespace Retail.DataLayer
{
    public class DLTaxSalesD : CDataLayerBase, IDataLayer
    {
        #region| Parameter |

        /// <summary>
        /// 전체조회용 파라미터
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%%" rather than a code for the unfiltered lookup; the select overload
                // sends it unchanged.
                return this.Param_Select("%%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조건조회용 파라미터
        /// </summary>
        /// <param name="taxsaleshcode"></param>
        /// <returns></returns>
        public CommandParameter Param_Select(string taxsaleshcode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_TaxSalesD_GetAll");

                // Rows are selected by header code only.
                param.AddParameter("@TaxSalesH_CODE", taxsaleshcode);

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 등록용 파라미터
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(CommandParameter taxsalesparam, object obj)
        {
            try
            {
                // as yields null for anything that is not a TaxSalesD, and the first property read
                // below then throws NullReferenceException, so obj must be a TaxSalesD.
                TaxSalesD taxSalesD = obj as TaxSalesD;

                CommandParameter param = new CommandParameter("sp_PB_TaxSalesD_Insert");

                // Adds the header command's own @TaxSalesH_CODE parameter entry instead of a
                // value, so the detail row takes the code from the header command built earlier in
                // the same batch; that command must already contain the parameter.
                param.AddParameter(taxsalesparam["@TaxSalesH_CODE"]);
                param.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToString(taxSalesD.TaxLocation_CODE));
                param.AddParameter("@Tax_Code", ConvertUtil.Instance.ToString(taxSalesD.Tax_Code));
                // SNO is an Int output; the CmdParamID set below lets the caller find this
                // command's SNO within the batch after execution.
                param.AddParameter("@SNO", ConvertUtil.Instance.ToString(taxSalesD.SNO), ParameterDirection.Output, SqlDbType.Int);
                // BillPrint is a bool on the object and is sent through ToBoolString; FillData
                // converts it back with ToBoolean.
                param.AddParameter("@BillPrint", ConvertUtil.Instance.ToBoolString(taxSalesD.BillPrint));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxSalesD.HIDE));

                taxSalesD.CommandParameter = param;
                taxSalesD.CmdParamID = param.UniqueID;

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 등록용 파라미터
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                TaxSalesD taxSalesD = obj as TaxSalesD;

                CommandParameter param = new CommandParameter("sp_PB_TaxSalesD_Insert");

                // This overload takes the header code from the object itself, for a header whose
                // code is already known.
                param.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(taxSalesD.TaxSalesH_CODE));
                param.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToString(taxSalesD.TaxLocation_CODE));
                param.AddParameter("@Tax_Code", ConvertUtil.Instance.ToString(taxSalesD.Tax_Code));
                param.AddParameter("@SNO", ConvertUtil.Instance.ToString(taxSalesD.SNO), ParameterDirection.Output, SqlDbType.Int);
                param.AddParameter("@BillPrint", ConvertUtil.Instance.ToBoolString(taxSalesD.BillPrint));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxSalesD.HIDE));

                taxSalesD.CommandParameter = param;
                taxSalesD.CmdParamID = param.UniqueID;

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 수정용 파라미터
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                TaxSalesD taxSalesD = obj as TaxSalesD;

                CommandParameter param = new CommandParameter("sp_PB_TaxSalesD_Update");

                param.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(taxSalesD.TaxSalesH_CODE));
                param.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToString(taxSalesD.TaxLocation_CODE));
                param.AddParameter("@Tax_Code", ConvertUtil.Instance.ToString(taxSalesD.Tax_Code));
                // SNO is a plain input here and, with the header code, identifies the row to
                // update.
                param.AddParameter("@SNO", ConvertUtil.Instance.ToString(taxSalesD.SNO));
                param.AddParameter("@BillPrint", ConvertUtil.Instance.ToBoolString(taxSalesD.BillPrint));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxSalesD.HIDE));

                taxSalesD.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 삭제용 파라미터
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public CommandParameter Param_Delete(object obj)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region| Exec |

        /// <summary>
        /// 전체조회
        /// </summary>
        /// <returns></returns>
        public object GetData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 등록 및 수정
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object SaveData(object obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 해당로우를 오브젝트 변환
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object FillData(object obj)
        {
            try
            {
                DataRow dr = (DataRow)obj;

                // Reg_Employee again becomes the employee name; unlike the location mappers, HIDE
                // is converted without a "0" fallback.
                TaxSalesD taxSalesD = new TaxSalesD()
                {
                    TaxSalesH_CODE      = ConvertUtil.Instance.ToString(dr["TaxSalesH_CODE"]),
                    TaxLocation_CODE    = ConvertUtil.Instance.ToString(dr["TaxLocation_CODE"]),
                    Tax_Code            = ConvertUtil.Instance.ToString(dr["Tax_Code"]),
                    SNO                 = ConvertUtil.Instance.ToString(dr["SNO"]),
                    BillPrint           = ConvertUtil.Instance.ToBoolean(dr["BillPrint"]),
                    Reg_Employee        = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date            = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE                = ConvertUtil.Instance.ToString(dr["HIDE"])
                };
                // R marks the row as loaded and unchanged.
                taxSalesD.RowState = E_RowState.R;
                return taxSalesD;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 검색된 테이블을 오브젝트 변환
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public object FillData(DataTable dt)
        {
            try
            {
                List<TaxSalesD> taxSalesDList = new List<TaxSalesD>();

                // One object per row in table order; an empty table yields an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    TaxSalesD taxSalesD = (TaxSalesD)this.FillData(dr);
                    taxSalesDList.Add(taxSalesD);
                }
                return taxSalesDList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets each row's Tax to the first entry with an equal Tax_Code, or to null when none
        /// matches; the list is changed in place and nothing is returned. Each row scans the whole
        /// tax list.
        /// </summary>
        public void Merge(List<TaxSalesD> taxsalesdlist, List<Tax> taxlist)
        {
            try
            {
                taxsalesdlist.ForEach(taxSalesD => taxSalesD.Tax = taxlist.Find(p => p.Tax_Code == taxSalesD.Tax_Code));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same matching as the Tax overload but on TaxLocation_CODE; C# picks the overload from
        /// the element type of the second list. A row whose code is not in the list gets
        /// TaxLocation set to null.
        /// </summary>
        public void Merge(List<TaxSalesD> taxsalesdlist, List<TaxLocation> taxlocationlist)
        {
            try
            {
                taxsalesdlist.ForEach(taxSalesD => taxSalesD.TaxLocation = taxlocationlist.Find(p => p.TaxLocation_CODE == taxSalesD.TaxLocation_CODE));
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
