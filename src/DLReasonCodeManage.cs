/*
 * Builds the stored-procedure commands for reason codes and maps their result rows to
 * ReasonCodeManage objects. GetData runs the select for one code group through the base class
 * GetProc and maps the first table. SaveData builds an insert or update command per changed object
 * and executes them together with ExecProc. It then copies the generated @ReasonCode and
 * @CodeSerialNo back into inserted objects and marks the whole list Unchanged. Each command is
 * kept on its object's CommandParameter property, which is how SaveData finds the output values
 * after execution.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// ReasonCode Layer Class
    /// </summary>
    public class DLReasonCodeManage : CDataLayerBase
    {
        /// <summary>
        /// The parameterless constructor leaves AccessLayer as the base class sets it; the second
        /// constructor calls it first and then assigns the given access layer.
        /// </summary>
        public DLReasonCodeManage() { }
        /// <summary>
        /// ReasonCode 테이블 데이터 레이어 생성자
        /// </summary>
        /// <param name="iaccesslayer"></param>
        public DLReasonCodeManage(IAccessLayer iaccesslayer) : this()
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

        /// <summary>
        /// Select
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Delegates with "%" as the code group; what that value matches is decided by the
                // stored procedure.
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Select
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select(string codegroup)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_ReasonCodeManage_Get");
                param.AddParameter("@CodeGroup", codegroup);

                return param;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="reasoncodemanage"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(ReasonCodeManage reasoncodemanage)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_ReasonCodeManage_Insert");

                // @ReasonCode is an output VarChar(4) and @CodeSerialNo an input/output Char(3),
                // so the procedure can hand back the generated code and a serial number. SaveData
                // reads both back after execution.
                param.AddParameter("@ReasonCode", reasoncodemanage.ReasonCode, ParameterDirection.Output, SqlDbType.VarChar, 4);
                param.AddParameter("@CodeGroup", reasoncodemanage.CodeGroup);
                param.AddParameter("@CodeSerialNo", reasoncodemanage.CodeSerialNo, ParameterDirection.InputOutput, SqlDbType.Char, 3);
                param.AddParameter("@CodeName", reasoncodemanage.CodeName);
                // The registering employee is always the logged-in one, not the object's
                // Reg_Employee field. The cast requires LoginEmployee.Instance to be an Employee.
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", reasoncodemanage.HIDE);

                reasoncodemanage.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="reasoncodemanage"></param>
        /// <returns></returns>
        public CommandParameter Param_Update(ReasonCodeManage reasoncodemanage)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_ReasonCodeManage_Update");
                // Unlike the insert, every parameter here is plain input, so nothing is read back
                // after an update.
                param.AddParameter("@ReasonCode", reasoncodemanage.ReasonCode);
                param.AddParameter("@CodeGroup", reasoncodemanage.CodeGroup);
                param.AddParameter("@CodeSerialNo", reasoncodemanage.CodeSerialNo);
                param.AddParameter("@CodeName", reasoncodemanage.CodeName);
                param.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                param.AddParameter("@HIDE", reasoncodemanage.HIDE);

                reasoncodemanage.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="reasoncodemanage"></param>
        /// <returns></returns>
        public CommandParameter Param_Delete(ReasonCodeManage reasoncodemanage)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_ReasonCodeManage_Delete");
                // Only the reason code is sent to identify the row.
                param.AddParameter("@ReasonCode", reasoncodemanage.ReasonCode);

                reasoncodemanage.CommandParameter = param;

                return param;
            }
            catch
            {
                throw;
            }
        }
        
        public List<ReasonCodeManage> GetData(string codegroup)
        {
            try
            {
                // Runs a single command, passed by ref to GetProc, and maps only the first table
                // of the result.
                CommandParameter param = Param_Select(codegroup);
                DataSet dataset = GetProc(ref param);

                return FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                // The argument must be a List<ReasonCodeManage>; any other type fails this cast
                // with InvalidCastException.
                List<ReasonCodeManage> reasoncodemanagelist = (List<ReasonCodeManage>)obj;

                List<CommandParameter> paramlist = new List<CommandParameter>();
                foreach (ReasonCodeManage reasoncodemanage in reasoncodemanagelist)
                {
                    // Only Inserted and Modified objects get a command; all other states add
                    // nothing to the batch.
                    switch (reasoncodemanage.RowState)
                    {
                        case E_RowState.Inserted:
                            paramlist.Add(Param_Insert(reasoncodemanage));
                            break;
                        case E_RowState.Modified:
                            paramlist.Add(Param_Update(reasoncodemanage));
                            break;
                        default:
                            break;
                    } //end switch
                } //end foreach

                // All commands run in one ExecProc call after the loop, so output parameters are
                // read only once the whole batch has returned.
                ExecProc(ref paramlist);

                //sync
                foreach (ReasonCodeManage reasoncodemanage in reasoncodemanagelist)
                {
                    // This sync must run before the state reset below, because it picks out new
                    // objects by their Inserted state. After the reset no object would match.
                    if (reasoncodemanage.RowState == E_RowState.Inserted)
                    {
                        reasoncodemanage.ReasonCode = ((CommandParameter)reasoncodemanage.CommandParameter).GetParameterValue("@ReasonCode");
                        reasoncodemanage.CodeSerialNo = ((CommandParameter)reasoncodemanage.CommandParameter).GetParameterValue("@CodeSerialNo");
                    }
                }

                //state update
                reasoncodemanagelist.ForEach(p => { p.RowState = E_RowState.Unchanged; });

                return reasoncodemanagelist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이타레이어에서 사용하기 용이한 vo 변환 처리
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ReasonCodeManage FillData(DataRow dr)
        {
            try
            {
                // Every column is read with dr[...], so the result table must contain all seven.
                // CodeGroupName is looked up from the CodeGroup value through
                // UnitCode<ReasonCodeManage.UnitCodeCodeGroup>.
                ReasonCodeManage reasoncodemanage = new ReasonCodeManage()
                {
                    ReasonCode = ConvertUtil.Instance.ToString(dr["ReasonCode"]),
                    CodeGroup = ConvertUtil.Instance.ToString(dr["CodeGroup"]),
                    CodeSerialNo = ConvertUtil.Instance.ToString(dr["CodeSerialNo"]),
                    CodeName = ConvertUtil.Instance.ToString(dr["CodeName"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),

                    CodeGroupName = UnitCode<ReasonCodeManage.UnitCodeCodeGroup>.Name(ConvertUtil.Instance.ToString(dr["CodeGroup"])),
                };

                // Rows loaded from the database start Unchanged, so SaveData ignores them until
                // they are edited.
                reasoncodemanage.RowState = E_RowState.Unchanged;

                return reasoncodemanage;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이타테이블을 List 데이타로 처리
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public List<ReasonCodeManage> FillData(object obj)
        {
            try
            {
                // Takes object but requires a DataTable; the cast throws for anything else.
                DataTable dt = (DataTable)obj;

                List<ReasonCodeManage> reasoncodemanagelist = new List<ReasonCodeManage>();
                foreach (DataRow dr in dt.Rows)
                {
                    ReasonCodeManage reasoncodemanage = FillData(dr);
                    reasoncodemanagelist.Add(reasoncodemanage);
                }
                return reasoncodemanagelist;
            }
            catch
            {
                throw;
            }
        }
    } //end class
} //end namespace
