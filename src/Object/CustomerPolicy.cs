/*
 * Holds contract terms for one customer: contract level and type with their names, credit limit,
 * guarantee amount and minimum order amount, all strings. Customer holds one of these and a list
 * of them.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// CustomerPolicy Value Object
    /// </summary>
    public class CustomerPolicy
    {
        public object CommandParameter { get; set; }
        public string ContractLevel { get; set; }
        public string ContractLevelName { get; set; }
        public string ContractType { get; set; }
        public string ContractTypeName { get; set; }
        public string CreditLimit { get; set; }
        public string Customer_CODE { get; set; }
        public string GuaranteeAmount { get; set; }
        public string OrderMinAmount { get; set; }
        public E_RowState RowState { get; set; }
    }
}
