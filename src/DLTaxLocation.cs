/*
 * Loads and saves tax locations together with their aliases by building stored-procedure command
 * parameters and running them as one batch through the base class. GetData sends a location select
 * and an alias select together, maps the two result tables to objects and attaches each location's
 * aliases by code. SaveData picks commands from the location's RowState and lets new aliases take
 * the location code produced by the location insert. It then runs the batch, copies output codes
 * back and marks the objects as read. Each built command is also stored on the object it was built
 * from.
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
    /// Alias commands are built by DLTaxLocationAlias and queued in the same command list as the
    /// location command, so both kinds run through a single GetProc or ExecProc call.
    /// </summary>
    public class DLTaxLocation : CDataLayerBase, IDataLayer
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
                // Passes "%" in place of a code, the same value GetData() uses for the unfiltered
                // lookup.
                return this.Param_Select("%");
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
        /// <returns></returns>
        public CommandParameter Param_Select(string taxlocationcode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_TaxLocation_GetAll");

                // The code is sent as given, so a caller can pass "%" or one specific code.
                param.AddParameter("@TaxLocation_CODE", taxlocationcode);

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
                TaxLocation taxlocation = (TaxLocation)obj;

                CommandParameter param = new CommandParameter("sp_PB_TaxLocation_Insert");

                // Declared as an Int output because the location code is not known before the
                // insert runs; SaveData reads it back from this parameter after ExecProc, and
                // alias inserts in the same batch take this same parameter entry.
                param.AddParameter("@TaxLocation_CODE", taxlocation.TaxLocation_CODE, ParameterDirection.Output, SqlDbType.Int);
                param.AddParameter("@Name", ConvertUtil.Instance.ToString(taxlocation.Name));
                param.AddParameter("@Type", ConvertUtil.Instance.ToString(taxlocation.Type));
                param.AddParameter("@Description", ConvertUtil.Instance.ToString(taxlocation.Description));
                // The registering employee comes from the logged-in user, so
                // LoginEmployee.Instance must be set and be an Employee, or the cast or member
                // access throws.
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxlocation.HIDE));

                // Keeps the command on the object so its parameters can be reached from the object
                // after execution.
                taxlocation.CommandParameter = param;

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
                TaxLocation taxlocation = (TaxLocation)obj;

                CommandParameter param = new CommandParameter("sp_PB_TaxLocation_Update");

                // Here the code is an input value that identifies the existing row, unlike the
                // output declared in Param_Insert.
                param.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToString(taxlocation.TaxLocation_CODE));
                param.AddParameter("@Name", ConvertUtil.Instance.ToString(taxlocation.Name));
                param.AddParameter("@Type", ConvertUtil.Instance.ToString(taxlocation.Type));
                param.AddParameter("@Description", ConvertUtil.Instance.ToString(taxlocation.Description));
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", ConvertUtil.Instance.ToString(taxlocation.HIDE));

                taxlocation.CommandParameter = param;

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
                TaxLocation taxlocation = (TaxLocation)obj;

                CommandParameter param = new CommandParameter("sp_PB_TaxLocation_Delete");

                param.AddParameter("@TaxLocation_CODE", taxlocation.TaxLocation_CODE);

                taxlocation.CommandParameter = param;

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
            try
            {
                // Forwards to the filtered overload with "%"; the result is the merged
                // List<TaxLocation>, returned as object.
                return this.GetData("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 조건조회
        /// </summary>
        /// <param name="taxlocationcode"></param>
        /// <returns></returns>
        public List<TaxLocation> GetData(string taxlocationcode)
        {
            try
            {
                // The alias data layer builds the second command and maps the second result table.
                DLTaxLocationAlias dlTaxLocationAlias = new DLTaxLocationAlias();

                //1. 파라미터
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // The order of these two Add calls fixes the table order: the code below reads
                // locations from Tables[0] and aliases from Tables[1], so swapping them would map
                // each table with the wrong mapper.
                cmdParamList.Add(this.Param_Select(taxlocationcode));
                // Aliases are selected with the same location code as the locations, so a "%" call
                // loads aliases for every location.
                cmdParamList.Add(dlTaxLocationAlias.Param_Select(taxlocationcode, ""));

                //2. 프로시저 실행
                DataSet rDs = this.GetProc(ref cmdParamList);

                //3. 결과 추출
                List<TaxLocation> taxlocationList = (List<TaxLocation>)this.FillData(rDs.Tables[0]);
                // FillData(DataTable) returns object, hence the casts; an empty table gives an
                // empty list.
                List<TaxLocationAlias> taxLocationAliasList = (List<TaxLocationAlias>)dlTaxLocationAlias.FillData(rDs.Tables[1]);

                // Merge returns the same list it is given, with each location's alias list filled
                // in.
                return this.Merge(taxlocationList, taxLocationAliasList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 등록 및 수정
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object SaveData(object obj)
        {
            try
            {
                TaxLocation taxlocation    = (TaxLocation)obj;
                DLTaxLocationAlias dlTaxLocationAlias = new DLTaxLocationAlias();

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Only I, U and D are handled; a location in any other state adds no command.
                switch (taxlocation.RowState)
                {
                    case E_RowState.I:
                        // Kept in a local so each alias insert can reference this command's
                        // @TaxLocation_CODE output parameter.
                        CommandParameter taxParam = this.Param_Insert(taxlocation);
                        cmdParamList.Add(taxParam);
                        // Every alias in the list is queued for insert here, whatever its own
                        // RowState.
                        taxlocation.TaxLocationAliasList.ForEach(taxLocationAlias =>
                                                                   cmdParamList.Add(dlTaxLocationAlias.Param_Insert(taxParam, taxLocationAlias)));
                                                                   break;

                    case E_RowState.U:
                        cmdParamList.Add(this.Param_Update(taxlocation));
                        taxlocation.TaxLocationAliasList.ForEach(taxLocationAlias =>
                        {
                            switch (taxLocationAlias.RowState)
                            {   // 새로추가
                                case E_RowState.I:
                                    cmdParamList.Add(dlTaxLocationAlias.Param_Insert(taxlocation.TaxLocation_CODE, taxLocationAlias));
                                    break;
                                case E_RowState.U:
                                    cmdParamList.Add(dlTaxLocationAlias.Param_Update(taxLocationAlias));
                                    break;
                            }                            
                        });
                        break;

                    case E_RowState.D:
                        cmdParamList.Add(this.Param_Update(taxlocation));
                        break;
                }

                //2. 프로시저 실행
                this.ExecProc(ref cmdParamList);

                //3. 결과 추출
                if (taxlocation.RowState == E_RowState.I)
                {
                    // cmdParamList[0] is the location insert because it was added first; its
                    // output parameter now holds the new code.
                    taxlocation.TaxLocation_CODE = cmdParamList[0].GetParameterValue("@TaxLocation_CODE");
                    taxlocation.RowState = E_RowState.R;

                    taxlocation.TaxLocationAliasList.ForEach(taxLocationAlias =>
                    {
                        // Only inserted aliases carry an @INO output; GetParameterValue finds each
                        // alias's own command in the batch by the CmdParamID recorded in
                        // DLTaxLocationAlias.Param_Insert.
                        if (taxLocationAlias.RowState == E_RowState.I)
                            taxLocationAlias.INO = this.GetParameterValue(cmdParamList, taxLocationAlias.CmdParamID, "@INO");
 
                        taxLocationAlias.RowState = E_RowState.R;
                    });
                }

                // Reached only when ExecProc returns; if it throws, the re-throw leaves every
                // RowState as it was.
                taxlocation.RowState = E_RowState.R;

                return taxlocation;
            }
            catch
            {
                throw;
            }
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

                // Reg_Employee is turned into an employee name through g_EmployeeInfo, so the
                // object holds a name rather than the stored code; HIDE is converted with "0"
                // passed as the fallback.
                TaxLocation taxlocation = new TaxLocation()
                        {
                            TaxLocation_CODE    = ConvertUtil.Instance.ToString(dr["TaxLocation_CODE"]),
                            Name                = ConvertUtil.Instance.ToString(dr["Name"]),
                            Type                = ConvertUtil.Instance.ToString(dr["Type"]),
                            Description         = ConvertUtil.Instance.ToString(dr["Description"]),
                            Reg_Employee        = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                            Reg_Date            = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                            HIDE                = ConvertUtil.Instance.ToString(dr["HIDE"], "0"),
                        };
                // R marks the object as matching the database, so SaveData adds no command for it
                // until its state changes.
                taxlocation.RowState = E_RowState.R;

                return taxlocation;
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
                List<TaxLocation> taxlocationList = new List<TaxLocation>();

                // One object per row in table order; an empty table yields an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    TaxLocation taxlocation = (TaxLocation)this.FillData(dr);
                    taxlocationList.Add(taxlocation);
                }
                return taxlocationList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Matches aliases to locations by exact string equality of TaxLocation_CODE and replaces
        /// each location's alias list rather than appending to it. A location with no match gets an
        /// empty list, and an alias whose code matches no location is left out. For example,
        /// aliases with codes 1, 1 and 2 give location 1 two aliases and location 2 one. Each
        /// location scans the whole alias list.
        /// </summary>
        public List<TaxLocation> Merge(List<TaxLocation> taxlocationlist, List<TaxLocationAlias> taxlocationaliaslist)
        {
            try
            {
                taxlocationlist.ForEach(location => location.TaxLocationAliasList =
                                                    taxlocationaliaslist.FindAll(p => p.TaxLocation_CODE == location.TaxLocation_CODE));

                return taxlocationlist;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
