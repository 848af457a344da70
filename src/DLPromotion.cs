/*
 * Reads and saves promotions, each made of a header row plus its applied cycles, prices, stores
 * and customers. A search builds a procedure command, runs it through GetProc, and hands the
 * DataSet to FillData(DataSet, ref int). That method expects five tables in a fixed order and
 * attaches the four child lists to their promotions by promotion code through the Merge overloads.
 * Saving runs GetSaveParam, which emits the header insert or update followed by child commands
 * from DLSubInfo, executes them all in one ExecProc call, and then lets SetSaveParam copy the
 * generated code back. RefreshPromotionSaleQuantity reuses the list query to replace only the
 * store lists of promotions already loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLPromotion : CDataLayerBase
    {
        /// <summary>
        /// Every constructor path creates DLSubInfo, which the fill and save methods rely on to
        /// read and build child data.
        /// </summary>
        public DLPromotion()
        {
            try
            {
                DLSubInfo = new DLPromotionSubInfo();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first so DLSubInfo exists, then sets the base
        /// AccessLayer.
        /// </summary>
        public DLPromotion(IAccessLayer iaccesslayer): this()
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
        /// Private helper for the child tables, set once in the constructor.
        /// </summary>
        private DLPromotionSubInfo DLSubInfo { get; set; }

        #region 조회

        #region Command Setting

        /// <summary>
        /// Only builds the by-item command. Unlike the search commands, nothing in this class
        /// executes it.
        /// </summary>
        public CommandParameter sp_Promotion_GetByItemCode(string storecode, string itemcode, string autosection)
        {
            try
            {
                var Command = new CommandParameter("sp_PB_Promotion_GetByItemCode");
                Command.AddParameter("@Store_CODE", storecode);
                Command.AddParameter("@Item_CODE", itemcode);
                Command.AddParameter("@AutoSection", autosection);
                return Command;
            }
            catch
            {
                throw;
            }
        }

        private CommandParameter sp_Promotion_Insert(Promotion valueObject)
        {
            try
            {
                CommandParameter Command = new CommandParameter("sp_PB_Promotion_Insert");
                // Output parameter of VarChar size 4. It carries the generated promotion code
                // back, and SetSaveParam reads it after execution.
                Command.AddParameter("@PromotionCode", valueObject.PromotionCode, ParameterDirection.Output, SqlDbType.VarChar, 4);
                Command.AddParameter("@PromotionName", valueObject.PromotionName);
                Command.AddParameter("@AutoSection", valueObject.AutoSection);
                Command.AddParameter("@PromotionType", valueObject.PromotionType);
                Command.AddParameter("@DuplicateSection", valueObject.DuplicateSection);
                Command.AddParameter("@ApplyStartDate", valueObject.ApplyStartDate);
                Command.AddParameter("@ApplyFinishDate", valueObject.ApplyFinishDate);
                Command.AddParameter("@ItemSection", valueObject.ItemSection);
                Command.AddParameter("@ItemTargetSection", valueObject.ItemTargetSection);
                Command.AddParameter("@CycleTargetSection", valueObject.CycleTargetSection);
                Command.AddParameter("@StoreTargetSection", valueObject.StoreTargetSection);
                Command.AddParameter("@CustomerSection", valueObject.CustomerSection);
                Command.AddParameter("@ApplyMaxQuantity", valueObject.ApplyMaxQuantity);
                Command.AddParameter("@ApplyQuantity", valueObject.ApplyQuantity);
                Command.AddParameter("@Priority", valueObject.Priority);
                Command.AddParameter("@EachItemSection", valueObject.EachItemSection);
                Command.AddParameter("@NotificationSection", valueObject.NotificationSection);
                Command.AddParameter("@AdminStore", valueObject.AdminStore);
                Command.AddParameter("@Memo", valueObject.Memo);
                Command.AddParameter("@ApplyOnLowesItemPrice", valueObject.ApplyOnLowesItemPrice);
                // The employee is taken from the login session, so the object's own Reg_Employee
                // value is never sent.
                Command.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                Command.AddParameter("@HIDE", valueObject.HIDE);

                // The command is stored on the object so SetSaveParam can read the output code
                // after ExecProc.
                valueObject.CommandParameter = Command;
                return Command;
            }
            catch
            {
                throw;
            }
        }

        private CommandParameter sp_Promotion_Update(Promotion valueObject)
        {
            try
            {
                CommandParameter Command = new CommandParameter("sp_PB_Promotion_Update");
                // Same parameters as the insert, but here the code is a plain input naming the
                // promotion to change.
                Command.AddParameter("@PromotionCode", valueObject.PromotionCode);
                Command.AddParameter("@PromotionName", valueObject.PromotionName);
                Command.AddParameter("@AutoSection", valueObject.AutoSection);
                Command.AddParameter("@PromotionType", valueObject.PromotionType);
                Command.AddParameter("@DuplicateSection", valueObject.DuplicateSection);
                Command.AddParameter("@ApplyStartDate", valueObject.ApplyStartDate);
                Command.AddParameter("@ApplyFinishDate", valueObject.ApplyFinishDate);
                Command.AddParameter("@ItemSection", valueObject.ItemSection);
                Command.AddParameter("@ItemTargetSection", valueObject.ItemTargetSection);
                Command.AddParameter("@CycleTargetSection", valueObject.CycleTargetSection);
                Command.AddParameter("@StoreTargetSection", valueObject.StoreTargetSection);
                Command.AddParameter("@CustomerSection", valueObject.CustomerSection);
                Command.AddParameter("@ApplyMaxQuantity", valueObject.ApplyMaxQuantity);
                Command.AddParameter("@ApplyQuantity", valueObject.ApplyQuantity);
                Command.AddParameter("@Priority", valueObject.Priority);
                Command.AddParameter("@EachItemSection", valueObject.EachItemSection);
                Command.AddParameter("@NotificationSection", valueObject.NotificationSection);
                Command.AddParameter("@AdminStore", valueObject.AdminStore);
                Command.AddParameter("@Memo", valueObject.Memo);
                Command.AddParameter("@ApplyOnLowesItemPrice", valueObject.ApplyOnLowesItemPrice);
                Command.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                Command.AddParameter("@HIDE", valueObject.HIDE);

                valueObject.CommandParameter = Command;
                return Command;
            }
            catch
            {
                throw;
            }
        }

        private CommandParameter sp_Promotion_Search(string startdate, string enddate, string promotiontype)
        {
            try
            {
                // Feeds the date-range SearchPromotion overloads. Its result must hold the five
                // tables that FillData(DataSet, ref int) expects.
                var Command = new CommandParameter("sp_PB_Promotion_Search");
                Command.AddParameter("@ApplyStartDate", startdate);
                Command.AddParameter("@ApplyFinishDate", enddate);
                Command.AddParameter("@PromotionType", promotiontype);
                return Command;
            }
            catch
            {
                throw;
            }
        }

        private CommandParameter sp_Promotion_Search(string storecode,
                                                            string type,
                                                            string startdate,
                                                            string enddate,
                                                            string isauto,
                                                            string isnow,
                                                            string forinventory)
        {
            try
            {
                // This overload shares the method name but calls a different procedure,
                // sp_PB_Promotion_GetList, and also sends the login language field. The public
                // search passes '0' for the inventory flag, while RefreshPromotionSaleQuantity
                // passes '1'.
                var Command = new CommandParameter("sp_PB_Promotion_GetList");
                Command.AddParameter("@StoreCODE", storecode);
                Command.AddParameter("@PromotionType", type);
                Command.AddParameter("@StartDate", startdate);
                Command.AddParameter("@EndDate", enddate);
                Command.AddParameter("@AutoSection", isauto);
                Command.AddParameter("@IsNow", isnow);
                Command.AddParameter("@ForInventory", forinventory);
                Command.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return Command;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Fill
        public List<Promotion> FillData(DataSet ds, ref int index)
        {
            // Reads five consecutive tables starting at index: header, cycle, price, store,
            // customer. index is advanced only after each of the first four. Starting at 0, it
            // reads tables 0 to 4 and leaves index at 4, the last table read, not the one after
            // it.
            try
            {
                //기본 정보 Fill
                List<Promotion> PromotionInfoList = FillData(ds.Tables[index++]);

                //방문 Cycle Fill
                List<PromotionApplyCycle> PromotionApplyCycleList = DLSubInfo.FillPromotionApplyCycle(ds.Tables[index++]);

                //Price Fill
                List<PromotionPrice> PromotionPricesList = DLSubInfo.FillPromotionPrice(ds.Tables[index++]);

                //Store Fill
                List<PromotionApplyStore> PromotionApplyStoreList = DLSubInfo.FillPromotionApplyStore(ds.Tables[index++]);

                //고객 Fill
                List<PromotionApplyCustomer> PromotionApplyCustomerList = DLSubInfo.FillPromotionApplyCustomer(ds.Tables[index]);

                //Key Fill
                Merge(PromotionInfoList, PromotionApplyCycleList);
                // Each Merge sets a different child list, so their order does not matter. A
                // promotion with no matching rows gets an empty list.
                Merge(PromotionInfoList, PromotionApplyCustomerList);
                Merge(PromotionInfoList, PromotionApplyStoreList);
                Merge(PromotionInfoList, PromotionPricesList);

                return PromotionInfoList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// list 생성
        /// </summary>
        /// <param name="dt">소스테이블</param>
        /// <returns></returns>
        public List<Promotion> FillData(DataTable dt)
        {
            try
            {
                List<Promotion> rtnVal = new List<Promotion>();
                // Rows map one to one, in table order. An empty table gives an empty list, and no
                // null entries arise, since table rows are never null.
                foreach (DataRow dr in dt.Rows)
                {
                    rtnVal.Add(FillData(dr));
                }
                return rtnVal;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// valueobject 생성
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Promotion FillData(DataRow dr)
        {
            try
            {
                // A null row yields null rather than an object.
                if (dr == null)
                {
                    return null;
                }

                // RegStartDate and RegFinishDate read the same columns as ApplyStartDate and
                // ApplyFinishDate, but through DataRowFieldValue instead of ToString.
                // DuplicateSectionName is one of two language entries, chosen by whether
                // DuplicateSection converts to true.
                Promotion valueobject = new Promotion
                {
                    PromotionCode = ConvertUtil.Instance.ToString(dr["PromotionCode"]),
                    PromotionName = ConvertUtil.Instance.ToString(dr["PromotionName"]),
                    AutoSection = ConvertUtil.Instance.ToString(dr["AutoSection"]),
                    PromotionType = ConvertUtil.Instance.ToString(dr["PromotionType"]),
                    DuplicateSection = ConvertUtil.Instance.ToString(dr["DuplicateSection"]),
                    ApplyStartDate = ConvertUtil.Instance.ToString(dr["ApplyStartDate"]),
                    ApplyFinishDate = ConvertUtil.Instance.ToString(dr["ApplyFinishDate"]),
                    ItemSection = ConvertUtil.Instance.ToString(dr["ItemSection"]),
                    ItemTargetSection = ConvertUtil.Instance.ToString(dr["ItemTargetSection"]),
                    CycleTargetSection = ConvertUtil.Instance.ToString(dr["CycleTargetSection"]),
                    StoreTargetSection = ConvertUtil.Instance.ToString(dr["StoreTargetSection"]),
                    CustomerSection = ConvertUtil.Instance.ToString(dr["CustomerSection"]),
                    ApplyMaxQuantity = ConvertUtil.Instance.ToInt32(dr["ApplyMaxQuantity"]),
                    ApplyQuantity = ConvertUtil.Instance.ToInt32(dr["ApplyQuantity"]),
                    Priority = ConvertUtil.Instance.ToInt32(dr["Priority"]),
                    EachItemSection = ConvertUtil.Instance.ToString(dr["EachItemSection"]),
                    NotificationSection = ConvertUtil.Instance.ToString(dr["NotificationSection"]),
                    AdminStore = ConvertUtil.Instance.ToString(dr["AdminStore"]),
                    Memo = ConvertUtil.Instance.ToString(dr["Memo"]),
                    ApplyOnLowesItemPrice = ConvertUtil.Instance.ToString(dr["ApplyOnLowesItemPrice"]),
                    Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    AutoSectionName = ConvertUtil.Instance.DataRowFieldValue(dr, "AutoSectionName"),
                    PromotionTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "PromotionTypeName"),
                    DuplicateSectionName = ConvertUtil.Instance.ToBoolean(
                             ConvertUtil.Instance.ToString(dr["DuplicateSection"])) ?
                             LoginLanguage.Instance.GetValue("3749") : LoginLanguage.Instance.GetValue("3748"),
                    ItemTargetSectionName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTargetSectionName"),
                    RegStartDate = ConvertUtil.Instance.DataRowFieldValue(dr, "ApplyStartDate"),
                    RegFinishDate = ConvertUtil.Instance.DataRowFieldValue(dr, "ApplyFinishDate"),
                    AdminStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "AdminStoreName"),
                    EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "EmployeeName")
                };

                // Loaded promotions start as Selected, so GetSaveParam emits nothing for them
                // until their state changes.
                valueobject.RowState = E_RowState.Selected;

                // For promotion type '8', the stored name is used as a language key and replaced
                // with the text looked up for it.
                if (valueobject.PromotionType.Equals("8"))
                {
                    valueobject.PromotionName = LoginLanguage.Instance.GetValue(valueobject.PromotionName);
                }

                // Compares against the current date and time, so the flag reflects the moment of
                // loading. Nothing in this class updates it afterwards.
                valueobject.IsFinished = ConvertUtil.Instance
                        .ToDateTime(valueobject.ApplyFinishDate) < DateTime.Now;

                return valueobject;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Save
        private List<CommandParameter> GetSaveParam(Promotion valueObject)
        {
            try
            {
                // A state other than Inserted or Updated falls through the switch, and an empty
                // list is returned.
                List<CommandParameter> CommandList = new List<CommandParameter>();
                CommandParameter Command = new CommandParameter();
                switch (valueObject.RowState)
                {
                    case E_RowState.Inserted:
                        Command = sp_Promotion_Insert(valueObject);
                        CommandList.Add(Command);
                        // The header command goes first, then the child commands, which receive
                        // the header command along with the object. ExecProc is handed them in
                        // this order.
                        CommandList.AddRange(DLSubInfo.GetParamsPromotionSubInfo(Command, valueObject));
                        break;
                    case E_RowState.Updated:
                        Command = sp_Promotion_Update(valueObject);
                        CommandList.Add(Command);
                        // When HIDE is '1', only the header is updated and the child commands are
                        // left out.
                        if (!valueObject.HIDE.Equals("1"))
                        {
                            CommandList.AddRange(DLSubInfo.GetParamsPromotionSubInfo(Command, valueObject));
                        }
                        break;
                }

                return CommandList;
            }
            catch
            {
                throw;
            }
        }

        private void SetSaveParam(Promotion valueObject)
        {
            try
            {
                // Only an insert has a generated code to read back. This must run after ExecProc
                // and before RowState is reset, because the check reads the state.
                if (valueObject.RowState == E_RowState.Inserted)
                {
                    valueObject.PromotionCode =
                        valueObject.CommandParameter.GetParameterValue("@PromotionCode");
                }
                // Every saved object ends as Selected, whatever its earlier state.
                valueObject.RowState = E_RowState.Selected;
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(Promotion valueobject)
        {
            try
            {
                // All commands go to a single ExecProc call on a new CDataLayerBase rather than
                // this instance. This instance's AccessLayer is not handed to that object here.
                List<CommandParameter> CommnadList = GetSaveParam(valueobject);
                CDataLayerBase DLReturnd = new CDataLayerBase();
                DLReturnd.ExecProc(ref CommnadList);
                // Runs after ExecProc so the output code is present. An exception anywhere earlier
                // skips it and leaves RowState unchanged.
                SetSaveParam(valueobject);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Search Promotion

        /// <summary>
        /// 기간별 행사목록을 조회한다.
        /// </summary>
        /// <param name="promotiontype"></param>
        /// <returns></returns>
        public List<Promotion> SearchPromotion(string promotiontype)
        {
            try
            {
                // Today's date is used as both start and end, so the search covers just the
                // current day.
                string Date = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.Date);
                return SearchPromotion(Date, Date, promotiontype);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 지점 기간별 행사목록을 조회한다.
        /// </summary>
        /// <param name="startdate">시작일자</param>
        /// <param name="enddate">종료일자</param>
        /// <param name="promotiontype">행사형태별</param>
        /// <returns></returns>
        public List<Promotion> SearchPromotion(string startdate, string enddate, string promotiontype)
        {
            try
            {
                // Uses the sp_PB_Promotion_Search command, unlike the six-argument overload, which
                // uses the list procedure.
                return SearchPromotion(sp_Promotion_Search(startdate, enddate, promotiontype));
            }
            catch
            {
                throw;
            }
        }

        public List<Promotion> SearchPromotion(string storecode, string type, string startdate, string enddate, string isauto, string isnow)
        {
            try
            {
                // Fixes the inventory flag at '0'.
                return SearchPromotion(sp_Promotion_Search(storecode, type, startdate, enddate, isauto, isnow, "0"));
            }
            catch
            {
                throw;
            }
        }

        private List<Promotion> SearchPromotion(CommandParameter cmdparam)
        {
            try
            {
                // A result with no tables returns null, so callers must handle null as well as an
                // empty list. Otherwise filling starts at table 0.
                DataSet DS = GetProc(ref cmdparam);
                if (DS.Tables.Count.Equals(0))
                    return null;
                int index = 0;
                return FillData(DS, ref index);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds only the PromotionStoreList of each given promotion from a fresh list query. No
        /// other promotion data is changed.
        /// </summary>
        public void RefreshPromotionSaleQuantity(List<Promotion> promotionlist, int add)
        {
            try
            {
                // Picks the back-office or POS access layer for this query only. Afterwards
                // AccessLayer is set to the POS layer, whatever it held before the call.
                AccessLayer =
                    LoginPOS.Instance.BackofficeState()
                        ? LoginPOS.Instance.BackofficeAccessLayer
                        : LoginPOS.Instance.POSAccessLayer;
                // The range runs from today to today plus add days. With add = 7, it covers today
                // and the seven days after it.
                string startdate = DateUtil.Instance.GetFormatString(DateUtil.DateTimeFormat.Date);
                string enddate = DateUtil.Instance.GetFormatString(
                                        DateTime.Now.AddDays(add),
                                        DateUtil.DateTimeFormat.Date);
                // Sends the current store, '%' for the type, '1' for the auto flag, '0' for IsNow
                // and '1' for the inventory flag.
                CommandParameter cmdparam = sp_Promotion_Search(
                           LoginStore.Instance.Store_CODE, "%", startdate, enddate, "1", "0", "1");
                var ds = GetProc(ref cmdparam);
                AccessLayer = LoginPOS.Instance.POSAccessLayer;
                if (ds.Tables.Count.Equals(0))
                {
                    return;
                }
                // The store data is read from the fourth table, index 3, of the GetList result,
                // matching the layout that FillData(DataSet) expects.
                List<PromotionApplyStore> promotionstorelist = DLSubInfo.FillPromotionApplyStore(ds.Tables[3]);

                // With no store rows, the existing store lists are left as they are.
                if (promotionstorelist.Count < 1)
                {
                    return;
                }

                // Each existing store list is emptied before Merge assigns a new one, so any other
                // reference to an old list also sees it emptied. Promotions with no store rows end
                // with an empty list.
                promotionlist.ForEach(P => P.PromotionStoreList.Clear());
                Merge(promotionlist, promotionstorelist);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #endregion

        #region 행사정보 검색을 위한 Key값 검색 Merge 모음
        /// <summary>
        /// 행사 ValueObject리스트에 행사 가격적용 리스트를 머지 시킴.
        /// </summary>
        /// <param name="m_PromotionList"></param>
        /// <param name="m_PromotionPricesList"></param>
        public void Merge(List<Promotion> m_PromotionList, List<PromotionPrice> m_PromotionPricesList)
        {
            try
            {
                // Matches by ordinal string equality of PromotionCode. Each promotion's list is
                // replaced, not appended to, and a code with no match gets an empty list.
                m_PromotionList.ForEach(Promotion =>
                    Promotion.PromotionPriceList =
                    m_PromotionPricesList.FindAll(p => p.PromotionCode == Promotion.PromotionCode));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 행사 ValueObject리스트에 방문회차 리스트를 머지 시킴.
        /// </summary>
        /// <param name="m_PromotionList"></param>
        /// <param name="m_PromotionApplyCycleList"></param>
        public void Merge(List<Promotion> m_PromotionList, List<PromotionApplyCycle> m_PromotionApplyCycleList)
        {
            try
            {
                // Same matching rule, applied to the cycle list.
                m_PromotionList.ForEach(Promotion =>
                    Promotion.PromotionCycleList =
                    m_PromotionApplyCycleList.FindAll(p => p.PromotionCode == Promotion.PromotionCode));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 행사 ValueObject리스트에 적용 고객 리스트를 머지 시킴.
        /// </summary>
        /// <param name="m_PromotionList"></param>
        /// <param name="m_PromotionApplyCustomerList"></param>
        public void Merge(List<Promotion> m_PromotionList, List<PromotionApplyCustomer> m_PromotionApplyCustomerList)
        {
            try
            {
                // Same rule, for the customer list.
                m_PromotionList.ForEach(Promotion =>
                    Promotion.PromotionCustomerList =
                    m_PromotionApplyCustomerList.FindAll(p => p.PromotionCode == Promotion.PromotionCode));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 행사 ValueObject리스트에 행사 지점 리스트를 머지 시킴.
        /// </summary>
        /// <param name="m_PromotionList"></param>
        /// <param name="m_PromotionApplyStoreList"></param>
        public void Merge(List<Promotion> m_PromotionList, List<PromotionApplyStore> m_PromotionApplyStoreList)
        {
            try
            {
                // Same rule, for the store list. RefreshPromotionSaleQuantity depends on it
                // replacing rather than appending.
                m_PromotionList.ForEach(Promotion =>
                    Promotion.PromotionStoreList =
                    m_PromotionApplyStoreList.FindAll(p => p.PromotionCode == Promotion.PromotionCode));
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
