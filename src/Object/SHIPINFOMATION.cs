/*
 * Holds the delivery details of one bill: the address, contacts, delivery employee, times and
 * finish state, plus the bill's POSD lines. The nested struct gives FinishCHK its two named
 * states.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SHIPINFOMATION Value Object
    /// </summary>
    public class SHIPINFOMATION
    {
        /// <summary>
        /// The constructor creates POSDList so that lines can be added right away. Every other
        /// reference property starts as null.
        /// </summary>
        public SHIPINFOMATION()
        {
            POSDList = new List<POSD>();
        }

        public string Address { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string BillType { get; set; }
        public string CITY { get; set; }
        public string COUNTRY { get; set; }
        public string COUNTY { get; set; }
        public object CommandParameter { get; set; }
        public string Customer { get; set; }
        public string Customer_CODE { get; set; }
        public string DeliveryEMPName { get; set; }
        public string Delivery_EMP { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// FORMAT_HDATE is a string separate from HDATE, and nothing in this class derives one from
        /// the other.
        /// </summary>
        public string FORMAT_HDATE { get; set; }
        public string FinishCHK { get; set; }
        public string FinishCHKName { get; set; }
        public string FinishTime { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string Mobile { get; set; }
        public string Note { get; set; }
        public List<POSD> POSDList { get; set; }
        public string POSUnitName { get; set; }
        public string POS_CODE { get; set; }
        public string Phone { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string ReservationTime { get; set; }
        public E_RowState RowState { get; set; }
        public string STATE { get; set; }
        /// <summary>
        /// ShipAmount is a string, so adding it to line amounts needs a conversion.
        /// </summary>
        public string ShipAmount { get; set; }
        public string StartTime { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string ZIP { get; set; }

        /// <summary>
        /// Gives FinishCHK two named codes: Waiting has Value "0" and OrderNo 1, and Finished has
        /// Value "1" and OrderNo 2. A check such as FinishCHK == UnitCodeFinishCHK.Finished.Value
        /// relies on these strings.
        /// </summary>
        public struct UnitCodeFinishCHK
        {
            /// <summary>
            /// These fields are static and not readonly, so whatever a caller assigns here is seen
            /// by every other user of the struct.
            /// </summary>
            public static UnitCodeValue Waiting = new UnitCodeValue { OrderNo = 1, Value = "0" };
            public static UnitCodeValue Finished = new UnitCodeValue { OrderNo = 2, Value = "1" };
        }
    }
}
