/*
 * Builds stored-procedure command parameters for tax location aliases and maps alias rows to
 * TaxLocationAlias objects. It has no query or save of its own: GetData, SaveData and the
 * single-object Param_Insert throw NotSupportedException. DLTaxLocation creates an instance to
 * queue alias commands in its own batch and to map the alias result table. Two Param_Insert
 * overloads cover the two save paths: one takes the location code from another command's
 * parameter, the other from a known code string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;


namespace Retail.DataLayer
{
    public class DLTaxLocationAlias : CDataLayerBase, IDataLayer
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
                // Both arguments get "%", the value used for the unfiltered lookup.
                return this.Param_Select("%", "%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조건조회용 파라미터
        /// </summary>
        /// <param name="taxlocationcode"></param>
        /// <param name="ino"></param>
        /// <returns></returns>
        public CommandParameter Param_Select(string taxlocationcode, string ino)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_TaxLocationAlias_GetAll");
                // Location code and INO together select the rows; DLTaxLocation.GetData passes its
                // own code argument here.
                param.AddParameter("@TaxLocation_CODE", taxlocationcode);
                param.AddParameter("@INO", ino);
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
            // Not supported; the two overloads below take the location code as an extra argument.
            throw new NotSupportedException();
        }

        public CommandParameter Param_Insert(CommandParameter taxlocationparam, TaxLocationAlias taxlocationalias)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_TaxLocationAlias_Insert");

                param.AddParameter(taxlocationparam["@TaxLocation_CODE"]);
                // INO is an Int output, so the number the procedure produces can be read back
                // after the batch runs.
                param.AddParameter("@INO", ConvertUtil.Instance.ToString(taxlocationalias.INO), ParameterDirection.Output, SqlDbType.Int);
                param.AddParameter("@Arias", ConvertUtil.Instance.ToString(taxlocationalias.Arias));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxlocationalias.HIDE));

                taxlocationalias.CommandParameter = param;
                // CmdParamID ties the alias to this command, letting DLTaxLocation.SaveData find
                // its @INO output among all commands in the batch.
                taxlocationalias.CmdParamID = param.UniqueID;

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Used when the location already exists and its code is known; the code must be non-null
        /// because it is trimmed before sending. This overload stores the command but not
        /// CmdParamID, and SaveData reads INO back only on the new-location path, which uses the
        /// overload above.
        /// </summary>
        public CommandParameter Param_Insert(string taxlocationcode, TaxLocationAlias taxlocationalias)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_TaxLocationAlias_Insert");

                param.AddParameter("@TaxLocation_CODE", taxlocationcode.Trim());
                param.AddParameter("@INO", ConvertUtil.Instance.ToString(taxlocationalias.INO), ParameterDirection.Output, SqlDbType.Int);
                param.AddParameter("@Arias", ConvertUtil.Instance.ToString(taxlocationalias.Arias));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxlocationalias.HIDE));

                taxlocationalias.CommandParameter = param;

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
                TaxLocationAlias taxlocationalias = (TaxLocationAlias)obj;

                CommandParameter param = new CommandParameter("sp_PB_TaxLocationAlias_Update");

                // Code and INO are plain inputs that together identify the alias row to update.
                param.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToString(taxlocationalias.TaxLocation_CODE));
                param.AddParameter("@INO", ConvertUtil.Instance.ToString(taxlocationalias.INO));
                param.AddParameter("@Arias", ConvertUtil.Instance.ToString(taxlocationalias.Arias));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxlocationalias.HIDE));

                taxlocationalias.CommandParameter = param;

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
            try
            {
                TaxLocationAlias taxlocationalias = (TaxLocationAlias)obj;

                CommandParameter param = new CommandParameter("sp_PB_TaxLocationAlias_Delete");

                // TaxLocation_CODE must not be null, since Trim is called on it before the
                // conversion.
                param.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToString(taxlocationalias.TaxLocation_CODE.Trim()));
                param.AddParameter("@INO", ConvertUtil.Instance.ToString(taxlocationalias.INO));

                taxlocationalias.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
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

            // As in DLTaxLocation.FillData, Reg_Employee holds the employee name looked up from
            // the stored code and HIDE uses "0" as the fallback; TaxLocation_CODE is the value
            // DLTaxLocation.Merge matches on.
            TaxLocationAlias taxlocationalias = new TaxLocationAlias()
                        {
                            TaxLocation_CODE    = ConvertUtil.Instance.ToString(dr["TaxLocation_CODE"]),
                            INO                 = ConvertUtil.Instance.ToString(dr["INO"]),
                            Arias               = ConvertUtil.Instance.ToString(dr["Arias"]),
                            Reg_Employee        = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                            Reg_Date            = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                            HIDE                = ConvertUtil.Instance.ToString(dr["HIDE"], "0"),
                        };
                // Marked R so rows read from the database count as unchanged.
                taxlocationalias.RowState = E_RowState.R;

                return taxlocationalias;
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
                List<TaxLocationAlias> taxlocationaliasList = new List<TaxLocationAlias>();

                // One object per row in table order; an empty table yields an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    TaxLocationAlias taxlocationalias = (TaxLocationAlias)this.FillData(dr);
                    taxlocationaliasList.Add(taxlocationalias);
                }
                return taxlocationaliasList;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
