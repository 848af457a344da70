/*
 * Holds one rental record for a bill, with RentalDate and ReturnDate as strings and RentalBetween
 * as a decimal. RentalBetween is set on its own and is never computed from the two dates here.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Rental Value Object
    /// </summary>
    public class Rental
    {
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string Note { get; set; }
        public string POS_CODE { get; set; }
        public decimal RentalBetween { get; set; }
        public string RentalDate { get; set; }
        public string RentalType { get; set; }
        public string ReturnDate { get; set; }
        public E_RowState RowState { get; set; }
        public int SNO { get; set; }
        public string Status { get; set; }
        public string Store_CODE { get; set; }
    }
}
