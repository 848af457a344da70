/*
 * Builds stored-procedure calls for tax-rate sheet rows and maps result rows to TaxSheet objects.
 * It does not load or save on its own: GetData, SaveData and the single-argument Param_Insert
 * throw NotSupportedException. Another layer must therefore gather these commands, run them and
 * pass the results to FillData. Of the two working inserts, one takes @Tax_Code from a parent
 * command and the other takes the code as a string. Each builder stores its command on the
 * TaxSheet it was given.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// 설명 : 세율 DataLayer
/// </summary>
namespace Retail.DataLayer
{
    public class DLTaxSheet : CDataLayerBase, IDataLayer
    {
        #region Command Parameter 생성

        /// <summary>
        /// 세율 CommandParameter 전체조회
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Delegates with "%" in place of a specific tax code.
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세율 CommandParameter 조회
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select(string taxcode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSheet_GetAll");
                cmdParam.AddParameter("@Tax_Code", taxcode);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세율 CommandParameter 등록
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Insert(object obj)
        {
            // An insert needs a tax code supplied from outside the object, so callers must use one
            // of the two overloads below.
            throw new NotSupportedException();
        }

        public CommandParameter Param_Insert(CommandParameter taxparam, TaxSheet taxsheet)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSheet_Insert");
                // Adds the parent command's @Tax_Code parameter itself, found by name through the
                // indexer, instead of building a new parameter from a value.
                cmdParam.AddParameter(taxparam["@Tax_Code"]);

                // The rate and the bracket are sent as strings here, while the string-code
                // overload below converts them to decimal.
                cmdParam.AddParameter("@SalesTax", ConvertUtil.Instance.ToString(taxsheet.SalesTax));
                cmdParam.AddParameter("@UpperBracket", ConvertUtil.Instance.ToString(taxsheet.UpperBracket));

                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxsheet.HIDE));


                taxsheet.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(string taxcode, TaxSheet taxsheet)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSheet_Insert");
                // The code and every text field are trimmed first, so a null code, SalesTax,
                // UpperBracket or HIDE throws NullReferenceException.
                cmdParam.AddParameter("@Tax_Code", taxcode.Trim());

                // SalesTax and UpperBracket are converted to decimal through ConvertUtil. Example:
                // a SalesTax of " 7.5 " is trimmed to "7.5" and sent as 7.5.
                cmdParam.AddParameter("@SalesTax", ConvertUtil.Instance.ToDecimal(taxsheet.SalesTax.Trim()));
                cmdParam.AddParameter("@UpperBracket", ConvertUtil.Instance.ToDecimal(taxsheet.UpperBracket.Trim()));

                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxsheet.HIDE.Trim()));


                taxsheet.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세율 CommandParameter 수정
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                TaxSheet taxsheet = (TaxSheet)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSheet_Update");
                // Update and delete identify the row by Tax_Code alone. The other fields are sent
                // untrimmed, as strings.
                cmdParam.AddParameter("@Tax_Code", taxsheet.Tax_Code);
                cmdParam.AddParameter("@SalesTax", ConvertUtil.Instance.ToString(taxsheet.SalesTax));
                cmdParam.AddParameter("@UpperBracket", ConvertUtil.Instance.ToString(taxsheet.UpperBracket));
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxsheet.HIDE));

                taxsheet.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세율 CommandParameter 삭제
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                TaxSheet taxsheet = (TaxSheet)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSheet_Delete");
                cmdParam.AddParameter("@Tax_Code", taxsheet.Tax_Code);

                taxsheet.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Get, Save, FillData 등

        /// <summary>
        /// 세율 데이터 조회
        /// </summary>
        public object GetData()
        {
            // Loading is done by a caller that runs Param_Select and passes the result to
            // FillData.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 세율 데이터 저장
        /// </summary>
        public object SaveData(object obj)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region FillData

        /// <summary>
        /// 세율 데이터 정보 모델에 입력
        /// @param - 대상객체를 DataRow로 
        /// @return - object
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                // object -> DataRow
                DataRow row = (DataRow)obj;

                // FillData   
                TaxSheet taxsheetInfo = new TaxSheet
                {
                    Tax_Code = ConvertUtil.Instance.ToString(row["Tax_Code"]),
                    SalesTax = ConvertUtil.Instance.ToString(row["SalesTax"]),
                    UpperBracket = ConvertUtil.Instance.ToString(row["UpperBracket"]),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(row["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(row["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(row["HIDE"], "0"),
                };
                // Mapped rows start as Loaded. Reg_Employee holds the name from GetEmployeeName,
                // and HIDE is read with "0" as the second argument to ToString.
                taxsheetInfo.RowState = E_RowState.Loaded;


                return taxsheetInfo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세율 데이터 정보 모델에 입력
        /// @param - 대상객체를 DataTable 
        /// @return - object
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<TaxSheet> taxsheetInfoList = new List<TaxSheet>();

                foreach (DataRow row in dt.Rows)
                {
                    // Passing a DataRow binds to FillData(object), so each row goes through the
                    // mapper above; an empty table yields an empty list.
                    TaxSheet taxsheetInfo = (TaxSheet)FillData(row);
                    taxsheetInfoList.Add(taxsheetInfo);
                }

                return taxsheetInfoList;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }

}
