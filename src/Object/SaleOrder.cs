/*
 * Holds a sale order. It has a header of string fields, an optional list of detail lines and one
 * SaleOrderExtend with more order data. The header, the lines and the extension repeat the same
 * Store_CODE, HDATE and HNO fields.
 */
using System;
using System.Collections.Generic;
using Retail.DataAccess;

namespace Retail.Object
{
    /// <summary>
    /// SaleOrder Value Object
    /// </summary>
    public class SaleOrder
    {
        /// <summary>
        /// The constructor creates only SaleOrderExtend. SaleOrderDetailList stays null until it is
        /// assigned, so code that walks the lines must check for null first.
        /// </summary>
        public SaleOrder()
        {
            SaleOrderExtend = new SaleOrderExtend();
        }

        /// <summary>
        /// Amount, Tax, ShipCost and TotalAmount are strings, and this class never checks that
        /// TotalAmount matches the others.
        /// </summary>
        public string Amount { get; set; }
        /// <summary>
        /// This property has the CommandParameter type from Retail.DataAccess, while the other
        /// value objects declare it as object. This type is the reason for the using directive
        /// above.
        /// </summary>
        public CommandParameter CommandParameter { get; set; }
        public string CustomerName { get; set; }
        public string Customer_CODE { get; set; }
        public string EmployeeName { get; set; }
        public string FORMATE_SaleDate { get; set; }
        public string FORMAT_HDATE { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HNO { get; set; }
        public string InContractSection { get; set; }
        public string ItemCount { get; set; }
        public string ItemDescription { get; set; }
        public string ItemName { get; set; }
        public string Note { get; set; }
        public string PONumber { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string SaleDate { get; set; }
        public List<SaleOrderDetail> SaleOrderDetailList { get; set; }
        public SaleOrderExtend SaleOrderExtend { get; set; }
        public string ShipCost { get; set; }
        public string Status { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string Tax { get; set; }
        public string TicketNumber { get; set; }
        public string TotalAmount { get; set; }
    }
}
