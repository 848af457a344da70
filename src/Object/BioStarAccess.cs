/*
 * Records one BioStar access-rights job tied to a sale: the bill, customer, item, store and POS it
 * came from, the access groups to change, and the job's progress. Progress is kept in three
 * separate flags for finished, success and cancelled, with a failure counter, last error text and
 * dates held as strings. Access groups appear both as string lists and as comma-separated strings,
 * and nothing here keeps the two forms in step.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BioStarAccess Value Object: BioStar 출입 권한 작업 기록
    /// </summary>
    public class BioStarAccess
    {
        /// <summary>
        /// Both lists start null; a caller must create them before adding IDs.
        /// </summary>
        public List<string> AGs_IDs_Effacted { get; set; }
        public List<string> AGs_IDs_ToBeEffacted { get; set; }
        public string AccessGroupsIDs_SeparatedComa_ToBeEffacted { get; set; }
        public string BillNumber { get; set; }
        public string BillType { get; set; }
        public object CommandParameter { get; set; }
        public string CreationDate { get; set; }
        public string CustomerName { get; set; }
        public string Customer_Code { get; set; }
        public string Effacted_AccessGroupsIDs_SeparatedComa { get; set; }
        /// <summary>
        /// Counts failed attempts and starts at 0 on a new object.
        /// </summary>
        public int FaileCounter { get; set; }
        public string GenerationType { get; set; }
        public string GenerationTypeName { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string ID { get; set; }
        public string ItemName { get; set; }
        public string Item_Code { get; set; }
        public string LasModifiedDate { get; set; }
        public string LastErrorMessage { get; set; }
        public string LastFaileDate { get; set; }
        public bool OperationCancelled { get; set; }
        public bool OperationFinished { get; set; }
        public string OperationScheduledDate { get; set; }
        public bool OperationSuccess { get; set; }
        public string OperationType { get; set; }
        public string OperationTypeName { get; set; }
        public string POSUnitName { get; set; }
        public string POS_CODE { get; set; }
        /// <summary>
        /// Refers to another record by ID as text; the link is not checked here.
        /// </summary>
        public string ParentLogID { get; set; }
        public string Pause_Code { get; set; }
        public string Quantity { get; set; }
        public string ReturnCHK { get; set; }
        public string ReturnQuantity { get; set; }
        public E_RowState RowState { get; set; }
        public int SNO { get; set; }
        public string StoreName { get; set; }
        public string Store_CODE { get; set; }
        public string TransactionType { get; set; }
        public string TransactionTypeName { get; set; }
    }
}
