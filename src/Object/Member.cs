/*
 * Extends Customer with member data: points, credit, visit history, company and personal fields,
 * and shipping addresses. The constructor runs after its base class's, then sets
 * ShippingAddressList and the inherited FingerPrintList to new empty lists, replacing whatever the
 * base left in FingerPrintList.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Member Value Object
    /// </summary>
    public class Member : Customer
    {
        public Member()
        {
            ShippingAddressList = new List<ShippingAddress>();
            FingerPrintList = new List<FingerPrint>();
        }

        /// <summary>
        /// Decimal fields such as points, credit and visit count default to 0 when unset, while
        /// string fields such as OutAmount default to null.
        /// </summary>
        public decimal AccumulatedPoint { get; set; }
        public decimal BasicPoint { get; set; }
        public string Birthday { get; set; }
        public string Blood { get; set; }
        public string CheckMaster { get; set; }
        public string CompanyDepartment { get; set; }
        public string CompanyName { get; set; }
        public string CompanyPosition { get; set; }
        public decimal CreditAmount { get; set; }
        public string Hobby { get; set; }
        public string Job { get; set; }
        public string JoinReason { get; set; }
        public string LastVisitDate { get; set; }
        public string ManagerStore { get; set; }
        public string Member_CODE { get; set; }
        public string MoonSolar { get; set; }
        public string OutAmount { get; set; }
        public string POSID { get; set; }
        public string RecommenderCode { get; set; }
        public string RecommenderName { get; set; }
        /// <summary>
        /// RemainPoint is a string and RemainPointDecimal a decimal with separate setters, so
        /// nothing keeps the two in step.
        /// </summary>
        public string RemainPoint { get; set; }
        public decimal RemainPointDecimal { get; set; }
        public decimal RemainStoreCredit { get; set; }
        public string Sex { get; set; }
        public List<ShippingAddress> ShippingAddressList { get; set; }
        public string SingleSection { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal VisitCount { get; set; }
        public string WeddingDay { get; set; }
    }
}
