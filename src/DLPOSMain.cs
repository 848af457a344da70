/*
 * Builds stored-procedure calls for the POS screen, runs them, and maps the returned tables into
 * item, customer and sale-line objects. Each sp_* method fills a CommandParameter with the
 * procedure name and its arguments, often adding the store code and language field of the
 * logged-in employee. The search and create methods pass those parameters to GetProc and read the
 * result tables by fixed index. They fill objects through other DL* classes and attach child rows
 * with Merge helpers. CreatePOSDByItemCode loads and prices one item, attaches its extensions, and
 * then hands it to CreatePOSD, which builds the sale line and chooses its cost. The save methods
 * pass work to other data-layer classes that share this instance's AccessLayer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Inherits GetProc, ExecProc, ExecuteScalar and the AccessLayer property from CDataLayerBase.
    /// Every query method here depends on AccessLayer being set, and the parameterless constructor
    /// does not set it.
    /// </summary>
    public class DLPOSMain : CDataLayerBase
    {
        // 기본 생성자 오버라이딩
        public DLPOSMain()
        {
        }

        // 인자를 가지는 생성자 오버라이딩
        public DLPOSMain(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                // This layer is passed on to DLCustomerLevelPrice, DLCustomer, DLItem and the save
                // helpers, so all of their calls go through the same access layer.
                this.AccessLayer = iaccesslayer;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace. Every catch
                // block in this class does the same, so errors reach the caller unchanged.
                throw;
            }
        }

        // 품목코드로 품목정보 가져오기(POSItemSearch)
        public CommandParameter sp_POSItem_GetByCode(string itemcode, string customercode)
        {
            try
            {
                // 포스에서 품목전체 검색이면서 품목코드를 설정하지 않고 검색했다면 사용자에게 알림
                if (LoginSystem.Instance.IsItemAllSearch && itemcode.Trim().Length.Equals(0))
                {
                    // Trim is only evaluated when IsItemAllSearch is true, so a null itemcode
                    // throws NullReferenceException only in that case. A code made only of spaces
                    // counts as empty and raises the localized message for key 6431 before any
                    // parameter is built.
                    throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                }
                // The caller supplies only the item and customer codes. The store code and
                // language field come from the LoginEmployee singleton, so the result depends on
                // who is logged in.
                CommandParameter cp = new CommandParameter("sp_PB_POSItem_GetByCode");
                cp.AddParameter("@Store_CODE", LoginEmployee.Instance.Store_CODE);
                cp.AddParameter("@Item_CODE", itemcode);
                cp.AddParameter("@Customer_CODE", customercode);
                cp.AddParameter("@Language", LoginEmployee.Instance.UseLanguageField);
                return cp;
            }
            catch
            {
                throw;
            }
        }

        // 품목리스트 키인코드로 검색(POSItemSearch)
        public CommandParameter sp_POSItemPrice_GetByCustomer(string customercode, string itemcodearray)
        {
            try
            {
                // itemcodearray is sent to the procedure as one string. GetCustomerPrice reads the
                // rows it returns as pairs of item code and price.
                CommandParameter cp = new CommandParameter("sp_PB_POSItemPrice_GetByCustomer");
                cp.AddParameter("@Store_CODE", LoginEmployee.Instance.Store_CODE);
                cp.AddParameter("@Customer_CODE", customercode);
                cp.AddParameter("@ItemCodeArray", itemcodearray);
                return cp;
            }
            catch
            {
                throw;
            }
        }

        // 거래처검색(POSCustomerSearchEx)
        public CommandParameter sp_POSCustomer_Search(string storecode, string searchName, string searchtext, string storecheck, string vendorcheck
            , string membercheck, string employeecheck, string namecheck, string idnocheck, string phoencheck, string mobilecheck, string zipcheck
            , bool islike, bool ishide, int maxSearch = 999999999)
        {
            try
            {
                // 포스에서 거래처 or 회원 전체 검색이면서 거래처 or 회원을 설정하지 않고 검색했다면 사용자에게 알림
                if (searchtext.Trim().Length.Equals(0))
                {
                    // The guard applies only when the search text is blank. It throws when the
                    // vendor flag is "C" and vendor all-search is on, or when the member flag is
                    // "M" and member all-search is on. Any other combination lets a blank search
                    // through.
                    if ((vendorcheck == "C") && LoginSystem.Instance.IsVendorAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }

                    if ((membercheck == "M") && LoginSystem.Instance.IsMemberAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                }

                CommandParameter cp = new CommandParameter("sp_PB_POSCustomer_Search");
                cp.AddParameter("@StoreCODE", storecode);
                cp.AddParameter("@SEARCHName", searchName);
                // The check compares the trimmed text, but the original untrimmed text is sent.
                // When the text is blank, a lone "%" is sent instead, which matches any value in a
                // LIKE pattern. For example, "  " with both all-search flags off becomes "%".
                cp.AddParameter("@SEARCHTEXT", searchtext.Trim() == "" ? "%" : searchtext);
                cp.AddParameter("@StoreCheck", storecheck);
                cp.AddParameter("@VendorCheck", vendorcheck);
                cp.AddParameter("@MemberCheck", membercheck);
                cp.AddParameter("@EmployeeCheck", employeecheck);
                cp.AddParameter("@NameCheck", namecheck);
                cp.AddParameter("@IDNOCheck", idnocheck);
                cp.AddParameter("@PhoneCheck", phoencheck);
                cp.AddParameter("@MobileCheck", mobilecheck);
                cp.AddParameter("@ZIPCheck", zipcheck);
                // A true islike sends "%", and false sends an empty string. The procedure decides
                // how this joins the search text.
                cp.AddParameter("@LikeChar", islike ? "%" : string.Empty);
                // A false ishide sends "0", the same HIDE value that CreatePOSD requires before it
                // builds a line. A true ishide sends "%".
                cp.AddParameter("@Hide", ishide ? "%" : "0");
                // The default of 999999999 comes from the method signature. SearchCustomer passes
                // its own maxSearch through unchanged.
                cp.AddParameter("@maxSearch", maxSearch);
                return cp;
            }
            catch
            {
                throw;
            }
        }

        // 거래처검색(POSCustomerSearchEx)
        public CommandParameter sp_POSCustomer_Search2(string storecode, string searchName, string searchtext, string storecheck, string vendorcheck
            , string membercheck, string employeecheck, string namecheck, string idnocheck, string phoencheck, string mobilecheck, string zipcheck
            , bool islike, bool ishide)
        {
            try
            {
                // 포스에서 거래처 or 회원 전체 검색이면서 거래처 or 회원을 설정하지 않고 검색했다면 사용자에게 알림
                if (searchtext.Trim().Length.Equals(0))
                {
                    if ((vendorcheck == "C") && LoginSystem.Instance.IsVendorAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }

                    if ((membercheck == "M") && LoginSystem.Instance.IsMemberAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                }

                // Builds the same guard and parameters as sp_POSCustomer_Search, but for
                // sp_PB_POSCustomer_Search2 and without @maxSearch. SearchCustomer2 reads a single
                // table from its result.
                CommandParameter cp = new CommandParameter("sp_PB_POSCustomer_Search2");
                cp.AddParameter("@StoreCODE", storecode);
                cp.AddParameter("@SEARCHName", searchName);
                cp.AddParameter("@SEARCHTEXT", searchtext.Trim() == "" ? "%" : searchtext);
                cp.AddParameter("@StoreCheck", storecheck);
                cp.AddParameter("@VendorCheck", vendorcheck);
                cp.AddParameter("@MemberCheck", membercheck);
                cp.AddParameter("@EmployeeCheck", employeecheck);
                cp.AddParameter("@NameCheck", namecheck);
                cp.AddParameter("@IDNOCheck", idnocheck);
                cp.AddParameter("@PhoneCheck", phoencheck);
                cp.AddParameter("@MobileCheck", mobilecheck);
                cp.AddParameter("@ZIPCheck", zipcheck);
                cp.AddParameter("@LikeChar", islike ? "%" : string.Empty);
                cp.AddParameter("@Hide", ishide ? "%" : "0");
                return cp;
            }
            catch
            {
                throw;
            }
        }

        // 품목검색(POSItemSearch)
        public CommandParameter sp_POSItem_Search(string searchtext, bool issearchname, bool isbarcode, bool isstandard
            , bool isalias, bool isitemcategory, string largecategorycode, string middlecategorycode, string smallcategorycode
            , bool islike, bool ishide)
        {
            // Forwards every argument and sets parentsitem to false, so @ParentsItem is sent as
            // "0".
            return sp_POSItem_Search(searchtext, issearchname, isbarcode, isstandard, isalias, isitemcategory, largecategorycode, middlecategorycode, smallcategorycode, islike, ishide, false);
        }

        // 품목검색(POSItemSearch)
        public CommandParameter sp_POSItem_Search(string searchtext, bool issearchname, bool isbarcode, bool isstandard
            , bool isalias, bool isitemcategory, string largecategorycode, string middlecategorycode, string smallcategorycode
            , bool islike, bool ishide, bool parentsitem)
        {
            try
            {
                // 포스에서 품목전체 검색이면서 품목명을 설정하지 않고 검색했고 대분류까지지정하지 않았다면 사용자에게 알림, 대분류까지 설정했다면 대분류전체에서 검색해야하기때문에 기존의 품목코드하나로 검색할땐 검색어가 없다고알림
                if (LoginSystem.Instance.IsItemAllSearch && searchtext.Trim().Length.Equals(0))
                {
                    // An empty search only throws when no large category is chosen, meaning it is
                    // empty or "%". If a large category is chosen, the search runs with empty text
                    // across that whole category. Example: IsItemAllSearch on, text "", large
                    // category "%" throws; the same text with a real large category code proceeds.
                    if (ConvertUtil.Instance.ToString(largecategorycode) == "%" || ConvertUtil.Instance.ToString(largecategorycode) == "")
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                }

                CommandParameter cp = new CommandParameter("sp_PB_POSItem_Search");
                cp.AddParameter("@Store_CODE", LoginEmployee.Instance.Store_CODE);
                cp.AddParameter("@LanguageFieldName", LoginEmployee.Instance.UseLanguageField);
                cp.AddParameter("@SearchText", searchtext);
                // The five check flags are sent in whatever string form ConvertUtil.ToBoolString
                // returns. islike, ishide and parentsitem, further down, use literal strings
                // instead.
                cp.AddParameter("@CheckName", ConvertUtil.Instance.ToBoolString(issearchname));
                cp.AddParameter("@CheckBarCode", ConvertUtil.Instance.ToBoolString(isbarcode));
                cp.AddParameter("@CheckStandard", ConvertUtil.Instance.ToBoolString(isstandard));
                cp.AddParameter("@CheckAlias", ConvertUtil.Instance.ToBoolString(isalias));
                cp.AddParameter("@CheckItemCategory", ConvertUtil.Instance.ToBoolString(isitemcategory));
                cp.AddParameter("@LargeCategoryCode", ConvertUtil.Instance.ToString(largecategorycode));
                cp.AddParameter("@MiddleCategoryCode", ConvertUtil.Instance.ToString(middlecategorycode));
                cp.AddParameter("@SmallCategoryCode", ConvertUtil.Instance.ToString(smallcategorycode));
                cp.AddParameter("@LikeChar", islike ? "%" : string.Empty);
                cp.AddParameter("@Hide", ishide ? "%" : "0");
                // Sends "1" when parent items are requested and "0" otherwise.
                cp.AddParameter("@ParentsItem", parentsitem ? "1" : "0");
                return cp;
            }
            catch
            {
                throw;
            }
        }

        // 바코드로 품목검색(ItemSearchedByBarcode)
        public CommandParameter sp_POSItem_SearchedByBarcode(string barcode)
        {
            try
            {
                // This is the only input besides the session's store and language, so matching is
                // left to the procedure.
                CommandParameter cp = new CommandParameter("sp_PB_POSItem_SearchedByBarcode");
                cp.AddParameter("@Store_CODE", LoginEmployee.Instance.Store_CODE);
                cp.AddParameter("@Barcode", barcode);
                cp.AddParameter("@LanguageFieldName", LoginEmployee.Instance.UseLanguageField);
                return cp;
            }
            catch
            {
                throw;
            }
        }

        // 저울코드로 검색(POSItemSearch)
        private CommandParameter sp_ScaleItem_Get(string weightcode)
        {
            try
            {
                // Unlike the other builders, this sends no store code or language, only the weight
                // code. Both SearchScaleItem and GetItemOutPrice use it.
                CommandParameter cp = new CommandParameter("sp_PB_ScaleItem_Get");
                cp.AddParameter("@WeightCode", weightcode);
                return cp;
            }
            catch
            {
                throw;
            }
        }

        // 대체품목검색(ItemSearchByBarcode)
        public CommandParameter sp_POSSubstitutesItem_Search(string itemcode)
        {
            try
            {
                // The result holds item rows and message rows, which SearchSubstitutesItem reads
                // as tables 0 and 1.
                CommandParameter cp = new CommandParameter("sp_PB_POSSubstitutesItem_Search");
                cp.AddParameter("@Store_CODE", LoginEmployee.Instance.Store_CODE);
                cp.AddParameter("@LanguageFieldName", LoginEmployee.Instance.UseLanguageField);
                cp.AddParameter("@ItemCode", itemcode);
                return cp;
            }
            catch
            {
                throw;
            }
        }


        // 사입장바구니저장(SavePOBasket)
        public CommandParameter sp_PurchaseOrderBasket_Insert(PurchaseOrderBasket pOBasket)
        {
            try
            {
                // Store and item codes come from the basket, but the registering employee is
                // always the logged-in employee.
                CommandParameter cp = new CommandParameter("sp_PB_PurchaseOrderBasket_Insert");
                cp.AddParameter("@Store_CODE", pOBasket.Store_CODE);
                cp.AddParameter("@Item_CODE", pOBasket.Item_CODE);
                cp.AddParameter("@OrderQuantity", pOBasket.OrderQuantity);
                cp.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);
                // The parameter is also stored on the basket object, so the caller can reach it
                // after the call.
                pOBasket.CommandParameter = cp;
                return cp;
            }
            catch
            {
                throw;
            }
        }


        // 고객정보(POSCustomerInformation)
        public CommandParameter sp_POSCustomer_Information(string searchdata, string isname, string ismoblie)
        {
            // Has no try/catch and no session values. The name and mobile flags are sent exactly
            // as the caller's strings.
            CommandParameter cp = new CommandParameter("sp_PB_POSCustomer_Information");
            cp.AddParameter("@SearchData", searchdata);
            cp.AddParameter("@NameCheck", isname);
            cp.AddParameter("@MobileCheck", ismoblie);
            return cp;
        }

        // CREATE POSD
        public POSD CreatePOSDByItemCode(string itemcode, string customercode, object extentionObject = null)
        {
            try
            {
                // passing a subscription, locker or reservation item to create a POSD
                Subscription subscription = extentionObject as Subscription;
                LockerH itemLockerH = extentionObject as LockerH;
                Reservation reservation = extentionObject as Reservation;

                List<CommandParameter> cp = new List<CommandParameter>();
                // GetProc returns one DataSet, and the code below expects six tables in this
                // order: items, set items, messages, commissions, store promotions, images.
                cp.Add(sp_POSItem_GetByCode(itemcode, customercode));
                DataSet data = GetProc(ref cp);

                // An unknown item code returns null rather than throwing, so callers must check
                // for null.
                if (data.Tables[0].Rows.Count.Equals(0)) return null;

                List<Item> itemlist = new DLItem().FillData(data.Tables[0]);
                itemlist.ForEach(P =>
                {
                    // A locker replaces the item's outgoing tax bracket. The bracket's name is
                    // then looked up in StoreTax's cached TaxSalesHList.
                    if (itemLockerH != null)
                    {
                        P.OutRateBracket = itemLockerH.LockerH_OutRateBracket;
                        P.OutRateBracketName = ConvertUtil.Instance.ToString(Retail.Object.StoreTax.Instance.TaxSalesHList.Find(t => t.TaxSalesH_CODE == P.OutRateBracket).TaxSalesHName);
                    }

                    string price;
                    // Without a reservation, the price comes from DLCustomerLevelPrice for this
                    // customer and item, and the locker is passed along. With a reservation, the
                    // price is taken directly from the selected appointment's A_Price.
                    if (reservation == null)
                    {
                        DLCustomerLevelPrice dl = new DLCustomerLevelPrice(this.AccessLayer);
                        price = dl.CustomerLevelPrice(customercode, itemcode, string.Empty, P, itemLockerH);
                    }
                    else
                    {
                        price = reservation.SelectedAppointment.A_Price;
                    }

                    // The same price string goes into OutPrice, StoreOutPrice and the decimal
                    // OutPricedecimal. StandardCost is taken from StoreInPrice here, before
                    // CreatePOSD reads it for the cost method.
                    P.OutPrice = price;
                    P.OutPricedecimal = ConvertUtil.Instance.ToDecimal(price);
                    P.StoreOutPrice = price;
                    P.StandardCost = ConvertUtil.Instance.ToDecimal(P.StoreInPrice);
                });


                // Each child list is filled from its own table and merged onto the item list
                // through its DL class's Merge. The table index for each kind is fixed.
                List<SetItem> setlist = new DLSetItem().FillData(data.Tables[1]);
                new DLSetItem().Merge(itemlist, setlist);

                List<ItemMessage> msglist = (List<ItemMessage>)new DLItemMessage().FillData(data.Tables[2]);
                new DLItemMessage().Merge(itemlist, msglist);

                List<ItemCommission> commissionlist = new DLItemCommission().FillData(data.Tables[3]);
                new DLItemCommission().Merge(itemlist, commissionlist);

                List<StoreItemPromotion> storepromotionlist = new DLStoreItemPromotion().FillData(data.Tables[4]);
                new DLStoreItemPromotion().Merge(itemlist, storepromotionlist);

                List<ItemImage> itemimagelist = new DLItemImage().FillData(data.Tables[5]);
                new DLItemImage().Merge(itemlist, itemimagelist);

                
                // PULL BATCH INFO FORM DB FOR ONLY ONE ITEM
                DLBatchExpiry dLBatch = new DLBatchExpiry();
                // Batch rows are only loaded for items flagged expiryAddSall that have no batches
                // yet. This is a separate query per such item, using its code and AdminStore.
                itemlist.ForEach(m =>
                {
                    if (m.expiryAddSall && m.Batches.Count == 0)
                    {
                        m.Batches.AddRange((List<BatchExpiry>)dLBatch.GetData(m.Item_CODE, m.AdminStore));
                    }
                });

                // From here on only itemlist[0] is used, so if the procedure returns several item
                // rows, the rest are dropped. A passed-in subscription always takes precedence.
                if (subscription != null)
                {
                    itemlist[0].Subscription = subscription;
                }
                else if (itemlist[0].ItemType == "I0109")
                {
                    DLSubscription sub = new DLSubscription();
                    // For type I0109 with no subscription passed in, the first subscription found
                    // for the POS store and item is used. If none is found, the code throws with
                    // message key 7623.
                    var subList = (List<Subscription>)sub.GetData(LoginPOS.Instance.StoreCode, itemlist[0].Item_CODE, true);                    
                    itemlist[0].Subscription = subList.FirstOrDefault();

                    if (itemlist[0].Subscription == null)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("7623"));
                    }                                        
                }

                // Type I0110 requires a LockerH in extentionObject, and type I0111 requires a
                // Reservation. Without one, these types throw before a line is built.
                if (itemLockerH != null)
                {
                    itemlist[0].LockerH = itemLockerH;
                }
                else if (itemlist[0].ItemType == "I0110" && itemLockerH == null)
                {
                    throw new UTongException("Not implemented for lockers");                    
                }

                if (reservation != null)
                {
                    itemlist[0].Reservation = reservation;
                }
                else if (itemlist[0].ItemType == "I0111" && reservation == null)
                {
                    throw new UTongException("Not implemented for Reservation items");
                }

                // CreatePOSD returns null when the item's HIDE is not "0", so a hidden item also
                // ends up as null here.
                return this.CreatePOSD(itemlist[0]);
            }
            catch
            {
                throw;
            }
        }

        // CUSTOMER PRICE
        public List<Retail.Object.CodeNameValue> GetCustomerPrice(string customercode, string itemcodearray)
        {
            try
            {
                // This passes a single CommandParameter rather than a list, using the GetProc
                // overload inherited from the base class.
                CommandParameter cp = sp_POSItemPrice_GetByCustomer(customercode, itemcodearray);
                DataSet data = GetProc(ref cp);

                List<Retail.Object.CodeNameValue> itemlist = new List<Retail.Object.CodeNameValue>();
                // Each row becomes a pair: Code holds Item_CODE and Value holds StoreOutPrice as a
                // string. An empty result gives an empty list.
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    Retail.Object.CodeNameValue item = new Retail.Object.CodeNameValue();
                    item.Code = ConvertUtil.Instance.ToString(row["Item_CODE"]);
                    item.Value = ConvertUtil.Instance.ToString(row["StoreOutPrice"]);
                    itemlist.Add(item);
                }
                return itemlist;
            }
            catch
            {
                throw;
            }
        }

        // 거래처검색
        public List<Retail.Object.Customer> SearchCustomer(string storecode, string searchname, string searchtext, string storecheck, string vendorcheck
            , string membercheck, string employeecheck, string namecheck, string idnocheck, string phonecheck, string mobilecheck, string zipcheck
            , bool islike, bool ishide, int maxSearch = 999999999)
        {
            try
            {
                // 포스에서 거래처 or 회원 전체 검색이면서 거래처 or 회원을 설정하지 않고 검색했다면 사용자에게 알림
                if (searchtext.Trim().Length.Equals(0))
                {
                    if ((vendorcheck == "C") && LoginSystem.Instance.IsVendorAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }

                    if ((membercheck == "M") && LoginSystem.Instance.IsMemberAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                }

                List<CommandParameter> cp = new List<CommandParameter>();
                cp.Add(sp_POSCustomer_Search(storecode, searchname, searchtext, storecheck, vendorcheck, membercheck, employeecheck, namecheck
                    , idnocheck, phonecheck, mobilecheck, zipcheck, islike, ishide, maxSearch));
                // This calls AccessLayer.GetProc directly instead of the inherited GetProc. The
                // result must contain five tables in the order read below.
                DataSet data = AccessLayer.GetProc(ref cp);

                // Table 0 is read twice, once as Customer rows and once as CustomerSaleTotal rows,
                // so both come from the same rows.
                List<Customer> customerlist = (List<Customer>)new DLCustomer(AccessLayer).FillData(data.Tables[0]);
                List<CustomerSaleTotal> customersalestotallist = (List<CustomerSaleTotal>)new DLCustomerSaleTotal().FillData(data.Tables[0]);
                // The compiler picks the Merge overload from the element type of the second list.
                // The sale-total, policy, shipping and purchase-total merges all use overloads
                // defined in this class.
                Merge(customerlist, customersalestotallist);

                List<CommissionManager> commissionmanagerlist = (List<CommissionManager>)new DLCommissionManager().FillData(data.Tables[1]);
                // Commission managers are attached by DLCommissionManager's own Merge, not by an
                // overload in this class.
                new DLCommissionManager().Merge(customerlist, commissionmanagerlist);

                List<CustomerPolicy> customerpolicylist = (List<CustomerPolicy>)new DLCustomerPolicy().FillData(data.Tables[2]);
                Merge(customerlist, customerpolicylist);

                List<ShippingAddress> shippinglist = (List<ShippingAddress>)new DLShippingAddress().FillData(data.Tables[3]);
                Merge(customerlist, shippinglist);

                List<PurchaseSaleTotal> purchasesalestotallist = new DLPurchaseSaleTotal().FillData(data.Tables[4]);
                Merge(customerlist, purchasesalestotallist);

                return customerlist;
            }
            catch
            {
                throw;
            }
        }

        // 거래처검색
        public List<Retail.Object.Customer_Simple> SearchCustomer2(string storecode, string searchname, string searchtext, string storecheck, string vendorcheck
            , string membercheck, string employeecheck, string namecheck, string idnocheck, string phonecheck, string mobilecheck, string zipcheck
            , bool islike, bool ishide)
        {
            try
            {
                // 포스에서 거래처 or 회원 전체 검색이면서 거래처 or 회원을 설정하지 않고 검색했다면 사용자에게 알림
                if (searchtext.Trim().Length.Equals(0))
                {
                    if ((vendorcheck == "C") && LoginSystem.Instance.IsVendorAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }

                    if ((membercheck == "M") && LoginSystem.Instance.IsMemberAllSearch)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("6431"));
                    }
                }

                List<CommandParameter> cp = new List<CommandParameter>();
                cp.Add(sp_POSCustomer_Search2(storecode, searchname, searchtext, storecheck, vendorcheck, membercheck, employeecheck, namecheck
                    , idnocheck, phonecheck, mobilecheck, zipcheck, islike, ishide));
                DataSet data = AccessLayer.GetProc(ref cp);

                // Only table 0 is mapped into the lighter Customer_Simple objects. No sale totals,
                // policies or addresses are attached.
                List<Customer_Simple> customerlist = (List<Customer_Simple>)new DLCustomer_Simple(AccessLayer).FillData(data.Tables[0]);

                return customerlist;
            }
            catch
            {
                throw;
            }
        }

        // 거래처의 배송지 정보를 가져와서 FillData해서 Merge
        public void Merge(List<Customer> customerList, List<ShippingAddress> shippingAddressList)
        {
            try
            {
                customerList.ForEach(Customer =>
                {
                    // Find returns the first address whose Customer_CODE matches. A customer with
                    // several addresses gets only the first one, and a customer with none keeps
                    // its existing ShippingAddress.
                    ShippingAddress ShippingAddress = shippingAddressList.Find(ShippingAddress => ShippingAddress.Customer_CODE.Equals(Customer.Customer_CODE));

                    if (ShippingAddress != null)
                    {
                        // 거래처가 배송지 정보를 가질 경우 거래처에 추가해줌
                        Customer.ShippingAddress = ShippingAddress;
                    }
                });
            }
            catch
            {
                throw;
            }
        }

        // 바코드 검색
        public List<Retail.Object.Item> SearchItemByBarcode(string barcode)
        {
            try
            {
                List<CommandParameter> cp = new List<CommandParameter>();
                cp.Add(sp_POSItem_SearchedByBarcode(barcode));
                DataSet data = GetProc(ref cp);

                // Only table 0 is mapped. No pricing, messages or commissions are added, unlike
                // CreatePOSDByItemCode.
                return new DLItem(this.AccessLayer).FillData(data.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        // 품목검색
        public List<Retail.Object.Item> SearchItem(string searchtext, bool issearchname, bool isbarcode, bool isstandard
            , bool isalias, bool isitemcategory, string largecategorycode, string middlecategorycode, string smallcategorycode
            , bool islike, bool ishide, bool parentsitem)
        {
            try
            {
                List<CommandParameter> cp = new List<CommandParameter>();
                cp.Add(sp_POSItem_Search(searchtext, issearchname, isbarcode, isstandard, isalias, isitemcategory, largecategorycode, middlecategorycode
                    , smallcategorycode, islike, ishide, parentsitem));
                DataSet data = GetProc(ref cp);

                // The result must have three tables: items, item messages and item commissions.
                // The items are not priced for any customer here.
                List<Item> itemlist = new DLItem(this.AccessLayer).FillData(data.Tables[0]);
                List<ItemMessage> msglist = (List<ItemMessage>)new DLItemMessage().FillData(data.Tables[1]);
                new DLItemMessage().Merge(itemlist, msglist);

                List<ItemCommission> commissionlist = new DLItemCommission().FillData(data.Tables[2]);
                new DLItemCommission().Merge(itemlist, commissionlist);

                return itemlist;
            }
            catch
            {
                throw;
            }
        }

        // 저울코드로 품목검색
        public List<Item> SearchScaleItem(string weightcode)
        {
            try
            {
                List<CommandParameter> cp = new List<CommandParameter>();
                cp.Add(sp_ScaleItem_Get(weightcode));
                DataSet data = GetProc(ref cp);
                // Maps the scale lookup's first table to items. GetItemOutPrice reads the same
                // result only for its OutRateBracket column.
                return new DLItem().FillData(data.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        // 대체품목검색
        public List<SubstitutesItem> SearchSubstitutesItem(string itemcode)
        {
            try
            {
                List<CommandParameter> cp = new List<CommandParameter>();
                cp.Add(sp_POSSubstitutesItem_Search(itemcode));
                DataSet data = GetProc(ref cp);

                // Table 0 is mapped twice, once as Item and once as SubstitutesItem.
                // MergeSubstitutesItem then pairs the two lists, and only the item list gets the
                // messages from table 1.
                List<Item> itemlist = new DLItem().FillData(data.Tables[0]);
                List<ItemMessage> msglist = (List<ItemMessage>)new DLItemMessage().FillData(data.Tables[1]);
                new DLItemMessage().Merge(itemlist, msglist);

                List<SubstitutesItem> SubstitutesItem = new DLSubstitutesItem().FillData(data.Tables[0]);
                new DLSubstitutesItem().MergeSubstitutesItem(SubstitutesItem, itemlist);

                return SubstitutesItem;
            }
            catch
            {
                throw;
            }
        }

        // 저장
        public object SaveData(object obj)
        {
            // The cast throws InvalidCastException for anything that is not a POSH. The new DLPOSH
            // is given this instance's AccessLayer so it uses the same access layer.
            return new DLPOSH(){ AccessLayer = AccessLayer}.SaveData((POSH)obj); // 설계변경으로 인하여 생성자를 직접작성하지 않음
        }

        // 품목저장
        public object SaveItem(object obj)
        {
            return new DLItem() { AccessLayer = AccessLayer }.SaveData(obj); // 설계변경으로 인하여 생성자를 직접작성하지 않음
        }

        // 사입장바구니저장
        public void SavePOBasket(object obj)
        {
            List<CommandParameter> cpList = new List<CommandParameter>();

            // Only a basket in the Added state produces an insert parameter. Any other state
            // leaves cpList empty, and that empty list is still passed to ExecProc.
            PurchaseOrderBasket pPOBasket = (PurchaseOrderBasket)obj;

            if (pPOBasket.RowState == E_RowState.Added)
            {
                cpList.Add(sp_PurchaseOrderBasket_Insert(pPOBasket)); // 사입장바구니 저장 Param
            }

            this.ExecProc(ref cpList);
        }

        // 지점품목저장
        public object SaveStoreItem(object obj)
        {
            return new DLStoreItem(){ AccessLayer = this.AccessLayer }.SaveData(obj);
        }

        // 수정로그 저장
        public LOGMODIFY SaveLogModify(LOGMODIFY logmodify)
        {
            // Each save helper creates its DL class with this AccessLayer and casts the returned
            // object back to the argument's type.
            return (LOGMODIFY)new DLLOGMODIFY() { AccessLayer = this.AccessLayer }.SaveData(logmodify);
        }

        // 수정로그 저장
        public List<LOGMODIFY> SaveLogModify(List<LOGMODIFY> logmodifyllist)
        {
            return (List<LOGMODIFY>)new DLLOGMODIFY() { AccessLayer = this.AccessLayer }.SaveData(logmodifyllist);
        }

        // 수정로그 저장
        public LOGCashDraw SaveLogCashDraw(LOGCashDraw logcashdraw)
        {
            return (LOGCashDraw)new DLLOGCashDraw() { AccessLayer = this.AccessLayer }.SaveData(logcashdraw);
        }

        public List<ReasonCodeTransaction> SaveReasonCodeTransactionModify(List<ReasonCodeTransaction> reasoncodetransactionlist)
        {
            return (List<ReasonCodeTransaction>)new DLReasonCodeTransaction() { AccessLayer = this.AccessLayer }.SaveData(reasoncodetransactionlist);
        }

        public string GetItemType(string itemCode)
        {
            // Single quotes in the code are doubled so the value stays inside the SQL literal. A
            // null code gives an empty literal through the ?. operator. The as-cast returns null
            // for any non-string result, such as DBNull.
            return base.ExecuteScalar($"SELECT ItemType FROM PB_ITEM WHERE Item_CODE = '{itemCode?.Replace("'", "''")}'") as string;
        }

        #region - 로컬함수 -

        // POSD 만들기
        private POSD CreatePOSD(Item item)
        {
            try
            {
                // Only items whose HIDE is exactly "0" produce a line. A null item or any other
                // HIDE value returns null.
                if (item == null || !item.HIDE.Equals("0")) return null;

                // 개방가격일 경우 초기매출가를 0으로 설정함.
                if (item.OpenPrice)
                {
                    // For open-price items OutPrice is reset to a rounded zero. DefaultPrice,
                    // SalesPrice and SalesFullPrice are all copied from OutPrice below, so all
                    // three start at zero.
                    item.OutPrice = ConvertUtil.Instance.RoundAmount("0", 10, LoginSystem.Instance.RountType1);
                }

                // Every new line starts with quantity "1" and the Added row state. The Cost set
                // here from InPrice is overwritten further down.
                POSD posd = new POSD()
                {
                    TaxSalesH_CODE = item.OutRateBracket,
                    ItemType = item.ItemType,
                    Item_CODE = item.Item_CODE,
                    StyleItemCode = item.Standard,
                    Cost = ConvertUtil.Instance.RoundAmount(item.InPrice, 15, LoginSystem.Instance.RountType1),
                    DefaultPrice = ConvertUtil.Instance.RoundAmount(item.OutPrice, 15, LoginSystem.Instance.RountType1),
                    SalesPrice = ConvertUtil.Instance.RoundAmount(item.OutPrice, 15, LoginSystem.Instance.RountType1),
                    SalesFullPrice = ConvertUtil.Instance.RoundAmount(item.OutPrice, 15, LoginSystem.Instance.RountType1),
                    Quantity = "1",
                    RowState = E_RowState.Added
                };
                // These checks repeat the ones in CreatePOSDByItemCode for I0109, I0110 and I0111,
                // so CreatePOSD enforces them even if called another way. A matching extension
                // object is converted into the type-specific sub-record.
                if (item.ItemType == "I0109")
                {
                    if (item.Subscription == null)
                    {
                        throw new UTongException(LoginLanguage.Instance.GetValue("7623"));                        
                    }
                    posd.POSD_SUB = item.Subscription.ConvertToPOSD_SUB();
                }

                if (item.ItemType == "I0110")
                {
                    if (item.LockerH == null)
                    {
                        throw new UTongException("not implemented for lockerH");
                    }
                    posd.POSD_LOCK = item.LockerH.ConvertToPOSD_SUB();
                }
                if (item.ItemType == "I0111")
                {
                    if (item.Reservation == null)
                    {
                        throw new UTongException("not implemented for Reservation Item");
                    }
                    posd.POSD_Reserv = item.Reservation.SelectedAppointment.ConvertToPOSD_Reserv();
                    // Reservation lines take their memo from the selected appointment's D_Memo.
                    posd.Memo = item.Reservation.SelectedAppointment.D_Memo;
                }

                posd.Item = item;

                //포스에서 영업조회->회원조회->현재이용조회를 누르면 비정상실적조회화면에서 현재매입원가가 비정상되는 문제 때문에 추가함(기존에는 총매입가를 리턴해서 원가를 계산하지 않았음)
                decimal taxrate;
                // Both variables start at zero and are filled by GetTax through ref. The value
                // written to the first ref argument, taxrate, is what becomes the cost below.
                decimal taxprice;
                taxrate = 0;
                taxprice = 0;

                DLTaxSalesH dltaxsalesh = new DLTaxSalesH();

                // Every call reloads the full TaxSalesH list from the database, which means one
                // extra query per sale line built.
                List<CommandParameter> cp = new List<CommandParameter>();
                cp.Add(dltaxsalesh.Param_Select());
                DataSet data = GetProc(ref cp);

                List<TaxSalesH> taxsaleshlist = (List<TaxSalesH>)dltaxsalesh.FillData(data.Tables[0]);

                TaxSalesH TaxSalesH = new TaxSalesH();
                // Picks the header whose code equals the item's incoming tax bracket; if several
                // match, the last one wins. If none matches, the freshly constructed TaxSalesH is
                // used for the TaxAdd test.
                taxsaleshlist.ForEach(p =>
                {
                    if (p.TaxSalesH_CODE == item.InRateBracket)
                    {
                        TaxSalesH = p;
                    }
                });

                // In Korean mode GetTax is only applied when TaxAdd is "0", and otherwise InPrice
                // is kept as the cost. In every other language GetTax is always applied to
                // InPrice.
                if (LoginLanguage.Instance.UseLanguageEnum == E_Language.Korean)
                {
                    if (TaxSalesH.TaxAdd == "0")
                    {
                        //선택된 세율이면과세인 경우 원가는 세가들어간 세금포함 원가를 넣어ㅜ야함
                        StoreTax.Instance.GetTax(1, ConvertUtil.Instance.ToDecimal(item.InPrice), ConvertUtil.Instance.ToString(item.InRateBracket), string.Empty, ref taxrate, ref taxprice);

                        posd.Cost = ConvertUtil.Instance.RoundAmount(taxrate, 15, LoginSystem.Instance.RountType1);    //세금이 포함된 원가가 됨
                    }
                    else
                    {
                        posd.Cost = ConvertUtil.Instance.RoundAmount(item.InPrice, 15, LoginSystem.Instance.RountType1);    //세금포함 원가라서 그대로 적음
                    }
                }
                else
                {
                    StoreTax.Instance.GetTax(1, ConvertUtil.Instance.ToDecimal(item.InPrice), ConvertUtil.Instance.ToString(item.InRateBracket), string.Empty, ref taxrate, ref taxprice);

                    posd.Cost = ConvertUtil.Instance.RoundAmount(taxrate, 15, LoginSystem.Instance.RountType1);    //세금이 포함된 원가가 됨
                }



                //비용지준(A0207)을 참고해서 원가를 설정함
                CostMethod costmethod = (CostMethod)ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0207").Field1);

                switch (costmethod)
                {
                    case CostMethod.StandardCost:       //표준원가
                        posd.Cost = ConvertUtil.Instance.RoundAmount(item.StandardCost, 15, LoginSystem.Instance.RountType1);
                        break;
                    case CostMethod.LastInPrice:        //최종입고원가
                        posd.Cost = ConvertUtil.Instance.RoundAmount(item.LastBuyingPrice, 15, LoginSystem.Instance.RountType1);
                        break;
                    case CostMethod.AvgInPrice:         //평균입고원가
                        posd.Cost = ConvertUtil.Instance.RoundAmount(item.AvgCost, 15, LoginSystem.Instance.RountType1);
                        break;
                }

                //매출원가(원가별이익계산() => NonProfit로 호출)를 계산하기 위해 원가에 표준원, 최종원가, 평균원가를 작성해줌
                posd.StandardCost = ConvertUtil.Instance.RoundAmount(item.StandardCost, 15, LoginSystem.Instance.RountType1);      //표준원가
                posd.LastBuyingPrice = ConvertUtil.Instance.RoundAmount(item.LastBuyingPrice, 15, LoginSystem.Instance.RountType1);      //최종입고원가   
                posd.AvgCost = ConvertUtil.Instance.RoundAmount(item.AvgCost, 10, MidpointRounding.ToEven);          //평균원가 
                //상품의 세금정보 삽입
                Tax[] taxes = StoreTax.Instance.TaxSalesHList
                    .Where(x => x.TaxSalesH_CODE == posd.TaxSalesH_CODE)
                    .SelectMany(x => x.TaxSalesDList)
                    .Select(x => x.Tax)
                    .ToArray();
                if (taxes.Length > 0)
                {
                    // Rates are formatted with "#.##" and sorted as strings. For example, 10 and
                    // 5.5 give "10-5.5", and a zero rate turns into an empty string. Names are
                    // sorted on their own, separately from the rates.
                    posd.TaxRate = string.Join("-", taxes.Select(x => ConvertUtil.Instance.ToDouble(x.Rate).ToString("#.##").ToString()).OrderBy(m => m));
                    posd.TaxName = string.Join("-", taxes.Select(x => x.Name).OrderBy(m => m));
                }

                taxsaleshlist.ForEach(p =>
                {
                    if (p.TaxSalesH_CODE == item.OutRateBracket)
                    {
                        TaxSalesH = p;
                    }
                });

                return posd;
            }
            catch
            {
                throw;
            }
        }

        // 거래처코드로 가격구용화
        public void Merge(List<Retail.Object.Customer> customerlist, List<Retail.Object.CustomerSaleTotal> customersalestotallist)
        {
            try
            {
                // A nested scan over both lists. Every matching total is assigned, so the last
                // match wins, and customers with no match keep their previous value.
                foreach (Customer row in customerlist)
                {
                    foreach (CustomerSaleTotal row2 in customersalestotallist)
                    {
                        if (row.Customer_CODE == row2.Customer_CODE)
                        {
                            row.CustomerSaleTotal = row2;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        // 거래처코드로 가격구용화
        public void Merge(List<Retail.Object.Customer> customerlist, List<Retail.Object.CustomerPolicy> customerpolicylist)
        {
            try
            {
                // Same nested matching as the sale-total Merge, but it attaches CustomerPolicy.
                // The last match wins.
                foreach (Customer row in customerlist)
                {
                    foreach (CustomerPolicy row2 in customerpolicylist)
                    {
                        if (row.Customer_CODE == row2.Customer_CODE)
                        {
                            row.CustomerPolicy = row2;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        // 거래처코드로 가격구용화
        public void Merge(List<Retail.Object.Customer> customerlist, List<Retail.Object.PurchaseSaleTotal> purchasesaletotallist)
        {
            try
            {
                // Same nested matching, attaching PurchaseSaleTotal. Customers with no match are
                // left unchanged.
                foreach (Customer row in customerlist)
                {
                    foreach (PurchaseSaleTotal row2 in purchasesaletotallist)
                    {
                        if (row.Customer_CODE == row2.Customer_CODE)
                        {
                            row.PurchaseSaleTotal = row2;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        // 문자수정
        // 거래처조회(잘못된자판사용) 문자열수정
        public string GetSearchShortString(string searchstring)
        {
            try
            {
                //검색색깔을 줄여주는건데 잘못된 자판입력까지 수정해줌(한글문자가 ASCII-CODE 로소트되기때문에 가다가다 등등 포함된 문자검색 하기위한 문자열출력 범위가 ㄱ~ ㅎ 임)
                searchstring = searchstring.Trim();
                string ch = "";
                string substr = "";
                string like = "";

                int len = searchstring.Length;

                for (int i = 0; i < len; i++)
                {
                    ch = searchstring.Substring(i, 1);

                    // Each Korean initial consonant is mapped to the range of syllables that start
                    // with it. This lets a consonant typed alone match any syllable in that range.
                    if (ch == "ㄱ")
                    {
                        substr = "'가' AND '깋' ";
                    }
                    else if (ch == "ㄲ")
                    {
                        substr = "'까' AND '낗' ";
                    }
                    else if (ch == "ㄴ")
                    {
                        substr = "'나' AND '닣' ";
                    }
                    else if (ch == "ㄷ")
                    {
                        substr = "'다' AND '딯' ";
                    }
                    else if (ch == "ㄸ")
                    {
                        substr = "'따' AND '띻' ";
                    }
                    else if (ch == "ㄹ")
                    {
                        substr = "'라' AND '맇' ";
                    }
                    else if (ch == "ㅁ")
                    {
                        substr = "'마' AND '밓' ";
                    }
                    else if (ch == "ㅂ")
                    {
                        substr = "'바' AND '빟' ";
                    }
                    else if (ch == "ㅃ")
                    {
                        substr = "'빠' AND '삫' ";
                    }
                    else if (ch == "ㅅ")
                    {
                        substr = "'사' AND '싷' ";
                    }
                    else if (ch == "ㅆ")
                    {
                        substr = "'싸' AND '앃' ";
                    }
                    else if (ch == "ㅇ")
                    {
                        substr = "'아' AND '잏' ";
                    }
                    else if (ch == "ㅈ")
                    {
                        substr = "'자' AND '짛' ";
                    }
                    else if (ch == "ㅉ")
                    {
                        substr = "'짜' AND '찧' ";
                    }
                    else if (ch == "ㅊ")
                    {
                        substr = "'차' AND '칳' ";
                    }
                    else if (ch == "ㅋ")
                    {
                        substr = "'카' AND '킿' ";
                    }
                    else if (ch == "ㅌ")
                    {
                        substr = "'타' AND '팋' ";
                    }
                    else if (ch == "ㅍ")
                    {
                        substr = "'파' AND '핗' ";
                    }
                    else if (ch == "ㅎ")
                    {
                        substr = "'하' AND '힣' ";
                    }
                    else
                    {
                        // Any other character becomes a range of just itself, with single quotes
                        // doubled so the literal stays closed.
                        substr = string.Format(@"'{0}' AND '{0}' ", ch.Replace("'", "''"));
                    }

                    // Position i + 1 is used because SQL Substring counts from 1. Example: "ㄱa"
                    // gives " OR (Substring(A.Name,1,1) Between '가' AND '깋'  AND
                    // Substring(A.Name,2,1) Between 'a' AND 'a' )".
                    substr = string.Format(@"Substring(A.Name,{0},1) Between {1}", i + 1, substr);

                    // The first fragment opens the group with " OR (" and the later ones join with
                    // " AND ", so the whole string is meant to be appended after an existing
                    // condition.
                    string or = i.Equals(0) ? " OR (" : " AND ";
                    substr = string.Format(@"{0}{1}", or, substr);

                    like = string.Format("{0}{1}", like, substr);

                    // The closing parenthesis is added after the last character, which balances
                    // the " OR (" opened at index 0.
                    if (len.Equals(i + 1))
                    {
                        like = string.Format("{0})", like);
                    }
                }

                return like;
            }
            catch
            {
                throw;
            }
        }

        // 숫자형으로 형변환
        private decimal ConvertDecimal(object obj)
        {
            try
            {
                // A thin wrapper, so conversion rules and failures are whatever
                // ConvertUtil.ToDecimal does.
                return ConvertUtil.Instance.ToDecimal(obj);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Runs the scale lookup for item.WeightCode and prices the item for the customer. The
        /// price lookup gets no Item or locker (null for both). Price fields are overwritten in
        /// place on the passed item.
        /// </summary>
        public void GetItemOutPrice(Item item, string customerCode)
        {
            List<CommandParameter> cp = new List<CommandParameter>();
            cp.Add(sp_ScaleItem_Get(item.WeightCode));
            DataSet data = GetProc(ref cp);

            DLCustomerLevelPrice dl = new DLCustomerLevelPrice(this.AccessLayer);
            var price = dl.CustomerLevelPrice(customerCode, item.Item_CODE, string.Empty, null, null);

            item.OutPrice = price;
            item.OutPricedecimal = ConvertUtil.Instance.ToDecimal(price);
            item.StoreOutPrice = price;

            // OutRateBracket is taken from the first row of the scale result. An empty table gives
            // null through DefaultIfEmpty, and with no tables at all the bracket is left
            // unchanged.
            if (data.Tables.Count > 0)
            {
                item.OutRateBracket = data.Tables[0].Rows.OfType<DataRow>().Select(m => m["OutRateBracket"].ToString()).DefaultIfEmpty().FirstOrDefault();
            }
        }

        public string GetItemInventoryQty(string item_code)
        {
            try
            {
                // Calls the inventory scalar function with the current store's code, "%" as the
                // second argument and the item code with its quotes doubled. The result is
                // returned as the string ConvertUtil.ToString produces.
                return ConvertUtil.Instance.ToString(base.ExecuteScalar($"SELECT dbo.fn_PB_InventoryItem_Get('{((Store)LoginStore.Instance).Store_CODE}', '%', '{item_code?.Replace("'", "''")}')"));
            }
            catch
            {
                throw;
            }
        }
        #endregion


    }
}
