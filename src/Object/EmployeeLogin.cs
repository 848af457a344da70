/*
 * Carries an employee's login identifiers, dates and messages, with no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// EmployeeLogin Value Object
    /// </summary>
    public class EmployeeLogin
    {
        public string Employee_CODE { get; set; }
        public string InfomationMessage { get; set; }
        public string InfomationMessageOK { get; set; }
        /// <summary>
        /// Raw bytes with a separate size field. Nothing here keeps IrisDataSize equal to
        /// IrisData.Length, and the array is null until set.
        /// </summary>
        public byte[] IrisData { get; set; }
        public int IrisDataSize { get; set; }
        public string LoginDate { get; set; }
        public string LoginID { get; set; }
        public string LoginIP { get; set; }
        public string LoginPassword { get; set; }
        public string LoginUseSection { get; set; }
        public string PasswordChanageDate { get; set; }
        public E_RowState RowState { get; set; }
        public string ShowExpiryDate { get; set; }
    }
}
