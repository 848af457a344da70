/*
 * Builds the stored-procedure commands for reading and saving POSCheckAccount records and turns
 * their result rows back into POSCheckAccount objects. A query starts with sp_POSCheckAccount_Get.
 * Once that command has run elsewhere, FillData(CommandParameter) checks its procedure name and
 * maps its result table through the DataTable and DataRow overloads. Saving goes through
 * sp_POSCheckAccount_InsertUpdate, which can take its HNO from another command, so a row can be
 * tied to the number that command carries. Values reach the database as strings, decimals or
 * D_YYYYMMDD-formatted dates produced by ConvertUtil and DateUtil.
 */
using System.Data;
using System.Collections.Generic;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// 영업관리 선수금내역 데이터 레이어(POSCheckAccount)
    /// </summary>
    public class DLPOSCheckAcount : CDataLayerBase
    {
        /// <summary>
        /// 디폴트 생성자
        /// </summary>
        public DLPOSCheckAcount()
        {

        }

        /// <summary>
        /// 생성자(초기화)
        /// </summary>
        /// <param name="iaccesslayer"></param>
        public DLPOSCheckAcount(IAccessLayer iaccesslayer)
            : this()
        {
            // The chained default constructor runs first; this one only stores the given access
            // layer on the base class for later command execution.
            try
            {
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }
        #region GET Command

        /// <summary>
        /// 파라메터 생성 sp_POSCheckAccount_Get
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="poscode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="hno"></param>
        /// <param name="sno"></param>
        /// <returns></returns>
        public CommandParameter sp_POSCheckAccount_Get(
                                string storecode,
                                string poscode,
                                string startdate,
                                string enddate,
                                string hno,
                                string sno)
        {
            try
            {
                // FillData(CommandParameter) matches on this exact procedure text, so renaming it
                // here needs the same change there.
                CommandParameter param = new CommandParameter("sp_PB_POSCheckAccount_Get");

                param.AddParameter("@Store_CODE", storecode);
                param.AddParameter("@POS_CODE", poscode);
                param.AddParameter("@StartDate", startdate);
                param.AddParameter("@EndDate", enddate);
                param.AddParameter("@HNO", hno);
                param.AddParameter("@SNO", sno);
                // The language field comes from the logged-in employee singleton rather than from
                // a parameter, so the result depends on who is signed in when the command is
                // built.
                param.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return param;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region UPDATE, INSERT, DELETE Command

        /// <summary>
        /// 선수금조회 INSERT, UPDATE Param 생성
        /// </summary>
        /// <param name="param"></param>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        public CommandParameter sp_POSCheckAccount_InsertUpdate(CommandParameter param, POSCheckAccount valueObject)
        {
            try
            {
                CommandParameter retparam = new CommandParameter("sp_PB_POSCheckAccount_InsertUpdate");

                retparam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                retparam.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                retparam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
                // When a command is supplied, its @HNO parameter is added instead of
                // valueObject.HNO, so this row takes the number that command carries when the
                // batch runs; with param null the VO's own HNO string is sent.
                if (param != null)
                {
                    retparam.AddParameter(param.GetSqlParam("@HNO"));
                }
                else
                {
                    retparam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueObject.HNO));
                }

                // SNO is held as a string on the VO (see FillData) but sent as a decimal here, so
                // its text goes through ConvertUtil's decimal conversion.
                retparam.AddParameter("@SNO", ConvertUtil.Instance.ToDecimal(valueObject.SNO));
                // All three dates are sent as strings in DateUtil's D_YYYYMMDD format rather than
                // as date values.
                retparam.AddParameter("@PaymentDate", DateUtil.Instance.GetFormatString(valueObject.PaymentDate, DateUtil.DateTimeFormat.D_YYYYMMDD));
                retparam.AddParameter("@PaymentPlace", ConvertUtil.Instance.ToString(valueObject.PaymentPlace));
                // Unlike the neighbouring fields, ACCOUNT_CODE is passed without ConvertUtil, so
                // its value goes to the parameter unchanged.
                retparam.AddParameter("@ACCOUNT_CODE", valueObject.ACCOUNT_CODE);
                retparam.AddParameter("@IssueDate", DateUtil.Instance.GetFormatString(valueObject.IssueDate, DateUtil.DateTimeFormat.D_YYYYMMDD));
                retparam.AddParameter("@IssueName", ConvertUtil.Instance.ToString(valueObject.IssueName));
                retparam.AddParameter("@IssueBank", ConvertUtil.Instance.ToString(valueObject.IssueBank));
                retparam.AddParameter("@ExpirationDate", DateUtil.Instance.GetFormatString(valueObject.ExpirationDate, DateUtil.DateTimeFormat.D_YYYYMMDD));
                retparam.AddParameter("@Arguments", ConvertUtil.Instance.ToString(valueObject.Arguments));

                // Keeps the command reachable from the VO after this method returns, alongside the
                // returned reference.
                valueObject.CommandParameter = retparam;

                return retparam;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region FillData : DataRow -> VO
        /// <summary>
        /// DataRow -> VO
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row gives a null result instead of an exception; the DataTable overload
                // never passes null because it only iterates existing rows.
                if (dr == null) 
                {
                    return null;
                }

                // Key and data columns are read with the DataRow indexer, which throws if a column
                // is missing from the result, while the three display names are read through
                // DataRowFieldValue.
                POSCheckAccount valueObject	= new POSCheckAccount
                    {				
                       Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]) ,	
                       POS_CODE	= ConvertUtil.Instance.ToString(dr["POS_CODE"]) ,
                       HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]) ,					
                       HNO	= ConvertUtil.Instance.ToString(dr["HNO"]) ,				
                       SNO	= ConvertUtil.Instance.ToString(dr["SNO"]) ,					
                       PaymentDate = ConvertUtil.Instance.ToDateTime(dr["PaymentDate"]) ,
                       PaymentPlace	= ConvertUtil.Instance.ToString(dr["PaymentPlace"]) ,
                       ACCOUNT_CODE	= ConvertUtil.Instance.ToString(dr["ACCOUNT_CODE"]),				
                       IssueDate = ConvertUtil.Instance.ToDateTime(dr["IssueDate"]) ,
                       IssueName = ConvertUtil.Instance.ToString(dr["IssueName"]) ,			
                       IssueBank = ConvertUtil.Instance.ToString(dr["IssueBank"]) ,			
                       ExpirationDate = ConvertUtil.Instance.ToDateTime(dr["ExpirationDate"]) ,
                       Arguments = ConvertUtil.Instance.ToString(dr["Arguments"]) ,

                       StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                       POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName"),
                       ACCOUNTName = ConvertUtil.Instance.DataRowFieldValue(dr, "ACCOUNTName")
                    };

                // Marks the freshly loaded object as Original, matching the database, so it is not
                // treated as a new or changed row.
                valueObject.RowState = E_RowState.Original;

                return valueObject;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region FillData : DataTable -> VOList

        /// <summary>
        /// DataTable -> VOList
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public object FillData(DataTable dt)
        {
            try
            {
                // An empty table yields an empty list, not null; the list is returned as object,
                // so callers must cast it to List<POSCheckAccount>.
                List<POSCheckAccount> posCheckAccountList = new List<POSCheckAccount>();

                foreach(DataRow dr in dt.Rows)
                    posCheckAccountList.Add((POSCheckAccount)FillData(dr));

                return posCheckAccountList;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region FillData : CommandParameter -> VO
        /// <summary>
        /// CommandParameter -> VO
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only results of sp_PB_POSCheckAccount_Get are accepted; the rows come from the
                // third table of its DataSet (index 2), and the first two tables are not read
                // here.
                if (commandparameter.CommandText == "sp_PB_POSCheckAccount_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[2]);
                }

                // Any other procedure name raises JalvaNiaException rather than returning an empty
                // list.
                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
