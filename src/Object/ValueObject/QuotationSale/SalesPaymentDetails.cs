/*
 * Holds one detail of a SalesPayment: the bill number and type it concerns, the account code, the
 * amount and remaining amount, the order status and the receipt number. All of these are strings.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object.ValueObject.QuotationSale
{
    /// <summary>
    /// SalesPaymentDetails Value Object
    /// </summary>
    public class SalesPaymentDetails
    {
        public string ACCOUNT_CODE { get; set; }
        public string Amount { get; set; }
        public string BillNumber { get; set; }
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string OrderStatus { get; set; }
        public string PaymentReceiptNumber { get; set; }
        public string RemainingAmount { get; set; }
        public E_RowState RowState { get; set; }
    }
}
