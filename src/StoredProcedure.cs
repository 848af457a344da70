/*
 * Collects the data layer's database procedure names as public string constants on one abstract
 * class, so calling code refers to a procedure through a C# identifier instead of repeating its
 * text. Comment headings group the constants by business area: common setup, tax, customers,
 * items, purchasing, inventory, the point-of-sale tables, reports and views. Most values begin
 * with sp_PB_ or spView_PB_ and end with an operation word such as _Get, _GetList, _Insert,
 * _Update, _Delete or _InsertUpdate. The class holds no state and runs no code, and each value is
 * fixed at compile time. Some identifiers differ from their string in wording, case or prefix, and
 * in every such case the string is what a caller receives.
 */
using System;

namespace Retail.DataLayer
{
    /// <summary>
    /// Summary description for StoredProcedure
    /// </summary>
    [Serializable]
    public abstract class StoredProcedure
    {
        //Common
        public const String sp_Splash_GetAll = "sp_PB_Splash_GetAll";
        /// <summary>
        /// Constants are implicitly static, so callers read them as
        /// StoredProcedure.sp_Employee_Login without an instance, which the abstract class could
        /// not provide through new anyway. A const is copied into every assembly that reads it at
        /// compile time, so an edited string reaches another assembly only after that assembly is
        /// rebuilt.
        /// </summary>
        public const String sp_Employee_Login = "sp_PB_Employee_Login";
        /// <summary>
        /// This is a separate string from sp_Employee_Login. Code that picks one constant or the
        /// other is choosing a different procedure, not passing an option to a shared one.
        /// </summary>
        public const String sp_Employee_LoginPOS = "sp_PB_Employee_LoginPOS";
        /// <summary>
        /// This is kept apart from the two login names above, and the group's EmployeeLogin_Update
        /// further down uses the same EmployeeLogin stem.
        /// </summary>
        public const String sp_EmployeeLogin_LoginCheck = "sp_PB_EmployeeLogin_LoginCheck";
        /// <summary>
        /// The spelling Excute is the same in the identifier and the value. The value has to match
        /// the database-side name character for character, so correcting the spelling in the string
        /// alone would send every caller to a different name.
        /// </summary>
        public const String sp_Sql_Excute = "sp_PB_Sql_Excute";
        /// <summary>
        /// This one and sp_DBSchema_EXEC below form a pair, and the value keeps the upper-case EXEC
        /// exactly as written.
        /// </summary>
        public const String sp_DBSchema_Insert = "sp_PB_DBSchema_Insert";
        public const String sp_DBSchema_EXEC = "sp_PB_DBSchema_EXEC";
        /// <summary>
        /// Init, Clear and BackUp are three distinct procedure names. A second backup name,
        /// sp_Database_BackUp_NewVersion, appears much later in the class and is a separate string
        /// from this one.
        /// </summary>
        public const String sp_Database_Init = "sp_PB_Database_Init";
        public const String sp_Database_Clear = "sp_PB_Database_Clear";
        public const String sp_Database_BackUp = "sp_PB_Database_BackUp";
        /// <summary>
        /// Unlike its neighbours, this value has no sp_PB_ prefix. It is just sp_CompanyInfo_Get,
        /// so a search of the database for sp_PB_CompanyInfo would not match the text callers send.
        /// </summary>
        public const String sp_CompanyInfo_Get = "sp_CompanyInfo_Get";

        //Language
        public const String sp_LanguagePack_Get = "sp_PB_LanguagePack_Get";
        /// <summary>
        /// The language-pack group has the usual Get, GetAll, Delete, Update and Insert, plus a
        /// sixth name that selects by user choice.
        /// </summary>
        public const String sp_LanguagePack_GetAll = "sp_PB_LanguagePack_GetAll";
        public const String sp_LanguagePack_Delete = "sp_PB_LanguagePack_Delete";
        public const String sp_LanguagePack_Update = "sp_PB_LanguagePack_Update";
        public const String sp_LanguagePack_Insert = "sp_PB_LanguagePack_Insert";
        /// <summary>
        /// The lower-case by inside the name appears in both the identifier and the value, and the
        /// string keeps it exactly as written.
        /// </summary>
        public const String sp_LanguagePack_by_UserSelection = "sp_PB_LanguagePack_by_UserSelection";

        //Menu
        public const String sp_MenuManager_GetAll = "sp_PB_MenuManager_GetAll";
        /// <summary>
        /// Menu entries and menu form entries are separate families. MenuManager covers this group,
        /// and MenuFormManager's Insert, Update and Delete follow after the initialisation names.
        /// </summary>
        public const String sp_MenuManager_Insert = "sp_PB_MenuManager_Insert";
        /// <summary>
        /// The identifier stops at GetFormLayout, but the string ends in GetFormLayoutMenu. Callers
        /// receive the longer name, so a search by identifier wording alone will miss the
        /// procedure.
        /// </summary>
        public const String sp_MenuManager_GetFormLayout = "sp_PB_MenuManager_GetFormLayoutMenu";
        /// <summary>
        /// This serial-item name sits under the Menu heading. The headings are plain comments and
        /// do not group anything in code, and sp_SerialItem_Get is declared later under Serial
        /// Items.
        /// </summary>
        public const String sp_SerialItem_GetAll = "sp_PB_SerialItem_GetAll";
        public const String sp_MenuManager_Update = "sp_PB_MenuManager_Update";
        public const String sp_MenuManager_Delete = "sp_PB_MenuManager_Delete";

        /// <summary>
        /// The identifier word order is reversed from the value: sp_SalesInitialize carries
        /// sp_PB_InitializeSales. Every Initialize constant through sp_VendorsInitialize and
        /// sp_CustomersInitialize follows this reversed pattern.
        /// </summary>
        public const String sp_SalesInitialize = "sp_PB_InitializeSales";
        public const String sp_PurchaseOrdersInitialize = "sp_PB_InitializePurchaseOrders";
        public const String sp_InvAdjustmentInitialize = "sp_PB_InitializeInvAdjustment";
        public const String sp_CashInOutInitialize = "sp_PB_InitializeCashInOut";
        public const String sp_PurchaseInitialize = "sp_PB_InitializePurchase";
        public const String sp_VendorsInitialize = "sp_PB_InitializeVendors";
        public const String sp_CustomersInitialize = "sp_PB_InitializeCustomers";
        /// <summary>
        /// This value breaks the group's pattern twice: it has no sp_PB_ prefix and it keeps the
        /// identifier's word order. The string is exactly sp_ItemsInitialize.
        /// </summary>
        public const String sp_ItemsInitialize = "sp_ItemsInitialize";
        /// <summary>
        /// Here the identifier already uses the value's order (InitializeCategory), so it reads
        /// differently from the other Initialize constants while mapping the same way.
        /// </summary>
        public const String sp_InitializeCategory = "sp_PB_InitializeCategory";

        /// <summary>
        /// The general log insert is listed apart from the later Modify and CashDraw log names,
        /// sp_LOGMODIFY_Insert and sp_LOGCashDraw_Insert, each of which is its own string.
        /// </summary>
        public const String sp_LOG_Insert = "sp_PB_LOG_Insert";
        /// <summary>
        /// Insert, Update and Delete for menu forms have no matching Get in this class; the menu
        /// read names are under the MenuManager group above.
        /// </summary>
        public const String sp_MenuFormManager_Insert = "sp_PB_MenuFormManager_Insert";
        public const String sp_MenuFormManager_Update = "sp_PB_MenuFormManager_Update";
        public const String sp_MenuFormManager_Delete = "sp_PB_MenuFormManager_Delete";

        //Tax
        public const String sp_Tax_GetAll = "sp_PB_Tax_GetAll";
        /// <summary>
        /// The Tax, TaxReturn and TaxSheet families are separate tables of names. TaxSheet has its
        /// own GetAll, Insert, Update and Delete, distinct from the Tax ones here.
        /// </summary>
        public const String sp_Tax_Insert = "sp_PB_Tax_Insert";
        public const String sp_Tax_Update = "sp_PB_Tax_Update";
        public const String sp_Tax_Delete = "sp_PB_Tax_Delete";

        /// <summary>
        /// TaxReturn has only a Get name here.
        /// </summary>
        public const String sp_TaxReturn_Get = "sp_PB_TaxReturn_Get";

        public const String sp_TaxSheet_GetAll = "sp_PB_TaxSheet_GetAll";
        /// <summary>
        /// A key-check name sits among the TaxSheet entries. Its value uses the Tax stem, not
        /// TaxSheet, so it is sp_PB_Tax_KeyCheck.
        /// </summary>
        public const String sp_Tax_KeyCheck = "sp_PB_Tax_KeyCheck";
        public const String sp_TaxSheet_Insert = "sp_PB_TaxSheet_Insert";
        public const String sp_TaxSheet_Update = "sp_PB_TaxSheet_Update";
        public const String sp_TaxSheet_Delete = "sp_PB_TaxSheet_Delete";

        //Casher Cash
        public const String sp_CasherCash_Insert = "sp_PB_CasherCash_Insert";
        /// <summary>
        /// The Casher spelling is the same in the identifier and the value. Insert, Update and Get
        /// are the only three names for this table.
        /// </summary>
        public const String sp_CasherCash_Update = "sp_PB_CasherCash_Update";
        public const String sp_CasherCash_Get = "sp_PB_CasherCash_Get";


        //Customer
        public const String sp_Customer_Get = "sp_PB_Customer_Get";
        /// <summary>
        /// Customer has Get, Insert, Update, Delete and Search. The POS-side customer lookups later
        /// in the class (sp_POSCustomer_Search and sp_POSCustomer_Search2) are different strings.
        /// </summary>
        public const String sp_Customer_Insert = "sp_PB_Customer_Insert";
        public const String sp_Customer_Update = "sp_PB_Customer_Update";
        public const String sp_Customer_Delete = "sp_PB_Customer_Delete";
        public const String sp_Customer_Search = "sp_PB_Customer_Search";


        //FingerPrint
        public const String sp_FingerPrint_Get = "sp_PB_FingerPrint_Get";
        /// <summary>
        /// This is a separate procedure from sp_FingerPrint_Get, not a flag on it. Callers that
        /// need no image data pick this name.
        /// </summary>
        public const String sp_FingerPrint_GetWithNoImages = "sp_PB_FingerPrint_GetWithNoImages";
        public const String sp_FingerPrint_Insert = "sp_PB_FingerPrint_Insert";
        public const String sp_FingerPrint_Update = "sp_PB_FingerPrint_Update";
        /// <summary>
        /// FingerPrintUsers_Get reads a differently named table stem from the FingerPrint entries
        /// above.
        /// </summary>
        public const String sp_FingerPrintUsers_Get = "sp_PB_FingerPrintUsers_Get";

        //Biostar
        public const String sp_BioStarAccess_Get = "sp_PB_BioStarAccess_Get";
        /// <summary>
        /// GetViewData is listed next to Get as a distinct name, and the same pair shape repeats in
        /// the BioStarUserSync group.
        /// </summary>
        public const String sp_BioStarAccess_GetViewData = "sp_PB_BioStarAccess_GetViewData";
        public const String sp_BioStarAccess_Insert = "sp_PB_BioStarAccess_Insert";
        public const String sp_BioStarAccess_Update = "sp_PB_BioStarAccess_Update";
        public const String sp_BioStarAccess_Delete = "sp_PB_BioStarAccess_Delete";
        /// <summary>
        /// The spelling BefforSaveDATA, with its upper-case DATA, is carried unchanged in the value
        /// and in the matching BioStarUserSync name.
        /// </summary>
        public const String sp_BioStarAccess_BefforSaveDATA = "sp_PB_BioStarAccess_BefforSaveDATA";
        /// <summary>
        /// GetElapsedLogs is a separate read name from Get and GetViewData.
        /// </summary>
        public const String sp_BioStarAccess_GetElapsedLogs = "sp_PB_BioStarAccess_GetElapsedLogs";

        /// <summary>
        /// The user-sync family mirrors the access family above name for name (Get, GetViewData,
        /// Insert, Update, Delete, BefforSaveDATA, GetElapsedLogs) and adds UpdateInsert and
        /// InsertOldUsers.
        /// </summary>
        public const String sp_BioStarUserSync_Get = "sp_PB_BioStarUserSync_Get";
        public const String sp_BioStarUserSync_GetViewData = "sp_PB_BioStarUserSync_GetViewData";
        public const String sp_BioStarUserSync_Insert = "sp_PB_BioStarUserSync_Insert";
        public const String sp_BioStarUserSync_Update = "sp_PB_BioStarUserSync_Update";
        /// <summary>
        /// UpdateInsert is a third string next to Update and Insert. Choosing it sends a different
        /// name, not a combination of the other two calls.
        /// </summary>
        public const String sp_BioStarUserSync_UpdateInsert = "sp_PB_BioStarUserSync_UpdateInsert";
        public const String sp_BioStarUserSync_Delete = "sp_PB_BioStarUserSync_Delete";
        public const String sp_BioStarUserSync_BefforSaveDATA = "sp_PB_BioStarUserSync_BefforSaveDATA";
        public const String sp_BioStarUserSync_GetElapsedLogs = "sp_PB_BioStarUserSync_GetElapsedLogs";
        /// <summary>
        /// InsertOldUsers appears only in the user-sync group; the access group has no counterpart.
        /// </summary>
        public const String sp_BioStarUserSync_InsertOldUsers = "sp_PB_BioStarUserSync_InsertOldUsers";

        //Reservation
        public const String sp_Reservation_GetAll = "sp_PB_Reservation_GetAll";
        /// <summary>
        /// Reservation has GetAll, Insert and Update but no Delete name. The child tables that
        /// follow do have Delete names.
        /// </summary>
        public const String sp_Reservation_Insert = "sp_PB_Reservation_Insert";
        public const String sp_Reservation_Update = "sp_PB_Reservation_Update";

        /// <summary>
        /// Authorised employees and unavailable dates each come as a Delete and Insert pair with no
        /// Update. The Authared and Avilable spellings are kept in both the identifiers and the
        /// values.
        /// </summary>
        public const String sp_ReservationAutharedEmployees_Delete = "sp_PB_ReservationAutharedEmployees_Delete";
        public const String sp_ReservationAutharedEmployees_Insert = "sp_PB_ReservationAutharedEmployees_Insert";

        /// <summary>
        /// This is the same Delete and Insert pair shape as the employee links above.
        /// </summary>
        public const String sp_ReservationUnAvilableDates_Delete = "sp_PB_ReservationUnAvilableDates_Delete";
        public const String sp_ReservationUnAvilableDates_Insert = "sp_PB_ReservationUnAvilableDates_Insert";

        /// <summary>
        /// The value keeps the mixed-case POSD_RESERV_Appointments_SimpleGet text exactly, and the
        /// identifier repeats it after sp_.
        /// </summary>
        public const String sp_POSD_RESERV_Appointments_SimpleGet = "sp_PB_POSD_RESERV_Appointments_SimpleGet";

        /// <summary>
        /// Appointment names sit under the Reservation heading and have Insert, Update and Delete
        /// but no Get of their own.
        /// </summary>
        public const String sp_Appointment_Insert = "sp_PB_Appointment_Insert";
        public const String sp_Appointment_Update = "sp_PB_Appointment_Update";
        public const String sp_Appointment_Delete = "sp_PB_Appointment_Delete";

        /// <summary>
        /// The spelling ReservatinInfo is kept unchanged in both places. A general
        /// sp_POSH_GetOrderList name appears later under Order List and is a different string.
        /// </summary>
        public const String sp_POSH_GetOrderList_FOR_ReservatinInfo = "sp_PB_POSH_GetOrderList_FOR_ReservatinInfo";

        //Subscription
        public const String sp_Subscription_GetAll = "sp_PB_Subscription_GetAll";
        /// <summary>
        /// Subscription has GetAll, Insert, Update and Delete, and its authorised-employee pair
        /// mirrors the Reservation and Locker ones.
        /// </summary>
        public const String sp_Subscription_Insert = "sp_PB_Subscription_Insert";
        public const String sp_Subscription_Update = "sp_PB_Subscription_Update";
        public const String sp_Subscription_Delete = "sp_PB_Subscription_Delete";

        public const String sp_SubscriptionAutharedEmployees_Delete = "sp_PB_SubscriptionAutharedEmployees_Delete";
        public const String sp_SubscriptionAutharedEmployees_Insert = "sp_PB_SubscriptionAutharedEmployees_Insert";

        /// <summary>
        /// The POSD_SUB names are a separate set from the Subscription table names above, though
        /// they share this heading.
        /// </summary>
        public const String sp_POSD_SUB_Pause_Insert = "sp_PB_POSD_SUB_Pause_Insert";
        public const String sp_POSD_SUB_GetList = "sp_PB_POSD_SUB_GetList";
        /// <summary>
        /// The identifier spells LOCK in capitals, but the value has Lock. The string sent is
        /// sp_PB_POSD_Lock_GetList.
        /// </summary>
        public const String sp_POSD_LOCK_GetList = "sp_PB_POSD_Lock_GetList";
        public const String sp_POSD_SUB_Insert = "sp_PB_POSD_SUB_Insert";
        public const String sp_POSD_SUB_Update = "sp_PB_POSD_SUB_Update";


        //Locker
        public const String sp_LockerH_GetAll = "sp_PB_LockerH_GetAll";
        /// <summary>
        /// Locker header (LockerH) and locker detail (LockerD) names are kept apart. The header
        /// gets an authorised-employee pair and a LockerHsLockerDs link pair, and LockerD has only
        /// GetAll, Insert and Update.
        /// </summary>
        public const String sp_LockerH_Insert = "sp_PB_LockerH_Insert";
        public const String sp_LockerH_Update = "sp_PB_LockerH_Update";

        public const String sp_LockerHAutharedEmployees_Delete = "sp_PB_LockerHAutharedEmployees_Delete";
        public const String sp_LockerHAutharedEmployees_Insert = "sp_PB_LockerHAutharedEmployees_Insert";

        /// <summary>
        /// This link pair ties headers to details with Delete and Insert only.
        /// </summary>
        public const String sp_LockerHsLockerDs_Delete = "sp_PB_LockerHsLockerDs_Delete";
        public const String sp_LockerHsLockerDs_Insert = "sp_PB_LockerHsLockerDs_Insert";

        /// <summary>
        /// These are the detail-level names, and none of them is a Delete.
        /// </summary>
        public const String sp_LockerD_GetAll = "sp_PB_LockerD_GetAll";
        public const String sp_LockerD_Insert = "sp_PB_LockerD_Insert";
        public const String sp_LockerD_Update = "sp_PB_LockerD_Update";

        //AutoMailOptionGroup
        public const String sp_AutoMailExportOptionsGroup_GetAll = "sp_PB_AutoMailExportOptionsGroup_GetAll";
        /// <summary>
        /// Export and layout option groups each have GetAll, Insert and Update, and neither has a
        /// Delete.
        /// </summary>
        public const String sp_AutoMailExportOptionsGroup_Insert = "sp_PB_AutoMailExportOptionsGroup_Insert";
        public const String sp_AutoMailExportOptionsGroup_Update = "sp_PB_AutoMailExportOptionsGroup_Update";

        /// <summary>
        /// The layout option group also carries the three MenuManagers link names that follow.
        /// </summary>
        public const String sp_AutoMailLayoutOptionsGroup_GetAll = "sp_PB_AutoMailLayoutOptionsGroup_GetAll";
        public const String sp_AutoMailLayoutOptionsGroup_Insert = "sp_PB_AutoMailLayoutOptionsGroup_Insert";
        public const String sp_AutoMailLayoutOptionsGroup_Update = "sp_PB_AutoMailLayoutOptionsGroup_Update";

        /// <summary>
        /// The identifier spells MenuManagres, but the value spells MenuManagers. Callers receive
        /// MenuManagers, so a search by identifier spelling will not find the procedure.
        /// </summary>
        public const String sp_AutoMailLayoutOptionsGroup_MenuManagres_Delete = "sp_PB_AutoMailLayoutOptionsGroup_MenuManagers_Delete";
        public const String sp_AutoMailLayoutOptionsGroup_MenuManagres_Insert = "sp_PB_AutoMailLayoutOptionsGroup_MenuManagers_Insert";
        /// <summary>
        /// Besides the MenuManagres to MenuManagers difference, this value ends in InsertUPDATE
        /// with UPDATE in capitals.
        /// </summary>
        public const String sp_AutoMailLayoutOptionsGroup_MenuManagres_InsertUpdate = "sp_PB_AutoMailLayoutOptionsGroup_MenuManagers_InsertUPDATE";

        //Employee
        public const String sp_Employee_GetAll = "sp_PB_Employee_GetAll";
        /// <summary>
        /// Employee has GetAll, Insert, Update, Delete and Search. A further sp_Employee_GetList is
        /// declared under the Time Manager heading and is a different string from GetAll.
        /// </summary>
        public const String sp_Employee_Insert = "sp_PB_Employee_Insert";
        public const String sp_Employee_Update = "sp_PB_Employee_Update";
        public const String sp_Employee_Delete = "sp_PB_Employee_Delete";
        public const String sp_Employee_Search = "sp_PB_Employee_Search";
        /// <summary>
        /// The EmployeeLogin stem links this to sp_EmployeeLogin_LoginCheck in the Common group.
        /// </summary>
        public const String sp_EmployeeLogin_Update = "sp_PB_EmployeeLogin_Update";

        //POS Account
        public const String sp_POSAccount_Get = "sp_PB_POSAccount_Get";
        /// <summary>
        /// The single-c Acount in GetList appears in both the identifier and the value, unlike the
        /// double-c Account in the rest of the group.
        /// </summary>
        public const String sp_POSAcount_GetList = "sp_PB_POSAcount_GetList";
        /// <summary>
        /// POSAccountNew_Get is a separate name from POSAccount_Get, and a third read,
        /// sp_POSAccount_Get2, is declared near the end of the class.
        /// </summary>
        public const String sp_POSAccountNew_Get = "sp_PB_POSAccountNew_Get";
        public const String sp_POSAccount_Insert = "sp_PB_POSAccount_Insert";
        public const String sp_POSAccount_Update = "sp_PB_POSAccount_Update";
        public const String sp_POSAccount_Delete = "sp_PB_POSAccount_Delete";
        public const String sp_POSAccountGroup_Get = "sp_PB_POSAccountGroup_Get";
        /// <summary>
        /// This spView_ name sits among the sp_ names of the group. Its value follows the same
        /// shape, spView_PB_POSAccount_Get.
        /// </summary>
        public const String spView_POSAccount_Get = "spView_PB_POSAccount_Get";
        public const String sp_POSCheckAccount_Get = "sp_PB_POSCheckAccount_Get";
        /// <summary>
        /// POSCheckAccount has a Get and an InsertUpdate but no separate Insert or Update.
        /// </summary>
        public const String sp_POSCheckAccount_InsertUpdate = "sp_PB_POSCheckAccount_InsertUpdate";
        /// <summary>
        /// The currency close insert is listed under the POS Account heading.
        /// sp_TAXWorkClose_Insert, in the Work Change group, is a different string.
        /// </summary>
        public const String sp_CurrencyWorkClose_Insert = "sp_PB_CurrencyWorkClose_Insert";

        //Vendor
        public const String sp_Vendor_Get = "sp_PB_Vendor_Get";
        /// <summary>
        /// Vendor has Get, GetList and GetAll as three distinct read names, plus Insert, Update,
        /// Delete, Search and a master InsertUpdate.
        /// </summary>
        public const String sp_Vendor_GetList = "sp_PB_Vendor_GetList";
        public const String sp_Vendor_GetAll = "sp_PB_Vendor_GetAll";
        public const String sp_Vendor_Insert = "sp_PB_Vendor_Insert";
        public const String sp_Vendor_Update = "sp_PB_Vendor_Update";
        public const String sp_Vendor_Delete = "sp_PB_Vendor_Delete";
        public const String sp_Vendor_Search = "sp_PB_Vendor_Search";
        /// <summary>
        /// The MasterVendor, MasterMember and MasterItem InsertUpdate names follow one pattern. The
        /// item group also has a separate sp_MasterItem_Insert declared much later.
        /// </summary>
        public const String sp_MasterVendor_InsertUpdate = "sp_PB_MasterVendor_InsertUpdate";

        //Member
        public const String sp_Member_Get = "sp_PB_Member_Get";
        /// <summary>
        /// Member has the widest set of read names: Get, GetNew, GetList, GetOne,
        /// MemberCompact_Get, Search and SearchList are each separate strings.
        /// </summary>
        public const String sp_Member_GetNew = "sp_PB_Member_GetNew";
        public const String sp_Member_GetList = "sp_PB_Member_GetList";
        public const String sp_Member_GetOne = "sp_PB_Member_GetOne";
        public const String sp_MemberCompact_Get = "sp_PB_MemberCompact_Get";
        public const String sp_Member_Insert = "sp_PB_Member_Insert";
        public const String sp_Member_Update = "sp_PB_Member_Update";
        public const String sp_Member_Delete = "sp_PB_Member_Delete";
        public const String sp_Member_Search = "sp_PB_Member_Search";
        public const String sp_Member_SearchList = "sp_PB_Member_SearchList";
        /// <summary>
        /// The two DupCheck names are separate procedures, one by ID number and one by phone.
        /// </summary>
        public const String sp_Member_IDNODupCheck = "sp_PB_Member_IDNODupCheck";
        public const String sp_Member_PhoneDupCheck = "sp_PB_Member_PhoneDupCheck";
        public const String sp_MasterMember_InsertUpdate = "sp_PB_MasterMember_InsertUpdate";

        //Store
        public const String sp_Store_GetAll = "sp_PB_Store_GetAll";
        /// <summary>
        /// Store has GetAll, Insert, Update and Delete, matching the four-name shape used by
        /// Warehouse and the customer sub-tables.
        /// </summary>
        public const String sp_Store_Insert = "sp_PB_Store_Insert";
        public const String sp_Store_Update = "sp_PB_Store_Update";
        public const String sp_Store_Delete = "sp_PB_Store_Delete";

        //Customer Type
        public const String sp_CustomerType_Get = "sp_PB_CustomerType_Get";
        /// <summary>
        /// CustomerType, CustomerPolicy and CustomerMemorialDay each have exactly Get, Insert,
        /// Update and Delete.
        /// </summary>
        public const String sp_CustomerType_Insert = "sp_PB_CustomerType_Insert";
        public const String sp_CustomerType_Update = "sp_PB_CustomerType_Update";
        public const String sp_CustomerType_Delete = "sp_PB_CustomerType_Delete";

        //Customer Policy
        public const String sp_CustomerPolicy_Get = "sp_PB_CustomerPolicy_Get";
        /// <summary>
        /// This is the same four-name shape as CustomerType above.
        /// </summary>
        public const String sp_CustomerPolicy_Insert = "sp_PB_CustomerPolicy_Insert";
        public const String sp_CustomerPolicy_Update = "sp_PB_CustomerPolicy_Update";
        public const String sp_CustomerPolicy_Delete = "sp_PB_CustomerPolicy_Delete";

        //Customer Memorial Day
        public const String sp_CustomerMemorialDay_Get = "sp_PB_CustomerMemorialDay_Get";
        /// <summary>
        /// This is the same four-name shape again, for the memorial-day table.
        /// </summary>
        public const String sp_CustomerMemorialDay_Insert = "sp_PB_CustomerMemorialDay_Insert";
        public const String sp_CustomerMemorialDay_Update = "sp_PB_CustomerMemorialDay_Update";
        public const String sp_CustomerMemorialDay_Delete = "sp_PB_CustomerMemorialDay_Delete";

        //Customer Price
        public const String sp_CustomerPrice_Get = "sp_PB_CustomerPrice_Get";
        /// <summary>
        /// CustomerPrice has Get, Search and Insert with no Update or Delete. The Recente spelling
        /// in the next group's name is kept in its value.
        /// </summary>
        public const String sp_CustomerPrice_Search = "sp_PB_CustomerPrice_Search";
        public const String sp_CustomerPrice_Insert = "sp_PB_CustomerPrice_Insert";

        //Recenecy Prics
        public const String sp_CustomerRecentePrice_Search = "sp_PB_CustomerRecentePrice_Search";

        //Customer Sale Total
        public const String sp_CustomerSaleTotal_Get = "sp_PB_CustomerSaleTotal_Get";
        /// <summary>
        /// Trigger is a fourth name beside Get, Insert and Update. A matching
        /// sp_PurchaseSaleTotal_Trigger appears under Purchase Sale Total.
        /// </summary>
        public const String sp_CustomerSaleTotal_Insert = "sp_PB_CustomerSaleTotal_Insert";
        public const String sp_CustomerSaleTotal_Update = "sp_PB_CustomerSaleTotal_Update";
        public const String sp_CustomerSaleTotal_Trigger = "sp_PB_CustomerSaleTotal_Trigger";

        //Warehouse
        public const String sp_Warehouse_Get = "sp_PB_Warehouse_Get";
        /// <summary>
        /// Warehouse has Get, Insert, Update and Delete.
        /// </summary>
        public const String sp_Warehouse_Insert = "sp_PB_Warehouse_Insert";
        public const String sp_Warehouse_Update = "sp_PB_Warehouse_Update";
        public const String sp_Warehouse_Delete = "sp_PB_Warehouse_Delete";

        //Mail Management
        public const String sp_MailManage_GetList = "sp_PB_MailManage_GetList";
        /// <summary>
        /// Mail management uses a single InsertUpdate name in place of separate Insert and Update.
        /// </summary>
        public const String sp_MailManage_InsertUpdate = "sp_PB_MailManage_InsertUpdate";

        //POS Unit
        public const String sp_POSUnit_Get = "sp_PB_POSUnit_Get";
        /// <summary>
        /// POSUnit has Get, Insert and Update with no Delete.
        /// </summary>
        public const String sp_POSUnit_Insert = "sp_PB_POSUnit_Insert";
        public const String sp_POSUnit_Update = "sp_PB_POSUnit_Update";

        // point
        public const String sp_POINT_Get = "sp_PB_POINT_Get";
        /// <summary>
        /// The upper-case POINT is kept in both names. Point settings further down use the
        /// mixed-case PointSetting stem and are different strings.
        /// </summary>
        public const String sp_POINT_InsertUpdate = "sp_PB_POINT_InsertUpdate";

        //InventoryAsset
        public const String sp_InventoryAsset_InsertUpdate = "sp_PB_InventoryAsset_InsertUpdate";

        //POS Shortcut
        public const String sp_POSShortCut_Get = "sp_PB_POSShortCut_Get";
        /// <summary>
        /// POS shortcuts have Get, Insert and Update only.
        /// </summary>
        public const String sp_POSShortCut_Insert = "sp_PB_POSShortCut_Insert";
        public const String sp_POSShortCut_Update = "sp_PB_POSShortCut_Update";

        //Tax Location
        public const String sp_TaxLocation_GetAll = "sp_PB_TaxLocation_GetAll";
        /// <summary>
        /// TaxLocation and TaxLocationAlias each have GetAll, Insert, Update and Delete.
        /// </summary>
        public const String sp_TaxLocation_Insert = "sp_PB_TaxLocation_Insert";
        public const String sp_TaxLocation_Update = "sp_PB_TaxLocation_Update";
        public const String sp_TaxLocation_Delete = "sp_PB_TaxLocation_Delete";

        //Tax Location Alias
        public const String sp_TaxLocationAlias_GetAll = "sp_PB_TaxLocationAlias_GetAll";
        /// <summary>
        /// This is the alias table's copy of the four TaxLocation names.
        /// </summary>
        public const String sp_TaxLocationAlias_Insert = "sp_PB_TaxLocationAlias_Insert";
        public const String sp_TaxLocationAlias_Update = "sp_PB_TaxLocationAlias_Update";
        public const String sp_TaxLocationAlias_Delete = "sp_PB_TaxLocationAlias_Delete";

        //Tax Sales H
        public const string sp_TaxSalesH_GetAll = "sp_PB_TaxSalesH_GetAll";
        /// <summary>
        /// This group is declared with the lower-case string keyword. That is the same
        /// System.String type as String elsewhere in the class, so nothing about the constants
        /// changes.
        /// </summary>
        public const string sp_TaxSalesH_Insert = "sp_PB_TaxSalesH_Insert";
        public const string sp_TaxSalesH_Update = "sp_PB_TaxSalesH_Update";
        public const string sp_TaxSalesH_Delete = "sp_PB_TaxSalesH_Delete";

        //Tax Sales D
        public const string sp_TaxSalesD_GetAll = "sp_PB_TaxSalesD_GetAll";
        /// <summary>
        /// The detail table has GetAll, Insert and Update. Only the header has a Delete name.
        /// </summary>
        public const string sp_TaxSalesD_Insert = "sp_PB_TaxSalesD_Insert";
        public const string sp_TaxSalesD_Update = "sp_PB_TaxSalesD_Update";

        //POS Device
        public const String sp_POSDevice_Get = "sp_PB_POSDevice_Get";
        /// <summary>
        /// POSDevice has Get, Insert and Update.
        /// </summary>
        public const String sp_POSDevice_Insert = "sp_PB_POSDevice_Insert";
        public const String sp_POSDevice_Update = "sp_PB_POSDevice_Update";


        // BackOfficeReport
        public const String sp_DetailSalesReportByReceit_Get = "sp_PB_DetailSalesReportByReceit_Get";
        /// <summary>
        /// The DetailSalesReport names differ only by their By suffix. The Receit and PaymenType
        /// spellings in this group are kept in the values.
        /// </summary>
        public const String sp_DetailSalesReportByEmployee_Get = "sp_PB_DetailSalesReportByEmployee_Get";
        public const String sp_DetailSalesReportByTime_Get = "sp_PB_DetailSalesReportByTime_Get";
        public const String sp_DetailSalesReportByVendor_Get = "sp_PB_DetailSalesReportByVendor_Get";
        public const String sp_DetailSalesReportByPaymenType_Get = "sp_PB_DetailSalesReportByPaymenType_Get";
        /// <summary>
        /// The item and category move reports pair a Get with an Update. MemberCategoryMove repeats
        /// that pairing.
        /// </summary>
        public const String sp_ItemDateManage_Get = "sp_PB_ItemDateManage_Get";
        public const String sp_OurItemConsumption_Get = "sp_PB_OurItemConsumption_Get";
        public const String sp_ItemCategoryMove_Get = "sp_PB_ItemCategoryMove_Get";
        public const String sp_ItemCategoryMove_Update = "sp_PB_ItemCategoryMove_Update";
        public const String sp_MemberCategoryMove_Get = "sp_PB_MemberCategoryMove_Get";
        public const String sp_MemberCategoryMove_Update = "sp_PB_MemberCategoryMove_Update";
        public const String sp_ReturnItemDetail_Get = "sp_PB_ReturnItemDetail_Get";
        /// <summary>
        /// This is a separate string from sp_ReturnItemDetail_Get above it, not a parameterised
        /// form of it.
        /// </summary>
        public const String sp_ReturnItemDetailByItemCodeOrCategory_Get = "sp_PB_ReturnItemDetailByItemCodeOrCategory_Get";
        public const String sp_SalesDetailByTax_Get = "sp_PB_SalesDetailByTax_Get";
        public const String sp_SalesTotalByVendor_Get = "sp_PB_SalesTotalByVendor_Get";
        public const String sp_SalesTotalByCategory_Get = "sp_PB_SalesTotalByCategory_Get";
        public const String sp_SalesTotalByDayOfTheWeek_Get = "sp_PB_SalesTotalByDayOfTheWeek_Get";
        /// <summary>
        /// Three spView_ names sit in the middle of this sp_ group and follow the spView_PB_ value
        /// shape.
        /// </summary>
        public const String spView_LastSoldDate_Get = "spView_PB_LastSoldDate_Get";
        public const String spView_POSH_AllPeriodSale = "spView_PB_POSH_AllPeriodSale";
        public const String spView_ReceiptTransaction = "spView_PB_ReceiptTransaction";
        /// <summary>
        /// The identifier ends in _Get, but the value ends in upper-case _GET:
        /// sp_PB_SalesTaxSummary_GET.
        /// </summary>
        public const String sp_SalesTaxSummary_Get = "sp_PB_SalesTaxSummary_GET";
        /// <summary>
        /// The shipping-address names use Select rather than Get for reads, and they sit under the
        /// report heading.
        /// </summary>
        public const String sp_ShippingAddress_Select = "sp_PB_ShippingAddress_Select";
        public const String sp_ShippingAddress_Insert = "sp_PB_ShippingAddress_Insert";
        public const String sp_ShippingAddress_Update = "sp_PB_ShippingAddress_Update";
        /// <summary>
        /// The vendor ledger has a summary Get and a detail Get here. A separate
        /// sp_VendorLedger_Get is declared under Vendor Ledger.
        /// </summary>
        public const String sp_MemberVendorLedger_Get = "sp_PB_MemberVendorLedger_Get";
        public const String sp_MemberVendorLedgerDetail_Get = "sp_PB_MemberVendorLedgerDetail_Get";
        public const String sp_MemberMarketing_Get = "sp_PB_MemberMarketing_Get";

        // Bill
        public const String sp_POSBill_Get = "sp_PB_POSBill_Get";
        /// <summary>
        /// POSBill has Get, Insert and Update.
        /// </summary>
        public const String sp_POSBill_Insert = "sp_PB_POSBill_Insert";
        public const String sp_POSBill_Update = "sp_PB_POSBill_Update";

        //Report Format
        public const String sp_ReceiptFormat_Get = "sp_PB_ReceiptFormat_Get";
        /// <summary>
        /// Receipt, report and back-office report formats are three parallel families, each with
        /// Get, Insert and Update.
        /// </summary>
        public const String sp_ReceiptFormat_Insert = "sp_PB_ReceiptFormat_Insert";
        public const String sp_ReceiptFormat_Update = "sp_PB_ReceiptFormat_Update";

        public const String sp_ReportFormat_Get = "sp_PB_ReportFormat_Get";
        /// <summary>
        /// This is the report-format copy of the receipt-format trio.
        /// </summary>
        public const String sp_ReportFormat_Insert = "sp_PB_ReportFormat_Insert";
        public const String sp_ReportFormat_Update = "sp_PB_ReportFormat_Update";

        public const String sp_BackOfficeReportFormat_Get = "sp_PB_BackOfficeReportFormat_Get";
        /// <summary>
        /// This is the back-office copy of the same trio.
        /// </summary>
        public const String sp_BackOfficeReportFormat_Insert = "sp_PB_BackOfficeReportFormat_Insert";
        public const String sp_BackOfficeReportFormat_Update = "sp_PB_BackOfficeReportFormat_Update";

        //Report Print Setting
        public const String sp_ReceiptPrintSetting_Get = "sp_PB_ReceiptPrintSetting_Get";
        /// <summary>
        /// Receipt and report print settings each have Get, Insert and Update.
        /// </summary>
        public const String sp_ReceiptPrintSetting_Insert = "sp_PB_ReceiptPrintSetting_Insert";
        public const String sp_ReceiptPrintSetting_Update = "sp_PB_ReceiptPrintSetting_Update";

        public const String sp_ReportPrintSetting_Get = "sp_PB_ReportPrintSetting_Get";
        /// <summary>
        /// This is the report copy of the receipt print setting trio.
        /// </summary>
        public const String sp_ReportPrintSetting_Insert = "sp_PB_ReportPrintSetting_Insert";
        public const String sp_ReportPrintSetting_Update = "sp_PB_ReportPrintSetting_Update";

        public const String sp_POSWorkDisplay_Get = "sp_PB_POSWorkDisplay_Get";
        /// <summary>
        /// GetItemListValue is an extra read name beside the plain Get for the work display.
        /// </summary>
        public const String sp_POSWorkDisplay_GetItemListValue = "sp_PB_POSWorkDisplay_GetItemListValue";
        public const String sp_POSWorkDisplay_Insert = "sp_PB_POSWorkDisplay_Insert";
        public const String sp_POSWorkDisplay_Update = "sp_PB_POSWorkDisplay_Update";
        
        public const String sp_BarcodeWorkDisplay_Get = "sp_PB_BarcodeWorkDisplay_Get";
        /// <summary>
        /// The barcode work display mirrors the POS one without the item-list read.
        /// </summary>
        public const String sp_BarcodeWorkDisplay_Insert = "sp_PB_BarcodeWorkDisplay_Insert";
        public const String sp_BarcodeWorkDisplay_Update = "sp_PB_BarcodeWorkDisplay_Update";

        //Barcode Printing
        public const String sp_BarcodePrinting_GetList = "sp_PB_BarcodePrinting_GetList";


        // Item
        public const String sp_Item_Get = "sp_PB_Item_Get";
        /// <summary>
        /// Item has many distinct read names (Get, ItemUnit_Get, GetList, GetList_Search,
        /// GetList_SearchChild, GetListDetail, GetMasterList and more). Each one is a separate
        /// procedure, not a mode switch.
        /// </summary>
        public const String sp_ItemUnit_Get = "sp_PB_ItemUnit_Get";
        public const String sp_Item_GetList = "sp_PB_Item_GetList";
        /// <summary>
        /// This identifier carries the PB part itself, unlike sp_Item_GetList just above. The two
        /// constants hold different strings, and the value ends in _v2.
        /// </summary>
        public const String sp_PB_Item_GetList_v2 = "sp_PB_Item_GetList_v2";
        public const String sp_Item_GetList_Search = "sp_PB_Item_GetList_Search";
        public const String sp_Item_GetList_SearchChild = "sp_PB_Item_GetList_SearchChild";
        public const String sp_Item_GetListDetail = "sp_PB_Item_GetListDetail";
        public const String sp_Item_GetMasterList = "sp_PB_Item_GetMasterList";
        public const String sp_ItemInventory_Get = "sp_PB_ItemInventory_Get";
        public const String sp_ItemManufacture_Get = "sp_PB_ItemManufacture_Get";
        public const String sp_Item_Insert = "sp_PB_Item_Insert";
        public const String sp_Item_Update = "sp_PB_Item_Update";
        /// <summary>
        /// Point and tax updates on items are names of their own, separate from the full
        /// sp_Item_Update.
        /// </summary>
        public const String sp_ItemPoint_Update = "sp_PB_ItemPoint_Update";
        public const String sp_ItemTax_Update = "sp_PB_ItemTax_Update";
        public const String sp_Item_Delete = "sp_PB_Item_Delete";
        /// <summary>
        /// Scale-item and barcode lookups are further read names for items. The POS group later has
        /// its own sp_POSItem_SearchedByBarcode, a different string.
        /// </summary>
        public const String sp_ScaleItem_Get = "sp_PB_ScaleItem_Get";
        public const String sp_ItemByBarcode_Get = "sp_PB_ItemByBarcode_Get";

        //Master Item
        public const String sp_MasterItem_InsertUpdate = "sp_PB_MasterItem_InsertUpdate";

        // Substitutes Item
        public const String sp_SubstitutesItem_Get = "sp_PB_SubstitutesItem_Get";
        /// <summary>
        /// Substitutes, Alias, Message and Image each get Get, Insert, Update and Delete. Message
        /// adds a Search name.
        /// </summary>
        public const String sp_SubstitutesItem_Insert = "sp_PB_SubstitutesItem_Insert";
        public const String sp_SubstitutesItem_Update = "sp_PB_SubstitutesItem_Update";
        public const String sp_SubstitutesItem_Delete = "sp_PB_SubstitutesItem_Delete";
        //Item Alias
        public const String sp_ItemAlias_Get = "sp_PB_ItemAlias_Get";
        /// <summary>
        /// This is the alias copy of the four names.
        /// </summary>
        public const String sp_ItemAlias_Insert = "sp_PB_ItemAlias_Insert";
        public const String sp_ItemAlias_Update = "sp_PB_ItemAlias_Update";
        public const String sp_ItemAlias_Delete = "sp_PB_ItemAlias_Delete";
        // Item Message
        public const String sp_ItemMessage_Get = "sp_PB_ItemMessage_Get";
        /// <summary>
        /// Search here is an extra name beside Get.
        /// </summary>
        public const String sp_ItemMessage_Search = "sp_PB_ItemMessage_Search";
        public const String sp_ItemMessage_Insert = "sp_PB_ItemMessage_Insert";
        public const String sp_ItemMessage_Update = "sp_PB_ItemMessage_Update";
        public const String sp_ItemMessage_Delete = "sp_PB_ItemMessage_Delete";
        //Item Image
        public const String sp_ItemImage_Get = "sp_PB_ItemImage_Get";
        /// <summary>
        /// The image group closes with a spView_ read keyed by POSH.
        /// </summary>
        public const String sp_ItemImage_Insert = "sp_PB_ItemImage_Insert";
        public const String sp_ItemImage_Update = "sp_PB_ItemImage_Update";
        public const String sp_ItemImage_Delete = "sp_PB_ItemImage_Delete";
        /// <summary>
        /// This spView_ name reads images by the POSH stem, the same stem as the point-of-sale
        /// header names later in the class.
        /// </summary>
        public const String spView_ItemImage_GetByPOSH = "spView_PB_ItemImage_GetByPOSH";


        // Style Item
        public const String sp_StyleItem_Get = "sp_PB_StyleItem_Get";
        /// <summary>
        /// Search and GetList are indented with tabs, but the constants are declared the same as
        /// the rest.
        /// </summary>
        public const String sp_StyleItem_Insert = "sp_PB_StyleItem_Insert";
        public const String sp_StyleItem_Update = "sp_PB_StyleItem_Update";
		public const String sp_StyleItem_Search = "sp_PB_StyleItem_Search";
		public const String sp_StyleItem_GetList = "sp_PB_StyleItem_GetList";
        /// <summary>
        /// The style category bracket has Get, Insert and Update. The dimension group between them
        /// has only a Get.
        /// </summary>
        public const String sp_StyleCategoryBracket_Get = "sp_PB_StyleCategoryBracket_Get";
        public const String sp_DimensionGroup_Get = "sp_PB_DimensionGroup_Get";
        public const String sp_StyleCategoryBracket_Insert = "sp_PB_StyleCategoryBracket_Insert";
        public const String sp_StyleCategoryBracket_Update = "sp_PB_StyleCategoryBracket_Update";

        //Store Item
        public const String sp_StoreItem_Get = "sp_PB_StoreItem_Get";
        /// <summary>
        /// StoreItem reads are split into a plain Get and a stock-status Get. Promotion links on
        /// store items use InsertUpdate plus GetList.
        /// </summary>
        public const String sp_StoreItemStocksStatus_Get = "sp_PB_StoreItemStocksStatus_Get";
        public const String sp_StoreItem_Insert = "sp_PB_StoreItem_Insert";
        public const String sp_StoreItemPromotion_InsertUpdate = "sp_PB_StoreItemPromotion_InsertUpdate";
        public const String sp_StoreItemPromotion_GetList = "sp_PB_StoreItemPromotion_GetList";

        /// <summary>
        /// The change log has Get and Insert here. An InsertUpdate form,
        /// sp_PB_StoreItemChangeLog_InsertUpdate, is declared near the end, and a view form,
        /// spView_StoreItemChangeLog_Get, is among the views.
        /// </summary>
        public const String sp_StoreItemChangeLog_Get = "sp_PB_StoreItemChangeLog_Get";
        public const String sp_StoreItemChangeLog_Insert = "sp_PB_StoreItemChangeLog_Insert";

        // Set Item
        public const String sp_SetItem_Get = "sp_PB_SetItem_Get";
        /// <summary>
        /// SetItem has Get, GetList, Insert, Update and Delete.
        /// </summary>
        public const String sp_SetItem_GetList = "sp_PB_SetItem_GetList";
        public const String sp_SetItem_Insert = "sp_PB_SetItem_Insert";
        public const String sp_SetItem_Update = "sp_PB_SetItem_Update";
        public const String sp_SetItem_Delete = "sp_PB_SetItem_Delete";

        //Serial Items
        public const String sp_SerialItem_Get = "sp_PB_SerialItem_Get";
        /// <summary>
        /// Transaction is spelled with a capital T in this Insert name, but the transaction Get,
        /// Search, Delete and Update names below use a lower-case t (Itemtransaction). Each value
        /// keeps its own case.
        /// </summary>
        public const String sp_SerialItemTransaction_Insert = "sp_PB_SerialItemTransaction_Insert";
        public const String sp_SerialItemSearch_Get = "sp_PB_SerialItemSearch_Get";
        /// <summary>
        /// The lower-case t in Itemtransaction is carried in both the identifier and the value for
        /// these four names.
        /// </summary>
        public const String sp_SerialItemtransaction_Get = "sp_PB_SerialItemtransaction_Get";
        public const String sp_SerialItemtransaction_Search = "sp_PB_SerialItemtransaction_Search";
        public const String sp_SerialItemtransaction_Delete = "sp_PB_SerialItemtransaction_Delete";
        public const String sp_SerialItemtransaction_Update = "sp_PB_SerialItemtransaction_Update";

        //ItemCategry
        public const String sp_ItemCategory_Get = "sp_PB_ItemCategory_Get";
        /// <summary>
        /// ItemCategory has Get, Insert, Update and Delete. The CategoryItem group below is a
        /// separate stem with its own four names.
        /// </summary>
        public const String sp_ItemCategory_Insert = "sp_PB_ItemCategory_Insert";
        public const String sp_ItemCategory_Update = "sp_PB_ItemCategory_Update";
        public const String sp_ItemCategory_Delete = "sp_PB_ItemCategory_Delete";

        //Item Locatiion
        public const String sp_ItemLocation_Get = "sp_PB_ItemLocation_Get";
        /// <summary>
        /// ItemLocation has Insert, Update and InsertUpdate as three distinct names, along with
        /// Get, GetList and Delete.
        /// </summary>
        public const String sp_ItemLocation_GetList = "sp_PB_ItemLocation_GetList";
        public const String sp_ItemLocation_Insert = "sp_PB_ItemLocation_Insert";
        public const String sp_ItemLocation_Update = "sp_PB_ItemLocation_Update";
        /// <summary>
        /// InsertUpdate is a separate string from the Insert and Update names around it.
        /// </summary>
        public const String sp_ItemLocation_InsertUpdate = "sp_PB_ItemLocation_InsertUpdate";
        public const String sp_ItemLocation_Delete = "sp_PB_ItemLocation_Delete";

        //Display Locatiion
        public const String sp_DisplayLocation_Get = "sp_PB_DisplayLocation_Get";
        /// <summary>
        /// DisplayLocation has Get, GetList, Insert and Update, and no Delete.
        /// </summary>
        public const String sp_DisplayLocation_GetList = "sp_PB_DisplayLocation_GetList";
        public const String sp_DisplayLocation_Insert = "sp_PB_DisplayLocation_Insert";
        public const String sp_DisplayLocation_Update = "sp_PB_DisplayLocation_Update";

        //CategoryItem
        public const String sp_CategoryItem_Get = "sp_PB_CategoryItem_Get";
        //Category Insert is Common
        public const String sp_CategoryItem_Insert = "sp_PB_CategoryItem_Insert";
        /// <summary>
        /// Update and Delete complete the CategoryItem set started by Get and Insert above.
        /// </summary>
        public const String sp_CategoryItem_Update = "sp_PB_CategoryItem_Update";
        public const String sp_CategoryItem_Delete = "sp_PB_CategoryItem_Delete";

        //Base
        public const String sp_BASE_Get = "sp_PB_BASE_Get";
        /// <summary>
        /// BASE, BASH, BASD and BASF are four distinct stems. BASE has only a Get, and the other
        /// three each have Get, GetAll, Insert, Update and Delete.
        /// </summary>
        public const String sp_BASH_Get = "sp_PB_BASH_Get";
        public const String sp_BASH_GetAll = "sp_PB_BASH_GetAll";
        public const String sp_BASH_Insert = "sp_PB_BASH_Insert";
        public const String sp_BASH_Update = "sp_PB_BASH_Update";
        public const String sp_BASH_Delete = "sp_PB_BASH_Delete";

        /// <summary>
        /// This is the same five-name set as BASH, under the BASD stem.
        /// </summary>
        public const String sp_BASD_Get = "sp_PB_BASD_Get";
        public const String sp_BASD_GetAll = "sp_PB_BASD_GetAll";
        public const String sp_BASD_Insert = "sp_PB_BASD_Insert";
        public const String sp_BASD_Update = "sp_PB_BASD_Update";
        public const String sp_BASD_Delete = "sp_PB_BASD_Delete";

        /// <summary>
        /// This is the same five-name set again, under the BASF stem.
        /// </summary>
        public const String sp_BASF_Get = "sp_PB_BASF_Get";
        public const String sp_BASF_GetAll = "sp_PB_BASF_GetAll";
        public const String sp_BASF_Insert = "sp_PB_BASF_Insert";
        public const String sp_BASF_Update = "sp_PB_BASF_Update";
        public const String sp_BASF_Delete = "sp_PB_BASF_Delete";

        //Account
        public const String sp_Account_Get = "sp_PB_Account_Get";
        /// <summary>
        /// Account has Get, GetList, Insert, Update, Delete and Search.
        /// </summary>
        public const String sp_Account_GetList = "sp_PB_Account_GetList";
        public const String sp_Account_Insert = "sp_PB_Account_Insert";
        public const String sp_Account_Update = "sp_PB_Account_Update";
        public const String sp_Account_Delete = "sp_PB_Account_Delete";
        public const String sp_Account_Search = "sp_PB_Account_Search";

        //Zip Code
        public const String sp_ZipCode_Get = "sp_PB_ZipCode_Get";
        /// <summary>
        /// ZipCode has Get, Insert, Update and Delete.
        /// </summary>
        public const String sp_ZipCode_Insert = "sp_PB_ZipCode_Insert";
        public const String sp_ZipCode_Update = "sp_PB_ZipCode_Update";
        /// <summary>
        /// The identifier spells ZipCode, but the value spells Zipcode with a lower-case c:
        /// sp_PB_Zipcode_Delete.
        /// </summary>
        public const String sp_ZipCode_Delete = "sp_PB_Zipcode_Delete";
        
        //Role Policy
        public const String sp_RolePolicy_Get = "sp_PB_RolePolicy_Get";
        /// <summary>
        /// RolePolicy and RoleMenuControl each have Get, Insert, Update and Delete.
        /// </summary>
        public const String sp_RolePolicy_Insert = "sp_PB_RolePolicy_Insert";
        public const String sp_RolePolicy_Update = "sp_PB_RolePolicy_Update";
        public const String sp_RolePolicy_Delete = "sp_PB_RolePolicy_Delete";

        //Role Menu Control
        public const String sp_RoleMenuControl_Get = "sp_PB_RoleMenuControl_Get";
        /// <summary>
        /// This is the menu-control copy of the four RolePolicy names.
        /// </summary>
        public const String sp_RoleMenuControl_Insert = "sp_PB_RoleMenuControl_Insert";
        public const String sp_RoleMenuControl_Update = "sp_PB_RoleMenuControl_Update";
        public const String sp_RoleMenuControl_Delete = "sp_PB_RoleMenuControl_Delete";

        //Reason code manage

        public const String sp_ReasonCodeManage_Get = "sp_PB_ReasonCodeManage_Get";
        /// <summary>
        /// ReasonCodeManage has four names. ReasonCodeTransaction has Get, Insert and Update only.
        /// </summary>
        public const String sp_ReasonCodeManage_Insert = "sp_PB_ReasonCodeManage_Insert";
        public const String sp_ReasonCodeManage_Update = "sp_PB_ReasonCodeManage_Update";
        public const String sp_ReasonCodeManage_Delete = "sp_PB_ReasonCodeManage_Delete";

        /// <summary>
        /// Transactions against reason codes lack the Delete name that the manage table has.
        /// </summary>
        public const String sp_ReasonCodeTransaction_Get = "sp_PB_ReasonCodeTransaction_Get";
        public const String sp_ReasonCodeTransaction_Insert = "sp_PB_ReasonCodeTransaction_Insert";
        public const String sp_ReasonCodeTransaction_Update = "sp_PB_ReasonCodeTransaction_Update";

        //Store Logo
        public const String sp_StoreLogo_Get = "sp_PB_StoreLogo_Get";
        /// <summary>
        /// StoreLogo has Get, Insert, Update and Delete.
        /// </summary>
        public const String sp_StoreLogo_Insert = "sp_PB_StoreLogo_Insert";
        public const String sp_StoreLogo_Update = "sp_PB_StoreLogo_Update";
        public const String sp_StoreLogo_Delete = "sp_PB_StoreLogo_Delete";

        //Customer level price
        public const String sp_CustomerLevelPrice_Get = "sp_PB_CustomerLevelPrice_Get";
        /// <summary>
        /// Customer level price has Get, Insert and Update.
        /// </summary>
        public const String sp_CustomerLevelPrice_Insert = "sp_PB_CustomerLevelPrice_Insert";
        public const String sp_CustomerLevelPrice_Update = "sp_PB_CustomerLevelPrice_Update";
        
        //Notice
        public const String sp_NoticeList_Get = "sp_PB_NoticeList_Get";
        /// <summary>
        /// The read name is NoticeList_Get, while the writes use the Notice stem. The stems differ,
        /// but these are still one group.
        /// </summary>
        public const String sp_Notice_Insert = "sp_PB_Notice_Insert";
        public const String sp_Notice_Update = "sp_PB_Notice_Update";
        public const String sp_Notice_Delete = "sp_PB_Notice_Delete";
        
        //Collect member and vendor
        public const String sp_UnCollectedList_Get = "sp_PB_UnCollectedList_Get";
        /// <summary>
        /// Within this group the stem changes case: UnCollectedList and UnCollectedCarryOver use a
        /// capital C, while the update is Uncollected with a lower-case c. Each value keeps its own
        /// case.
        /// </summary>
        public const String sp_UnCollectedCarryOver_Insert = "sp_PB_UnCollectedCarryOver_Insert";
        public const String sp_Uncollected_Update = "sp_PB_Uncollected_Update";
        
        //Stock Management
        public const String sp_Inventory_Get = "sp_PB_Inventory_Get";
        /// <summary>
        /// Inventory and InventoryCost updates are separate names over the same read,
        /// sp_Inventory_Get.
        /// </summary>
        public const String sp_Inventory_Update = "sp_PB_Inventory_Update";
        public const String sp_InventoryCost_Update = "sp_PB_InventoryCost_Update";
        
        //Promotion
        public const String sp_Promotion_GetList = "sp_PB_Promotion_GetList";
        /// <summary>
        /// Promotion reads are split into GetList, GetItemList, Search, PromotionPrice_GetList and
        /// GetByItemCode.
        /// </summary>
        public const String sp_Promotion_GetItemList = "sp_PB_Promotion_GetItemList";
        /// <summary>
        /// DeleteSubInfo is the only delete-type name in the Promotion group.
        /// </summary>
        public const String sp_Promotion_DeleteSubInfo = "sp_PB_Promotion_DeleteSubInfo";
        public const String sp_Promotion_Search = "sp_PB_Promotion_Search";
        public const String sp_PromotionPrice_GetList = "sp_PB_PromotionPrice_GetList";
        public const String sp_Promotion_GetByItemCode = "sp_PB_Promotion_GetByItemCode";

        /// <summary>
        /// Header, price, apply-cycle, apply-store and apply-customer rows each have their own
        /// Insert. Sub-rows have no Update names, and the header has sp_Promotion_Update.
        /// </summary>
        public const String sp_Promotion_Insert = "sp_PB_Promotion_Insert";
        public const String sp_PromotionPrice_Insert = "sp_PB_PromotionPrice_Insert";
        public const String sp_PromotionApplyCycle_Insert = "sp_PB_PromotionApplyCycle_Insert";
        public const String sp_PromotionApplyStore_Insert = "sp_PB_PromotionApplyStore_Insert";
        public const String sp_PromotionApplyCustomer_Insert = "sp_PB_PromotionApplyCustomer_Insert";

        /// <summary>
        /// This is the only Update name in the Promotion group.
        /// </summary>
        public const String sp_Promotion_Update = "sp_PB_Promotion_Update";

        //Purchase Order
        public const String sp_PurchaseOrder_Search = "sp_PB_PurchaseOrder_Search";
        /// <summary>
        /// StatusUpdate is a separate name from the full PurchaseOrder Update.
        /// </summary>
        public const String sp_PurchaseOrder_Get = "sp_PB_PurchaseOrder_Get";
        public const String sp_PurchaseOrder_Insert = "sp_PB_PurchaseOrder_Insert";
        public const String sp_PurchaseOrder_Update = "sp_PB_PurchaseOrder_Update";
        public const String sp_PurchaseOrder_StatusUpdate = "sp_PB_PurchaseOrder_StatusUpdate";

        /// <summary>
        /// Detail rows have Insert, Update, Delete and Get. A quantity-only update,
        /// sp_PurchaseOrderDetailOrderQuantity_Update, is declared with the Purchase Bill names.
        /// </summary>
        public const String sp_PurchaseOrderDetail_Insert = "sp_PB_PurchaseOrderDetail_Insert";
        public const String sp_PurchaseOrderDetail_Update = "sp_PB_PurchaseOrderDetail_Update";
        public const String sp_PurchaseOrderDetail_Delete = "sp_PB_PurchaseOrderDetail_Delete";
        public const String sp_PurchaseOrderDetail_Get = "sp_PB_PurchaseOrderDetail_Get";

        /// <summary>
        /// PurchaseOrderExtend has Get, Insert and Update.
        /// </summary>
        public const String sp_PurchaseOrderExtend_Get = "sp_PB_PurchaseOrderExtend_Get";
        public const String sp_PurchaseOrderExtend_Insert = "sp_PB_PurchaseOrderExtend_Insert";
        public const String sp_PurchaseOrderExtend_Update = "sp_PB_PurchaseOrderExtend_Update";

        /// <summary>
        /// Bill detail Get, Delete, Update and Search are declared under the Purchase Order
        /// heading, while sp_PurchaseBillDetail_Insert is declared under Purchase Bill. The
        /// headings do not gather the whole PurchaseBillDetail set in one place.
        /// </summary>
        public const String sp_PurchaseBillDetail_Get = "sp_PB_PurchaseBillDetail_Get";
        public const String sp_PurchaseBillDetail_Delete = "sp_PB_PurchaseBillDetail_Delete";
        public const String sp_PurchaseBillDetail_Update = "sp_PB_PurchaseBillDetail_Update";
        public const String sp_PurchaseBillDetail_Search = "sp_PB_PurchaseBillDetail_Search";

        //tempBasket
        public const String sp_PurchaseOrderBasket_Insert = "sp_PB_PurchaseOrderBasket_Insert";

        //I/E Item Price
        public const String sp_PB_ItemPrices_Update = "sp_PB_ItemPrices_Update";
        /// <summary>
        /// The identifier reads sp_ItemPrices_Update, but the value is sp_PB_ItemSaleIn_Update. A
        /// caller choosing between this constant and the one above is choosing between
        /// ItemSaleIn_Update and ItemPrices_Update.
        /// </summary>
        public const String sp_ItemPrices_Update = "sp_PB_ItemSaleIn_Update";

        //Custtomer Price Vendor
        public const String sp_CustomerPriceVendor_Get = "sp_PB_CustomerPriceVendor_Get";

        //Automatically
        public const String sp_AutoPurchaseOrder_Get = "sp_PB_PurchaseOrder_Auto_Get";
        /// <summary>
        /// Here the value keeps the identifier's order: sp_PB_AutoCustomerPrice_Get.
        /// </summary>
        public const String sp_AutoCustomerPrice_Get = "sp_PB_AutoCustomerPrice_Get";
        /// <summary>
        /// This value is also reordered, to sp_PB_PurchaseItem_Auto_Get.
        /// </summary>
        public const String sp_AutoPurchaseItem_Get = "sp_PB_PurchaseItem_Auto_Get";

        //Purchase Bill
        public const String sp_PurchaseBill_Search = "sp_PB_PurchaseBill_Search";

        /// <summary>
        /// This spView_ read sits next to the sp_ Get of the same stem, and the two are distinct
        /// strings.
        /// </summary>
        public const String spView_PurchaseBill_Get = "spView_PB_PurchaseBill_Get";
        public const String sp_PurchaseBill_Get = "sp_PB_PurchaseBill_Get";
        public const String sp_PurchaseBill_Insert = "sp_PB_PurchaseBill_Insert";
        public const String sp_PurchaseBill_Update = "sp_PB_PurchaseBill_Update";
        /// <summary>
        /// PurchaseBill_StatusUpdate and the later PurchaseBillStatus_Update differ only in where
        /// the underscore falls, and they are two distinct names.
        /// </summary>
        public const String sp_PurchaseBill_StatusUpdate = "sp_PB_PurchaseBill_StatusUpdate";

        public const String sp_PurchaseBillDetail_Insert = "sp_PB_PurchaseBillDetail_Insert";
        /// <summary>
        /// This quantity-only update on purchase order details is declared with the Purchase Bill
        /// names.
        /// </summary>
        public const String sp_PurchaseOrderDetailOrderQuantity_Update = "sp_PB_PurchaseOrderDetailOrderQuantity_Update";
        /// <summary>
        /// Compare sp_PurchaseBill_StatusUpdate above; this string joins BillStatus and puts Update
        /// after the underscore.
        /// </summary>
        public const String sp_PurchaseBillStatus_Update = "sp_PB_PurchaseBillStatus_Update";
        /// <summary>
        /// GetHNO is a read name of its own for purchase bills.
        /// </summary>
        public const String sp_PurchaseBill_GetHNO = "sp_PB_PurchaseBill_GetHNO";
 
        //Purchase Tax summary
        public const String sp_PurchaseTaxSummary_Get = "sp_PB_PurchaseTaxSummary_Get";

        //Batch No
        public const String sp_BatchNo_Get = "sp_PB_BatchNo_Get";

        //SalesBill
        public const String sp_SalesBill_GetList = "sp_PB_SalesBill_GetList";
        /// <summary>
        /// Excute is spelled the same way as in sp_Sql_Excute and is kept in the value. SalesBill
        /// pairs GetList with this Excute name in place of Insert or Update.
        /// </summary>
        public const String sp_SalesBill_Excute = "sp_PB_SalesBill_Excute";

        //sales bill detail
        public const String sp_SalesBillDetail_GetList = "sp_PB_SalesBillDetail_GetList";
        /// <summary>
        /// The detail group repeats the GetList and Excute pair and adds a Delete.
        /// </summary>
        public const String sp_SalesBillDetail_Excute = "sp_PB_SalesBillDetail_Excute";
        public const String sp_SalesBillDetail_Delete = "sp_PB_SalesBillDetail_Delete";

        //Purchase Sale Total
        public const String sp_PurchaseSaleTotal_Get = "sp_PB_PurchaseSaleTotal_Get";
        /// <summary>
        /// This is the purchase-side counterpart of sp_CustomerSaleTotal_Trigger.
        /// </summary>
        public const String sp_PurchaseSaleTotal_Trigger = "sp_PB_PurchaseSaleTotal_Trigger";

		//Vendor Ledger
		public const String sp_VendorLedger_Get = "sp_PB_VendorLedger_Get";

        //LoginLog
        public const String sp_LoginLog_GetLast = "sp_PB_LoginLog_GetLast";
        /// <summary>
        /// The login log has GetLast and InsertUpdate only.
        /// </summary>
        public const String sp_LoginLog_InsertUpdate = "sp_PB_LoginLog_InsertUpdate";

        //Coupon
        public const String sp_Voucher_Get = "sp_PB_Voucher_Get";
        /// <summary>
        /// The Coupon heading holds Voucher, VoucherEntry and CouponApplyItem names. Voucher and
        /// VoucherEntry each have Get and GetAll reads.
        /// </summary>
        public const String sp_Voucher_GetAll = "sp_PB_Voucher_GetAll";
        public const String sp_VoucherEntry_Get = "sp_PB_VoucherEntry_Get";
        public const String sp_VoucherEntry_GetAll = "sp_PB_VoucherEntry_GetAll";
        public const String sp_CouponApplyItem_Get = "sp_PB_CouponApplyItem_Get";

        public const String sp_Voucher_Insert = "sp_PB_Voucher_Insert";
        /// <summary>
        /// The two code-generation names differ by whether one code or multiple codes are
        /// requested.
        /// </summary>
        public const String sp_Voucher_GetNewVoucherCode = "sp_PB_Voucher_GetNewVoucherCode";
        /// <summary>
        /// This is a separate procedure from GetNewVoucherCode, not an overload.
        /// </summary>
        public const String sp_Voucher_GetNewMultipleVoucherCodes = "sp_PB_Voucher_GetNewMultipleVoucherCodes";
        public const String sp_VoucherEntry_Insert = "sp_PB_VoucherEntry_Insert";
        public const String sp_CouponApplyItem_Insert = "sp_PB_CouponApplyItem_Insert";

        public const String sp_Voucher_Update = "sp_PB_Voucher_Update";
        /// <summary>
        /// Status_Update is a separate name from the full Voucher_Update above it.
        /// </summary>
        public const String sp_Voucher_Status_Update = "sp_PB_Voucher_Status_Update";
        public const String sp_VoucherEntry_Update = "sp_PB_VoucherEntry_Update";
        public const String sp_VoucherEntry_Delete = "sp_PB_VoucherEntry_Delete";
        public const String sp_CouponApplyItem_Update = "sp_PB_CouponApplyItem_Update";
        public const String sp_CouponApplyItem_Delete = "sp_PB_CouponApplyItem_Delete";
        /// <summary>
        /// GetMaxCode is a fourth voucher read, distinct from the two code-generation names.
        /// </summary>
        public const String sp_Voucher_GetMaxCode = "sp_PB_Voucher_GetMaxCode";
        

        //Daily Receiving Total
        public const String sp_MonthReceiveingTotal_Get = "sp_PB_MonthReceiveingTotal_Get";
        /// <summary>
        /// There is no operation suffix here: the string is exactly sp_PB_DayReceivingTotal.
        /// </summary>
        public const String sp_DayReceivingTotal = "sp_PB_DayReceivingTotal";

        //Inventory Trasaction
        public const String sp_InventoryTrans_Get = "sp_PB_InventoryTrans_Get";
        /// <summary>
        /// The inventory transaction header has Get, Search, Insert, Update and StateUpdate.
        /// StateUpdateAll and BarcodePrintUpdateAll come a few names later.
        /// </summary>
        public const String sp_InventoryTrans_Search = "sp_PB_InventoryTrans_Search";
        public const String sp_InventoryTrans_Insert = "sp_PB_InventoryTrans_Insert";
        public const String sp_InventoryTrans_Update = "sp_PB_InventoryTrans_Update";
        /// <summary>
        /// StateUpdate is a separate string from the later StateUpdateAll.
        /// </summary>
        public const String sp_InventoryTrans_StateUpdate = "sp_PB_InventoryTrans_StateUpdate";
        public const String sp_InventoryTransDetail_Get = "sp_PB_InventoryTransDetail_Get";
        /// <summary>
        /// This identifier carries the PB part and matches its value exactly. Other shortage reads
        /// later in the class, sp_InventoryShortage_Get and spView_InventoryShorttage_Get, are
        /// different strings.
        /// </summary>
        public const String sp_PB_Inventory_Shortage_Items = "sp_PB_Inventory_Shortage_Items";
        /// <summary>
        /// ItemGet and ItemGetList are detail-level item reads, separate from the plain
        /// InventoryTransDetail_Get.
        /// </summary>
        public const String sp_InventoryTransDetail_ItemGet = "sp_PB_InventoryTransDetail_ItemGet";
        public const String sp_InventoryTransDetail_ItemGetList = "sp_PB_InventoryTransDetail_ItemGetList";
        public const String sp_InventoryTransDetail_Insert = "sp_PB_InventoryTransDetail_Insert";
        public const String sp_InventoryTransDetail_Update = "sp_PB_InventoryTransDetail_Update";
        public const String sp_InventoryTransDetail_Delete = "sp_PB_InventoryTransDetail_Delete";
        /// <summary>
        /// This adjustment read is listed among the transaction-detail names.
        /// </summary>
        public const String sp_InventoryAdjustment_Get = "sp_PB_InventoryAdjustment_Get";

        /// <summary>
        /// The two list views differ by the StoreIn part, and both are tab-indented like the
        /// StateUpdateAll line beneath them.
        /// </summary>
        public const String spView_InventoryTrans_GetList = "spView_PB_InventoryTrans_GetList";
		public const String spView_InventoryTransStoreIn_GetList = "spView_PB_InventoryTransStoreIn_GetList";
		/// <summary>
		/// This is a bulk counterpart to sp_InventoryTrans_StateUpdate with its own name.
		/// </summary>
		public const String sp_InventoryTrans_StateUpdateAll = "sp_PB_InventoryTrans_StateUpdateAll";
        public const String sp_InventoryTrans_BarcodePrintUpdateAll = "sp_PB_InventoryTrans_BarcodePrintUpdateAll";

        /// <summary>
        /// The style-item report view on inventory transactions is the last name of this group.
        /// </summary>
        public const String spView_InventoryTrans_StyleItemReport = "spView_PB_InventoryTrans_StyleItemReport";

        // Inventory Month End
        public const String sp_InventoryMonthStock_Get = "sp_PB_InventoryMonthStock_Get";
        /// <summary>
        /// Month stock has Get, Insert and InsertUpdate as three separate names.
        /// </summary>
        public const String sp_InventoryMonthStock_Insert = "sp_PB_InventoryMonthStock_Insert";
        public const String sp_InventoryMonthStock_InsertUpdate = "sp_PB_InventoryMonthStock_InsertUpdate";

        // Inventory Shortage
        public const String sp_InventoryShortage_Get = "sp_PB_InventoryShortage_Get";

        // Inventory By Day
        public const String sp_InventoryByDay_Get = "sp_PB_InventoryByDay_Get";

        //Inventory Ledger
        public const String sp_InventoryLedger_Get = "sp_PB_InventoryLedger_Get";

        //Inventory Trans Detail Reset
        public const String sp_InventoryTransDetailReset_GetList = "sp_PB_InventoryTransDetailReset_GetList";

		//Commmsion Manager
		public const String sp_CommissionManager_InsertUpdate = "sp_PB_CommissionManager_InsertUpdate";
		/// <summary>
		/// The Commmsion spelling is confined to the heading. The value here spells Commission,
		/// while the two ItemCommision names below use a single s in both the identifier and the
		/// value.
		/// </summary>
		public const String sp_CommissionManager_Get = "sp_PB_CommissionManager_Get";
        /// <summary>
        /// The single-s Commision is kept in the value for both item commission names.
        /// </summary>
        public const String sp_ItemCommision_Get = "sp_PB_ItemCommision_Get";
        public const String sp_ItemCommision_InsertUpdate = "sp_PB_ItemCommision_InsertUpdate";

		// Time Manager
		public const String sp_EmployeeTimeClock_Search = "sp_PB_EmployeeTimeClock_Search";
        /// <summary>
        /// This employee GetList name sits under the Time Manager heading and is a different string
        /// from sp_Employee_GetAll.
        /// </summary>
        public const String sp_Employee_GetList = "sp_PB_Employee_GetList";
		/// <summary>
		/// Time clock and time break each have Get, Insert, Update, Delete and Search.
		/// </summary>
		public const String sp_EmployeeTimeClock_Get = "sp_PB_EmployeeTimeClock_Get";
		public const String sp_EmployeeTimeClock_Insert = "sp_PB_EmployeeTimeClock_Insert";
		public const String sp_EmployeeTimeClock_Update = "sp_PB_EmployeeTimeClock_Update";
		public const String sp_EmployeeTimeClock_Delete = "sp_PB_EmployeeTimeClock_Delete";
		/// <summary>
		/// This is the break copy of the time clock names.
		/// </summary>
		public const String sp_EmployeeTimeBreak_Get = "sp_PB_EmployeeTimeBreak_Get";
		public const String sp_EmployeeTimeBreak_Insert = "sp_PB_EmployeeTimeBreak_Insert";
		public const String sp_EmployeeTimeBreak_Update = "sp_PB_EmployeeTimeBreak_Update";
		public const String sp_EmployeeTimeBreak_Delete = "sp_PB_EmployeeTimeBreak_Delete";
		/// <summary>
		/// The missing space before = is only layout; the value is unaffected.
		/// </summary>
		public const String sp_EmployeeTimeBreak_Search= "sp_PB_EmployeeTimeBreak_Search";

		//Expense
		public const String sp_EXPENSE_Get = "sp_PB_EXPENSE_Get";
		/// <summary>
		/// EXPENSE is upper case in the identifiers and in the Get, Insert and Update values.
		/// </summary>
		public const String sp_EXPENSE_Insert = "sp_PB_EXPENSE_Insert";
		public const String sp_EXPENSE_Update = "sp_PB_EXPENSE_Update";
        /// <summary>
        /// The identifier reads sp_EXPENSE_REPORT, but the value is sp_PB_ExpenseReport, with mixed
        /// case and no underscore before Report.
        /// </summary>
        public const String sp_EXPENSE_REPORT = "sp_PB_ExpenseReport";

        //Monthly Profit
        public const String sp_MonthlyProfit_Get = "sp_PB_MonthlyProfit_Get";

        //Item Sales Analysis
        public const String sp_ItemSalesAnalysis_Get = "sp_PB_ItemSalesAnalysis_Get";
        /// <summary>
        /// The free-sales list is a separate procedure from sp_ItemSalesAnalysis_Get.
        /// </summary>
        public const String sp_ItemSalesForFree_GetList = "sp_PB_ItemSalesForFree_GetList";

        //Member Analysis
        public const String sp_MemberAnalysis_Get = "sp_PB_MemberAnalysis_Get";

        //Group Analysis
        public const String sp_GroupAnalysis_Get = "sp_PB_GroupAnalysis_Get";

        //Sales Profit By Item Or Category
        public const String sp_SalesProfitByItemOrCategory_Get = "sp_PB_SalesProfitByItemOrCategory_Get";
		/// <summary>
		/// The combined ItemOrCategory name and the separate ByItem, ByCategory and ByVendor names
		/// are four distinct procedures.
		/// </summary>
		public const String sp_SalesProfitByItem_Get = "sp_PB_SalesProfitByItem_Get";
		public const String sp_SalesProfitByCategory_Get = "sp_PB_SalesProfitByCategory_Get";
		public const String sp_SalesProfitByVendor_Get = "sp_PB_SalesProfitByVendor_Get";

        //DbSchema
        public const String sp_DBSchema_GetLast = "sp_PB_DBSchema_GetLast";

		/// <summary>
		/// View
		/// </summary>
		/// 
        //Item Log
        public const String spView_StoreItemLog_Get = "spView_PB_StoreItemLog_Get";

		//Style Item Dynamic Season
		public const String sp_Season_UpdateInsert = "sp_PB_Season_UpdateInsert";
		/// <summary>
		/// Season and SeasonSetting both write through UpdateInsert, reversing the InsertUpdate
		/// word order used elsewhere in the class.
		/// </summary>
		public const String sp_Season_Get = "sp_PB_Season_Get";
		/// <summary>
		/// The season setting read is GetList, while the season read above is Get.
		/// </summary>
		public const String sp_SeasonSetting_GetList = "sp_PB_SeasonSetting_GetList";
		public const String sp_SeasonSetting_UpdateInsert = "sp_PB_SeasonSetting_UpdateInsert";

		/// <summary>
		/// These three season views are named by what they total: year, supplier and item.
		/// </summary>
		public const String spView_SalesTotalBySeasonYear = "spView_PB_SalesTotalBySeasonYear";
		public const String spView_SalesTotalBySeasonSupplier = "spView_PB_SalesTotalBySeasonSupplier";
        public const String spView_SalesTotalBySeasonItem = "spView_PB_SalesTotalBySeasonItem";

        //Order List
        public const String sp_POSH_GetOrderList = "sp_PB_POSH_GetOrderList";
        /// <summary>
        /// The order header and order item reads use the POSH and POSD stems.
        /// </summary>
        public const String sp_POSD_GetOrderItemList = "sp_PB_POSD_GetOrderItemList";

        //ZZ Received cash
        public const String spView_WorkClose_Get = "spView_PB_WorkClose_Get";
        /// <summary>
        /// The missing space before = is only layout, and this view is the WorkChange counterpart
        /// of the WorkClose view above.
        /// </summary>
        public const String spView_WorkChange_Get= "spView_PB_WorkChange_Get";

        //TM
        public const String sp_TMHeader_Insert = "sp_PB_TMHeader_Insert";
        /// <summary>
        /// TM headers have Insert, Update and GetList. TM items have Insert and GetList only.
        /// </summary>
        public const String sp_TMHeader_Update = "sp_PB_TMHeader_Update";
        public const String sp_TMHeader_GetList = "sp_PB_TMHeader_GetList";

        /// <summary>
        /// This is the item-level copy of the TM header names, without an Update.
        /// </summary>
        public const String sp_TMItem_Insert = "sp_PB_TMItem_Insert";
        public const String sp_TMItem_GetList = "sp_PB_TMItem_GetList";

        //BarcodeSlip
        public const String sp_BarcodeSlips_Insert = "sp_PB_BarcodeSlips_Insert";
        /// <summary>
        /// Slips have Insert, Update, Delete and Select, with Select used for reads.
        /// </summary>
        public const String sp_BarcodeSlips_Update = "sp_PB_BarcodeSlips_Update";
        /// <summary>
        /// The value spells SLips with a capital L: sp_PB_BarcodeSLips_Delete, unlike the other
        /// three slip names.
        /// </summary>
        public const String sp_BarcodeSlips_Delete = "sp_PB_BarcodeSLips_Delete";
        public const String sp_BarcodeSlips_Select = "sp_PB_BarcodeSlips_Select";

        /// <summary>
        /// Slip properties have Insert and Update, and no read name.
        /// </summary>
        public const String sp_BarcodeSlipProperties_Insert = "sp_PB_BarcodeSlipProperties_Insert";
        public const String sp_BarcodeSlipProperties_Update = "sp_PB_BarcodeSlipProperties_Update";

        //POS
        public const String sp_POSLogin_Wizard = "sp_PB_POSLogin_Wizard";
        /// <summary>
        /// Wizard1 is a separate string from Wizard. The digit is part of the name and is kept as
        /// written.
        /// </summary>
        public const String sp_POSLogin_Wizard1 = "sp_PB_POSLogin_Wizard1";
        /// <summary>
        /// Store POS settings have Insert, Update and Delete here. The read is the view
        /// spView_StorePOSSetting among the views.
        /// </summary>
        public const String sp_StorePOSSetting_Insert = "sp_PB_StorePOSSetting_Insert";
        public const String sp_StorePOSSetting_Update = "sp_PB_StorePOSSetting_Update";
        public const String sp_StorePOSSetting_Delete = "sp_PB_StorePOSSetting_Delete";

        /// <summary>
        /// This is a separate splash read from sp_Splash_GetAll in the Common group.
        /// </summary>
        public const String sp_POSSplash_GetAll = "sp_PB_POSSplash_GetAll";

        public const String sp_POSItem_GetByCode = "sp_PB_POSItem_GetByCode";
        public const String sp_POSCustomer_Search = "sp_PB_POSCustomer_Search";
        /// <summary>
        /// Search2 is a separate procedure from sp_POSCustomer_Search, not a parameter on it.
        /// </summary>
        public const String sp_POSCustomer_Search2 = "sp_PB_POSCustomer_Search2";
        public const String sp_POSItem_Search = "sp_PB_POSItem_Search";
        /// <summary>
        /// The SearchedByBarcode name differs from sp_ItemByBarcode_Get in the Item group.
        /// </summary>
        public const String sp_POSItem_SearchedByBarcode = "sp_PB_POSItem_SearchedByBarcode";
        public const String sp_POSItemPrice_GetByCustomer = "sp_PB_POSItemPrice_GetByCustomer";
        public const String sp_POSSubstitutesItem_Search = "sp_PB_POSSubstitutesItem_Search";

        public const String sp_POSH_Get = "sp_PB_POSH_Get";
        /// <summary>
        /// Header reads are Get, GetList, GetListTM and GetCount. The views spView_POSH_Search,
        /// SearchOrderList and Get are separate strings.
        /// </summary>
        public const String sp_POSH_GetList = "sp_PB_POSH_GetList";
        public const String sp_POSH_GetListTM = "sp_PB_POSH_GetListTM";
        public const String sp_POSH_Insert = "sp_PB_POSH_Insert";
        public const String sp_POSH_Update = "sp_PB_POSH_Update";
        /// <summary>
        /// The identifier ends in Update_Status, but the value ends in Update_OrderStatus.
        /// </summary>
        public const String sp_POSH_Update_Status = "sp_PB_POSH_Update_OrderStatus";
        public const String sp_POSH_Delete = "sp_PB_POSH_Delete";

        /// <summary>
        /// The point update for headers uses the upper-case POSHPOINT stem.
        /// </summary>
        public const String sp_POSHPOINT_Update = "sp_PB_POSHPOINT_Update";

        /// <summary>
        /// This value is the same string as spView_POSH_Search2 in the New View section. Code using
        /// either constant sends the identical name.
        /// </summary>
        public const String spView_POSH_Search = "spView_PB_POSH_Search";
        public const String spView_POSH_SearchOrderList = "spView_PB_POSH_SearchOrderList";
        public const String spView_POSH_Get = "spView_PB_POSH_Get";
        /// <summary>
        /// GetCount sits among the view names but carries the sp_ prefix.
        /// </summary>
        public const String sp_POSH_GetCount = "sp_PB_POSH_GetCount";

        /// <summary>
        /// The two batch-expiry names differ only in Sale versus Return.
        /// </summary>
        public const String sp_PurchaseBatchExpirySale = "sp_PB_PurchaseBatchExpirySale";
        public const String sp_PurchaseBatchExpiryReturn = "sp_PB_PurchaseBatchExpiryReturn";

        /// <summary>
        /// The pending-sync names cover bills and dates; the value keeps the underscore in
        /// GetPendingSync_Dates.
        /// </summary>
        public const String sp_GetPendingSyncBills = "sp_PB_GetPendingSyncBills";
        public const String sp_GetPendingSync_Dates = "sp_PB_GetPendingSync_Dates";

        /// <summary>
        /// E-invoice names include Insert, GetAndInsertIfNotExist, GET, GETALL, GetNotSynced and
        /// Update. Case varies between them and is kept in each value.
        /// </summary>
        public const String sp_POSH_EINVOICE_Insert = "sp_PB_POSH_EINVOICE_Insert";
        /// <summary>
        /// This identifier carries the PB part and equals its value.
        /// </summary>
        public const String sp_PB_POSH_EINVOICE_GetAndInsertIfNotExist = "sp_PB_POSH_EINVOICE_GetAndInsertIfNotExist";
        public const String sp_POSH_EINVOICE_GET = "sp_PB_POSH_EINVOICE_GET";
        public const String sp_POSH_EINVOICE_GETALL = "sp_PB_POSH_EINVOICE_GETALL";
        public const String sp_POSH_EINVOICE_GetNotSynced = "sp_PB_POSH_EINVOICE_GetNotSynced";
        public const String sp_POSH_EINVOICE_Update = "sp_PB_POSH_EINVOICE_Update";

        /// <summary>
        /// This view identifier also carries the PB part and equals its value.
        /// </summary>
        public const String spView_PB_POSH_EINVOICE_MRA = "spView_PB_POSH_EINVOICE_MRA";

        /// <summary>
        /// POSAC has Get, Insert and Update, plus a separate detail Get.
        /// </summary>
        public const String sp_POSAC_Get = "sp_PB_POSAC_Get";
        public const String sp_POSAC_Insert = "sp_PB_POSAC_Insert";
        public const String sp_POSAC_Update = "sp_PB_POSAC_Update";
        public const String sp_POSACDetail_Get = "sp_PB_POSACDetail_Get";

        /// <summary>
        /// POSTAX has Insert, Update and Delete, and no read name here.
        /// </summary>
        public const String sp_POSTAX_Insert = "sp_PB_POSTAX_Insert";
        public const String sp_POSTAX_Update = "sp_PB_POSTAX_Update";
        public const String sp_POSTAX_Delete = "sp_PB_POSTAX_Delete";
        

        public const String sp_POSD_Get = "sp_PB_POSD_Get";
        /// <summary>
        /// POSD has Get, GetList, Insert, Update and Delete, plus the Update_TMID name below.
        /// </summary>
        public const String sp_POSD_GetList = "sp_PB_POSD_GetList";
        public const String sp_POSD_Insert = "sp_PB_POSD_Insert";
        public const String sp_POSD_Update = "sp_PB_POSD_Update";
        public const String sp_POSD_Delete = "sp_PB_POSD_Delete";

        /// <summary>
        /// Update_TMID is a separate name from the full POSD Update.
        /// </summary>
        public const String sp_POSD_Update_TMID = "sp_PB_POSD_Update_TMID";

        /// <summary>
        /// Discount rows have GetList, a separate sum Get, and Insert.
        /// </summary>
        public const String sp_POSDiscount_GetList = "sp_PB_POSDiscount_GetList";
        public const String sp_POSDiscountSum_Get = "sp_PB_POSDiscountSum_Get";
        public const String sp_POSDiscount_Insert = "sp_PB_POSDiscount_Insert";

        //Modify
        public const String sp_LOGMODIFY_Insert = "sp_PB_LOGMODIFY_Insert";

        //CashDraw
        public const String sp_LOGCashDraw_Insert = "sp_PB_LOGCashDraw_Insert";

        //Work Change
        public const String sp_WorkChange_Insert = "sp_PB_WorkChange_Insert";
        /// <summary>
        /// Work change has Insert, Update, MakeZZ, a child Delete, GetLast, Get and a detail
        /// Insert. These are each distinct names.
        /// </summary>
        public const String sp_WorkChange_Update = "sp_PB_WorkChange_Update";
        /// <summary>
        /// MakeZZ is its own procedure, separate from Insert and Update on the same stem.
        /// </summary>
        public const String sp_WorkChange_MakeZZ = "sp_PB_WorkChange_MakeZZ";
        public const String sp_WorkChangeChild_Delete = "sp_PB_WorkChangeChild_Delete";
        public const String sp_WorkChange_GetLast = "sp_PB_WorkChange_GetLast";
        public const String sp_WorkChange_Get = "sp_PB_WorkChange_Get";
        public const String sp_WorkChangeD_Insert = "sp_PB_WorkChangeD_Insert";
        /// <summary>
        /// The tax work-close insert is listed in this group. sp_CurrencyWorkClose_Insert, under
        /// POS Account, is a different string.
        /// </summary>
        public const String sp_TAXWorkClose_Insert = "sp_PB_TAXWorkClose_Insert";
      
        //Work Change Group
        public const String sp_WorkChangeGroup_Insert = "sp_PB_WorkChangeGroup_Insert";

        /// <summary>
        /// The store credit read sits after the Work Change Group heading and has no heading of its
        /// own.
        /// </summary>
        public const String sp_StoreCredit_Get = "sp_PB_StoreCredit_Get";

        //SHIPPING
        public const String sp_Shipping_Get = "sp_PB_Shipping_Get";
        /// <summary>
        /// The SHIPINFOMATION spelling is kept in every value of this stem. A state update on the
        /// same stem appears near the end of the class.
        /// </summary>
        public const String sp_SHIPINFOMATION_GetList = "sp_PB_SHIPINFOMATION_GetList";
        /// <summary>
        /// GetListReport is a separate read from GetList.
        /// </summary>
        public const String sp_SHIPINFOMATION_GetListReport = "sp_PB_SHIPINFOMATION_GetListReport";
        public const String sp_SHIPINFOMATION_Insert = "sp_PB_SHIPINFOMATION_Insert";
        public const String sp_SHIPINFOMATION_Update = "sp_PB_SHIPINFOMATION_Update";

        /// <summary>
        /// Rental has Insert, Update and Get.
        /// </summary>
        public const String sp_Rental_Insert = "sp_PB_Rental_Insert";
        public const String sp_Rental_Update = "sp_PB_Rental_Update";
        public const String sp_Rental_Get = "sp_PB_Rental_Get";

        //Layaway
        public const String sp_Layaway_Insert = "sp_PB_Layaway_Insert";
        public const String sp_Layaway_Update = "sp_PB_Layaway_Update";
        

        //ReceiptReport

        public const String sp_POSReceiptReport_GetAll = "sp_PB_POSReceiptReport_GetAll";

        
        //POSReport Stock qty
        public const String spView_StoreItemInventorySalesQTY_Get = "spView_PB_StoreItemInventorySalesQTY_Get";
	
		//Commission
            public const String sp_POSDCommission_Get = "sp_PB_POSDCommission_Get";
            public const String sp_POSDCommission_Insert = "sp_PB_POSDCommission_Insert";

        //Point
        public const String sp_PointSetting_Get = "sp_PB_PointSetting_Get";
        /// <summary>
        /// Point settings have Get, Insert and Delete with no Update.
        /// </summary>
        public const String sp_PointSetting_Insert = "sp_PB_PointSetting_Insert";
        public const String sp_PointSetting_Delete = "sp_PB_PointSetting_Delete";

        //Demon
        public const String sp_Demon_Apply = "sp_PB_Demon_Apply";
        public const String sp_Demon_LastUpload = "sp_PB_Demon_LastUpload";
        public const String sp_Demon_Master = "sp_PB_Demon_Master";
        /// <summary>
        /// Base1 through Base12 are twelve distinct names. The digits are part of each string and
        /// are kept as written.
        /// </summary>
        public const String sp_Demon_Master_Base1 = "sp_PB_Demon_Master_Base1";
        public const String sp_Demon_Master_Base2 = "sp_PB_Demon_Master_Base2";
        public const String sp_Demon_Master_Base3 = "sp_PB_Demon_Master_Base3";
        public const String sp_Demon_Master_Base4 = "sp_PB_Demon_Master_Base4";
        public const String sp_Demon_Master_Base5 = "sp_PB_Demon_Master_Base5";
        public const String sp_Demon_Master_Base6 = "sp_PB_Demon_Master_Base6";
        public const String sp_Demon_Master_Base7 = "sp_PB_Demon_Master_Base7";
        public const String sp_Demon_Master_Base8 = "sp_PB_Demon_Master_Base8";
        public const String sp_Demon_Master_Base9 = "sp_PB_Demon_Master_Base9";
        public const String sp_Demon_Master_Base10 = "sp_PB_Demon_Master_Base10";
        public const String sp_Demon_Master_Base11 = "sp_PB_Demon_Master_Base11";
        public const String sp_Demon_Master_Base12 = "sp_PB_Demon_Master_Base12";
        /// <summary>
        /// Upload2 is a separate string from Upload.
        /// </summary>
        public const String sp_Demon_Upload = "sp_PB_Demon_Upload";
        public const String sp_Demon_Upload2 = "sp_PB_Demon_Upload2";
        public const String sp_Demon_POSData = "sp_PB_Demon_POSData";
        public const String sp_Demon_DeletePOS = "sp_PB_Demon_DeletePOS";
        public const String sp_Demon_EmployeeLogin = "sp_PB_Demon_EmployeeLogin";
        /// <summary>
        /// Shrink and RestoreAfter are database-level names listed under the Demon heading, apart
        /// from the Common group's Init, Clear and BackUp.
        /// </summary>
        public const String sp_Database_Shrink = "sp_PB_Database_Shrink";
        public const String sp_Database_RestoreAfter = "sp_PB_Database_RestoreAfter";
        /// <summary>
        /// This view carries a 2 at the end; spView_Inventory_Base, without the digit, is declared
        /// among the New View names and is a different string.
        /// </summary>
        public const String spView_Inventory_Base2 = "spView_PB_Inventory_Base2";
        
		/// <summary>
		/// New View
		/// </summary>
		/// 
		//POS Receipt
        public const String spView_POSH_Search2 = "spView_PB_POSH_Search";
        /// <summary>
        /// Search3 is the one POSH search view here whose value differs from spView_PB_POSH_Search.
        /// </summary>
        public const String spView_POSH_Search3 = "spView_PB_POSH_Search3";

        /// <summary>
        /// This customer-information read is an sp_ name among the views.
        /// </summary>
        public const String sp_POSCustomer_Information = "sp_PB_POSCustomer_Information";

        /// <summary>
        /// The inventory views by store item and by item code are distinct. The 1 is part of the
        /// second name and is kept as written.
        /// </summary>
        public const String spView_Inventory_GetByStoreItem = "spView_PB_Inventory_GetByStoreItem";
        public const String spView_Inventory_GetByItemCode1 = "spView_PB_Inventory_GetByItemCode1";
        public const String spView_StoreItemChangeLog_Get = "spView_PB_StoreItemChangeLog_Get";
        public const String spView_LOGMODIFY_Get = "spView_PB_LOGMODIFY_Get";
        /// <summary>
        /// The undigited Base view is a different string from spView_Inventory_Base2 in the Demon
        /// group.
        /// </summary>
        public const String spView_Inventory_Base = "spView_PB_Inventory_Base";
        public const String spView_InventoryCostTotal = "spView_PB_InventoryCostTotal";
        public const String spView_StorePOSSetting = "spView_PB_StorePOSSetting";
        public const String spView_InventoryLedger_Get = "spView_PB_InventoryLedger_Get";
        public const String spView_InventoryFlow_Get = "spView_PB_InventoryFlow_Get";
        public const String spView_InventoryFlowRange_Get = "spView_PB_InventoryFlowRange_Get";
        /// <summary>
        /// The member and vendor collect views come in single and list forms, four names in all.
        /// The uneven spacing around = is only layout.
        /// </summary>
        public const String spView_MemberCollect_Get ="spView_PB_MemberCollect_Get";
        public const String spView_VendorCollect_Get = "spView_PB_VendorCollect_Get";
        public const String spView_MemberCollectList_Get ="spView_PB_MemberCollectList_Get";
        public const String spView_VendorCollectList_Get ="spView_PB_VendorCollectList_Get";
        /// <summary>
        /// This view is a separate string from the sp_ form sp_CustomerSaleTotal_Get.
        /// </summary>
        public const String spView_CustomerSaleTotal_Get ="spView_PB_CustomerSaleTotal_Get";
        public const String spView_MemberSaleList_Get ="spView_PB_MemberSaleList_Get";
        public const String spView_VendorPurchaseList_Get ="spView_PB_VendorPurchaseList_Get";
        public const String spView_CustomerItemPaymentList_Get="spView_PB_CustomerItemPaymentList_Get";
        /// <summary>
        /// The Shorttage spelling is kept in the value. It is a different string from
        /// sp_InventoryShortage_Get and sp_PB_Inventory_Shortage_Items.
        /// </summary>
        public const String spView_InventoryShorttage_Get = "spView_PB_InventoryShorttage_Get";
        public const String spView_Commission_GetList = "spView_PB_Commission_GetList";
        /// <summary>
        /// The best and worst views come in item and vendor forms.
        /// </summary>
        public const String spView_BestWorst_Item = "spView_PB_BestWorst_Item";
        public const String spView_BestWorst_Vendor = "spView_PB_BestWorst_Vendor";
        
        public const String spView_ApprovalTotal = "spView_PB_ApprovalTotal";
        public const String spView_CardCompany = "spView_PB_CardCompany";
        public const String spView_NewItemBest_Get = "spView_PB_NewItemBest_Get";
        /// <summary>
        /// The return-best views come in item, vendor, store and reason forms.
        /// </summary>
        public const String spView_ReturnByItemBest = "spView_PB_ReturnByItemBest";
        public const String spView_ReturnByVendorBest = "spView_PB_ReturnByVendorBest";
        public const String spView_ReturnByStoreBest = "spView_PB_ReturnByStoreBest";
        public const String spView_ReturnByReasonBest = "spView_PB_ReturnByReasonBest";
        public const String spView_SalesTotalByItemGroup_Get = "spView_PB_SalesTotalByItemGroup_Get";
        public const String spView_SalesProfitByItemGroup_Get = "spView_PB_SalesProfitByItemGroup_Get";
        public const String spView_StyleInventory_Base = "spView_PB_StyleInventory_Base";
        public const String spView_SalesTotalByStore_Get = "spView_PB_SalesTotalByStore_Get";
        public const String spView_BatchNumber_GetByDate = "spView_PB_BatchNumber_GetByDate";
        /// <summary>
        /// The Z and ZZ views are separate names: GetZ, Z_Total, List_GetZZ, GetZZ and
        /// List_GetZZByDate.
        /// </summary>
        public const String spView_WorkChange_GetZ = "spView_PB_WorkChange_GetZ";
        public const String spView_WorkChangeZ_Total = "spView_PB_WorkChangeZ_Total";
        public const String spView_WorkChangeList_GetZZ ="spView_PB_WorkChangeList_GetZZ";
        public const String spView_WorkChange_GetZZ ="spView_PB_WorkChange_GetZZ";
        public const String spView_WorkChangeList_GetZZByDate ="spView_PB_WorkChangeList_GetZZByDate";
        /// <summary>
        /// Daily and monthly sales are two views. The missing space before = on the monthly line is
        /// only layout.
        /// </summary>
        public const String spView_DailySales = "spView_PB_DailySales";
        public const String spView_MonthlySales= "spView_PB_MonthlySales";
        public const String spView_SalesReturnByVendor_GetList= "spView_PB_SalesReturnByVendor_GetList";
        public const String spView_SalesReturnByVendor_ItemList = "spView_PB_SalesReturnByVendor_ItemList";
        public const String spView_BillTypeCount_Get = "spView_PB_BillTypeCount_Get";
        public const String spView_InventoryListByReason= "spView_PB_InventoryListByReason";
        public const String spView_CustomerItem_Count = "spView_PB_CustomerItem_Count";
        /// <summary>
        /// These two item barcode names use the sp_ prefix, though they sit among the views.
        /// </summary>
        public const String sp_Item_CreateAutoBarCode = "sp_PB_Item_CreateAutoBarCode";
        public const String sp_Item_DuplicateBarCode = "sp_PB_Item_DuplicateBarCode";
        public const String spView_CashInOut= "spView_PB_CashInOut";
        /// <summary>
        /// This identifier carries the PB part and equals its value.
        /// </summary>
        public const String spView_PB_CashOut_Expense_Report = "spView_PB_CashOut_Expense_Report";
        public const String spView_StyleItemSalesReport = "spView_PB_StyleItemSalesReport";
        public const String spView_StyleSalesReport = "spView_PB_StyleSalesReport";
        public const String spView_StyleSalesReportByPrice = "spView_PB_StyleSalesReportByPrice";
        public const String spView_ReportItemDiscount_Get = "spView_PB_ReportItemDiscount_Get";
        /// <summary>
        /// The ItemCodeParam and BillNoParam suffixes are part of the view names and are kept as
        /// written.
        /// </summary>
        public const String spView_CustomerPrice_ItemCodeParam = "spView_PB_CustomerPrice_ItemCodeParam";
        public const String spView_InventoryTransDetail_BillNoParam= "spView_PB_InventoryTransDetail_BillNoParam";
        public const String spView_POS_CardSales = "spView_PB_POS_CardSales";
        /// <summary>
        /// This search name belongs with the sp_POSDCommission Get and Insert pair declared under
        /// Commission.
        /// </summary>
        public const String sp_POSDCommission_Search = "sp_PB_POSDCommission_Search";
        
        //ReportBackUp
        public const String spView_ItemCategorySalesFeeTotal = "spView_PB_ItemCategorySalesFeeTotal";
        public const String spView_ItemCategoryFeeSalesAmount = "spView_PB_ItemCategoryFeeSalesAmount";
        public const String spView_CategorySalesFeeTotal = "spView_PB_CategorySalesFeeTotal";
        public const String spView_CategoryFeeTotal = "spView_PB_CategoryFeeTotal";
        public const String spView_ItemCategoryFeeAmount = "spView_PB_ItemCategoryFeeAmount";
        public const String spView_DailySalesDetail = "spView_PB_DailySalesDetail";
        /// <summary>
        /// This identifier carries the PB part and equals its value.
        /// </summary>
        public const String spView_PB_PaymentsByOfflineCredit = "spView_PB_PaymentsByOfflineCredit";
        public const String spView_DailySalesSummary = "spView_PB_DailySalesSummary";
        public const String spView_MemberDetailSales = "spView_PB_MemberDetailSales";
        public const String spView_ItemInformation_GetList = "spView_PB_ItemInformation_GetList";
        public const String spView_PeriodCreditTotalDetail = "spView_PB_PeriodCreditTotalDetail";
        public const String spView_PurchaseAccount = "spView_PB_PurchaseAccount";
        public const String spView_DetailSalesReportByTimeSec = "spView_PB_DetailSalesReportByTimeSec";
        public const String spView_MonthlySalesPresent = "spView_PB_MonthlySalesPresent";
        public const String spView_CompanyConsumDetail = "spView_PB_CompanyConsumDetail";
        /// <summary>
        /// PeriodCategoryTotal, PeriodCategoryTotals and PeriodCategoryTotald are three distinct
        /// strings. The last two differ by a single final letter, so picking the wrong constant
        /// silently names the other view.
        /// </summary>
        public const String spView_PeriodCategoryTotal = "spView_PB_PeriodCategoryTotal";
        public const String spView_CompareDaySales = "spView_PB_CompareDaySales";
        public const String spView_CompareYearSales = "spView_PB_CompareYearSales";
        public const String spView_InOutByVendor = "spView_PB_InOutByVendor";
        public const String spView_BillPayableByPeriod = "spView_PB_BillPayableByPeriod";
        public const String spView_MemberBalanceList_Get = "spView_PB_MemberBalanceList_Get";
        public const String spView_VendorBalanceList_Get = "spView_PB_VendorBalanceList_Get";
        /// <summary>
        /// Totals and Totald differ only in their last letter and hold different values.
        /// </summary>
        public const String spView_PeriodCategoryTotals = "spView_PB_PeriodCategoryTotals";
        public const String spView_PeriodCategoryTotald = "spView_PB_PeriodCategoryTotald";
        public const String spVIew_POS_SubCardSales = "spVIew_PB_POS_SubCardSales";
        public const String spView_SupplierStandard = "spView_PB_SupplierStandard";
        public const String spView_SalesDayByVendor_Get = "spView_PB_SalesDayByVendor_Get";
        public const String spView_SalesMonthByVendor_Get = "spView_PB_SalesMonthByVendor_Get";
        public const String spView_InventoryAsset = "spView_PB_InventoryAsset";
        
        /// <summary>
        /// Restoring hidden items is an sp_ name with no heading of its own.
        /// </summary>
        public const String sp_Restore_Hidden_Item = "sp_PB_Restore_Hidden_Item";
        public const String spView_PurchaseStyle_GetOrder = "spView_PB_PurchaseStyle_GetOrder";
        public const String spView_PurchaseStyle_GetItemCode = "spView_PB_PurchaseStyle_GetItemCode";
        public const String spView_InventoryStore_Type1 = "spView_PB_InventoryStore_Type1";
        public const String spView_ItemMovement_StyleItem = "spView_PB_ItemMovement_StyleItem";
        public const String spView_InventoryTrans_BarcodePrint = "spView_PB_InventoryTrans_BarcodePrint";
        /// <summary>
        /// The batch terminal names pair an Insert, a DeleteParam and a GetList with three views
        /// for adjustments, bills and master data.
        /// </summary>
        public const String sp_BatchTerminal_Insert = "sp_PB_BatchTerminal_Insert";
        public const String sp_BatchTerminal_DeleteParam = "sp_PB_BatchTerminal_DeleteParam";
        public const String sp_BatchTerminal_GetList = "sp_PB_BatchTerminal_GetList";
        public const String spView_BatchTerminal_InventoryAdjust = "spView_PB_BatchTerminal_InventoryAdjust";
        public const String spView_BatchTerminal_PurchaseBill = "spView_PB_BatchTerminal_PurchaseBill";
        public const String spView_BatchTerminal_Master = "spView_PB_BatchTerminal_Master";
        public const String spView_DuzonLinkReport = "spView_PB_DuzonLinkReport";
        /// <summary>
        /// Closing monthly data has Exec and Insert names, and cancelling has its own Exec; CanCel
        /// is spelled with a capital C in both places.
        /// </summary>
        public const String sp_CloseMonthlyData_Exec = "sp_PB_CloseMonthlyData_Exec";
        public const String sp_CloseMonthlyData_Insert = "sp_PB_CloseMonthlyData_Insert";
        public const String sp_CanCelCloseMonthlyData_Exec = "sp_PB_CanCelCloseMonthlyData_Exec";
        /// <summary>
        /// FreeSetKeyMaster has Get, Insert, Update and Delete.
        /// </summary>
        public const String sp_FreeSetKeyMaster_Get = "sp_PB_FreeSetKeyMaster_Get";
        public const String sp_FreeSetKeyMaster_Insert = "sp_PB_FreeSetKeyMaster_Insert";
        public const String sp_FreeSetKeyMaster_Update = "sp_PB_FreeSetKeyMaster_Update";
        public const String sp_FreeSetKeyMaster_Delete = "sp_PB_FreeSetKeyMaster_Delete";
        public const String sp_MasterOverlap_Get = "sp_PB_MasterOverlap_Get";
        /// <summary>
        /// This plain Insert is a separate name from sp_MasterItem_InsertUpdate in the Master Item
        /// group.
        /// </summary>
        public const String sp_MasterItem_Insert = "sp_PB_MasterItem_Insert";
        /// <summary>
        /// The inventory batch read sits next to sp_PB_BatchNoDetails_Get and sp_BatchNo_Get, which
        /// are different strings.
        /// </summary>
        public const String sp_InventoryBatch_Get = "sp_PB_InventoryBatch_Get";
        
        public const String sp_ReceiptMember_Update = "sp_PB_ReceiptMember_Update";
        /// <summary>
        /// This backup name is distinct from sp_Database_BackUp in the Common group, and the
        /// NewVersion suffix is part of the string.
        /// </summary>
        public const String sp_Database_BackUp_NewVersion = "sp_PB_Database_BackUp_NewVersion";
        /// <summary>
        /// This state update belongs to the SHIPINFOMATION names under SHIPPING.
        /// </summary>
        public const String sp_SHIPINFOMATION_State_Update = "sp_PB_SHIPINFOMATION_State_Update";
        
        /// <summary>
        /// These three identifiers carry the PB part and match their values exactly.
        /// </summary>
        public const String sp_PB_MemberPointList_Get = "sp_PB_MemberPointList_Get";
        public const String sp_PB_MemberPointReset = "sp_PB_MemberPointReset";
        public const String sp_PB_BatchNoDetails_Get = "sp_PB_BatchNoDetails_Get";
        public const String spView_OrderListDetail = "spView_PB_OrderListDetail";
        /// <summary>
        /// The lower-case string keyword here is the same System.String type as String elsewhere.
        /// </summary>
        public const string sp_BillWisePOPayment_Insert = "sp_PB_BillWisePOPayment_Insert";
        public const string sp_BillWisePOPayment_Get = "sp_PB_BillWisePOPayment_Get";
        public const string spView_LOGCashDraw_Get = "spView_PB_LOGCashDraw_Get";

        public const String spView_GetWarrantyList = "spView_PB_GetWarrantyList";
        /// <summary>
        /// The identifier says GetQUOTATIONList, but the value is spView_PB_POSH_QUOTATION, with no
        /// List or Get in it.
        /// </summary>
        public const String spView_GetQUOTATIONList = "spView_PB_POSH_QUOTATION";
        /// <summary>
        /// This identifier carries the PB part and equals its value.
        /// </summary>
        public const String sp_PB_POSH_Customer_Payment_GetList = "sp_PB_POSH_Customer_Payment_GetList";
        /// <summary>
        /// The identifier starts with spView_, but the value is the sp_ name
        /// sp_PB_POSH_QUOTATION_Get.
        /// </summary>
        public const String spView_GetQUOTATION = "sp_PB_POSH_QUOTATION_Get";

        //Management
        public const String sp_GetManagementSalesSummaryReport="sp_PB_GetManagementSalesSummaryReport";
        public const String sp_GetManagementDeliverySalesReport = "sp_PB_GetManagementDeliverySalesReport";
        public const String sp_GetManagementDeliveryDetails = "sp_PB_GetManagementDeliveryDetails";
        public const String sp_GetManagementTopSalesItem = "sp_PB_GetManagementTopSalesItem";
        public const String sp_GetManagementSalesTaxDetails = "sp_PB_GetManagementSalesTaxDetails";
        public const String sp_GetManagementSalesTaxSummary = "sp_PB_GetManagementSalesTaxSummary";
        public const String sp_GetManagementSalesDetails = "sp_PB_GetManagementSalesDetails";
        public const String sp_GetManagementCancelledOrder = "sp_PB_GetManagementCancelledOrder";
        public const String sp_GetManagementCashierOut = "sp_PB_GetManagementCashierOut";
        public const String sp_GetManagementGratuity = "sp_PB_GetManagementGratuity";
        public const String sp_GetManagementSalesByCard = "sp_PB_GetManagementSalesByCard";
        public const String sp_GetManagementSalesByCashier = "sp_PB_GetManagementSalesByCashier";
        public const String sp_GetManagementDeliverySales = "sp_PB_GetManagementDeliverySales";
        public const String sp_GetManagementCashInOut = "sp_PB_GetManagementCashInOut";
        public const String sp_GetManagementDiscountReport = "sp_PB_GetManagementDiscountReport";
        public const String sp_GetManagementProfitLossReport = "sp_PB_GetManagementProfitLossReport";
        public const String sp_GetManagementSaleByDayReport = "sp_PB_GetManagementSaleByDayReport";
        public const String sp_GetManagementPurchaseTaxSummary = "sp_PB_GetManagementPurchaseTaxSummary";
        public const String sp_GetManagementPurchaseTaxDetails = "sp_PB_GetManagementPurchaseTaxDetails";
        public const String sp_GetManagementInventoryStatusReport = "sp_PB_GetManagementInventoryStatusReport";
        public const String sp_GetManagementExpensesReport = "sp_PB_GetManagementExpensesReport";
        /// <summary>
        /// The dashboard is the last of the Management names and follows the same mapping.
        /// </summary>
        public const String sp_GetManagementDashboard = "sp_PB_GetManagementDashboard";

        //Partial Payments
        public const String spView_GetInvoice = "sp_PB_POSH_Invoice_Get";
        public const String spView_GetCustomerInvoiceList = "sp_PB_POSH_Customer_Invoice_GetList";
        public const String spView_GetCustomerInvoice = "sp_PB_POSH_Customer_Invoice_Get";

        // POS Account
        public const String sp_POSAccount_Get2= "sp_PB_POSAccount_Get2";

        //Item Log
        public const String sp_PB_StoreItemChangeLog_InsertUpdate = "sp_PB_StoreItemChangeLog_InsertUpdate";
        /// <summary>
        /// The inventory trigger identifier carries the PB part and equals its value.
        /// </summary>
        public const String sp_PB_Inventory_Trigger = "sp_PB_Inventory_Trigger";

        //POS HEADER
        public const String sp_PB_POSH_Header = "sp_PB_POSH_Header";

        // Sales Payments
        public const string sp_PB_SalesPayment_Insert = "sp_PB_SalesPayment_Insert";
        public const string sp_PB_SalesPaymentDetails_Insert = "sp_PB_SalesPaymentDetails_Insert";

        // Sales Payments
        public const string spView_PB_POSH_PaymentList = "spView_PB_POSH_PaymentList";
        public const string spView_PB_POSH_PaymentGet = "spView_PB_POSH_PaymentGet";
        public const string spView_PB_POSH_GetAllSalePayments = "spView_PB_POSH_GetAllSalePayments";

        public const string spView_PB_POSH_GetSalePayments = "spView_PB_POSH_GetSalePayments";
        /// <summary>
        /// The Deatils spelling is kept in the identifier and the value, unlike
        /// sp_PB_SalesPaymentDetails_Insert, which spells Details.
        /// </summary>
        public const string sp_PB_SalesPaymentDeatils_GetBillPayments = "sp_PB_SalesPaymentDeatils_GetBillPayments";
        public const string sp_PB_Customer_BillNumber_Payments = "sp_PB_Customer_BillNumber_Payments";
        /// <summary>
        /// This order-status update on payment details is a separate name from
        /// sp_POSH_Update_Status on the header.
        /// </summary>
        public const string sp_PB_SalesPaymentDetails_Update_OrderStatus = "sp_PB_SalesPaymentDetails_Update_OrderStatus";
        /// <summary>
        /// The Recepit spelling is kept in both the identifier and the value.
        /// </summary>
        public const string spView_PB_SalePaymentDetails_GetPaymentsViaRecepitNumber = "spView_PB_SalePaymentDetails_GetPaymentsViaRecepitNumber";

        // Update Orders
        public const string sp_PB_POSH_Get_BY_LINK_ID= "sp_PB_POSH_Get_BY_LINK_ID";

        /// <summary>
        /// The account tax insert has no heading of its own and sits after the Update Orders entry.
        /// </summary>
        public const string sp_PB_POSAccountTax_Insert = "sp_PB_POSAccountTax_Insert";

        //BackOffice Sales
        public const string sp_PB_BackOfficeSales = "sp_PB_BackOfficeSales";
    
    }
}
