/*
 * Loads, saves and maps zip-code rows that carry address parts and a delivery charge and fee.
 * GetData runs sp_PB_ZipCode_Get with a search text and maps table 0 to ZipCode objects sorted by
 * SIDO. SaveData picks one insert, update or delete command by RowState and runs it with ExecProc.
 * It then reads back the generated SEQ for inserts and marks the object Loaded. Param_Insert
 * records the command's UniqueID on the object, and SaveData needs that ID to find the command
 * after execution.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// 설명 : ZipCode DataLayer
/// </summary>
namespace Retail.DataLayer
{
    public class DLZipCode : CDataLayerBase, IDataLayer
    {
        #region 생성자, 소멸자

        public DLZipCode()
            : base()
        {
        }

        /// <summary>
        /// The injected access layer is assigned after this() has run the base constructor, so it
        /// is the last value set.
        /// </summary>
        public DLZipCode(IAccessLayer iaccesslayer)
            : this()
        {
            AccessLayer = iaccesslayer;
        }

        #endregion

        #region Command Parameter 생성

        /// <summary>
        /// ZipCode CommandParameter 전체조회
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select()
        {
            try
            {
                // Delegates with "%" as the search text; the parameterless GetData follows the
                // same path.
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ZipCode CommandParameter 조회
        /// </summary>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Select(string searchtext)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_ZipCode_Get");
                // The search text goes to @ZIP unchanged.
                cmdParam.AddParameter("@ZIP", searchtext);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ZipCode CommandParameter 등록
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                ZipCode zipCodeInfo = (ZipCode)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_ZipCode_Insert");
                // seq는 자동증가이므로 output으로 설정
                cmdParam.AddParameter("@SEQ", zipCodeInfo.SEQ, ParameterDirection.Output, SqlDbType.Int);
                cmdParam.AddParameter("@ZIP", zipCodeInfo.ZIP);
                cmdParam.AddParameter("@SIDO", zipCodeInfo.SIDO);
                cmdParam.AddParameter("@GUGUN", zipCodeInfo.GUGUN);
                cmdParam.AddParameter("@DONG", zipCodeInfo.DONG);
                cmdParam.AddParameter("@RI", zipCodeInfo.RI);
                cmdParam.AddParameter("@BUNJI", zipCodeInfo.BUNJI);

                cmdParam.AddParameter("@Delivery_EMPCharge", zipCodeInfo.Delivery_EMPCharge);
                cmdParam.AddParameter("@Delivery_Fee", zipCodeInfo.Delivery_Fee);

                // Reg_Employee comes from the object, not from the logged-in employee. On objects
                // built by FillData, it holds the name returned by GetEmployeeName.
                cmdParam.AddParameter("@Reg_Employee", zipCodeInfo.Reg_Employee);
                cmdParam.AddParameter("@HIDE", zipCodeInfo.HIDE);

                zipCodeInfo.CommandParameter = cmdParam;
                // Copying UniqueID to CmdParamID lets SaveData pick this command's @SEQ output out
                // of the list with GetParameterValue; without it, the generated key could not be
                // matched to this object.
                zipCodeInfo.CmdParamID = cmdParam.UniqueID;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ZipCode CommandParameter 수정
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Update(object obj)
        {
            try
            {
                ZipCode zipCodeInfo = (ZipCode)obj;

                CommandParameter cmdParam = new CommandParameter("sp_PB_ZipCode_Update");
                // SEQ identifies the row to change. Every other column is sent as the object holds
                // it, whether or not it changed.
                cmdParam.AddParameter("@SEQ", zipCodeInfo.SEQ);
                cmdParam.AddParameter("@ZIP", zipCodeInfo.ZIP);
                cmdParam.AddParameter("@SIDO", zipCodeInfo.SIDO);
                cmdParam.AddParameter("@GUGUN", zipCodeInfo.GUGUN);
                cmdParam.AddParameter("@DONG", zipCodeInfo.DONG);
                cmdParam.AddParameter("@RI", zipCodeInfo.RI);
                cmdParam.AddParameter("@BUNJI", zipCodeInfo.BUNJI);
 
                cmdParam.AddParameter("@Delivery_EMPCharge", zipCodeInfo.Delivery_EMPCharge);
                cmdParam.AddParameter("@Delivery_Fee", zipCodeInfo.Delivery_Fee);

                cmdParam.AddParameter("@Reg_Employee", zipCodeInfo.Reg_Employee);
                cmdParam.AddParameter("@HIDE", zipCodeInfo.HIDE);

                zipCodeInfo.CommandParameter = cmdParam;

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ZipCode CommandParameter 삭제 (Hide를 1로)
        /// </summary>
        /// <param name="obj">대상객체</param>
        /// <returns>CommandParameter</returns>
        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                ZipCode zipCodeInfo = (ZipCode)obj;

                // SaveData uses this procedure for rows whose state is Deleted.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Zipcode_Delete");
                // Only SEQ is sent with this command.
                cmdParam.AddParameter("@SEQ", zipCodeInfo.SEQ);

                zipCodeInfo.CommandParameter = cmdParam;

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
        /// ZipCode 데이터 조회
        /// </summary>
        public object GetData()
        {
            try
            {
                return GetData("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ZipCode 데이터 조회
        /// </summary>
        public object GetData(string searchtext)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();
                paramList.Add(Param_Select(searchtext));

                // Only one command is sent, so the result is read at table 0 alone.
                DataSet ds = GetProc(ref paramList);

                // The cast reflects that FillData returns a List<ZipCode> typed as object.
                return (List<ZipCode>)FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ZipCode 데이터 저장
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                ZipCode zipCodeInfo = (ZipCode)obj;

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // A deleted row is sent through the delete procedure, which hides it by SEQ.
                switch (zipCodeInfo.RowState)
                {
                    case E_RowState.Inserted:
                        cmdParamList.Add(Param_Insert(zipCodeInfo));
                        break;

                    case E_RowState.Modified:
                        cmdParamList.Add(Param_Update(zipCodeInfo));
                        break;

                    case E_RowState.Deleted:
                        cmdParamList.Add(Param_Delete(zipCodeInfo));
                        break;
                }

                // ExecProc runs even when no case matched and the list is empty; the object is
                // still reset to Loaded afterwards.
                ExecProc(ref cmdParamList);

                // seq는 자동증가이므로.. (key update)
                if (zipCodeInfo.RowState == E_RowState.Inserted)
                {
                    // The state is still Inserted here because the reset to Loaded comes after
                    // this check; moving that reset above it would leave SEQ without the generated
                    // value. Example: if the procedure assigns 1523, SEQ receives that value
                    // through GetParameterValue.
                    zipCodeInfo.SEQ = GetParameterValue(cmdParamList, zipCodeInfo.CmdParamID, "@SEQ");
                }

                // A Deleted object is also set to Loaded and returned; callers keep it unless they
                // remove it themselves.
                zipCodeInfo.RowState = E_RowState.Loaded;

                return zipCodeInfo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ZipCode 데이터 정보 모델에 입력
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                // object -> DataTable
                DataTable dt = (DataTable)obj;

                // FillData
                List<ZipCode> zipCodeInfoList = new List<ZipCode>();
                // An empty table gives an empty list.
                foreach (DataRow row in dt.Rows)
                {
                    ZipCode zipCodeInfo = new ZipCode()
                    {
                        SEQ = ConvertUtil.Instance.ToString(row["SEQ"]),
                        ZIP = ConvertUtil.Instance.ToString(row["ZIP"]),
                        SIDO = ConvertUtil.Instance.ToString(row["SIDO"]),
                        GUGUN = ConvertUtil.Instance.ToString(row["GUGUN"]),
                        DONG = ConvertUtil.Instance.ToString(row["DONG"]),
                        RI = ConvertUtil.Instance.ToString(row["RI"]),
                        BUNJI = ConvertUtil.Instance.ToString(row["BUNJI"]),

                        Delivery_EMPCharge = ConvertUtil.Instance.ToDecimal(row["Delivery_EMPCharge"]).ToString(),
                        Delivery_Fee = ConvertUtil.Instance.ToDecimal(row["Delivery_Fee"]).ToString(),

                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(row["Reg_Employee"])),
                        Reg_Date = DateUtil.Instance.ToDateTime(row["Reg_Date"]).ToString(),
                        HIDE = ConvertUtil.Instance.ToString(row["HIDE"]),
                    };
                    // Delivery_EMPCharge and Delivery_Fee pass through ToDecimal and back to
                    // string, so decimal.ToString formats them in the current culture. Reg_Date is
                    // likewise reformatted through DateUtil. Each row starts as Loaded.
                    zipCodeInfo.RowState = E_RowState.Loaded;

                    zipCodeInfoList.Add(zipCodeInfo);
                }

                zipCodeInfoList.Sort(
                    delegate(ZipCode p1, ZipCode p2)
                    {
                        // string.CompareTo is culture-sensitive and List.Sort is not stable, so
                        // rows sharing a SIDO may come out in any order relative to the query's
                        // order. A null SIDO on the left side would throw.
                        return p1.SIDO.CompareTo(p2.SIDO);
                    }
                );

                return zipCodeInfoList;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }

}
