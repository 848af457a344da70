/*
 * Builds the warranty-list search command from a WarrantyList filter object without running it.
 * Serial and sequence values are renamed on the way: SerialNo1 to SerialNo3 become @SerialNumber1
 * to @SerialNumber3, and SeqNo becomes @SequenceNumber.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object.ValueObject;
    using System;

    public class DLWarrantyList : CDataLayerBase
    {
        public CommandParameter sp_WarrantyList_GetData(Retail.Object.ValueObject.WarrantyList valueObject)
        {
            CommandParameter param = new CommandParameter("spView_PB_GetWarrantyList");
            param.AddParameter("@Status", valueObject.Status);
            param.AddParameter("@ReceiptNumber", valueObject.ReceiptNumber);
            param.AddParameter("@CustomerName", valueObject.CustomerName);
            param.AddParameter("@SerialNumber1", valueObject.SerialNo1);
            param.AddParameter("@SerialNumber2", valueObject.SerialNo2);
            param.AddParameter("@SerialNumber3", valueObject.SerialNo3);
            param.AddParameter("@SequenceNumber", valueObject.SeqNo);
            return param;
        }
    }
}
