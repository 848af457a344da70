/*
 * Holds a store. It inherits from Customer, so shared fields such as Name come from there, and
 * StoreInfo.GetStoreName reads that Name. The constructor creates the policy, the POS unit list
 * and the warehouse list, but not the logo. StoreInfo finds a store by matching Store_CODE.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Store Value Object. A store is kept as a customer (DLCustomer fills the shared columns).
    /// </summary>
    public class Store : Customer
    {
        /// <summary>
        /// CustomerPolicy is not declared in this class, so the constructor fills an inherited
        /// property. m_StoreLogo is not created here and stays null until assigned.
        /// </summary>
        public Store()
        {
            CustomerPolicy = new CustomerPolicy();
            POSUnitList = new List<POSUnit>();
            WareHouseList = new List<WareHouse>();
        }

        public string BusinessItem { get; set; }
        public string BusinessStatus { get; set; }
        public string CEOFirstName { get; set; }
        public string CEOLastName { get; set; }
        public string CEOMiddleName { get; set; }
        public string CEOName { get; set; }
        public string CashDrawPWD { get; set; }
        public string City2 { get; set; }
        /// <summary>
        /// The CloseSaleRpt fields are all strings. Their last count and last date are kept as text
        /// and are not converted here.
        /// </summary>
        public string CloseSaleRptDateQuery { get; set; }
        public string CloseSaleRptFileGubun { get; set; }
        public string CloseSaleRptFileInfo2 { get; set; }
        public string CloseSaleRptFileInfo3 { get; set; }
        public string CloseSaleRptFileInfo4 { get; set; }
        public string CloseSaleRptFileInfo5 { get; set; }
        public string CloseSaleRptFileinfo1 { get; set; }
        public string CloseSaleRptLastCount { get; set; }
        public string CloseSaleRptLastDate { get; set; }
        public string CloseSaleRptLocation { get; set; }
        public string CloseSaleRptStoreid { get; set; }
        /// <summary>
        /// DBTimeDiff is a string, so using it with a DateTime first needs a conversion.
        /// </summary>
        public string DBTimeDiff { get; set; }
        public string DateTime1 { get; set; }
        public string DeliveryCode { get; set; }
        public string DeliveryName { get; set; }
        public string DeliverySerialNo { get; set; }
        public string ExtraFieldsContent { get; set; }
        public List<POSUnit> POSUnitList { get; set; }
        /// <summary>
        /// StoreInfo.GetStore compares this value with ==, so the match is exact and
        /// case-sensitive.
        /// </summary>
        public string Store_CODE { get; set; }
        public string String1_250 { get; set; }
        public string String1_4000 { get; set; }
        public string String2_250 { get; set; }
        public string String2_4000 { get; set; }
        public string String3_250 { get; set; }
        public string String4_250 { get; set; }
        public string String5_250 { get; set; }
        public string TaxLocation_CODE { get; set; }
        public string UseCloseSaleRpt { get; set; }
        public List<WareHouse> WareHouseList { get; set; }
        /// <summary>
        /// Stays null on a new Store, so code that reads StoreImage from it must check for null
        /// first.
        /// </summary>
        public StoreLogo m_StoreLogo { get; set; }
    }
}
