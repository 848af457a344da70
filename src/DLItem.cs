/*
 * Builds stored-procedure commands for item records and maps the tables those procedures return
 * into Item lists and their child objects. Query builders only assemble a CommandParameter;
 * GetDataList, GetDataByBarcode, GetData and the init loaders run it through the base class's
 * GetProc or GetDataSetProc and read result tables by position with the FillData overloads. Saving
 * works one of two ways. SaveData builds the whole command list, executes it and tidies up itself.
 * GetSaveParam only returns the list, and the caller must run it and then call SetSaveParam to
 * copy generated codes back and reset row states. The Batches field is shared between calls on one
 * instance: FillBatchesData replaces it, and each FillData(DataTable) call attaches matching
 * batches to every mapped item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.DataAccess;
using System.Data;
using Retail.Object;
using Retail.Util;
using System.Windows.Forms;

namespace Retail.DataLayer
{
    /// <summary>
    /// Many builders here read session values, such as the logged-in store, the employee code and
    /// the language field, from singletons. Commands therefore reflect whoever is logged in when
    /// the method runs, not when the instance was created.
    /// </summary>
    public class DLItem : CDataLayerBase
    {
        /// <summary>
        /// Batch-expiry rows cached for this instance. The list starts empty and FillBatchesData
        /// replaces it wholesale. FillData(object) filters it for each item. Paths that map tables
        /// without first going through FillData(CommandParameter) attach whatever this list held
        /// from the last load, which is nothing on a fresh instance.
        /// </summary>
        private List<BatchExpiry> Batches = new List<BatchExpiry>();
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public DLItem()
        {
        }

        /// <summary>
        /// IAccrssLayer를 이용한 생성자
        /// </summary>
        /// <param name="iaccesslayer">IAccessLayer</param>
        public DLItem(IAccessLayer iaccesslayer) : this()
        {
            try
            {
                // Stores the supplied access layer in the base-class property; this class's
                // parameterless constructor does not assign it.
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 품목 코드로 조회
        /// </summary>
        /// <param name="itemcode">품목코드</param>
        /// <returns>CommandParameter:sp_PB_Item_Get</returns>
        public CommandParameter sp_Item_Get(string itemcode)
        {
            try
            {
                // Short form for the current login store. The store code is read from the global
                // store info at call time and passed to the two-argument overload, so both forms
                // build the same sp_PB_Item_Get command.
                return sp_Item_Get(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, itemcode);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 품목 코드로 조회 
        /// </summary>
        /// <param name="storecode">매장코드</param>
        /// <param name="itemcode">품목코드</param>
        /// <returns>CommandParameter:sp_PB_Item_Get</returns>
        public CommandParameter sp_Item_Get(string storecode, string itemcode)
        {
            try
            {
                // Only builds the command and executes nothing. GetData adds it to a list, and
                // FillData(CommandParameter) later recognises it by procedure name and runs the
                // fifteen-table mapping.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Item_CODE", itemcode);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Builds the barcode lookup used by GetDataByBarcode. Besides store and barcode, it sends
        /// the logged-in employee's language field setting as a third parameter.
        /// </summary>
        public CommandParameter sp_ItemByBarcode_Get(string storecode, string barcode)
        {
            try
            {

                // When the all-search setting is on, an empty or whitespace-only barcode is
                // refused with a localized message instead of being queried. Trim is reached only
                // when the setting is on, because && stops at a false left side, so a null barcode
                // throws only in that case. Example: "   " trims to length 0 and throws, while "
                // 88 " passes and is sent untrimmed.
                if (LoginSystem.Instance.IsItemAllSearch && barcode.Trim().Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_ItemByBarcode_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Barcode", barcode);
                cmdParam.AddParameter("@languageField", ((Retail.Object.Employee)LoginEmployee.Instance).UseLanguageField);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Lookup by store and item code against sp_PB_Item_GetList, used by the two-argument
        /// GetDataList. The long filter overload below uses the same procedure name with a
        /// different parameter set.
        /// </summary>
        public CommandParameter sp_Item_GetList(string storecode, string itemcode)
        {
            try
            {
                // Unlike the barcode guard, this checks the raw length without trimming, so a
                // single space counts as input and passes. A null itemcode throws
                // NullReferenceException when the all-search setting is on.
                if (LoginSystem.Instance.IsItemAllSearch && itemcode.Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_GetList");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@ItemCODE", itemcode);
                cmdParam.AddParameter("@LanguageField", ((Retail.Object.Employee)LoginEmployee.Instance).UseLanguageField);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a command with no parameters, so the procedure's own defaults decide the result.
        /// FillData(CommandParameter) has no case for this name and throws if given it, so the
        /// caller must map the result another way.
        /// </summary>
        public CommandParameter sp_PB_Item_GetList_v2()
        {
            try
            {

                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_GetList_v2");

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Main filtered item search. The search guard runs first, then every filter is sent as
        /// given, including empty strings. GetDataList always passes an empty searchfield here, and
        /// its shorter overloads pass empty or "%" values for warehouse, item code and group.
        /// </summary>
        public CommandParameter sp_Item_GetList(string storecode, string itemtype, string categorycode
                                               , string largecategory, string middlecategory, string smallcategory
                                               , string manufacture, string searchfield, string searchtext, string warehouseCode, string itemcode, string itemgroup,bool useLikeOperator = true)
        {
            try
            {
                // Only the category, manufacturer, search text, item code and item group filters
                // feed this check. Storecode, itemtype, searchfield and warehouseCode are not
                // passed to it, so they have no effect on whether the guard throws.
                string s = LoginSystem.Instance.CheckSearchString(categorycode, largecategory, middlecategory, smallcategory, manufacture, searchtext,itemcode,itemgroup);
                if (LoginSystem.Instance.IsItemAllSearch && s.Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_GetList");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Warehouse_CODE", warehouseCode);
                cmdParam.AddParameter("@ItemType", itemtype);
                cmdParam.AddParameter("@CategoryCode", categorycode);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);
                cmdParam.AddParameter("@Manufacture", manufacture);
                cmdParam.AddParameter("@SearchField", searchfield);
                cmdParam.AddParameter("@SearchText", searchtext);
                cmdParam.AddParameter("@ItemCODE", itemcode);
                cmdParam.AddParameter("@ItemGroup", itemgroup);
                cmdParam.AddParameter("@LanguageField", ((Retail.Object.Employee)LoginEmployee.Instance).UseLanguageField);
                // Sends "%" as @LikeOperator when useLikeOperator is true and a different fixed
                // literal otherwise. Every GetDataList overload in this class passes true.
                if (useLikeOperator){
                    cmdParam.AddParameter("@LikeOperator", "%");
                }
                else{
                    cmdParam.AddParameter("@LikeOperator", "Brrrrah");
                }

                  return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_Item_GetList_Search(string storecode, string itemtype, string categorycode
                                               , string largecategory, string middlecategory, string smallcategory
                                               , string manufacture, string searchfield, string searchtext, string warehouseCode, string itemcode, string itemgroup)
        {
            try
            {
                string s = LoginSystem.Instance.CheckSearchString(categorycode, largecategory, middlecategory, smallcategory, manufacture, searchtext, itemcode, itemgroup);
                if (LoginSystem.Instance.IsItemAllSearch && s.Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_GetList_Search");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Warehouse_CODE", warehouseCode);
                cmdParam.AddParameter("@ItemType", itemtype);
                cmdParam.AddParameter("@CategoryCode", categorycode);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);
                cmdParam.AddParameter("@Manufacture", manufacture);
                cmdParam.AddParameter("@SearchField", searchfield);
                cmdParam.AddParameter("@SearchText", searchtext);
                cmdParam.AddParameter("@ItemCODE", itemcode);
                cmdParam.AddParameter("@ItemGroup", itemgroup);
                cmdParam.AddParameter("@LanguageField", ((Retail.Object.Employee)LoginEmployee.Instance).UseLanguageField);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends to the same sp_PB_Item_GetList_Search procedure as sp_Item_GetList_Search and adds
        /// one extra parameter. Its results are therefore handled by the same case in
        /// FillData(CommandParameter).
        /// </summary>
        public CommandParameter sp_Item_GetList_SearchChild(string storecode, string itemtype, string categorycode
                                               , string largecategory, string middlecategory, string smallcategory
                                               , string manufacture, string searchfield, string searchtext, string warehouseCode, string itemcode, string itemgroup, string NotIncludedSaleInPosOnlyValue = null)
        {
            try
            {
                string s = LoginSystem.Instance.CheckSearchString(categorycode, largecategory, middlecategory, smallcategory, manufacture, searchtext, itemcode, itemgroup);
                if (LoginSystem.Instance.IsItemAllSearch && s.Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_GetList_Search");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@Warehouse_CODE", warehouseCode);
                cmdParam.AddParameter("@ItemType", itemtype);
                cmdParam.AddParameter("@CategoryCode", categorycode);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);
                cmdParam.AddParameter("@Manufacture", manufacture);
                cmdParam.AddParameter("@SearchField", searchfield);
                cmdParam.AddParameter("@SearchText", searchtext);
                cmdParam.AddParameter("@ItemCODE", itemcode);
                cmdParam.AddParameter("@ItemGroup", itemgroup);
                cmdParam.AddParameter("@LanguageField", ((Retail.Object.Employee)LoginEmployee.Instance).UseLanguageField);
                // Defaults to null when the caller omits it; how a null value is sent is decided
                // inside AddParameter.
                cmdParam.AddParameter("@NotIncludedSaleInPosOnlyValue", NotIncludedSaleInPosOnlyValue);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 품목목록조회
        /// </summary>
        /// <param name="largecategory">대분류</param>
        /// <param name="middlecategory">중분류</param>
        /// <param name="smallcategory">소분류</param>
        /// <param name="searchfield">검색컬럼</param>
        /// <param name="searchtext">검색텍스트</param>
        /// <param name="includechild">하위품목포함</param>
        /// <param name="checkhide">숨김여부</param>
        /// <returns>CommandParameter:sp_PB_Item_GetListDetail</returns>
        public CommandParameter sp_Item_GetListDetail(string largecategory, string middlecategory, string smallcategory,
                                         string searchfield, string searchtext, string includechild, string checkhide)
        {
            try
            {

                // Only four of the seven arguments feed the guard here. Searchfield, includechild
                // and checkhide cannot make a search count as non-empty.
                string s = LoginSystem.Instance.CheckSearchString(largecategory, middlecategory, smallcategory, searchtext);
                if (LoginSystem.Instance.IsItemAllSearch && s.Length == 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6431"));
                }

                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_GetListDetail");
                // The store code comes from the logged-in employee, not from a parameter, so this
                // list is always scoped to that employee's store.
                cmdParam.AddParameter("@Store_CODE", ((Retail.Object.Employee)LoginEmployee.Instance).Store_CODE);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);
                cmdParam.AddParameter("@SearchField", searchfield);
                cmdParam.AddParameter("@SearchText", searchtext);
                cmdParam.AddParameter("@IncludeChild", includechild);
                cmdParam.AddParameter("@CheckHIDE", checkhide);
                cmdParam.AddParameter("@LanguageFieldName", ((Retail.Object.Employee)LoginEmployee.Instance).UseLanguageField);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }





        /// <summary>
        /// Master-list query with no all-search guard, so it runs even when every filter is empty.
        /// FillData(CommandParameter) maps its result with FillSimpleData and does not load batches
        /// for this procedure.
        /// </summary>
        public CommandParameter sp_Item_GetMasterList(string storecode, string itemcode, string itemtype, string largecategory, string menufacture)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_GetMasterList");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@ItemCode", itemcode);
                cmdParam.AddParameter("@ItemType", itemtype);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@Manufacture", menufacture);
                cmdParam.AddParameter("@LanguageField", ((Retail.Object.Employee)LoginEmployee.Instance).UseLanguageField);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ItemInventory_Get(string storecode, string warehousecode, string itemcode, string language)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_ItemInventory_Get");
                // Every value passes through ConvertUtil.ToString before being added, unlike most
                // builders here, which pass strings through directly. GetInitItemInventory is the
                // caller in this class.
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                cmdParam.AddParameter("@WareHouseCode", ConvertUtil.Instance.ToString(warehousecode));
                cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(itemcode));
                cmdParam.AddParameter("@LanguageField", ConvertUtil.Instance.ToString(language));
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 매장의 제조사 정보를 조회
        /// </summary>
        /// <returns>CommandParameter:sp_PB_ItemManufacture_Get</returns>
        public CommandParameter sp_ItemManufacture_Get()
        {
            try
            {
                // Uses the login store from the global store info. GetInitData calls this
                // overload, so its manufacturer list always belongs to the current login store.
                return sp_ItemManufacture_Get(VarObject.g_StoreInfo.m_LoginStore.Store_CODE);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 매장의 제조사 정보를 조회
        /// </summary>
        /// <param name="storecode">매장코드</param>
        /// <returns>CommandParameter:sp_PB_ItemManufacture_Get</returns>
        public CommandParameter sp_ItemManufacture_Get(string storecode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_ItemManufacture_Get");
                // This procedure's store parameter is spelled @STORECODE rather than @Store_CODE
                // as in most builders here. The spelling must match the procedure, not the
                // neighbouring methods.
                cmdParam.AddParameter("@STORECODE", storecode);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Full insert command built directly from the Item's properties. Price and point-rate
        /// strings are converted to decimal, and other fields go in as they stand on the object.
        /// SaveData and GetSaveParam add it first in their lists and read the generated code back
        /// from it after execution.
        /// </summary>
        public CommandParameter sp_Item_Insert(Item valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_Insert");
                // @Item_CODE is InputOutput, VarChar, size 32, so the procedure can write back the
                // code it assigns. SaveData and SetSaveParam read that value with
                // GetParameterValue once the list has run.
                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                cmdParam.AddParameter("@CategoryCode", valueObject.CategoryCode);
                cmdParam.AddParameter("@ItemGroup", valueObject.ItemGroup);
                cmdParam.AddParameter("@ParentsItemSection", valueObject.ParentsItemSection);
                cmdParam.AddParameter("@ParentsItemCode", valueObject.ParentsItemCode);
                cmdParam.AddParameter("@AdminStore", valueObject.AdminStore);
                cmdParam.AddParameter("@PublicItem", valueObject.PublicItem);
                cmdParam.AddParameter("@ItemType", valueObject.ItemType);
                cmdParam.AddParameter("@ItemName", valueObject.ItemName);
                cmdParam.AddParameter("@Standard", valueObject.Standard);
                cmdParam.AddParameter("@Barcode", valueObject.Barcode);
                cmdParam.AddParameter("@UnitCode", valueObject.UnitCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@Manufacture", valueObject.Manufacture);
                cmdParam.AddParameter("@Madein", valueObject.Madein);
                cmdParam.AddParameter("@EBTSection", valueObject.EBTSection);
                cmdParam.AddParameter("@RentalSection", valueObject.RentalSection);
                cmdParam.AddParameter("@RentalType", valueObject.RentalType);
                cmdParam.AddParameter("@SerialMultiSection", valueObject.SerialMultiSection);
                cmdParam.AddParameter("@WeightType", valueObject.WeightType);
                cmdParam.AddParameter("@WeightCode", valueObject.WeightCode);
                cmdParam.AddParameter("@WeightScale", valueObject.WeightScale);
                cmdParam.AddParameter("@PeriodCircle", valueObject.PeriodCircle);
                // Price strings become decimals before sending. How a blank or non-numeric string
                // converts is decided by ConvertUtil.ToDecimal.
                cmdParam.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(valueObject.OutPrice));
                cmdParam.AddParameter("@OutRateBracket", valueObject.OutRateBracket);
                cmdParam.AddParameter("@MSRP", ConvertUtil.Instance.ToDecimal(valueObject.MSRP));
                cmdParam.AddParameter("@InPrice", ConvertUtil.Instance.ToDecimal(valueObject.InPrice));
                cmdParam.AddParameter("@InRateBracket", valueObject.InRateBracket);
                cmdParam.AddParameter("@DiscountUse", valueObject.DiscountUse);
                cmdParam.AddParameter("@PromotionCode", valueObject.PromotionCode);
                cmdParam.AddParameter("@InventoryState", valueObject.InventoryState);
                cmdParam.AddParameter("@InventoryManage", valueObject.InventoryManage);
                cmdParam.AddParameter("@BarcodeType", valueObject.BarcodeType);
                cmdParam.AddParameter("@MessageCode", valueObject.MessageCode);
                cmdParam.AddParameter("@StyleCode", valueObject.StyleCode);
                cmdParam.AddParameter("@StyleCode2", valueObject.StyleCode2);
                cmdParam.AddParameter("@StyleCode3", valueObject.StyleCode3);
                cmdParam.AddParameter("@StyleNameString", valueObject.StyleNameString);
                cmdParam.AddParameter("@StyleBarcodeString", valueObject.StyleBarcodeString);
                cmdParam.AddParameter("@StyleStandardString", valueObject.StyleStandardString);
                cmdParam.AddParameter("@PointUse", valueObject.PointUse);
                cmdParam.AddParameter("@PointRate", ConvertUtil.Instance.ToDecimal(valueObject.PointRate));
                cmdParam.AddParameter("@CommisionProcessType", valueObject.CommissionProcessType);
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));
                // The registering employee is always the logged-in one, never a value from the
                // Item, so a saved item records whoever was logged in when the command was built.
                cmdParam.AddParameter("@REG_EMPLOYEE", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);
                cmdParam.AddParameter("@OpenPrice", valueObject.OpenPrice);
                cmdParam.AddParameter("@expiryAddSall", valueObject.expiryAddSall);
                cmdParam.AddParameter("@MinimumStock", valueObject.MinimumStock);
                cmdParam.AddParameter("@MinimumStockRoal", valueObject.MinimumStockRoal);
                cmdParam.AddParameter("@expiryAddReceiving", valueObject.expiryAddReceiving);
                cmdParam.AddParameter("@NotRefund", valueObject.NotRefund);
                cmdParam.AddParameter("@MinimumOutPrice", ConvertUtil.Instance.ToDecimal(valueObject.MinimumOutPrice));
                cmdParam.AddParameter("@SaleInBackOfficeOnly", valueObject.SaleInBackOfficeOnly);
                cmdParam.AddParameter("@IsService", valueObject.IsService);
                cmdParam.AddParameter("@Warranty", valueObject.Warranty);
                cmdParam.AddParameter("@BeginQty", valueObject.BeginQty);
                // Stores the command on the Item itself. SaveData and SetSaveParam later cast it
                // back to read the generated @Item_CODE, including for member items, so this
                // builder must have run for an item before those read-backs.
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Master insert-or-update command that GetSaveMasterParam uses for both Inserted and
        /// Modified rows. Besides item fields, it sends category and manufacturer names, the
        /// warehouse and opening quantity, and barcode settings read from the global basic-info
        /// table at build time.
        /// </summary>
        public CommandParameter sp_MasterItem_InsertUpdate(Item valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_MasterItem_InsertUpdate");
                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE);
                cmdParam.AddParameter("@ItemGroup", valueObject.ItemGroup);
                cmdParam.AddParameter("@ParentsItemSection", valueObject.ParentsItemSection);
                cmdParam.AddParameter("@ParentsItemCode", valueObject.ParentsItemCode);
                cmdParam.AddParameter("@AdminStore", valueObject.AdminStore);
                cmdParam.AddParameter("@PublicItem", valueObject.PublicItem);
                cmdParam.AddParameter("@ItemType", valueObject.ItemType);
                cmdParam.AddParameter("@ItemName", valueObject.ItemName);
                cmdParam.AddParameter("@Standard", valueObject.Standard);
                cmdParam.AddParameter("@Barcode", valueObject.Barcode);
                cmdParam.AddParameter("@UnitCode", valueObject.UnitCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@Manufacture", valueObject.Manufacture);
                cmdParam.AddParameter("@Madein", valueObject.Madein);
                cmdParam.AddParameter("@EBTSection", valueObject.EBTSection);
                cmdParam.AddParameter("@RentalSection", valueObject.RentalSection);
                cmdParam.AddParameter("@RentalType", valueObject.RentalType);
                cmdParam.AddParameter("@SerialMultiSection", valueObject.SerialMultiSection);
                cmdParam.AddParameter("@WeightType", valueObject.WeightType);
                cmdParam.AddParameter("@WeightCode", valueObject.WeightCode);
                cmdParam.AddParameter("@WeightScale", valueObject.WeightScale);
                cmdParam.AddParameter("@PeriodCircle", valueObject.PeriodCircle);
                cmdParam.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(valueObject.OutPrice));
                cmdParam.AddParameter("@OutRateBracket", valueObject.OutRateBracket);
                cmdParam.AddParameter("@MSRP", ConvertUtil.Instance.ToDecimal(valueObject.MSRP));
                cmdParam.AddParameter("@InPrice", ConvertUtil.Instance.ToDecimal(valueObject.InPrice));
                cmdParam.AddParameter("@InRateBracket", valueObject.InRateBracket);
                cmdParam.AddParameter("@DiscountUse", valueObject.DiscountUse);
                cmdParam.AddParameter("@PromotionCode", valueObject.PromotionCode);
                cmdParam.AddParameter("@InventoryState", valueObject.InventoryState);
                cmdParam.AddParameter("@InventoryManage", valueObject.InventoryManage);
                cmdParam.AddParameter("@BarcodeType", valueObject.BarcodeType);
                cmdParam.AddParameter("@MessageCode", valueObject.MessageCode);
                cmdParam.AddParameter("@StyleCode", valueObject.StyleCode);
                cmdParam.AddParameter("@StyleCode2", valueObject.StyleCode2);
                cmdParam.AddParameter("@StyleCode3", valueObject.StyleCode3);
                cmdParam.AddParameter("@StyleNameString", valueObject.StyleNameString);
                cmdParam.AddParameter("@StyleBarcodeString", valueObject.StyleBarcodeString);
                cmdParam.AddParameter("@StyleStandardString", valueObject.StyleStandardString);
                cmdParam.AddParameter("@PointUse", valueObject.PointUse);
                cmdParam.AddParameter("@PointRate", ConvertUtil.Instance.ToDecimal(valueObject.PointRate));
                cmdParam.AddParameter("@CommisionProcessType", valueObject.CommissionProcessType);
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));
                cmdParam.AddParameter("@Reg_Employee", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);
                // The image bytes go as an explicit Image-typed input parameter. ItemImage must be
                // set on the Item, because its Image property is read without a null check.
                cmdParam.AddParameter("@Image", valueObject.ItemImage.Image, ParameterDirection.Input, SqlDbType.Image);
                cmdParam.AddParameter("@LargeCategoryName", valueObject.LargeCategoryName);
                cmdParam.AddParameter("@MiddleCategoryName", valueObject.MiddleCategoryName);
                cmdParam.AddParameter("@SmallCategoryName", valueObject.SmallCategoryName);
                // Barcode settings are read from basic-info entries by key each time a command is
                // built. A change to those settings therefore affects only commands built
                // afterwards.
                cmdParam.AddParameter("@BarcodeChk", ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0169").Field1));
                cmdParam.AddParameter("@ManufactureName", valueObject.ManufactureName);
                cmdParam.AddParameter("@Warehouse_CODE", valueObject.WarehouseCODE);
                cmdParam.AddParameter("@BeginQty", valueObject.InventoryQty);
                // One basic-info entry feeds three parameters: Field1 as a string, Field2 as an
                // integer and Field3 as a string. GenerateAutoBarcode reads Field2 and Field3 of
                // the same entry in the same way for its count and prefix.
                cmdParam.AddParameter("@BarCodeAutoCheck", ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0175").Field1));
                cmdParam.AddParameter("@BarCodeAutoNo", ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0175").Field2));
                cmdParam.AddParameter("@AutoBarCode", ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0175").Field3));
                cmdParam.AddParameter("@OpenPrice", valueObject.OpenPrice);
                cmdParam.AddParameter("@expiryAddSall", valueObject.expiryAddSall);
                cmdParam.AddParameter("@expiryAddReceiving", valueObject.expiryAddReceiving);
                cmdParam.AddParameter("@MinimumStock", valueObject.MinimumStock);
                cmdParam.AddParameter("@MinimumStockRoal", valueObject.MinimumStockRoal);
                cmdParam.AddParameter("@NotRefund", valueObject.NotRefund);
                cmdParam.AddParameter("@MinimumOutPrice", valueObject.MinimumOutPrice);
                cmdParam.AddParameter("@SaleInBackOfficeOnly", valueObject.SaleInBackOfficeOnly);
                cmdParam.AddParameter("@IsService", valueObject.IsService);
                cmdParam.AddParameter("@Warranty", valueObject.Warranty);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }



        public CommandParameter sp_MasterItem_Insert(Item valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_MasterItem_Insert");
                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE);
                cmdParam.AddParameter("@ItemGroup", valueObject.ItemGroup);
                cmdParam.AddParameter("@ParentsItemSection", valueObject.ParentsItemSection);
                cmdParam.AddParameter("@ParentsItemCode", valueObject.ParentsItemCode);
                cmdParam.AddParameter("@AdminStore", valueObject.AdminStore);
                cmdParam.AddParameter("@PublicItem", valueObject.PublicItem);
                cmdParam.AddParameter("@ItemType", valueObject.ItemType);
                cmdParam.AddParameter("@ItemName", valueObject.ItemName);
                cmdParam.AddParameter("@Standard", valueObject.Standard);
                cmdParam.AddParameter("@Barcode", valueObject.Barcode);
                cmdParam.AddParameter("@UnitCode", valueObject.UnitCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@Manufacture", valueObject.Manufacture);
                cmdParam.AddParameter("@Madein", valueObject.Madein);
                cmdParam.AddParameter("@EBTSection", valueObject.EBTSection);
                cmdParam.AddParameter("@RentalSection", valueObject.RentalSection);
                cmdParam.AddParameter("@RentalType", valueObject.RentalType);
                cmdParam.AddParameter("@SerialMultiSection", valueObject.SerialMultiSection);
                cmdParam.AddParameter("@WeightType", valueObject.WeightType);
                cmdParam.AddParameter("@WeightCode", valueObject.WeightCode);
                cmdParam.AddParameter("@WeightScale", valueObject.WeightScale);
                cmdParam.AddParameter("@PeriodCircle", valueObject.PeriodCircle);
                cmdParam.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(valueObject.OutPrice));
                cmdParam.AddParameter("@OutRateBracket", valueObject.OutRateBracket);
                cmdParam.AddParameter("@MSRP", ConvertUtil.Instance.ToDecimal(valueObject.MSRP));
                cmdParam.AddParameter("@InPrice", ConvertUtil.Instance.ToDecimal(valueObject.InPrice));
                cmdParam.AddParameter("@InRateBracket", valueObject.InRateBracket);
                cmdParam.AddParameter("@DiscountUse", valueObject.DiscountUse);
                cmdParam.AddParameter("@PromotionCode", valueObject.PromotionCode);
                cmdParam.AddParameter("@InventoryState", valueObject.InventoryState);
                cmdParam.AddParameter("@InventoryManage", valueObject.InventoryManage);
                cmdParam.AddParameter("@BarcodeType", valueObject.BarcodeType);
                cmdParam.AddParameter("@MessageCode", valueObject.MessageCode);
                cmdParam.AddParameter("@StyleCode", valueObject.StyleCode);
                cmdParam.AddParameter("@StyleCode2", valueObject.StyleCode2);
                cmdParam.AddParameter("@StyleCode3", valueObject.StyleCode3);
                cmdParam.AddParameter("@StyleNameString", valueObject.StyleNameString);
                cmdParam.AddParameter("@StyleBarcodeString", valueObject.StyleBarcodeString);
                cmdParam.AddParameter("@StyleStandardString", valueObject.StyleStandardString);
                cmdParam.AddParameter("@PointUse", valueObject.PointUse);
                cmdParam.AddParameter("@PointRate", ConvertUtil.Instance.ToDecimal(valueObject.PointRate));
                cmdParam.AddParameter("@CommisionProcessType", valueObject.CommissionProcessType);
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));
                cmdParam.AddParameter("@Reg_Employee", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);
                cmdParam.AddParameter("@Image", valueObject.ItemImage.Image, ParameterDirection.Input, SqlDbType.Image);
                cmdParam.AddParameter("@CategoryCode", valueObject.CategoryCode);
                cmdParam.AddParameter("@LargeCategoryCode", valueObject.LargeCategoryCode);
                cmdParam.AddParameter("@MiddleCategoryCode", valueObject.MiddleCategoryCode);
                cmdParam.AddParameter("@SmallCategoryCode", valueObject.SmallCategoryCode);
                cmdParam.AddParameter("@Warehouse_CODE", valueObject.WarehouseCODE);
                cmdParam.AddParameter("@BeginQty", valueObject.InventoryQty);
                cmdParam.AddParameter("@OpenPrice", valueObject.OpenPrice);
                cmdParam.AddParameter("@expiryAddSall", valueObject.expiryAddSall);
                cmdParam.AddParameter("@expiryAddReceiving", valueObject.expiryAddReceiving);
                cmdParam.AddParameter("@MinimumStock", valueObject.MinimumStock);
                cmdParam.AddParameter("@MinimumStockRoal", valueObject.MinimumStockRoal);
                cmdParam.AddParameter("@NotRefund", valueObject.NotRefund);
                cmdParam.AddParameter("@MinimumOutPrice", valueObject.MinimumOutPrice);
                cmdParam.AddParameter("@SaleInBackOfficeOnly", valueObject.SaleInBackOfficeOnly);
                cmdParam.AddParameter("@IsService", valueObject.IsService);
                cmdParam.AddParameter("@Warranty", valueObject.Warranty);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 상품복제
        /// </summary>
        /// <param name="originalitem">원본상품 Param</param>
        /// <param name="valueObject">상품</param>
        /// <returns>상품복제정보</returns>
        public CommandParameter sp_Item_Insert(CommandParameter originalitem, Item valueObject)
        {
            try
            {
                // Builds an insert for a new item derived from another item's command.
                // Classification, store scope, manufacturer, tax brackets, points and memo come
                // from originalitem's parameters. Name, barcode, prices and flags come from
                // valueObject. SaveData and GetSaveParam use it for style members, and
                // GetSaveParam also for box members, passing the parent's command as originalitem.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_Insert");
                // The original's item type decides the parent link below. Commands from
                // sp_Item_Insert(Item) and sp_Item_Update(Item) both carry an @ItemType parameter.
                string sType = ConvertUtil.Instance.ToString(originalitem.GetSqlParam("@ItemType").Value);

                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE, ParameterDirection.InputOutput, SqlDbType.VarChar, 32);
                // Each GetSqlParam call fetches the original's parameter by name and adds it here.
                // Originalitem must carry every name used in this method, so it has to come from
                // one of the full insert or update builders, not from a short command such as
                // sp_ItemPoint_Update.
                cmdParam.AddParameter(originalitem.GetSqlParam("@CategoryCode"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@ItemGroup"));
                cmdParam.AddParameter("@ParentsItemSection", valueObject.ParentsItemSection);
                // Only for the two listed type codes is the original's @Item_CODE parameter added
                // under the name @ParentsItemCode; every other type gets an empty parent code.
                // Example: when the parent's @ItemType is "I0107", the member's @ParentsItemCode
                // is the parent's own @Item_CODE parameter.
                if (sType == "I0105" || sType == "I0107")
                {
                    cmdParam.AddParameter(originalitem.GetSqlParam("@Item_CODE"), "@ParentsItemCode");
                }
                else
                {
                    cmdParam.AddParameter("@ParentsItemCode", string.Empty);
                }
                cmdParam.AddParameter(originalitem.GetSqlParam("@AdminStore"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PublicItem"));
                // The member's own type, name, barcode and descriptions are used from here on, so
                // a member can differ from its parent in these while sharing its classification.
                cmdParam.AddParameter("@ItemType", valueObject.ItemType);
                cmdParam.AddParameter("@ItemName", valueObject.ItemName);
                cmdParam.AddParameter("@Standard", valueObject.Standard);
                cmdParam.AddParameter("@Barcode", valueObject.Barcode);
                cmdParam.AddParameter("@UnitCode", valueObject.UnitCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter(originalitem.GetSqlParam("@Manufacture"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@Madein"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@EBTSection"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@RentalSection"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@RentalType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@SerialMultiSection"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@WeightType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@WeightCode"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@WeightScale"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PeriodCircle"));
                cmdParam.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(valueObject.OutPrice));
                cmdParam.AddParameter(originalitem.GetSqlParam("@OutRateBracket"));
                cmdParam.AddParameter("@MSRP", ConvertUtil.Instance.ToDecimal(valueObject.MSRP));
                cmdParam.AddParameter("@InPrice", ConvertUtil.Instance.ToDecimal(valueObject.InPrice));
                cmdParam.AddParameter(originalitem.GetSqlParam("@InRateBracket"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@DiscountUse"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PromotionCode"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@InventoryState"));
                cmdParam.AddParameter("@InventoryManage", valueObject.InventoryManage);
                cmdParam.AddParameter("@MinimumOutPrice", ConvertUtil.Instance.ToDecimal(valueObject.MinimumOutPrice));
                cmdParam.AddParameter(originalitem.GetSqlParam("@BarcodeType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@MessageCode"));
                cmdParam.AddParameter("@StyleCode", valueObject.StyleCode);
                cmdParam.AddParameter("@StyleCode2", valueObject.StyleCode2);
                cmdParam.AddParameter("@StyleCode3", valueObject.StyleCode3);
                cmdParam.AddParameter(originalitem.GetSqlParam("@PointUse"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PointRate"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@CommisionProcessType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@Memo"));
                cmdParam.AddParameter("@REG_EMPLOYEE", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);
                cmdParam.AddParameter("@OpenPrice", valueObject.OpenPrice);
                cmdParam.AddParameter("@expiryAddSall", valueObject.expiryAddSall);
                cmdParam.AddParameter("@expiryAddReceiving", valueObject.expiryAddReceiving);
                cmdParam.AddParameter("@NotRefund", valueObject.NotRefund);
                cmdParam.AddParameter("@MinimumStock", valueObject.MinimumStock);
                cmdParam.AddParameter("@MinimumStockRoal", valueObject.MinimumStockRoal);
                cmdParam.AddParameter("@SaleInBackOfficeOnly", valueObject.SaleInBackOfficeOnly);
                cmdParam.AddParameter("@IsService", valueObject.IsService);
                cmdParam.AddParameter("@Warranty", valueObject.Warranty);
                cmdParam.AddParameter("@BeginQty", valueObject.BeginQty);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_Item_Update(Item valueObject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_Update");
                cmdParam.AddParameter("@Store_CODE", ((Retail.Object.Employee)LoginEmployee.Instance).Store_CODE);
                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE);
                cmdParam.AddParameter("@CategoryCode", valueObject.CategoryCode);
                cmdParam.AddParameter("@ItemGroup", valueObject.ItemGroup);
                cmdParam.AddParameter("@ParentsItemSection", valueObject.ParentsItemSection);
                cmdParam.AddParameter("@AdminStore", valueObject.AdminStore);
                cmdParam.AddParameter("@PublicItem", valueObject.PublicItem);
                cmdParam.AddParameter("@ItemType", valueObject.ItemType);
                cmdParam.AddParameter("@ItemName", valueObject.ItemName);
                cmdParam.AddParameter("@Standard", valueObject.Standard);
                cmdParam.AddParameter("@Barcode", valueObject.Barcode);
                cmdParam.AddParameter("@UnitCode", valueObject.UnitCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter("@Manufacture", valueObject.Manufacture);
                cmdParam.AddParameter("@Madein", valueObject.Madein);
                cmdParam.AddParameter("@EBTSection", valueObject.EBTSection);
                cmdParam.AddParameter("@RentalSection", valueObject.RentalSection);
                cmdParam.AddParameter("@RentalType", valueObject.RentalType);
                cmdParam.AddParameter("@SerialMultiSection", valueObject.SerialMultiSection);
                cmdParam.AddParameter("@WeightType", valueObject.WeightType);
                cmdParam.AddParameter("@WeightCode", valueObject.WeightCode);
                cmdParam.AddParameter("@WeightScale", valueObject.WeightScale);
                cmdParam.AddParameter("@PeriodCircle", valueObject.PeriodCircle);
                cmdParam.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(valueObject.OutPrice));
                cmdParam.AddParameter("@OutRateBracket", valueObject.OutRateBracket);
                cmdParam.AddParameter("@MSRP", ConvertUtil.Instance.ToDecimal(valueObject.MSRP));
                cmdParam.AddParameter("@InPrice", ConvertUtil.Instance.ToDecimal(valueObject.InPrice));
                cmdParam.AddParameter("@InRateBracket", valueObject.InRateBracket);
                cmdParam.AddParameter("@DiscountUse", valueObject.DiscountUse);
                cmdParam.AddParameter("@PromotionCode", valueObject.PromotionCode);
                cmdParam.AddParameter("@InventoryState", valueObject.InventoryState);
                cmdParam.AddParameter("@InventoryManage", valueObject.InventoryManage);
                cmdParam.AddParameter("@BarcodeType", valueObject.BarcodeType);
                cmdParam.AddParameter("@MessageCode", valueObject.MessageCode);
                cmdParam.AddParameter("@StyleCode", valueObject.StyleCode);
                cmdParam.AddParameter("@StyleCode2", valueObject.StyleCode2);
                cmdParam.AddParameter("@StyleCode3", valueObject.StyleCode3);
                cmdParam.AddParameter("@StyleNameString", valueObject.StyleNameString);
                cmdParam.AddParameter("@StyleBarcodeString", valueObject.StyleBarcodeString);
                cmdParam.AddParameter("@StyleStandardString", valueObject.StyleStandardString);
                cmdParam.AddParameter("@PointUse", valueObject.PointUse);
                cmdParam.AddParameter("@PointRate", ConvertUtil.Instance.ToDecimal(valueObject.PointRate));
                cmdParam.AddParameter("@CommisionProcessType", valueObject.CommissionProcessType);
                cmdParam.AddParameter("@Memo", ConvertUtil.Instance.ToString(valueObject.Memo));
                cmdParam.AddParameter("@REG_EMPLOYEE", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);
                cmdParam.AddParameter("@OpenPrice", valueObject.OpenPrice);
                cmdParam.AddParameter("@expiryAddSall", valueObject.expiryAddSall);
                cmdParam.AddParameter("@expiryAddReceiving", valueObject.expiryAddReceiving);
                cmdParam.AddParameter("@NotRefund", valueObject.NotRefund);
                cmdParam.AddParameter("@MinimumStock", valueObject.MinimumStock);
                cmdParam.AddParameter("@MinimumStockRoal", valueObject.MinimumStockRoal);
                cmdParam.AddParameter("@MinimumOutPrice", valueObject.MinimumOutPrice);
                cmdParam.AddParameter("@SaleInBackOfficeOnly", valueObject.SaleInBackOfficeOnly);
                cmdParam.AddParameter("@IsService", valueObject.IsService);
                cmdParam.AddParameter("@Warranty", valueObject.Warranty);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 상품수정
        /// </summary>
        /// <param name="originalitem">원본상품 Param</param>
        /// <param name="valueObject">상품</param>
        /// <returns>상품수정정보</returns>
        public CommandParameter sp_Item_Update(CommandParameter originalitem, Item valueObject)
        {
            try
            {
                // Update counterpart of the derived insert. Classification, tax, points and memo
                // come from originalitem's parameters; the item's own code, name, barcode, prices
                // and flags come from valueObject. The store code and registering employee come
                // from the login session.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_Update");
                cmdParam.AddParameter("@Store_CODE", ((Retail.Object.Employee)LoginEmployee.Instance).Store_CODE);
                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE);
                cmdParam.AddParameter(originalitem.GetSqlParam("@CategoryCode"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@ItemGroup"));
                cmdParam.AddParameter("@ParentsItemSection", valueObject.ParentsItemSection);
                cmdParam.AddParameter(originalitem.GetSqlParam("@AdminStore"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PublicItem"));
                cmdParam.AddParameter("@ItemType", valueObject.ItemType);
                cmdParam.AddParameter("@ItemName", valueObject.ItemName);
                cmdParam.AddParameter("@Standard", valueObject.Standard);
                cmdParam.AddParameter("@Barcode", valueObject.Barcode);
                cmdParam.AddParameter("@UnitCode", valueObject.UnitCode);
                cmdParam.AddParameter("@DESC1", valueObject.DESC1);
                cmdParam.AddParameter("@DESC2", valueObject.DESC2);
                cmdParam.AddParameter("@DESC3", valueObject.DESC3);
                cmdParam.AddParameter(originalitem.GetSqlParam("@Manufacture"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@Madein"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@EBTSection"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@RentalSection"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@RentalType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@SerialMultiSection"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@WeightType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@WeightCode"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@WeightScale"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PeriodCircle"));
                cmdParam.AddParameter("@OutPrice", ConvertUtil.Instance.ToDecimal(valueObject.OutPrice));
                cmdParam.AddParameter(originalitem.GetSqlParam("@OutRateBracket"));
                cmdParam.AddParameter("@MSRP", ConvertUtil.Instance.ToDecimal(valueObject.MSRP));
                cmdParam.AddParameter("@InPrice", ConvertUtil.Instance.ToDecimal(valueObject.InPrice));
                cmdParam.AddParameter(originalitem.GetSqlParam("@InRateBracket"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@DiscountUse"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PromotionCode"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@InventoryState"));
                cmdParam.AddParameter("@InventoryManage", valueObject.InventoryManage);
                cmdParam.AddParameter(originalitem.GetSqlParam("@BarcodeType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@MessageCode"));
                cmdParam.AddParameter("@StyleCode", valueObject.StyleCode);
                cmdParam.AddParameter("@StyleCode2", valueObject.StyleCode2);
                cmdParam.AddParameter("@StyleCode3", valueObject.StyleCode3);
                cmdParam.AddParameter(originalitem.GetSqlParam("@PointUse"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@PointRate"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@CommisionProcessType"));
                cmdParam.AddParameter(originalitem.GetSqlParam("@Memo"));
                cmdParam.AddParameter("@REG_EMPLOYEE", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", valueObject.HIDE);
                cmdParam.AddParameter("@OpenPrice", valueObject.OpenPrice);
                cmdParam.AddParameter("@expiryAddSall", valueObject.expiryAddSall);
                cmdParam.AddParameter("@expiryAddReceiving", valueObject.expiryAddReceiving);
                cmdParam.AddParameter("@NotRefund", valueObject.NotRefund);
                cmdParam.AddParameter("@MinimumStock", valueObject.MinimumStock);
                cmdParam.AddParameter("@MinimumStockRoal", valueObject.MinimumStockRoal);
                cmdParam.AddParameter("@MinimumOutPrice", valueObject.MinimumOutPrice);
                cmdParam.AddParameter("@SaleInBackOfficeOnly", valueObject.SaleInBackOfficeOnly);
                cmdParam.AddParameter("@Warranty", valueObject.Warranty);

                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 미진출매장에서 포인트사용여부와 적립율을 수정할때
        /// </summary>
        /// <param name="valueObject">품목</param>
        /// <returns>포인트사용여부와 적립율 수정정보</returns>
        public CommandParameter sp_ItemPoint_Update(Item valueObject)
        {
            try
            {
                // Sends only the item code, point-use flag, point rate and employee, so points
                // change without touching other fields. GetSavePointParam builds one of these per
                // Inserted or Modified item.
                CommandParameter cmdParam = new CommandParameter("sp_PB_ItemPoint_Update");
                cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                cmdParam.AddParameter("@PointUse", ConvertUtil.Instance.ToString(valueObject.PointUse));
                cmdParam.AddParameter("@PointRate", ConvertUtil.Instance.ToDecimal(valueObject.PointRate));
                cmdParam.AddParameter("@REG_EMPLOYEE", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 매장세율변경
        /// </summary>
        /// <param name="valueObject">세율상품</param>
        /// <returns>세율수정정보</returns>
        public CommandParameter sp_ItemTax_Update(Item valueObject)
        {
            try
            {
                // The store code comes from the LoginStore singleton here, not from the logged-in
                // employee as in sp_Item_Update.
                CommandParameter cmdParam = new CommandParameter("sp_PB_ItemTax_Update");
                cmdParam.AddParameter("@StoreCode", ((Retail.Object.Store)LoginStore.Instance).Store_CODE);
                cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                // The item's InRateBracket is sent as @CostTax and its OutRateBracket as
                // @SalesTax, both converted to strings.
                cmdParam.AddParameter("@CostTax", ConvertUtil.Instance.ToString(valueObject.InRateBracket));
                cmdParam.AddParameter("@SalesTax", ConvertUtil.Instance.ToString(valueObject.OutRateBracket));
                cmdParam.AddParameter("@REG_EMPLOYEE", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_ItemPrices_Update(Item valueObject)
        {
            try
            {
                // Sends none of the price fields. It passes only the store, the item code, the
                // back-office-only flag as a string and the employee, to sp_PB_ItemSaleIn_Update.
                // GetSaveSaleInParam is its caller.
                CommandParameter cmdParam = new CommandParameter("sp_PB_ItemSaleIn_Update");
                cmdParam.AddParameter("@StoreCode", ((Retail.Object.Store)LoginStore.Instance).Store_CODE);
                cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueObject.Item_CODE));
                cmdParam.AddParameter("@SaleInBackOfficeOnly", ConvertUtil.Instance.ToString(valueObject.SaleInBackOfficeOnly));
                cmdParam.AddParameter("@REG_EMPLOYEE", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter sp_Item_Delete(Item valueObject)
        {
            try
            {
                // Deletion is keyed on item code plus ParentsItemSection. Like the insert and
                // update builders, it stores the command on the Item.
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_Delete");
                cmdParam.AddParameter("@Item_CODE", valueObject.Item_CODE);
                cmdParam.AddParameter("@ParentsItemSection", valueObject.ParentsItemSection);
                valueObject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 다른매장 진출여부 확인
        /// </summary>
        /// <param name="code">코드</param>
        /// <param name="section">구분</param>
        /// <param name="largecategory">대분류</param>
        /// <param name="middlecategory">중분류</param>
        /// <param name="smallcategory">소분류</param>
        public CommandParameter sp_MasterOverlap_Get(string code, string section, string largecategory, string middlecategory, string smallcategory)
        {
            try
            {
                // Builds the overlap check run by GetDataByItem. No store or employee value from
                // the session is added.
                CommandParameter cmdParam = new CommandParameter("sp_PB_MasterOverlap_Get");
                cmdParam.AddParameter("@Code", code);
                cmdParam.AddParameter("@Section", section);
                cmdParam.AddParameter("@LargeCategory", largecategory);
                cmdParam.AddParameter("@MiddleCategory", middlecategory);
                cmdParam.AddParameter("@SmallCategory", smallcategory);
                return cmdParam;
            }
            catch
            {
                throw;
            }
        }
        #region ==================== IDataLayer 기능 구현 ====================

        /// <summary>
        /// 바코드를 가지고 데이터를 가져옴
        /// </summary>
        /// <param name="storecode">매장코드</param>
        /// <param name="barcode">바코드</param>
        /// <returns>asValueObject</returns>
        public object GetDataByBarcode(string storecode, string barcode)
        {
            try
            {
                // The single command's first result table is mapped into items. This path does not
                // call FillBatchesData, so items get whatever Batches currently holds. The
                // List<Item> comes back typed as object, so callers must cast it.
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_ItemByBarcode_Get(storecode, barcode));
                DataSet ds = GetProc(ref cmdParamList);
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        public object GetDataByItem(string code, string section, string largecategory, string middlecategory, string smallcategory)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_MasterOverlap_Get(code, section, largecategory, middlecategory, smallcategory));
                // Returns the raw DataSet without mapping, so the caller reads the tables and
                // columns itself.
                return GetProc(ref cmdParamList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 품목정보 초기정보 읽기
        /// </summary>
        /// <returns>CodeName 자료 Dictionary</returns>
        public Dictionary<string, object> GetInitData()
        {
            try
            {
                // Gathers manufacturers and tax-header rows in one round trip and returns them
                // under the keys "Menufacture" and "TaxSalesH".
                Dictionary<string, object> dicVO = new Dictionary<string, object>();
                DLTaxSalesH dlTaxSalesH = new DLTaxSalesH();
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                cmdParamList.Add(this.sp_ItemManufacture_Get());
                cmdParamList.Add(dlTaxSalesH.Param_Select());

                // Both commands run in one GetProc call. Tables[0] is read as the manufacturer
                // result and Tables[1] as the tax result, so the two Add calls above must keep
                // this order.
                DataSet ds = GetProc(ref cmdParamList);

                List<CodeNameValue> codeNameList = FillMenufactureData(ds.Tables[0]);
                dicVO.Add("Menufacture", codeNameList);

                List<TaxSalesH> TaxSalesH = (List<TaxSalesH>)dlTaxSalesH.FillData(ds.Tables[1]);
                dicVO.Add("TaxSalesH", TaxSalesH);

                return dicVO;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the item inventory procedure and maps tables 2, 3 and 4 to month stock, optimal
        /// level and customer prices; tables 0 and 1 are not read here. Fewer than five result
        /// tables makes the DataTableCollection indexer throw.
        /// </summary>
        public Dictionary<string, object> GetInitItemInventory(string storecode, string warehousecode, string itemcode, string language)
        {
            try
            {
                Dictionary<string, object> dicVO = new Dictionary<string, object>();
                DLInventory dlInventory = new DLInventory();
                DLItemMonthStock dlItemMonthStock = new DLItemMonthStock();
                DLInventoryMonthStock dlInventoryMonthStock = new DLInventoryMonthStock();
                DLCustomerPrice dlCustomerPrice = new DLCustomerPrice();

                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_ItemInventory_Get(storecode, warehousecode, itemcode, language));
                DataSet ds = GetProc(ref cmdParamList);

                List<ItemMonthStock> itemMonthStock = (List<ItemMonthStock>)dlItemMonthStock.FillData(ds.Tables[2]);
                dicVO.Add("ItemMonthStock", itemMonthStock);
                List<InventoryOptimalLevel> inventoryOptimalLevel = (List<InventoryOptimalLevel>)dlInventoryMonthStock.FillData(ds.Tables[3]);
                dicVO.Add("InventoryOptimalLevel", inventoryOptimalLevel);
                List<CustomerPrice> customerPrice = dlCustomerPrice.FillData(ds.Tables[4]);
                dicVO.Add("CustomerPrice", customerPrice);

                return dicVO;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 품목목록 읽기 - 개별 매장 조회 
        /// </summary>
        /// <returns>asValueObject</returns>
        public List<Item> GetDataList()
        {
            try
            {
                // Parameterless form: current login store with every filter empty. It goes through
                // the eight-argument overload and therefore through the all-search guard in
                // sp_Item_GetList.
                return GetDataList(VarObject.g_StoreInfo.m_LoginStore.Store_CODE, "", "", "", "", "", "", "");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 품목목록 읽기
        /// </summary>
        /// <param name="storecode">매장코드</param>
        /// <param name="itemcode">품목코드</param>
        /// <returns>Items</returns>
        public List<Item> GetDataList(string storecode, string itemcode)
        {
            try
            {
                // Uses the store-and-code form of sp_Item_GetList, whose guard checks the
                // untrimmed item code length.
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_Item_GetList(storecode, itemcode));
                DataSet ds = GetProc(ref cmdParamList);

                List<Item> items = FillData(ds.Tables[0]); //상품정보
                // A single table means plain items only. Any more tables are read as three: items,
                // set links and member details. A result with exactly two tables throws at
                // Tables[2].
                if (ds.Tables.Count == 1)
                {
                    return items;
                }

                // Set-link rows and member details are mapped separately. DLSetItem then attaches
                // links to their parent items and member details to each link.
                List<SetItem> setItems = new DLSetItem().FillData(ds.Tables[1]); //세트구성상품정보
                List<Item> subItems = FillData(ds.Tables[2]); //세트구성상품의 상세정보

                new DLSetItem().Merge(items, setItems);
                new DLSetItem().MergeSubItem(setItems, subItems);

                return items;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 품목목록 읽기 분류등록용
        /// </summary>
        /// <param name="storecode">매장코드</param>
        /// <param name="itemtype">품목형태</param>
        /// <param name="categorycode">상품분류코드</param>
        /// <param name="largecategory">대분류</param>
        /// <param name="middlecategory">중분류</param>
        /// <param name="smallcategory">소분류</param>
        /// <param name="manufacture">제조사</param>
        /// <param name="searchtext">검색텍스트</param>
        /// <returns>품목</returns>
        public List<Item> GetDataList(string storecode, string itemtype, string categorycode
                                     , string largecategory, string middlecategory, string smallcategory
                                     , string manufacture, string searchtext)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // Sends an empty searchfield, warehouse, item code and group, with the like
                // operator on. The guard and table handling match the two-argument overload.
                cmdParamList.Add(sp_Item_GetList(storecode, itemtype, categorycode, largecategory, middlecategory, smallcategory, manufacture, "", searchtext, "", "", "",true));
                DataSet ds = GetProc(ref cmdParamList);

                List<Item> items = FillData(ds.Tables[0]); //상품정보
                if (ds.Tables.Count == 1)
                {
                    return items;
                }

                List<SetItem> setItems = new DLSetItem().FillData(ds.Tables[1]); //세트구성상품정보
                List<Item> subItems = FillData(ds.Tables[2]); //세트구성상품의 상세정보

                new DLSetItem().Merge(items, setItems);
                new DLSetItem().MergeSubItem(setItems, subItems);

                return items;
            }
            catch
            {
                throw;
            }
        }


        public List<Item> GetDataList(string storecode, string itemtype, string categorycode
                                     , string largecategory, string middlecategory, string smallcategory
                                     , string manufacture, string searchtext, string warehouseCode)
        {
            try
            {
                // Passes "%" for item code and group, where the eight-argument overload leaves
                // those two filters empty.
                return GetDataList(storecode, itemtype, categorycode, largecategory, middlecategory, smallcategory
                                     , manufacture, searchtext, warehouseCode, "%", "%");
            }
            catch
            {
                throw;
            }

        }
        public List<Item> GetDataList(string storecode, string itemtype, string categorycode
                                     , string largecategory, string middlecategory, string smallcategory
                                     , string manufacture, string searchtext, string warehouseCode, string itemcode, string itemgroup)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // Unlike the two overloads above, this one accepts any table count of one or more;
                // missing set or member tables leave those lists empty.
                cmdParamList.Add(sp_Item_GetList(storecode, itemtype, categorycode, largecategory, middlecategory, smallcategory, manufacture, "", searchtext, warehouseCode, itemcode, itemgroup, true));
                DataSet ds = GetProc(ref cmdParamList);
                List<Item> items = FillData(ds.Tables[0]);
                List<SetItem> setItems = new List<SetItem>();
                List<Item> subItems = new List<Item>();

                if (ds.Tables.Count > 1)
                {
                    setItems = new DLSetItem().FillData(ds.Tables[1]);
                }
                if (ds.Tables.Count > 2)
                {
                    subItems = FillData(ds.Tables[2]);
                }

                // Links are assigned by matching Item_CODE directly rather than through
                // DLSetItem.Merge, and every item gets a list, empty when nothing matches.
                // Example: links coded "A", "A" and "B" give item A two links, item B one and item
                // C none.
                items.ForEach(item =>
                {
                    item.SetItemList = setItems.FindAll(p => p.Item_CODE.Equals(item.Item_CODE));
                });

                // Member details are merged into the same setItems list the items were linked
                // from, after the links have been assigned.
                new DLSetItem().MergeSubItem(setItems, subItems);

                return items;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ==================== 기본 프로시져 기능 ====================
        /// <summary>
        /// 기본 프로시져 기능 - 조회조건 품목코드
        /// </summary>
        /// <param name="itemcode">품목코드</param>
        /// <returns>asValueObject</returns>
        public object GetData(string itemcode)
        {
            try
            {
                // The one-argument sp_Item_Get uses the current login store. FillData then reads
                // commandparameter.DataSet, so GetDataSetProc must have run on this list first; it
                // loads batches and runs the fifteen-table mapping.
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                cmdParamList.Add(sp_Item_Get(itemcode));
                GetDataSetProc(ref cmdParamList);
                // The result is the full item list, or an empty list when the procedure returned
                // no tables.
                return (List<Item>)FillData(cmdParamList[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 기본 프로시져 기능 - 프로시져 이름별로 저장
        /// </summary>
        /// <param name="obj">저장할 ValueObject</param>
        public object SaveData(object obj)
        {
            try
            {
                // Saves one item and its children in a single ExecProc call, then writes generated
                // codes back and marks everything Original. A non-Item argument throws
                // InvalidCastException at this cast.
                Item item = (Item)obj;
                CommandParameter itemParam = null;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                DLItemImage dlItemImage = new DLItemImage();
                DLItemAlias dlItemAlias = new DLItemAlias();
                DLSubstitutesItem dlSubstitutesItem = new DLSubstitutesItem();
                DLSetItem dlSetItem = new DLSetItem();

                // Only Inserted, Modified and Deleted items build commands. Any other state leaves
                // the list empty, and ExecProc is still called with it.
                switch (item.RowState)
                {
                    case E_RowState.Inserted:
                        // The item command is added first on every path, and the read-back of
                        // @Item_CODE from cmdParamList[0] below depends on that.
                        itemParam = sp_Item_Insert(item);
                        cmdParamList.Add(itemParam);
                        // Alias, image, substitute and set-link commands receive itemParam so they
                        // can refer to the parent's command; all of them are added after it.
                        item.ItemAliasList.ForEach((itemAlias) =>
                        {
                            cmdParamList.Add(dlItemAlias.Param_Insert(itemParam, itemAlias));
                        });

                        // On insert, the image command is always added, whatever the image's own
                        // RowState.
                        cmdParamList.Add(dlItemImage.sp_ItemImage_Insert(itemParam, item.ItemImage));

                        item.SubstitutesItemList.ForEach((substitutesItem) =>
                        {
                            cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Insert(itemParam, substitutesItem));
                        });
                        // Only SET, BOX and STYLE items add type-specific child commands; every
                        // other type adds none.
                        switch (item.ItemType)
                        {
                            case DataFormat.ITEMTYPE.SET:
                                item.SetItemList.ForEach((setItem) =>
                                {
                                    cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, setItem));
                                });
                                break;
                            case DataFormat.ITEMTYPE.BOX:
                                item.BoxItemList.ForEach((boxItem) =>
                                {
                                    // New box members are inserted with the plain builder from
                                    // their own fields, then linked by a set-item command that
                                    // receives both the parent and the member command.
                                    // GetSaveParam uses the derived insert for box members
                                    // instead.
                                    CommandParameter memberItemParam = sp_Item_Insert(boxItem.MemberItemObject);
                                    cmdParamList.Add(memberItemParam);
                                    cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, memberItemParam, boxItem));
                                });
                                break;
                            case DataFormat.ITEMTYPE.STYLE:
                                item.StyleItemList.ForEach((styleItem) =>
                                {
                                    // Style members use the derived insert, taking classification
                                    // from the parent's command and, for the two listed parent
                                    // types, the parent's code as their @ParentsItemCode.
                                    CommandParameter styleItemParam = sp_Item_Insert(itemParam, styleItem.MemberItemObject);
                                    cmdParamList.Add(styleItemParam);
                                    cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, styleItemParam, styleItem));
                                });
                                break;
                        }

                        break;

                    case E_RowState.Modified:
                        // On update, the image, alias and substitute commands are chosen by each
                        // child's own RowState; children in Original state add nothing.
                        itemParam = sp_Item_Update(item);
                        cmdParamList.Add(itemParam);

                        switch (item.ItemImage.RowState)
                        {
                            case E_RowState.Inserted:
                                cmdParamList.Add(dlItemImage.sp_ItemImage_Insert(item.ItemImage));
                                break;
                            case E_RowState.Modified:
                                cmdParamList.Add(dlItemImage.sp_ItemImage_Update(item.ItemImage));
                                break;
                            case E_RowState.Deleted:
                                cmdParamList.Add(dlItemImage.sp_ItemImage_Delete(item.ItemImage));
                                break;
                        }

                        item.ItemAliasList.ForEach((itemAlias) =>
                        {
                            switch (itemAlias.RowState)
                            {
                                case E_RowState.Inserted:
                                    cmdParamList.Add(dlItemAlias.Param_Insert(itemAlias));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dlItemAlias.Param_Update(itemAlias));
                                    break;
                                case E_RowState.Deleted:
                                    cmdParamList.Add(dlItemAlias.Param_Delete(itemAlias));
                                    break;
                            }
                        });

                        item.SubstitutesItemList.ForEach((substitutesItem) =>
                        {
                            switch (substitutesItem.RowState)
                            {
                                case E_RowState.Inserted:
                                    cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Insert(substitutesItem));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Update(substitutesItem));
                                    break;
                                case E_RowState.Deleted:
                                    cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Delete(substitutesItem));
                                    break;
                            }
                        });

                        switch (item.ItemType)
                        {
                            case DataFormat.ITEMTYPE.SET:
                                // Set links are split by RowState: Inserted links get an insert
                                // tied to itemParam, and all other links go through
                                // sp_SetItem_Update.
                                item.SetItemList.ForEach((setItem) =>
                                {
                                    if (setItem.RowState == E_RowState.Inserted)
                                    {
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, setItem));
                                    }
                                    else
                                    {
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Update(setItem));
                                    }
                                });
                                break;
                            case DataFormat.ITEMTYPE.BOX:
                                // New box members follow the insert path. Existing ones update the
                                // member item with the plain update builder and the link with
                                // sp_SetItem_Update.
                                item.BoxItemList.ForEach((boxItem) =>
                                {
                                    if (boxItem.RowState == E_RowState.Inserted)
                                    {
                                        CommandParameter memberItemParam = sp_Item_Insert(boxItem.MemberItemObject);
                                        cmdParamList.Add(memberItemParam);
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, memberItemParam, boxItem));
                                    }
                                    else
                                    {
                                        CommandParameter memberItemParam = sp_Item_Update(boxItem.MemberItemObject);
                                        cmdParamList.Add(memberItemParam);
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Update(boxItem));
                                    }
                                });
                                break;
                            case DataFormat.ITEMTYPE.STYLE:
                                item.StyleItemList.ForEach((styleItem) =>
                                {
                                    if (styleItem.RowState == E_RowState.Inserted)
                                    {
                                        CommandParameter styleItemParam = sp_Item_Insert(itemParam, styleItem.MemberItemObject);
                                        cmdParamList.Add(styleItemParam);
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, styleItemParam, styleItem));
                                    }
                                    else
                                    {
                                        // An existing style member is updated from the parent's
                                        // update command, so its classification parameters follow
                                        // the parent's current values.
                                        CommandParameter styleItemParam = sp_Item_Update(itemParam, styleItem.MemberItemObject);
                                        cmdParamList.Add(styleItemParam);
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Update(styleItem));
                                    }
                                });
                                break;
                        }
                        break;

                    // A deleted item sends only its own delete; no child commands are built.
                    case E_RowState.Deleted:
                        itemParam = sp_Item_Delete(item);
                        cmdParamList.Add(itemParam);
                        break;
                }

                // All commands run in one ExecProc call in list order. The code after it expects
                // the output parameters to be filled.
                ExecProc(ref cmdParamList);

                //입력일때 PK 편집
                if (item.RowState == E_RowState.Inserted)
                {
                    // Only an inserted item reads its code from the InputOutput parameter of the
                    // first command, which is always the item command.
                    item.Item_CODE = ConvertUtil.Instance.ToString(cmdParamList[0].GetParameterValue("@Item_CODE"));
                }

                //PK 설정 및 하위 자료 RowState 설정
                item.ItemImage.Item_CODE = item.Item_CODE;
                // Every alias receives the parent's code. New aliases also read @SerialNo from the
                // command stored on them, so their insert builder must have stored one.
                item.ItemAliasList.ForEach(p =>
                {
                    p.Item_CODE = item.Item_CODE;
                    if (p.RowState == E_RowState.Inserted)
                    {
                        p.SerialNo = ConvertUtil.Instance.ToString(((CommandParameter)p.CommandParameter).GetParameterValue("@SerialNo"));
                    }
                });
                item.SubstitutesItemList.ForEach(p => { p.Item_CODE = item.Item_CODE; });
                item.SetItemList.ForEach(p =>
                {
                    p.Item_CODE = item.Item_CODE;
                    // For links whose member item was newly inserted, the member's code is read
                    // from the command that sp_Item_Insert stored on it and copied into
                    // MemberItem.
                    if (p.MemberItemObject.RowState == E_RowState.Inserted)
                    {
                        p.MemberItemObject.Item_CODE = ConvertUtil.Instance.ToString(((CommandParameter)p.MemberItemObject.CommandParameter).GetParameterValue("@Item_CODE"));
                        p.MemberItem = p.MemberItemObject.Item_CODE;
                    }
                });
                item.StyleItemList.ForEach(p =>
                {
                    p.Item_CODE = item.Item_CODE;
                    if (p.MemberItemObject.RowState == E_RowState.Inserted)
                    {
                        p.MemberItemObject.Item_CODE = ConvertUtil.Instance.ToString(((CommandParameter)p.MemberItemObject.CommandParameter).GetParameterValue("@Item_CODE"));
                        p.MemberItem = p.MemberItemObject.Item_CODE;
                    }
                });
                // State reset runs only after code propagation. The image is reset only from
                // Inserted or Modified, so a Deleted image keeps that state; the item, aliases,
                // substitutes, links and members are all set to Original.
                item.RowState = E_RowState.Original;
                switch (item.ItemImage.RowState)
                {
                    case E_RowState.Inserted:
                    case E_RowState.Modified:
                        item.ItemImage.RowState = E_RowState.Original;
                        break;
                }
                item.ItemAliasList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                });
                item.SubstitutesItemList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                });
                item.SetItemList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                    p.MemberItemObject.RowState = E_RowState.Original;
                });
                item.StyleItemList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                    p.MemberItemObject.RowState = E_RowState.Original;
                });

                return item;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ==================== IDataLayerHelper 기능 구현 ====================
        /// <summary>
        /// ValueObject에 데이터를 채움
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>asValueObject</returns>
        public Item FillData(DataRow dr)
        {
            try
            {
                // Maps one row into an Item. Columns read with dr["..."] must exist in every table
                // mapped here, because DataRow's string indexer throws ArgumentException for an
                // unknown column. The rest are read through DataRowFieldValue.
                Item vo = new Item();

                vo.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                vo.CategoryCode = ConvertUtil.Instance.ToString(dr["CategoryCode"]);
                vo.ItemGroup = ConvertUtil.Instance.ToString(dr["ItemGroup"]);
                vo.ParentsItemSection = ConvertUtil.Instance.ToString(dr["ParentsItemSection"]);
                vo.ParentsItemCode = ConvertUtil.Instance.ToString(dr["ParentsItemCode"]);
                vo.AdminStore = ConvertUtil.Instance.ToString(dr["AdminStore"]);
                vo.PublicItem = ConvertUtil.Instance.ToString(dr["PublicItem"]);
                vo.ItemType = ConvertUtil.Instance.ToString(dr["ItemType"]);
                vo.ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]);
                vo.Standard = ConvertUtil.Instance.ToString(dr["Standard"]);
                vo.Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]);
                vo.UnitCode = ConvertUtil.Instance.ToString(dr["UnitCode"]);
                vo.DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]);
                vo.DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]);
                vo.DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]);
                // The manufacturer, prices and tax brackets come from the store-specific columns
                // (StoreManufacture, StoreOutPrice and so on), not from base columns of the same
                // name.
                vo.Manufacture = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreManufacture");
                vo.Madein = ConvertUtil.Instance.ToString(dr["Madein"]);
                vo.EBTSection = ConvertUtil.Instance.ToString(dr["EBTSection"]);
                vo.RentalSection = ConvertUtil.Instance.ToString(dr["RentalSection"]);
                vo.RentalType = ConvertUtil.Instance.ToString(dr["RentalType"]);
                vo.SerialMultiSection = ConvertUtil.Instance.ToString(dr["SerialMultiSection"]);
                vo.WeightType = ConvertUtil.Instance.ToString(dr["WeightType"]);
                vo.WeightCode = ConvertUtil.Instance.ToString(dr["WeightCode"]);
                vo.WeightScale = ConvertUtil.Instance.ToString(dr["WeightScale"]);
                vo.PeriodCircle = ConvertUtil.Instance.ToString(dr["PeriodCircle"]);
                vo.OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreOutPrice");
                vo.OutRateBracket = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreOutRateBracket");
                vo.InPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreInPrice");
                vo.InRateBracket = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreInRateBracket");
                vo.MSRP = ConvertUtil.Instance.ToString(dr["MSRP"]);
                vo.DiscountUse = ConvertUtil.Instance.ToString(dr["DiscountUse"]);
                vo.PromotionCode = ConvertUtil.Instance.ToString(dr["PromotionCode"]);
                vo.PromotionValue = ConvertUtil.Instance.ToString(dr["PromotionValue"]);
                vo.InventoryState = ConvertUtil.Instance.ToString(dr["InventoryState"]);
                vo.InventoryManage = ConvertUtil.Instance.ToString(dr["InventoryManage"]);
                vo.BarcodeType = ConvertUtil.Instance.ToString(dr["BarcodeType"]);
                vo.MessageCode = ConvertUtil.Instance.ToString(dr["MessageCode"]);
                vo.PointUse = ConvertUtil.Instance.ToString(dr["PointUse"]);
                vo.PointRate = ConvertUtil.Instance.ToString(dr["PointRate"]);
                vo.CommissionProcessType = ConvertUtil.Instance.ToString(dr["CommisionProcessType"]);
                vo.CreateDate = ConvertUtil.Instance.ToString(dr["CreateDate"]);
                vo.StyleCode = ConvertUtil.Instance.ToString(dr["StyleCode"]);
                vo.StyleCode2 = ConvertUtil.Instance.ToString(dr["StyleCode2"]);
                vo.StyleCode3 = ConvertUtil.Instance.ToString(dr["StyleCode3"]);
                vo.StyleNameString = ConvertUtil.Instance.ToString(dr["StyleNameString"]);
                vo.StyleBarcodeString = ConvertUtil.Instance.ToString(dr["StyleBarcodeString"]);
                vo.StyleStandardString = ConvertUtil.Instance.ToString(dr["StyleStandardString"]);
                vo.Memo = ConvertUtil.Instance.ToString(dr["Memo"]);
                vo.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                vo.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                vo.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                // These flags are converted to booleans and MinimumStock to a decimal, while most
                // other fields stay strings.
                vo.OpenPrice = ConvertUtil.Instance.ToBoolean(dr["OpenPrice"]);
                vo.expiryAddSall = ConvertUtil.Instance.ToBoolean(dr["expiryAddSall"]);
                vo.expiryAddReceiving = ConvertUtil.Instance.ToBoolean(dr["expiryAddReceiving"]);
                vo.MinimumStock = ConvertUtil.Instance.ToDecimal(dr["MinimumStock"]);
                vo.MinimumStockRoal = ConvertUtil.Instance.ToString(dr["MinimumStockRoal"]);
                // MemberQty is set here from the MemberQty column and again later from
                // ConvertedQTY; the later assignment is the value the Item keeps.
                vo.MemberQty = ConvertUtil.Instance.DataRowFieldValue(dr, "MemberQty");
                vo.NotRefund = ConvertUtil.Instance.ToBoolean(dr["NotRefund"]);
                vo.SaleInBackOfficeOnly = ConvertUtil.Instance.DataRowFieldValue(dr, "SaleInBackOfficeOnly");
                vo.FixAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "FixAmount");
                vo.SaleRate = ConvertUtil.Instance.DataRowFieldValue(dr, "SaleRate");
                vo.ProfitRate = ConvertUtil.Instance.DataRowFieldValue(dr, "ProfitRate");
                vo.MinimumOutPrice = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "MinimumOutPrice"));
                vo.LargeCategoryCode = ConvertUtil.Instance.DataRowFieldValue(dr, "LargeCategory");
                vo.MiddleCategoryCode = ConvertUtil.Instance.DataRowFieldValue(dr, "MiddleCategory");
                vo.SmallCategoryCode = ConvertUtil.Instance.DataRowFieldValue(dr, "SmallCategory");
                vo.LargeCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr, "LargeCategoryName");
                vo.MiddleCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr, "MiddleCategoryName");
                vo.SmallCategoryName = ConvertUtil.Instance.DataRowFieldValue(dr, "SmallCategoryName");
                vo.ItemGroupName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemGroupName");
                vo.AdminStoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "AdminStoreName");
                // These display names are derived from codes already read into the object, not
                // from result columns.
                vo.PublicItemName = UnitCode<Item.UnitCodePublicItem>.Name(vo.PublicItem);
                vo.ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemTypeName");
                vo.UnitCodeName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitCodeName");
                vo.ManufactureName = ConvertUtil.Instance.DataRowFieldValue(dr, "ManufactureName");
                vo.EBTSectionName = UnitCode<ValueCommonUse>.Name(vo.EBTSection);
                vo.RentalSectionName = UnitCode<ValueCommonUse>.Name(vo.RentalSection);
                vo.OutRateBracketName = ConvertUtil.Instance.DataRowFieldValue(dr, "OutRateBracketName");
                vo.InRateBracketName = ConvertUtil.Instance.DataRowFieldValue(dr, "InRateBracketName");
                vo.DiscountUseName = UnitCode<Item.UnitCodeDiscountUse>.Name(vo.DiscountUse);
                vo.PromotionName = ConvertUtil.Instance.DataRowFieldValue(dr, "PromotionName");
                vo.InventoryStateName = ConvertUtil.Instance.DataRowFieldValue(dr, "InventoryStateName");
                vo.InventoryManageName = UnitCode<Item.UnitCodeDiscountUse>.Name(vo.InventoryManage);
                vo.BarcodeTypeName = ObjectUtil.Instance.GetEnumName(typeof(E_BARCODETYPE), vo.BarcodeType);
                vo.MessageCodeName = ConvertUtil.Instance.DataRowFieldValue(dr, "MessageCodeName");
                vo.StyleCodeName = ConvertUtil.Instance.DataRowFieldValue(dr, "StyleCodeName");
                vo.StyleCodeName2 = ConvertUtil.Instance.DataRowFieldValue(dr, "StyleCodeName2");
                vo.StyleCodeName3 = ConvertUtil.Instance.DataRowFieldValue(dr, "StyleCodeName3");

                vo.InventoryQty = ConvertUtil.Instance.DataRowFieldValue(dr, "InventoryQty");
                // True only when the source table has an InventoryQty column, so a caller can tell
                // a quantity that came back blank from one the result never contained.
                vo.DidSetInventoryQty = dr.Table.Columns.Contains("InventoryQty");
                vo.AliasCode = ConvertUtil.Instance.DataRowFieldValue(dr, "AliasCode");
                // Decimal copy of OutPrice; it is recomputed below if the customer price replaces
                // OutPrice.
                vo.FormatOutPrice = ConvertUtil.Instance.ToDecimal(vo.OutPrice);
                vo.ParentItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ParentItemType");
                vo.ParentItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ParentItemName");

                vo.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");

                vo.StoreInPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreInPrice");
                vo.StoreInRateBracket = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreInRateBracket");
                vo.StoreOutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreOutPrice");
                vo.StoreOutRateBracket = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreOutRateBracket");

                vo.LastReceived = ConvertUtil.Instance.DataRowFieldValue(dr, "LastReceived");
                vo.LastSold = ConvertUtil.Instance.DataRowFieldValue(dr, "LastSold");
                vo.LastUpdated = ConvertUtil.Instance.DataRowFieldValue(dr, "LastUpdated");
                vo.DateCreated = ConvertUtil.Instance.DataRowFieldValue(dr, "DateCreated");
                vo.BeginQty = ConvertUtil.Instance.DataRowFieldValue(dr, "BeginQty");
                vo.UnAvailable = ConvertUtil.Instance.DataRowFieldValue(dr, "UnAvailable");
                vo.OnOrder = ConvertUtil.Instance.DataRowFieldValue(dr, "OnOrder");
                vo.InventoryMoveIn = ConvertUtil.Instance.DataRowFieldValue(dr, "InventoryMoveIn");
                vo.InventoryMoveOut = ConvertUtil.Instance.DataRowFieldValue(dr, "InventoryMoveOut");
                vo.ReceiveTotal = ConvertUtil.Instance.DataRowFieldValue(dr, "ReceiveTotal");
                vo.SaleTotal = ConvertUtil.Instance.DataRowFieldValue(dr, "SaleTotal");

                // Decimal copies of the store prices and MSRP, kept alongside their string forms.
                vo.InPricedecimal = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "StoreInPrice"));
                vo.OutPricedecimal = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "StoreOutPrice"));
                vo.MSRPdecimal = ConvertUtil.Instance.ToDecimal(dr["MSRP"]);

                vo.IsService = ConvertUtil.Instance.ToBoolean(ConvertUtil.Instance.DataRowFieldValue(dr, "IsService"));
                vo.Warranty = ConvertUtil.Instance.DataRowFieldValue(dr, "Warranty");


                vo.MemberQty = ConvertUtil.Instance.DataRowFieldValue(dr, "ConvertedQTY");

                //POS상품(매장의 상품매입가/매출가를 조회하여 강제입력한다)
                if (ConvertUtil.Instance.DataRowFieldValue(dr, "StoreCustomerOutPrice") != "")
                {
                    // When the row's StoreCustomerOutPrice has a value, it replaces OutPrice and
                    // FormatOutPrice, while StoreOutPrice and OutPricedecimal keep the store
                    // price. Example: StoreOutPrice "10" and StoreCustomerOutPrice "8" give
                    // OutPrice "8", FormatOutPrice 8 and OutPricedecimal 10.
                    vo.OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreCustomerOutPrice");
                    vo.FormatOutPrice = ConvertUtil.Instance.ToDecimal(vo.OutPrice);
                }

                vo.StandardCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "StandardCost"));
                vo.AvgCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "AvgCost"));
                vo.LastBuyingPrice = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "LastBuyingPrice"));
                // Marks the fresh object Original, so saving it builds no commands until a caller
                // changes its state.
                vo.RowState = E_RowState.Original;

                return vo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ValueObject에 테이블의 모든 열을 채움
        /// </summary>
        /// <param name="obj">데이터 테이블</param>
        /// <returns>ObjectToList[Retail.Object.Item];</returns>
        public List<Item> FillData(object obj)
        {
            try
            {
                // Obj must be a DataTable; any other type throws InvalidCastException. Each row is
                // mapped by FillData(DataRow).
                DataTable dt = (DataTable)obj;
                List<Item> vos = new List<Item>();

                foreach (DataRow dr in dt.Rows)
                {
                    Item item = FillData(dr);
                    // Batches are matched by item code and by a store code equal to the item's
                    // AdminStore, taken from whatever the Batches field holds at this moment.
                    item.Batches.AddRange(Batches.Where(m => m.Item_CODE == item.Item_CODE && m.Store_CODE == item.AdminStore));
                    vos.Add(item);
                }

                return vos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 마스터 테이블의 정보를 테이블에 채움
        /// </summary>
        public List<ItemSimple> FillSimpleData(DataTable dt)
        {
            try
            {
                // Lighter mapping for the master list: fourteen columns go into ItemSimple, and
                // all of them are required because each is read through the DataRow indexer.
                List<ItemSimple> vos = new List<ItemSimple>();

                foreach (DataRow dr in dt.Rows)
                {
                    ItemSimple item = new ItemSimple();
                    item.Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]);
                    item.ParentsItemCode = ConvertUtil.Instance.ToString(dr["ParentsItemCode"]);
                    item.ItemType = ConvertUtil.Instance.ToString(dr["ItemType"]);
                    item.ItemName = ConvertUtil.Instance.ToString(dr["ItemName"]);
                    item.Barcode = ConvertUtil.Instance.ToString(dr["Barcode"]);
                    item.Standard = ConvertUtil.Instance.ToString(dr["Standard"]);
                    item.DESC1 = ConvertUtil.Instance.ToString(dr["DESC1"]);
                    item.DESC2 = ConvertUtil.Instance.ToString(dr["DESC2"]);
                    item.DESC3 = ConvertUtil.Instance.ToString(dr["DESC3"]);
                    item.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                    item.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
                    item.ItemTypeName = ConvertUtil.Instance.ToString(dr["ItemTypeName"]);
                    item.ManufactureName = ConvertUtil.Instance.ToString(dr["ManufactureName"]);
                    item.Reg_EmployeeName = ConvertUtil.Instance.ToString(dr["Reg_EmployeeName"]);
                    vos.Add(item);
                }

                return vos;
            }
            catch
            {
                throw;
            }
        }

        public List<CodeNameValue> FillMenufactureData(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<CodeNameValue> vos = new List<CodeNameValue>();

                foreach (DataRow dr in dt.Rows)
                {
                    // Each manufacturer row needs Manufacture, Name and HIDE columns, and each
                    // entry is marked Original.
                    CodeNameValue manufacture = new CodeNameValue { Code = ConvertUtil.Instance.ToString(dr["Manufacture"]), Name = ConvertUtil.Instance.ToString(dr["Name"]), HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]) };
                    manufacture.RowState = E_RowState.Original;
                    vos.Add(manufacture);
                }

                return vos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommandParameter의 이름을가지고, DataSet에 포한된 DataTable을 가지고
        /// ValueObject에 채움
        /// </summary>
        /// <param name="commandparameter">CommandParameter</param>
        /// <returns>asValueObject</returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                // The first switch reloads Batches for the five item-returning procedures listed,
                // before any mapping below uses it. sp_PB_Item_GetMasterList and
                // sp_PB_ItemManufacture_Get skip the reload.
                switch (commandparameter.CommandText)
                {
                    case CommandText.sp_PB_Item_GetListDetail:
                    case CommandText.sp_PB_ItemByBarcode_Get:
                    case CommandText.sp_PB_Item_Get:
                    case CommandText.sp_PB_Item_GetList:
                    case CommandText.sp_PB_Item_GetList_Search:
                        FillBatchesData();
                        break;
                }
                // Dispatches by procedure name; a name with no case falls through to the exception
                // at the end.
                switch (commandparameter.CommandText)
                {
                    case CommandText.sp_PB_Item_GetListDetail:
                    case CommandText.sp_PB_ItemByBarcode_Get:
                        return FillData(commandparameter.DataSet.Tables[0]);

                    case CommandText.sp_PB_Item_GetMasterList:
                        return FillSimpleData(commandparameter.DataSet.Tables[0]);
                    

                    case CommandText.sp_PB_Item_Get:
                        List<Item> items = new List<Item>();

                        // Zero tables give an empty list. Otherwise all fifteen tables, indices 0
                        // to 14, are read by position.
                        if (commandparameter.DataSet.Tables.Count == 0)
                        {
                            return items;
                        }

                        items = FillData(commandparameter.DataSet.Tables[0]);
                        DLItemAlias dlItemAlias = new DLItemAlias();
                        // Table 1 holds aliases merged onto the items. Tables 2 and 3 hold set
                        // links and their member details.
                        List<ItemAlias> itemAliass = (List<ItemAlias>)dlItemAlias.FillData(commandparameter.DataSet.Tables[1]);
                        dlItemAlias.Merge(items, itemAliass);

                        DLSetItem dlSetItem = new DLSetItem();
                        List<SetItem> setItems = dlSetItem.FillData(commandparameter.DataSet.Tables[2]);
                        dlSetItem.Merge(items, setItems);
                        List<Item> subItems = FillData(commandparameter.DataSet.Tables[3]);
                        dlSetItem.MergeSubItem(setItems, subItems);

                        DLSerialItem dlSerialItem = new DLSerialItem();
                        // Table 4 holds serial rows. Tables 5, 7 and 9 hold style rows, merged
                        // with Merge, Merge2 and Merge3, and each is followed by its bracket table
                        // (6, 8 and 10).
                        List<SerialItem> serialItems = dlSerialItem.FillData(commandparameter.DataSet.Tables[4]);
                        dlSerialItem.Merge(items, serialItems);

                        DLStyleItem dlStyleItem = new DLStyleItem();
                        List<StyleItem> styleItems = dlStyleItem.FillData(commandparameter.DataSet.Tables[5]);
                        dlStyleItem.Merge(items, styleItems);
                        DLStyleCategoryBracket dlStyleCategoryBracket = new DLStyleCategoryBracket();
                        List<StyleCategoryBracket> styleCategoryBrackets = dlStyleCategoryBracket.FillData(commandparameter.DataSet.Tables[6]);
                        dlStyleCategoryBracket.Merge(styleItems, styleCategoryBrackets);

                        // StyleItems is reassigned for each level, so each bracket merge applies
                        // to the style rows just read.
                        styleItems = dlStyleItem.FillData(commandparameter.DataSet.Tables[7]);
                        dlStyleItem.Merge2(items, styleItems);
                        styleCategoryBrackets = dlStyleCategoryBracket.FillData(commandparameter.DataSet.Tables[8]);
                        dlStyleCategoryBracket.Merge(styleItems, styleCategoryBrackets);

                        styleItems = dlStyleItem.FillData(commandparameter.DataSet.Tables[9]);
                        dlStyleItem.Merge3(items, styleItems);
                        styleCategoryBrackets = dlStyleCategoryBracket.FillData(commandparameter.DataSet.Tables[10]);
                        dlStyleCategoryBracket.Merge(styleItems, styleCategoryBrackets);

                        DLSubstitutesItem dlSubstitutesItem = new DLSubstitutesItem();
                        // Table 11 holds substitutes and table 12 their item details. The details
                        // go through this class's FillData, so they also get batches.
                        List<SubstitutesItem> substitutesItems = dlSubstitutesItem.FillData(commandparameter.DataSet.Tables[11]);
                        dlSubstitutesItem.Merge(items, substitutesItems);
                        List<Item> substitutesSubItems = FillData(commandparameter.DataSet.Tables[12]);
                        dlSubstitutesItem.MergeSubstitutesItem(substitutesItems, substitutesSubItems);

                        DLItemImage dlItemImage = new DLItemImage();
                        // Table 13 holds images and table 14 store promotions, each merged onto
                        // the items.
                        List<ItemImage> itemImages = dlItemImage.FillData(commandparameter.DataSet.Tables[13]);
                        dlItemImage.Merge(items, itemImages);

                        DLStoreItemPromotion dlsip = new DLStoreItemPromotion();
                        List<StoreItemPromotion> storeitempromotionlist = dlsip.FillData(commandparameter.DataSet.Tables[14]);
                        dlsip.Merge(items, storeitempromotionlist);
                        return items;
                    case CommandText.sp_PB_ItemManufacture_Get:
                        return FillMenufactureData(commandparameter.DataSet.Tables[0]);

                    case CommandText.sp_PB_Item_GetList:
                    case CommandText.sp_PB_Item_GetList_Search:
                        return FillData(commandparameter.DataSet.Tables[0]);

                }
                // Reached for any procedure name without a case, including sp_PB_Item_GetList_v2
                // built by this class.
                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }

        private void FillBatchesData()
        {
            DLBatchExpiry dlBatch = new DLBatchExpiry();
            // Replaces the whole Batches list with every batch returned for "%" and "%". Each
            // later FillData(DataTable) call on this instance filters from this set.
            this.Batches = (List<BatchExpiry>)dlBatch.GetData("%", "%");
        }

        /// <summary>
        /// DLItem의 프로시저를 순차대로 사용할 수 있는 Param을 넘김 
        /// </summary>
        /// <param name="valueObject">valueObject</param>
        /// <returns>List[CommandParameter]</returns>
        public List<CommandParameter> GetSaveParam(Item valueObject)
        {
            try
            {
                CommandParameter itemParam = null;
                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                DLItemImage dlItemImage = new DLItemImage();
                DLItemAlias dlItemAlias = new DLItemAlias();
                DLSubstitutesItem dlSubstitutesItem = new DLSubstitutesItem();

                DLStoreItemPromotion dlStoreItemPromotion = new DLStoreItemPromotion();
                DLSetItem dlSetItem = new DLSetItem();
                DLItemCommission dlItemCommision = new DLItemCommission();
                DLInventory dlInventory = new DLInventory();

                // For a box item, members inherit the box's price and expiry flags before any
                // commands are built, so the member commands carry these values.
                if (valueObject.ItemType == DataFormat.ITEMTYPE.BOX)
                {

                    valueObject.BoxItemList.ForEach((Box) =>
                        {

                            // The member price is the box OutPrice times the member quantity,
                            // stored as a string. Example: OutPrice "2.50" and MemberQty "12" give
                            // 30.
                            Box.MemberPrice = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(valueObject.OutPrice) * ConvertUtil.Instance.ToDecimal(Box.MemberQty));
                            Box.MemberItemObject.OpenPrice = valueObject.OpenPrice;
                            Box.MemberItemObject.expiryAddReceiving = valueObject.expiryAddReceiving;
                            Box.MemberItemObject.expiryAddSall = valueObject.expiryAddSall;
                            Box.MemberItemObject.NotRefund = valueObject.NotRefund;
                        });
                }


                // Same structure as SaveData, but nothing is executed. The caller must run the
                // returned list and then call SetSaveParam on the same Item.
                switch (valueObject.RowState)
                {
                    case E_RowState.Inserted:
                        itemParam = sp_Item_Insert(valueObject);
                        cmdParamList.Add(itemParam);

                        valueObject.ItemAliasList.ForEach((itemAlias) =>
                        {
                            cmdParamList.Add(dlItemAlias.Param_Insert(itemParam, itemAlias));
                        });

                        valueObject.SubstitutesItemList.ForEach((substitutesItem) =>
                        {
                            cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Insert(itemParam, substitutesItem));
                        });

                        // StoreItemPromotion is read without a null check on this path, so the
                        // Item must carry one when it is inserted.
                        if (valueObject.StoreItemPromotion.Store_CODE != string.Empty)
                        {
                            cmdParamList.Add(dlStoreItemPromotion.sp_StoreItemPromotion_InsertUpdate(itemParam, valueObject.StoreItemPromotion));
                        }

                        cmdParamList.Add(dlItemImage.sp_ItemImage_Insert(itemParam, valueObject.ItemImage));

                        // One commission command per entry is tied to the parent. Box and style
                        // members below receive the same entries again, tied to their own
                        // commands.
                        valueObject.ItemCommissionList.ForEach((C) =>
                        {
                            cmdParamList.Add(dlItemCommision.sp_ItemCommision_InsertUpdate(itemParam, C));
                        });

                        switch (valueObject.ItemType)
                        {
                            case DataFormat.ITEMTYPE.SET:
                                valueObject.SetItemList.ForEach((setItem) =>
                                {
                                    cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, setItem));
                                });

                                break;
                            case DataFormat.ITEMTYPE.BOX:
                                valueObject.BoxItemList.ForEach((boxItem) =>
                                {

                                    // Here box members use the derived insert from the parent's
                                    // command, so they take the parent's classification.
                                    CommandParameter memberItemParam = sp_Item_Insert(itemParam, boxItem.MemberItemObject);

                                    cmdParamList.Add(memberItemParam);
                                    CommandParameter cmdd = dlSetItem.sp_SetItem_Insert(itemParam, memberItemParam, boxItem);
                                    cmdParamList.Add(cmdd);

                                    valueObject.ItemCommissionList.ForEach((C) =>
                                    {
                                        cmdParamList.Add(dlItemCommision.sp_ItemCommision_InsertUpdate(memberItemParam, C));
                                    });
                                });

                                break;
                            case DataFormat.ITEMTYPE.STYLE:
                                valueObject.StyleItemList.ForEach((styleItem) =>
                                {
                                    CommandParameter styleItemParam = sp_Item_Insert(itemParam, styleItem.MemberItemObject);
                                    cmdParamList.Add(styleItemParam);
                                    CommandParameter cmdd = dlSetItem.sp_SetItem_Insert(itemParam, styleItemParam, styleItem);
                                    cmdParamList.Add(cmdd);

                                    valueObject.ItemCommissionList.ForEach((C) =>
                                    {
                                        cmdParamList.Add(dlItemCommision.sp_ItemCommision_InsertUpdate(styleItemParam, C));
                                    });

                                    // For each new style member, the promotion is tied to that
                                    // member's set-link command.
                                    if (valueObject.StoreItemPromotion.Store_CODE != string.Empty)
                                    {
                                        cmdParamList.Add(dlStoreItemPromotion.sp_StoreItemPromotion_InsertUpdate1(cmdd, valueObject.StoreItemPromotion));
                                    }
                                });
                                break;
                        }

                        break;

                    case E_RowState.Modified:
                        // On update, the image command is always built with sp_ItemImage_Insert,
                        // after the image's item code is filled in if it was missing.
                        itemParam = sp_Item_Update(valueObject);
                        cmdParamList.Add(itemParam);

                        if (valueObject.StoreItemPromotion != null && valueObject.StoreItemPromotion.Store_CODE != string.Empty)
                        {
                            cmdParamList.Add(dlStoreItemPromotion.sp_StoreItemPromotion_InsertUpdate(itemParam, valueObject.StoreItemPromotion));
                        }

                        if (string.IsNullOrEmpty(valueObject.ItemImage.Item_CODE))
                        {
                            valueObject.ItemImage.Item_CODE = valueObject.Item_CODE;
                        }

                        cmdParamList.Add(dlItemImage.sp_ItemImage_Insert(valueObject.ItemImage));

                        valueObject.ItemCommissionList.ForEach((C) =>
                        {
                            cmdParamList.Add(dlItemCommision.sp_ItemCommision_InsertUpdate(itemParam, C));
                        });

                        valueObject.ItemAliasList.ForEach((itemAlias) =>
                        {
                            switch (itemAlias.RowState)
                            {
                                case E_RowState.Inserted:
                                    cmdParamList.Add(dlItemAlias.Param_Insert(itemAlias));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dlItemAlias.Param_Update(itemAlias));
                                    break;
                                case E_RowState.Deleted:
                                    cmdParamList.Add(dlItemAlias.Param_Delete(itemAlias));
                                    break;
                            }
                        });

                        valueObject.SubstitutesItemList.ForEach((substitutesItem) =>
                        {
                            switch (substitutesItem.RowState)
                            {
                                case E_RowState.Inserted:
                                    cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Insert(substitutesItem));
                                    break;
                                case E_RowState.Modified:
                                    cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Update(substitutesItem));
                                    break;
                                case E_RowState.Deleted:
                                    cmdParamList.Add(dlSubstitutesItem.sp_SubstitutesItem_Delete(substitutesItem));
                                    break;
                            }
                        });

                        switch (valueObject.ItemType)
                        {
                            case DataFormat.ITEMTYPE.SET:
                                valueObject.SetItemList.ForEach((setItem) =>
                                {
                                    if (setItem.RowState == E_RowState.Inserted)
                                    {
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, setItem));
                                    }
                                    else
                                    {
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Update(setItem));
                                    }
                                });


                                break;
                            case DataFormat.ITEMTYPE.BOX:
                                // Box members choose insert or update by their own RowState, and
                                // the commission entries are added for the member in either case.
                                valueObject.BoxItemList.ForEach((boxItem) =>
                                {
                                    CommandParameter memberItemParam;
                                    if (boxItem.RowState == E_RowState.Inserted)
                                    {
                                        memberItemParam = sp_Item_Insert(itemParam, boxItem.MemberItemObject);
                                        cmdParamList.Add(memberItemParam);
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Insert(itemParam, memberItemParam, boxItem));
                                    }
                                    else
                                    {
                                        // Existing box members are updated from the parent's
                                        // update command, so their classification follows the
                                        // parent.
                                        memberItemParam = sp_Item_Update(itemParam, boxItem.MemberItemObject);
                                        cmdParamList.Add(memberItemParam);
                                        cmdParamList.Add(dlSetItem.sp_SetItem_Update(boxItem));
                                    }
                                    valueObject.ItemCommissionList.ForEach((C) =>
                                    {
                                        cmdParamList.Add(dlItemCommision.sp_ItemCommision_InsertUpdate(memberItemParam, C));
                                    });
                                });


                                break;
                            case DataFormat.ITEMTYPE.STYLE:
                                valueObject.StyleItemList.ForEach((styleItem) =>
                                {
                                    CommandParameter styleItemParam;
                                    if (styleItem.RowState == E_RowState.Inserted)
                                    {
                                        styleItemParam = sp_Item_Insert(itemParam, styleItem.MemberItemObject);
                                        cmdParamList.Add(styleItemParam);
                                        CommandParameter cmdd = dlSetItem.sp_SetItem_Insert(itemParam, styleItemParam, styleItem);
                                        cmdParamList.Add(cmdd);
                                        // This branch adds the promotion command only when a
                                        // store code is set, like the update branch below.
                                        if (valueObject.StoreItemPromotion.Store_CODE != string.Empty)
                                        {
                                            cmdParamList.Add(dlStoreItemPromotion.sp_StoreItemPromotion_InsertUpdate1(cmdd, valueObject.StoreItemPromotion));
                                        }

                                    }
                                    else
                                    {
                                        // Existing style members are updated from the parent's
                                        // command, and their promotion is tied to the set-link
                                        // update when a store code is set.
                                        styleItemParam = sp_Item_Update(itemParam, styleItem.MemberItemObject);
                                        cmdParamList.Add(styleItemParam);
                                        CommandParameter cmdd = dlSetItem.sp_SetItem_Update(styleItem);
                                        cmdParamList.Add(cmdd);
                                        if (valueObject.StoreItemPromotion.Store_CODE != string.Empty)
                                        {
                                            cmdParamList.Add(dlStoreItemPromotion.sp_StoreItemPromotion_InsertUpdate1(cmdd, valueObject.StoreItemPromotion));
                                        }

                                    }
                                    valueObject.ItemCommissionList.ForEach((C) =>
                                    {
                                        cmdParamList.Add(dlItemCommision.sp_ItemCommision_InsertUpdate(styleItemParam, C));
                                    });
                                });
                                break;
                        }


                        break;

                    // Delete builds only the item's own delete command.
                    case E_RowState.Deleted:
                        itemParam = sp_Item_Delete(valueObject);
                        cmdParamList.Add(itemParam);
                        break;
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 품목품명을 일괄변경
        /// </summary>
        /// <param name="valueObjectList">품목리스트</param>
        public List<CommandParameter> GetSaveItemUpdateParam(List<Item> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (Item itemobj in valueObjectList)
                {
                    // Inserted rows are sent as updates too, so this batch never creates items;
                    // rows in any other state are skipped.
                    switch (itemobj.RowState)
                    {
                        case E_RowState.Inserted:
                            cmdParamList.Add(sp_Item_Update(itemobj));
                            break;
                        case E_RowState.Modified:
                            cmdParamList.Add(sp_Item_Update(itemobj));
                            break;
                        case E_RowState.Deleted:
                            cmdParamList.Add(sp_Item_Delete(itemobj));
                            break;
                    }
                }


                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveMasterParam(Item valueObjects)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // Wraps the single item in a list so it goes through the same per-state switch as
                // the list overload. Inserted and Modified both use sp_MasterItem_InsertUpdate.
                List<Item> vos = new List<Item> { valueObjects };
                foreach (Item item in vos)
                {
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                            cmdParamList.Add(sp_MasterItem_InsertUpdate(item));
                            break;
                        case E_RowState.Modified:
                            cmdParamList.Add(sp_MasterItem_InsertUpdate(item));
                            break;
                        case E_RowState.Deleted:
                            cmdParamList.Add(sp_Item_Delete(item));
                            break;
                    }
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveMasterParam(List<Item> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                // List form of the master save: one command per Inserted, Modified or Deleted
                // item, in list order.
                foreach (Item item in valueObjectList)
                {
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                            cmdParamList.Add(sp_MasterItem_InsertUpdate(item));
                            break;
                        case E_RowState.Modified:
                            cmdParamList.Add(sp_MasterItem_InsertUpdate(item));
                            break;
                        case E_RowState.Deleted:
                            cmdParamList.Add(sp_Item_Delete(item));
                            break;
                    }
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 미진출매장에서 포인트사용여부와 적립율을 수정할떄
        /// </summary>
        /// <param name="valueObjectList">품목리스트</param>
        public List<CommandParameter> GetSavePointParam(List<Item> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (Item item in valueObjectList)
                {
                    // Only Inserted and Modified items get a point update; Deleted items are
                    // skipped rather than deleted.
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                            cmdParamList.Add(sp_ItemPoint_Update(item));
                            break;
                    }
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 세율정보변경
        /// </summary>
        /// <param name="valueObjectList">세율상품</param>
        /// <returns>세율정보변경SP</returns>
        public List<CommandParameter> GetSaveTaxParam(List<Item> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (Item item in valueObjectList)
                {
                    // Same state filter as the point save, producing one tax update per item.
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                            cmdParamList.Add(sp_ItemTax_Update(item));
                            break;
                    }
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }

        public List<CommandParameter> GetSaveSaleInParam(List<Item> valueObjectList)
        {
            try
            {
                List<CommandParameter> cmdParamList = new List<CommandParameter>();

                foreach (Item item in valueObjectList)
                {
                    // Same filter again, producing one sp_ItemPrices_Update command per Inserted
                    // or Modified item.
                    switch (item.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Modified:
                            cmdParamList.Add(sp_ItemPrices_Update(item));
                            break;
                    }
                }

                return cmdParamList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 저장 결과의 코드를 반영하고, RowState를 정리
        /// </summary>
        /// <param name="valueObject">valueObject</param>
        public void SetSaveParam(Item valueObject)
        {
            try
            {
                // Must be called after the list from GetSaveParam has run and before anything
                // changes the Item's RowState, because the code read-back depends on the state
                // still being Inserted.
                if (valueObject.RowState == E_RowState.Inserted)
                {
                    // Reads the generated code from the command that sp_Item_Insert stored on the
                    // Item.
                    valueObject.Item_CODE = ((CommandParameter)valueObject.CommandParameter).GetParameterValue("@Item_CODE");
                }

                //PK 설정 및 하위 자료 RowState 설정
                valueObject.ItemImage.Item_CODE = valueObject.Item_CODE;
                valueObject.ItemAliasList.ForEach(p =>
                {
                    p.Item_CODE = valueObject.Item_CODE;
                    if (p.RowState == E_RowState.Inserted)
                    {
                        // New aliases read their serial number from their own stored command, as
                        // in SaveData.
                        p.SerialNo = ((CommandParameter)p.CommandParameter).GetParameterValue("@SerialNo");
                    }
                });
                valueObject.SubstitutesItemList.ForEach(p => { p.Item_CODE = valueObject.Item_CODE; });
                valueObject.SetItemList.ForEach(p =>
                {
                    p.Item_CODE = valueObject.Item_CODE;
                    if (p.MemberItemObject.RowState == E_RowState.Inserted)
                    {
                        p.MemberItemObject.Item_CODE = ((CommandParameter)p.MemberItemObject.CommandParameter).GetParameterValue("@Item_CODE");
                        p.MemberItem = p.MemberItemObject.Item_CODE;
                    }
                });
                valueObject.StyleItemList.ForEach(p =>
                {
                    p.Item_CODE = valueObject.Item_CODE;
                    if (p.MemberItemObject.RowState == E_RowState.Inserted)
                    {
                        p.MemberItemObject.Item_CODE = ((CommandParameter)p.MemberItemObject.CommandParameter).GetParameterValue("@Item_CODE");
                        p.MemberItem = p.MemberItemObject.Item_CODE;
                    }
                });
                valueObject.RowState = E_RowState.Original;
                // The image state is reset to Original whatever it was, whereas SaveData resets
                // only Inserted or Modified images.
                valueObject.ItemImage.RowState = E_RowState.Original;
                valueObject.ItemAliasList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                });
                valueObject.SubstitutesItemList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                });
                valueObject.SetItemList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                    p.MemberItemObject.RowState = E_RowState.Original;
                });
                valueObject.StyleItemList.ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                    p.MemberItemObject.RowState = E_RowState.Original;
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Objlist must be a List&lt;Item&gt;, and each item is marked Original without any code
        /// read-back; any other type throws InvalidCastException.
        /// </summary>
        public void SetSaveMasterParam(object objlist)
        {
            try
            {
                ((List<Item>)objlist).ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 미진출매장에서 포인트사용여부와 적립율을 수정이후에RowState를 정리
        /// </summary>
        /// <param name="objlist">상품리스트</param>
        public void SetSavePointParam(object objlist)
        {
            // Resets every item in the list to Original after the point save; any other argument
            // type throws InvalidCastException.
            try
            {
                ((List<Item>)objlist).ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                });
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 세율정보변경 저장이후에 rowstate정리
        /// </summary>
        /// <param name="objlist">상품리스트</param>
        public void SetSaveTaxParam(object objlist)
        {
            // Same reset as the point save, applied after the tax save.
            try
            {
                ((List<Item>)objlist).ForEach(p =>
                {
                    p.RowState = E_RowState.Original;
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one restore command per item for the caller to run; unlike the other builders,
        /// this method has no try block.
        /// </summary>
        public List<CommandParameter> GetRestoreHiddenItemParam(List<Item> listItems)
        {

            List<CommandParameter> cmdParamList = new List<CommandParameter>();


            foreach (Item item in listItems)
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Restore_Hidden_Item");
                // The store and employee come from the logged-in employee, while each item's own
                // code is sent as @ParentsItemCode together with its HIDE value.
                cmdParam.AddParameter("@AdminStore", ((Retail.Object.Employee)LoginEmployee.Instance).Store_CODE);
                cmdParam.AddParameter("@Reg_Employee", ((Retail.Object.Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@ParentsItemCode", item.Item_CODE);
                cmdParam.AddParameter("@HIDE", item.HIDE);
                cmdParamList.Add(cmdParam);

            }


            return cmdParamList;

        }

        /// <summary>
        /// Asks the database for a new barcode, using the prefix and count from the basic-info
        /// entry that sp_MasterItem_InsertUpdate also reads, and returns the Barcode column of the
        /// first row.
        /// </summary>
        public string GenerateAutoBarcode()
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_CreateAutoBarCode");
                string prefix = ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0175").Field3);
                int count = ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0175").Field2);
                cmdParam.AddParameter("@BarCodePrefix", prefix);
                cmdParam.AddParameter("@BarCodeNoCount", count);

                // Runs immediately; if the first table has no rows, Rows[0] throws
                // IndexOutOfRangeException.
                DataSet ds = GetProc(ref cmdParam);

                return ConvertUtil.Instance.DataRowFieldValue(ds.Tables[0].Rows[0], "Barcode");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a newline-separated list of "code name" entries for every item the duplicate
        /// check reports, or an empty string when no rows come back.
        /// </summary>
        public string IsBarcodeDuplicated(string itemCode, string itemType, string barcode, string weightCode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_Item_DuplicateBarCode");
                cmdParam.AddParameter("@ItemCODE", itemCode);
                cmdParam.AddParameter("@ItemType", itemType);
                cmdParam.AddParameter("@BarCode", barcode);
                cmdParam.AddParameter("@WeightCode", weightCode);
                DataSet ds = GetProc(ref cmdParam);

                int temp = 0;
                string sResult = string.Empty;

                foreach (DataTable dt in ds.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Temp counts rows across all tables, so only the first entry has no
                        // leading newline. Example: rows (A1, Soap) and (B2, Soda) give "A1
                        // Soap\nB2 Soda".
                        if (temp == 0)
                        {
                            sResult += string.Format("{0}{1}{2}", ConvertUtil.Instance.DataRowFieldValue(dr, "Item_CODE"), " ", ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"));
                        }
                        else
                        {
                            sResult += string.Format("\n{0}", string.Format("{0}{1}{2}", ConvertUtil.Instance.DataRowFieldValue(dr, "Item_CODE"), " ", ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName")));
                        }

                        temp++;
                    }
                }

                return sResult;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Runs the inventory-cost update for one store, warehouse and item at once through
        /// ExecProc and returns nothing.
        /// </summary>
        public void UpdatePurchaseCost(string storeCode, string warehouse, string itemCode)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_InventoryCost_Update");
                cmdParam.AddParameter("@Store_CODE", storeCode);
                cmdParam.AddParameter("@Warehouse_CODE", warehouse);
                cmdParam.AddParameter("@Item_CODE", itemCode);
                ExecProc(ref cmdParam);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
