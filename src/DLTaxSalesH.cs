/*
 * Builds stored-procedure calls for tax-report headers and turns result rows into TaxSalesH
 * objects, each holding its TaxSalesD lines. GetData batches four queries (headers, details, tax
 * locations, tax rates) into one GetProc call. It fills each result table with its own data layer,
 * then links details to rates, to locations and finally to headers. SaveData gathers the header
 * command and its detail commands into one list and runs them together with ExecProc. It then
 * copies generated keys back into the objects and marks every row Loaded. The Param_ builders also
 * store each command on the object it was built from.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// 설명 : 세무신고 DataLayer
/// </summary>
namespace Retail.DataLayer
{
    public class DLTaxSalesH : CDataLayerBase, IDataLayer
    {
        #region Command Parameter 생성

        /// <summary>
        /// 세무신고 등록부 CommandParameter 전체조회
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Passes "%" in place of a real code. Every try/catch in this class only rethrows,
                // so exceptions reach the caller with their original stack trace.
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세무신고 등록부 CommandParameter 조회조건
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select(string taxsalehcode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSalesH_GetAll");
                // The code is passed through as given, with no trimming or null check here.
                cmdParam.AddParameter("@TaxSalesH_CODE", taxsalehcode);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세무신고 등록부 CommandParameter 등록
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                TaxSalesH taxSalesInfo = (TaxSalesH)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSalesH_Insert");
                // The code is registered as a VarChar output of size 2, so the value the object
                // carries does not identify the new row. SaveData reads the procedure's output
                // back from the first command in its list.
                cmdParam.AddParameter("@TaxSalesH_CODE", taxSalesInfo.TaxSalesH_CODE, ParameterDirection.Output, SqlDbType.VarChar, 2);
                // Trim is called directly on the name and the address, so a null TaxSalesHName or
                // TaxAdd throws NullReferenceException before the command is finished.
                cmdParam.AddParameter("@TaxSalesHName", taxSalesInfo.TaxSalesHName.Trim());
                cmdParam.AddParameter("@TaxAdd", taxSalesInfo.TaxAdd.Trim());
                cmdParam.AddParameter("@HIDE", taxSalesInfo.HIDE);
                // The registering employee is the logged-in employee's code, not the object's
                // Reg_Employee, which FillData fills with a display name.
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);

                // Keeping the command on the object lets later code reach this same parameter set
                // after execution.
                taxSalesInfo.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세무신고 등록부 CommandParameter 수정
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                TaxSalesH taxSalesInfo = (TaxSalesH)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSalesH_Update");
                // Unlike the insert, the code here is a plain input, so it must already hold the
                // row's existing key, for example one set by FillData or by an earlier SaveData.
                cmdParam.AddParameter("@TaxSalesH_CODE", taxSalesInfo.TaxSalesH_CODE);
                cmdParam.AddParameter("@TaxSalesHName", taxSalesInfo.TaxSalesHName.Trim());
                cmdParam.AddParameter("@TaxAdd", taxSalesInfo.TaxAdd.Trim());
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", taxSalesInfo.HIDE);

                taxSalesInfo.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세무신고 등록부 CommandParameter 삭제
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                TaxSalesH taxSalesInfo = (TaxSalesH)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_TaxSalesH_Delete");
                // Only the header code is sent. SaveData adds no detail commands when the header
                // itself is Deleted.
                cmdParam.AddParameter("@TaxSalesH_CODE", taxSalesInfo.TaxSalesH_CODE);

                taxSalesInfo.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Get, Save, FillData 등 (자식인 TaxSalesD를 데이터를 가져오고 관계매핑까지 한 내부메소드 포함)

        /// <summary>
        /// 세무신고 등록부 데이터 조회
        /// </summary>
        public object GetData()
        {
            try
            {
                // The parameterless overload returns null without querying; loading goes through
                // the overload that takes three list references.
                return null;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세무신고 등록부 데이터 조회
        /// </summary>
        public object GetData(ref List<TaxSalesH> taxsalehList, ref List<TaxLocation> taxlocationList, ref List<Tax> taxlist)
        {
            try
            {
                // The helper layers are created per call and serve only to build parameters, fill
                // their tables and link the results.
                DLTaxSalesD dlTaxSalesD = new DLTaxSalesD();
                DLTaxLocation dlTaxLocation = new DLTaxLocation();
                DLTax dlTax = new DLTax();

                // Header
                List<CommandParameter> paramList = new List<CommandParameter>();
                // The order of these four additions fixes the table order in the returned DataSet:
                // 0 headers, 1 details, 2 locations, 3 tax rates. The Fill step below reads the
                // tables by those indexes.
                paramList.Add(Param_Select());

                // Detail
                paramList.Add(dlTaxSalesD.Param_Select());

                // 지역 조회
                paramList.Add(dlTaxLocation.Param_Select("%"));

                // 세율
                paramList.Add(dlTax.Param_Select());


                // 데이터 읽기
                DataSet ds = GetProc(ref paramList);

                // Fill
                taxsalehList = (List<TaxSalesH>)FillData(ds.Tables[0]);
                // Details are held only in this local list; callers reach them through each
                // header's TaxSalesDList once Merge has run.
                List<TaxSalesD> taxSalesDList = (List<TaxSalesD>)(dlTaxSalesD.FillData(ds.Tables[1]));
                taxlocationList = (List<TaxLocation>)dlTaxLocation.FillData(ds.Tables[2]);
                taxlist = (List<Tax>)dlTax.FillData(ds.Tables[3]);


                // 연결 (매핑)
                dlTaxSalesD.Merge(taxSalesDList, taxlist);
                // Details are linked to tax rates and locations before being attached to headers,
                // so each header receives detail objects that already carry those links.
                dlTaxSalesD.Merge(taxSalesDList, taxlocationList);
                // Returns the same list object that was assigned to taxsalehList, now with details
                // attached.
                return Merge(taxsalehList, taxSalesDList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세무신고 등록부 저장
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                //--------------------------
                // 1. 초기화 & 선언
                //--------------------------
                TaxSalesH taxSalesH = (TaxSalesH)obj;
                DLTaxSalesD dlTaxSalesD = new DLTaxSalesD();

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Only the Inserted, Modified and Deleted states produce commands. A header in any
                // other state leaves the list empty, yet ExecProc still runs and all row states
                // are still reset.
                switch (taxSalesH.RowState)
                {
                    case E_RowState.Inserted:
                        // The header insert is kept in a variable and added first, which is why
                        // the key update below can read it as cmdParamList[0].
                        CommandParameter taxSalesHParam = Param_Insert(taxSalesH);
                        cmdParamList.Add(taxSalesHParam);

                        taxSalesH.TaxSalesDList.ForEach(delegate(TaxSalesD taxSalesD)
                        {
                            // Each detail insert is given the header's command, whose
                            // @TaxSalesH_CODE output is only known after execution. For a new
                            // header, every detail is sent as an insert regardless of its own
                            // RowState.
                            cmdParamList.Add(dlTaxSalesD.Param_Insert(taxSalesHParam, taxSalesD));
                        });
                        break;

                    case E_RowState.Modified:

                        cmdParamList.Add(Param_Update(taxSalesH));

                        taxSalesH.TaxSalesDList.ForEach(delegate(TaxSalesD taxSalesD)
                        {
                            // For an existing header, each detail is handled by its own state, and
                            // Loaded details add nothing. An Inserted detail uses the
                            // single-argument insert because the header code already exists.
                            switch (taxSalesD.RowState)
                            {
                                case E_RowState.Inserted:
                                    cmdParamList.Add(dlTaxSalesD.Param_Insert(taxSalesD));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dlTaxSalesD.Param_Update(taxSalesD));
                                    break;
                                case E_RowState.Deleted:
                                    cmdParamList.Add(dlTaxSalesD.Param_Delete(taxSalesD));
                                    break;
                            }
                        });
                        break;

                    case E_RowState.Deleted:

                        cmdParamList.Add(Param_Delete(taxSalesH));
                        break;
                }


                //--------------------------
                // 2. 저장
                //--------------------------
                ExecProc(ref cmdParamList);


                //--------------------------
                // 3. key update (자동증가인 경우)
                //--------------------------
                if (taxSalesH.RowState == E_RowState.Inserted)
                {
                    // Reads the generated code from the first command, which is the header insert.
                    // This check works only because the reset to Loaded happens in step 4, after
                    // this block; moving the reset earlier would skip the key copy. Example: if
                    // the procedure returns "07", the header's TaxSalesH_CODE becomes "07".
                    taxSalesH.TaxSalesH_CODE = cmdParamList[0].GetParameterValue("@TaxSalesH_CODE");
                }

                foreach (TaxSalesD taxSalesD in taxSalesH.TaxSalesDList)
                {
                    if (taxSalesD.RowState == E_RowState.Inserted)
                    {
                        // Each new detail takes the header's code, for example "07". Its SNO is
                        // looked up among all commands by the detail's CmdParamID, so that ID must
                        // match the command built for that detail.
                        taxSalesD.TaxSalesH_CODE = taxSalesH.TaxSalesH_CODE;
                        taxSalesD.SNO = GetParameterValue(cmdParamList, taxSalesD.CmdParamID, "@SNO");
                    }
                }


                //--------------------------
                // 4. rowstate 원복
                //--------------------------
                taxSalesH.RowState = E_RowState.Loaded;
                // Every detail is set to Loaded, including ones that were Deleted, and all of them
                // stay in TaxSalesDList.
                taxSalesH.TaxSalesDList.ForEach(delegate(TaxSalesD taxSalesD)
                {
                    taxSalesD.RowState = E_RowState.Loaded;
                });

                // Returns the same object that was passed in, now with updated keys and states.
                return taxSalesH;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region FillData

        /// <summary>
        /// 세무신고 header 데이터 정보 모델에 입력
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
                TaxSalesH taxSalesInfo = new TaxSalesH
                {
                    TaxSalesH_CODE = ConvertUtil.Instance.ToString(row["TaxSalesH_CODE"]),
                    TaxSalesHName = ConvertUtil.Instance.ToString(row["TaxSalesHName"]),
                    TaxAdd = ConvertUtil.Instance.ToString(row["TaxAdd"]),
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(row["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(row["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(row["HIDE"], "0"),
                };
                // Rows from the database start as Loaded, so SaveData builds no command for them
                // until their state changes. Reg_Employee is stored as the name from
                // GetEmployeeName, and HIDE is read with "0" as the second argument to ToString.
                taxSalesInfo.RowState = E_RowState.Loaded;


                return taxSalesInfo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세무신고 header 데이터 정보 모델에 입력
        /// @param - 대상객체를 DataTable 
        /// @return - object
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<TaxSalesH> taxSalesInfoList = new List<TaxSalesH>();

                foreach (DataRow row in dt.Rows)
                {
                    // A DataRow argument binds to FillData(object), not to the DataTable overload,
                    // so each row goes through the mapper above; an empty table gives an empty
                    // list.
                    TaxSalesH taxSalesInfo = (TaxSalesH)FillData(row);
                    taxSalesInfoList.Add(taxSalesInfo);
                }

                return taxSalesInfoList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  세무신고 header 데이터 정보 모델에 입력
        /// @param - storedprocedure 이름, DataSet 
        /// @return - object
        /// </summary>
        public object FillData(string storedprocedure, DataSet dataset)
        {
            try
            {
                // Only the header procedure's name is accepted, and only table 0 of the DataSet is
                // read; any other name throws UTongException.
                if (storedprocedure == "sp_PB_TaxSalesH_GetAll")
                {
                    return FillData(dataset.Tables[0]);
                }
                else
                {
                    throw new UTongException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion


        #region 내부 메서드

        /// <summary>
        /// 매핑(연결)
        /// @param- 세무신고 header 객체 리스트, detail 객체 리스트
        /// @return- 매핑이 완료 된 세무신고 header 객체 리스트
        /// </summary>
        public List<TaxSalesH> Merge(List<TaxSalesH> taxSalesHList, List<TaxSalesD> taxSalesDList)
        {
            try
            {
                taxSalesHList.ForEach(delegate(TaxSalesH taxSalesH)
            {
                // FindAll matches codes by string equality. A header with no matching detail gets
                // an empty list, and a detail whose code matches no header is attached nowhere.
                // Example: headers "01" and "02" with details coded "01", "01", "03" give "01" two
                // lines and "02" none. Each header scans the whole detail list.
                taxSalesH.TaxSalesDList = taxSalesDList.FindAll(delegate(TaxSalesD p) { return p.TaxSalesH_CODE == taxSalesH.TaxSalesH_CODE; });
            });

                // The header list is changed in place and returned.
                return taxSalesHList;
            }
            catch
            {
                throw;
            }

        }

        #endregion
    }

}
