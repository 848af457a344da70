/*
 * Holds one movement of a serial-numbered item between stores and warehouses. The nested static
 * class turns a bill section code into a name, using a dictionary that the whole process shares
 * and that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SerialItemTransaction Value Object
    /// </summary>
    public class SerialItemTransaction
    {
        /// <summary>
        /// 전표구분 코드와 이름
        /// </summary>
        public static class UnitCodeBillSection
        {
            /// <summary>
            /// Names by bill section code, filled by the program.
            /// </summary>
            public static Dictionary<string, string> Names = new Dictionary<string, string>();

            /// <summary>
            /// The name of a bill section code; the code itself when it has no name.
            /// </summary>
            public static string Name(string code)
            {
                // Returns the name stored for code, or the code itself when no name is stored. For
                // example, while Names is empty, Name("X") returns "X".
                string name;
                // The null check comes first because Dictionary.TryGetValue throws on a null key.
                // With it, a null code returns null without a lookup.
                return code != null && Names.TryGetValue(code, out name) ? name : code;
            }
        }

        /// <summary>
        /// Only Quantity gets a value here, an empty string. Every other string starts as null.
        /// </summary>
        public SerialItemTransaction()
        {
            Quantity = string.Empty;
        }

        public string BillNumber { get; set; }
        public string BillSection { get; set; }
        public string BillSectionName { get; set; }
        public bool Checked { get; set; }
        public object CommandParameter { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string HdateFormat { get; set; }
        public string Item_CODE { get; set; }
        public string Quantity { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public string SerialNo1 { get; set; }
        public string SerialNo2 { get; set; }
        public string SerialNo3 { get; set; }
        public string Status { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string TargetStoreName { get; set; }
        public string TargetWarehouseName { get; set; }
        public string Target_Store { get; set; }
        public string Target_Warehouse { get; set; }
        public string WarehouseName { get; set; }
        public string Warehouse_CODE { get; set; }
        /// <summary>
        /// This is the only DateTime property. If it is never set, it keeps DateTime.MinValue,
        /// which is a real date value and not an empty marker.
        /// </summary>
        public DateTime WarrantExpires { get; set; }
    }
}
