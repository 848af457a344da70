/*
 * Reads and saves tax-invoice headers (TMHeader) with their item lines, and builds supplier or
 * buyer details for an invoice. GetData runs the header list procedure, maps its first result
 * table to headers and its second to TMItem objects, then attaches items to headers by HNumber.
 * SaveData turns each header into commands according to its RowState, runs them all in one
 * ExecProc call, then copies generated header numbers back and resets row states. For a new
 * header, the item and POSD commands reuse the insert's @HNumber output parameter and follow it in
 * the list. MakeVendor chooses store, vendor or customer data by code length.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.DataLayer
{
    /// <summary>
    /// 영업관리 세금계산서 헤더 DataLayer(TMHeader)
    /// </summary>
    public class DLTMHeader : CDataLayerBase
    {

        #region GET COMMAND
        /// <summary>
        /// Header 정보 조회
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="rcustomercode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="htype"></param>
        /// <param name="edi_yn"></param>
        /// <param name="dayconditions"></param>
        /// <returns></returns>
        private CommandParameter sp_TMHeader_GetList(
            string storecode,
            string rcustomercode,
            string startdate,
            string enddate,
            string htype,
            string edi_yn,
            string dayconditions)
        {
            try
            {
                // The filter values are added exactly as the caller of GetData passed them, with
                // no conversion in this class.
                CommandParameter param = new CommandParameter("sp_PB_TMHeader_GetList");

                param.AddParameter("@Store_CODE",  storecode);
                param.AddParameter("@RCustomer_CODE",  rcustomercode);
                param.AddParameter("@StartDate",  startdate);
                param.AddParameter("@EndDate",  enddate);
                param.AddParameter("@HType",  htype);
                param.AddParameter("@EDI_YN",  edi_yn);
                param.AddParameter("@DayConditions",  dayconditions);

                return param;
            }
            catch { throw; }
        }

        #endregion

        #region UPDATE, INSERT, DELETE COMMAND

        /// <summary>
        /// Header Insert Command
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        private CommandParameter sp_TMHeader_Insert(TMHeader valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_TMHeader_Insert");

                param.AddParameter("@Store_Code", valueObject.Store_Code);
                param.AddParameter("@HDate", valueObject.HDate);
                param.AddParameter("@HType", valueObject.HType);
                param.AddParameter("@ProcessType", valueObject.ProcessType);
                param.AddParameter("@DMCK", valueObject.DMCK);
                param.AddParameter("@SaleDate", valueObject.SaleDate);
                // Only Amount and Tax are converted to decimal; the other fields go to the
                // procedure as the VO holds them.
                param.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueObject.Amount));
                param.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueObject.Tax));
                param.AddParameter("@SC", valueObject.SC);
                param.AddParameter("@TaxCHK", valueObject.TaxCHK);
                param.AddParameter("@PAccountNo", valueObject.PAccountNo);
                param.AddParameter("@PName", valueObject.PName);
                param.AddParameter("@PCEOName", valueObject.PCEOName);
                param.AddParameter("@PAddress", valueObject.PAddress);
                param.AddParameter("@PBusinessStatus", valueObject.PBusinessStatus);
                param.AddParameter("@PBusinessItem", valueObject.PBusinessItem);
                param.AddParameter("@PM1", valueObject.PM1);
                param.AddParameter("@PM2", valueObject.PM2);
                param.AddParameter("@PM3", valueObject.PM3);
                param.AddParameter("@RCustomer_CODE", valueObject.RCustomer_CODE);
                param.AddParameter("@RAccountNo", valueObject.RAccountNo);
                param.AddParameter("@RName", valueObject.RName);
                param.AddParameter("@RCEOName", valueObject.RCEOName);
                param.AddParameter("@RAddress", valueObject.RAddress);
                param.AddParameter("@RBusinessStatus", valueObject.RBusinessStatus);
                param.AddParameter("@RBusinessItem", valueObject.RBusinessItem);
                param.AddParameter("@RM1", valueObject.RM1);
                param.AddParameter("@RM2", valueObject.RM2);
                param.AddParameter("@RM3", valueObject.RM3);
                param.AddParameter("@SINGO_Y", valueObject.SINGO_Y);
                param.AddParameter("@SINGO_Q", valueObject.SINGO_Q);
                param.AddParameter("@EDI_YN", valueObject.EDI_YN);
                param.AddParameter("@Reg_Employee", valueObject.Reg_Employee);
                param.AddParameter("@HIDE", valueObject.HIDE);
                // HNumber is a Char(18) output parameter: the procedure fills in the new header
                // number, SetSaveParam reads it back after execution, and the item and POSD
                // commands for this header take this same parameter.
                param.AddParameter("@HNumber", valueObject.HNumber,ParameterDirection.Output, SqlDbType.Char, 18);

                // Storing the command on the VO is what lets SetSaveParam find the @HNumber output
                // later; without it the cast and read there would fail.
                valueObject.CommandParameter = param;
                return param;
            }
            catch { throw; }
        }

        /// <summary>
        /// Header Update Command
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        private CommandParameter sp_TMHeader_Update(TMHeader valueObject, string updatetype)
        {
            try
            {
                // One procedure serves both edit and delete: GetSaveParam passes updatetype "1"
                // for Modified headers and "2" for Deleted ones, and only HNumber, the EDI fields
                // and employee names are sent.
                CommandParameter param = new CommandParameter("sp_PB_TMHeader_Update");

                param.AddParameter("@HNumber", valueObject.HNumber);
                param.AddParameter("@UpdateType", updatetype);
                param.AddParameter("@EDI_Code", valueObject.EDI_Code);
                param.AddParameter("@EDI_YN", valueObject.EDI_YN);
                param.AddParameter("@EDI_State", valueObject.EDI_State);
                // Both employee parameters take the name of the employee currently logged in, not
                // the values stored on the VO.
                param.AddParameter("@EDI_Employee", LoginEmployee.Instance.Name);
                param.AddParameter("@Reg_Employee", LoginEmployee.Instance.Name);

                valueObject.CommandParameter = param;
                return param;
            }
            catch { throw; }
        }
        #endregion

        #region FILLDATA : DataRow, DataTable -> HeaderList

        /// <summary>
        /// DataRow -> VO
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public TMHeader FillData(DataRow dr)
        {
            try
            {
                // Every column is read through DataRowFieldValue, including the display-only names
                // and Total that the insert never sends.
                TMHeader valueObject = new TMHeader
                  {
                      Store_Code = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_Code"),
                      HDate = ConvertUtil.Instance.DataRowFieldValue(dr, "HDate"),
                      HNO = ConvertUtil.Instance.DataRowFieldValue(dr, "HNO"),
                      HNumber = ConvertUtil.Instance.DataRowFieldValue(dr, "HNumber"),
                      HType = ConvertUtil.Instance.DataRowFieldValue(dr, "HType"),
                      ProcessType = ConvertUtil.Instance.DataRowFieldValue(dr, "ProcessType"),
                      DMCK = ConvertUtil.Instance.DataRowFieldValue(dr, "DMCK"),
                      SaleDate = ConvertUtil.Instance.DataRowFieldValue(dr, "SaleDate"),
                      Amount = ConvertUtil.Instance.DataRowFieldValue(dr, "Amount"),
                      Tax = ConvertUtil.Instance.DataRowFieldValue(dr, "Tax"),
                      SC = ConvertUtil.Instance.DataRowFieldValue(dr, "SC"),
                      TaxCHK = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxCHK"),
                      PAccountNo = ConvertUtil.Instance.DataRowFieldValue(dr, "PAccountNo"),
                      PName = ConvertUtil.Instance.DataRowFieldValue(dr, "PName"),
                      PCEOName = ConvertUtil.Instance.DataRowFieldValue(dr, "PCEOName"),
                      PAddress = ConvertUtil.Instance.DataRowFieldValue(dr, "PAddress"),
                      PBusinessStatus = ConvertUtil.Instance.DataRowFieldValue(dr, "PBusinessStatus"),
                      PBusinessItem = ConvertUtil.Instance.DataRowFieldValue(dr, "PBusinessItem"),
                      PM1 = ConvertUtil.Instance.DataRowFieldValue(dr, "PM1"),
                      PM2 = ConvertUtil.Instance.DataRowFieldValue(dr, "PM2"),
                      PM3 = ConvertUtil.Instance.DataRowFieldValue(dr, "PM3"),
                      RCustomer_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "RCustomer_CODE"),
                      RAccountNo = ConvertUtil.Instance.DataRowFieldValue(dr, "RAccountNo"),
                      RName = ConvertUtil.Instance.DataRowFieldValue(dr, "RName"),
                      RCEOName = ConvertUtil.Instance.DataRowFieldValue(dr, "RCEOName"),
                      RAddress = ConvertUtil.Instance.DataRowFieldValue(dr, "RAddress"),
                      RBusinessStatus = ConvertUtil.Instance.DataRowFieldValue(dr, "RBusinessStatus"),
                      RBusinessItem = ConvertUtil.Instance.DataRowFieldValue(dr, "RBusinessItem"),
                      RM1 = ConvertUtil.Instance.DataRowFieldValue(dr, "RM1"),
                      RM2 = ConvertUtil.Instance.DataRowFieldValue(dr, "RM2"),
                      RM3 = ConvertUtil.Instance.DataRowFieldValue(dr, "RM3"),
                      SINGO_Y = ConvertUtil.Instance.DataRowFieldValue(dr, "SINGO_Y"),
                      SINGO_Q = ConvertUtil.Instance.DataRowFieldValue(dr, "SINGO_Q"),
                      EDI_Code = ConvertUtil.Instance.DataRowFieldValue(dr, "EDI_Code"),
                      EDI_YN = ConvertUtil.Instance.DataRowFieldValue(dr, "EDI_YN"),
                      EDI_State = ConvertUtil.Instance.DataRowFieldValue(dr, "EDI_State"),
                      EDI_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "EDI_Employee"),
                      EDI_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "EDI_Date"),
                      Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee"),
                      Reg_Date = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Date"),
                      HIDE = ConvertUtil.Instance.DataRowFieldValue(dr, "HIDE"),

                      Total = ConvertUtil.Instance.DataRowFieldValue(dr, "Total"),

                      EDI_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EDI_EmployeeName"),
                      Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName"),
                      EDI_YNName = ConvertUtil.Instance.DataRowFieldValue(dr, "EDI_YNName"),
                      HTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "HTypeName"),
                  };

                valueObject.RowState = E_RowState.Original;
                // HDateFormat is derived from the loaded HDate for display; it is computed only
                // here, so later changes to HDate do not update it.
                valueObject.HDateFormat = DateUtil.Instance.GetDateFormatString(valueObject.HDate);

                return valueObject;
            }
            catch { throw; }
        }

        /// <summary>
        /// DataTable -> VOList
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<TMHeader> FillData(DataTable dt)
        {
            try
            {
                // Rows map one-to-one in table order and an empty table gives an empty list;
                // TMItemList is left unset here and filled by Merge in GetData.
                List<TMHeader> tmheaderlist = new List<TMHeader>();

                foreach (DataRow dr in dt.Rows)
                    tmheaderlist.Add(this.FillData(dr));

                return tmheaderlist;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region SAVE FUNCTION

        /// <summary>
        /// Save Param
        /// </summary>
        /// <param name="valueObject"></param>
        /// <returns></returns>
        private List<CommandParameter> GetSaveParam(TMHeader valueObject)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // RowState decides which commands are produced. Original, None or any other state
                // throws, so a list passed to SaveData must hold only Added, Modified or Deleted
                // headers, and one unchanged header stops the whole save before anything executes.
                switch (valueObject.RowState)
                {
                    // 신규
                    case E_RowState.Added:
                        // The header insert is queued first because the item and POSD commands
                        // added after it take its @HNumber output parameter.
                        CommandParameter headerParam = this.sp_TMHeader_Insert(valueObject);
                        cmdParamList.Add(headerParam);

                        // Only items whose HIDE is "0" are saved, and DLTMItem.GetSaveParam
                        // accepts only items in the Added state, throwing on any other.
                        cmdParamList.AddRange(new DLTMItem().GetSaveParam(headerParam, valueObject.TMItemList.FindAll(T=>T.HIDE == "0")));

                        // Each linked POSD row is marked Modified and gets a command that writes
                        // the new header number to it, using the header insert's @HNumber
                        // parameter.
                        valueObject.POSDList.ForEach(delegate(POSD P)
                        {
                            P.RowState = E_RowState.None;
                            P.RowState = E_RowState.Modified;
                            cmdParamList.Add(new DLPOSD().sp_POSD_Update_TMID(P, headerParam.GetSqlParam("@HNumber")));
                        });
                        break;
                    // 수정
                    case E_RowState.Modified:
                        cmdParamList.Add(this.sp_TMHeader_Update(valueObject, "1"));
                        break;
                    // 삭제 건
                    case E_RowState.Deleted:
                        // Deleting goes through the same update procedure with type "2"; for
                        // Modified and Deleted headers no item or POSD commands are built.
                        cmdParamList.Add(this.sp_TMHeader_Update(valueObject, "2"));
                        break;
                    default:
                        throw new JalvaNiaException("Data 정보가 잘못 되었습니다");
                }

                return cmdParamList;
            }
            catch { throw; }
        }
        #endregion

        #region 상태 변경

        /// <summary>
        /// 실행후 RowState 상태 변경(VO)
        /// </summary>
        /// <param name="valueObject"></param>
        private void SetSaveParam(TMHeader valueObject)
        {
            try
            {
                // Only a newly inserted header reads its number back, from the @HNumber output of
                // the insert command stored on the VO; for other states the stored command is the
                // update, which declares no output.
                if (valueObject.RowState == E_RowState.Added)
                    valueObject.HNumber
                        = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@HNumber");

                // Every saved header returns to Original, so passing it to SaveData again without
                // changes would throw in GetSaveParam.
                valueObject.RowState = E_RowState.Original;
            }
            catch { throw; }
        }


        /// <summary>
        /// 상태 Update List
        /// </summary>
        /// <param name="tmheadlist"></param>
        private void SetSaveParam(List<TMHeader> tmheadlist)
        {
            try
            {
                tmheadlist.ForEach(delegate(TMHeader T)
                {
                    SetSaveParam(T);
                });
            }
            catch { throw; }
        }

        #endregion

        #region Save Data

        /// <summary>
        /// 저장 기능(단일건)
        /// </summary>
        /// <param name="tmheader"></param>
        public void SaveData(TMHeader tmheader)
        {
            try
            {
                // A single header is wrapped in a one-element list so both overloads share the
                // same execution path.
                this.SaveData(new List<TMHeader>(){tmheader});
            }
            catch { throw; }
        }

        /// <summary>
        /// 저장 기능(다수개)
        /// </summary>
        /// <param name="tmheaderlist"></param>
        public void SaveData(List<TMHeader> tmheaderlist)
        {
            try
            {

                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Commands for all headers are collected first, in header order, so one ExecProc
                // call runs the whole batch.
                tmheaderlist.ForEach(delegate(TMHeader H)
                {
                    cmdParamList.AddRange(GetSaveParam(H));
                });

                // SetSaveParam must run after ExecProc because the @HNumber output values exist
                // only once the commands have executed; if ExecProc throws, the headers keep their
                // previous RowState.
                this.ExecProc(ref cmdParamList);
                this.SetSaveParam(tmheaderlist);
            }
            catch { throw; }
        }
        #endregion

        /// <summary>
        /// 영업관리(세금계산서) 정보 조회
        /// </summary>
        /// <param name="storecode"></param>
        /// <param name="rcustomercode"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="htype"></param>
        /// <param name="edi_yn"></param>
        /// <param name="dayconditions"></param>
        /// <returns></returns>
        public List<TMHeader> GetData(
            string storecode,
            string rcustomercode,
            string startdate,
            string enddate,
            string htype,
            string edi_yn,
            string dayconditions)
        {

            try
            {
                CommandParameter param = this.sp_TMHeader_GetList(storecode, rcustomercode,startdate, enddate, htype, edi_yn, dayconditions);
                // The query runs on a new CDataLayerBase instance rather than on this object.
                new CDataLayerBase().GetDataSetProc(ref param);

                // Table 0 holds the headers and table 1 the item lines of all returned headers.
                List<TMHeader> tmheaderlist = FillData(param.DataSet.Tables[0]);
                List<TMItem> tmitemlist = new DLTMItem().FillData(param.DataSet.Tables[1]);

                // Merge attaches each item to the header with the same HNumber; items whose number
                // matches no header are not kept.
                this.Merge(tmheaderlist, tmitemlist);

                return tmheaderlist;
            }
            catch { throw; }
        }
        #region MakeVendor 세금계산서 공급자 정보 만들기(DLVendorBusiness)
        /// <summary>
        /// 세금계산서 공급자 정보 만들기
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public Vendor MakeVendor(string customercode)
        {
            try
            {
                Vendor valueObject = new Vendor();

                // The data source is chosen by code length: 4 characters means a store from the
                // cached store list, 8 a vendor from DLVendor, anything else a retail customer
                // from DLCustomer. For example, "0001" is a store lookup and "12345678" a vendor
                // lookup. A null code throws on Length.
                switch (customercode.Length)
                {
                    case 4:
                        // Stores come from the in-memory VarObject.g_StoreInfo list rather than a
                        // query, and the first store with an equal code is used.
                        Store store = VarObject.g_StoreInfo.m_StoreList.Find(delegate(Store S)
                        {
                            return S.Store_CODE == customercode; ;
                        });

                        if (store == null)
                        {
                            // When nothing is found, an empty Vendor is returned at once, skipping
                            // the Address composition at the end.
                            return valueObject;
                        }

                        valueObject.AccountNo = store.AccountNo;
                        valueObject.Name = store.Name;
                        valueObject.CEOName = store.CEOName;
                        valueObject.Address1 = store.Address1;
                        valueObject.Address2 = store.Address2;
                        valueObject.BusinessItem = store.BusinessItem;
                        valueObject.BusinessStatus = store.BusinessStatus;
                        valueObject.VendorSection = "1"; // Store Table
                        break;
                    case 8:
                        List<Vendor> vendorlist = new DLVendor().GetSearchData(customercode) as List<Vendor>;
                        if (vendorlist == null || vendorlist.Count < 1)
                        {
                            return valueObject;
                        }
                        // The first vendor returned replaces the new object entirely, so all its
                        // fields are kept, not only those copied in the store case.
                        valueObject = vendorlist[0];
                        valueObject.VendorSection = "1"; // Vendor Table
                        break;
                    // 소매거래처
                    default:
                        List<Customer> customerlist = new DLCustomer().GetData(customercode) as List<Customer>;
                        if (customerlist == null || customerlist.Count < 1)
                        {
                            return valueObject;
                        }
                        valueObject.AccountNo = customerlist[0].AccountNo;
                        // Retail customers have no business name, so the fixed text "소매" becomes
                        // the name and the customer's own name goes into CEOName; business status
                        // and item are both set to "소비자".
                        valueObject.Name = "소매"; // 소매는 상호가 없음
                        valueObject.CEOName = customerlist[0].Name; ;
                        valueObject.Address1 = customerlist[0].Address1;
                        valueObject.Address2 = customerlist[0].Address2;
                        valueObject.BusinessStatus = valueObject.BusinessItem = "소비자";
                        valueObject.VendorSection = "2"; // 소매처
                        break;

                }

                // Joins the trimmed parts with one space, e.g. Address1 "Main St " and Address2 "
                // 12" give "Main St 12"; an empty Address2 leaves a trailing space.
                valueObject.Address = string.Format("{0} {1}", valueObject.Address1.Trim(), valueObject.Address2.Trim());

                return valueObject;
            }
            catch { throw; }
        }
        #endregion

        #region TMItem, TMDetails Margin_TMHeader Function

        /// <summary>
        /// TMHeaderList의 TMItemList를 Merge
        /// </summary>
        /// <param name="tmheaderlist"></param>
        /// <param name="tmitemlist"></param>
        private void Merge(List<TMHeader> tmheaderlist, List<TMItem> tmitemlist)
        {
            try
            {
                tmheaderlist.ForEach(delegate(TMHeader H)
                {
                    // Each header gets a new list of the items with its HNumber; the whole item
                    // list is scanned once per header, and a header without items gets an empty
                    // list.
                    H.TMItemList = tmitemlist.FindAll(delegate(TMItem I)
                    { return I.HNumber == H.HNumber; });
                });
            }
            catch
            {
                throw;
            }
         }

        #endregion
    
    }
}
