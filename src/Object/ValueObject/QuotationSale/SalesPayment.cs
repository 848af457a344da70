/*
 * Holds a customer payment for a store, POS and date, with a total amount and a note.
 * SalesPaymentDetailList holds SalesPaymentDetails rows, each with a bill number, a bill type, an
 * amount and a remaining amount.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object.ValueObject.QuotationSale
{
    /// <summary>
    /// SalesPayment Value Object
    /// </summary>
    public class SalesPayment
    {
        public SalesPayment()
        {
            // Starts empty so details can be added right away.
            SalesPaymentDetailList = new List<SalesPaymentDetails>();
        }

        public object CommandParameter { get; set; }
        public string Customer_CODE { get; set; }
        public string HDATE { get; set; }
        public string Note { get; set; }
        public string POS_CODE { get; set; }
        public E_RowState RowState { get; set; }
        public List<SalesPaymentDetails> SalesPaymentDetailList { get; set; }
        public string Store_CODE { get; set; }
        public string TotalAmount { get; set; }
    }
}
