/*
 * Holds one work close record for a store, POS, date and INO. It keeps the start, finish, system
 * and difference amounts, cash in and out, sales totals, times, and registration, save and confirm
 * data. Five detail lists are created by the constructor: CasherCash, currency, tax, WorkChangeD
 * and WorkChangeGroup rows. POSACDetailList and WorkChangeZZList start null and must be assigned
 * before use.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// WorkChange Value Object
    /// </summary>
    public class WorkChange
    {
        public WorkChange()
        {
            // Creating the lists here lets a close be filled by adding rows without null checks.
            // Any setter can still replace them.
            CasherCashList = new List<CasherCash>();
            CurrencyWorkCloseList = new List<CurrencyWorkClose>();
            TAXWorkCloseList = new List<TAXWorkClose>();
            WorkChangeDList = new List<WorkChangeD>();
            WorkChangeGroupList = new List<WorkChangeGroup>();
        }

        public string BatchNumber { get; set; }
        public string BussinessSection { get; set; }
        public string CashInAmount { get; set; }
        public string CashOutAmount { get; set; }
        public List<CasherCash> CasherCashList { get; set; }
        public string CasherCashTotal { get; set; }
        public object CommandParameter { get; set; }
        public string Confirm_Date { get; set; }
        public string Confirm_Employee { get; set; }
        public string Confirm_EmployeeName { get; set; }
        public List<CurrencyWorkClose> CurrencyWorkCloseList { get; set; }
        /// <summary>
        /// DiffAmount, SystemAmount and FinishAmount are separate strings. This class never derives
        /// one from the others.
        /// </summary>
        public string DiffAmount { get; set; }
        public string EndTime { get; set; }
        public string FinishAmount { get; set; }
        public string HDATE { get; set; }
        public string HIDE { get; set; }
        public string INO { get; set; }
        public string Memo { get; set; }
        public List<POSACDetail> POSACDetailList { get; set; }
        public string POS_CODE { get; set; }
        public string ProcessType { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_EmployeeName { get; set; }
        public E_RowState RowState { get; set; }
        public string SalesTotalAmount { get; set; }
        public string SalesTotalCount { get; set; }
        public string SaveDate { get; set; }
        public string SaveEmployee { get; set; }
        public string SaveEmployeeName { get; set; }
        public string StartAmount { get; set; }
        public string StartTime { get; set; }
        public string Store_CODE { get; set; }
        public string SystemAmount { get; set; }
        public List<TAXWorkClose> TAXWorkCloseList { get; set; }
        public List<WorkChangeD> WorkChangeDList { get; set; }
        public List<WorkChangeGroup> WorkChangeGroupList { get; set; }
        public List<WorkChangeZZ> WorkChangeZZList { get; set; }
    }
}
