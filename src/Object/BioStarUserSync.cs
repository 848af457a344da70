/*
 * Tracks syncing one customer, with name, phone and fingerprints, to BioStar, using the same
 * finished, success and cancelled flags and failure fields as BioStarAccess.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// BioStarUserSync Value Object
    /// </summary>
    public class BioStarUserSync
    {
        public object CommandParameter { get; set; }
        public string CreationDate { get; set; }
        public string CustmerHided { get; set; }
        public string Customer_Code { get; set; }
        /// <summary>
        /// Starts at 0 on a new object.
        /// </summary>
        public int FaileCounter { get; set; }
        /// <summary>
        /// Not created here, so it is null until a caller assigns a list.
        /// </summary>
        public List<FingerPrint> FingerPrints { get; set; }
        public string GenerationType { get; set; }
        public string GenerationTypeName { get; set; }
        public string LasModifiedDate { get; set; }
        public string LastErrorMessage { get; set; }
        public string LastFaileDate { get; set; }
        public string Name { get; set; }
        public bool OperationCancelled { get; set; }
        public bool OperationFinished { get; set; }
        public bool OperationSuccess { get; set; }
        public string Phone { get; set; }
        public E_RowState RowState { get; set; }
    }
}
