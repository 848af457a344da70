/*
 * Builds, but does not run, the stored-procedure commands for purchase order detail lines: one
 * that fetches a header's lines, and insert, update and delete commands chosen per line by its row
 * state. SaveData walks a list of lines and returns their commands in list order. New lines take
 * their store code, date and number from the header's command, so they join that header. FillData
 * turns a result table back into line objects, adds a total of amount plus tax, and marks each
 * line Original, so a later SaveData skips lines nobody has changed.
 */
using System.Data;
using System.Collections.Generic;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Converts purchase order detail objects into CommandParameter objects and back, and declares
    /// no fields of its own, so one instance can serve any number of calls.
    /// </summary>
    public class DLPurchaseOrderDetail : CDataLayerBase
    {
        public DLPurchaseOrderDetail() : base() { }

        /// <summary> 商品入库作成 </summary>
        /// <param name="storecode">コード</param>
        public CommandParameter sp_PurchaseOrderDetail_Get(string storecode, string hdate, string hno)
        {
            // The catch only rethrows with a bare throw, which keeps the original stack trace, so
            // any failure reaches the caller unchanged; the other methods here follow the same
            // pattern.
            try
            {
                // The command only names the procedure and carries its parameters; nothing here
                // executes it, and the table it returns can be passed to FillData.
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrderDetail_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@HDATE", hdate);
                cmdParam.AddParameter("@HNO", hno);
                // The language field name comes from the logged-in employee singleton, so the
                // command's parameters depend on the current login as well as on the three key
                // values.
                cmdParam.AddParameter("@LanguageFieldName", LoginEmployee.Instance.UseLanguageField);
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary> 商品入库登録 </summary>
        public CommandParameter sp_PurchaseOrderDetail_Insert( CommandParameter purchaseOrderParam, PurchaseOrderDetail valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrderDetail_Insert");
                // These three parameters are taken by name from the header's command. That command
                // must already hold @Store_CODE, @HDATE and @HNO before any line is saved, and
                // every new line gets the same key as its header.
                cmdParam.AddParameter(purchaseOrderParam.GetSqlParam("@Store_CODE"));
                cmdParam.AddParameter(purchaseOrderParam.GetSqlParam("@HDATE"));
                cmdParam.AddParameter(purchaseOrderParam.GetSqlParam("@HNO"));
                // @INO is declared as an output of type VarChar, size 10, so the procedure
                // supplies the line number, and the INO already on the object is only the starting
                // value.
                cmdParam.AddParameter("@INO", valueobject.INO, ParameterDirection.Output, SqlDbType.VarChar, 10);
                // The remaining fields pass through ConvertUtil: codes, names, status and note as
                // strings, and quantities, price, rate, amount and tax as decimals.
                cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                cmdParam.AddParameter("@VendorItemName", ConvertUtil.Instance.ToString(valueobject.VendorItemName));
                cmdParam.AddParameter("@OrderQuantity", ConvertUtil.Instance.ToDecimal(valueobject.OrderQuantity));
                cmdParam.AddParameter("@InQty", ConvertUtil.Instance.ToDecimal(valueobject.InQty));
                cmdParam.AddParameter("@Price", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                cmdParam.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE));
                cmdParam.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(valueobject.Rate));
                cmdParam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                cmdParam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));

                // The line object keeps a reference to the command that saves it, and that command
                // holds the @INO output parameter.
                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }

        public CommandParameter sp_PurchaseOrderDetail_Update( PurchaseOrderDetail valueobject)
        {
            try
            {
                // Unlike the insert, the key comes from the line object itself. Store_CODE, HDATE,
                // HNO and INO must already be set on it, as FillData sets them for loaded lines.
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrderDetail_Update");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                // Here @INO is an ordinary input that picks which existing line to change.
                cmdParam.AddParameter("@INO", ConvertUtil.Instance.ToString(valueobject.INO));
                cmdParam.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                cmdParam.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                cmdParam.AddParameter("@VendorItemName", ConvertUtil.Instance.ToString(valueobject.VendorItemName));
                cmdParam.AddParameter("@OrderQuantity", ConvertUtil.Instance.ToDecimal(valueobject.OrderQuantity));
                cmdParam.AddParameter("@InQty", ConvertUtil.Instance.ToDecimal(valueobject.InQty));
                cmdParam.AddParameter("@Price", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                cmdParam.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE));
                cmdParam.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(valueobject.Rate));
                cmdParam.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                cmdParam.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                cmdParam.AddParameter("@Note", ConvertUtil.Instance.ToString(valueobject.Note));

                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }

        public CommandParameter sp_PurchaseOrderDetail_Delete( PurchaseOrderDetail valueobject)
        {
            try
            {
                // Only the four key values are sent, so no other field of the object affects a
                // delete.
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrderDetail_Delete");
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                cmdParam.AddParameter("@INO", ConvertUtil.Instance.ToString(valueobject.INO));

                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns one command per line whose RowState is Insert, Update or Delete, in list order;
        /// a line in any other state, such as Original after FillData, adds nothing. For example,
        /// three lines marked Insert, Original and Delete give two commands, an insert and then a
        /// delete. An empty list gives an empty result, and a null list throws when the foreach
        /// starts.
        /// </summary>
        public List<CommandParameter> SaveData(CommandParameter purchaseOrderParam, List<PurchaseOrderDetail> PurchaseOrderDetailList)
        {
            List<CommandParameter> list = new List<CommandParameter>();

            foreach (PurchaseOrderDetail subValue in PurchaseOrderDetailList)
            {
                switch (subValue.RowState)
                {
                    case E_RowState.Insert:
                        list.Add(sp_PurchaseOrderDetail_Insert(purchaseOrderParam, subValue));
                        break;
                    case E_RowState.Update:
                        list.Add(sp_PurchaseOrderDetail_Update(subValue));
                        break;
                    case E_RowState.Delete:
                        list.Add(sp_PurchaseOrderDetail_Delete(subValue));
                        break;
                }
            }
            return list;
        }


        /// <summary>
        /// データ登録用 PropertyName とサーバー 側 テーブル名 と同じ
        /// </summary>
        public List<PurchaseOrderDetail> FillData(DataTable dt)
        {
            try
            {
                List<PurchaseOrderDetail> list = new List<PurchaseOrderDetail>();
                // Each row becomes one line object in table order, and an empty table gives an
                // empty list.
                foreach (DataRow row in dt.Rows)
                {
                    // Every field except ExpiryAddReceiving is read through DataRowFieldValue.
                    // ExpiryAddReceiving uses the row's indexer, which throws if the result table
                    // has no such column. ItemName through MinimumOutPrice appear in neither the
                    // insert nor the update command, so they are carried for display only.
                    PurchaseOrderDetail valueObj = new PurchaseOrderDetail()
                    {
                        Store_CODE = ConvertUtil.Instance.DataRowFieldValue(row, "Store_CODE"),
                        HDATE = ConvertUtil.Instance.DataRowFieldValue(row, "HDATE"),
                        HNO = ConvertUtil.Instance.DataRowFieldValue(row, "HNO"),
                        INO = ConvertUtil.Instance.DataRowFieldValue(row, "INO"),
                        Status = ConvertUtil.Instance.DataRowFieldValue(row, "Status"),
                        Item_CODE = ConvertUtil.Instance.DataRowFieldValue(row, "Item_CODE"),
                        VendorItemName = ConvertUtil.Instance.DataRowFieldValue(row, "VendorItemName"),
                        OrderQuantity = ConvertUtil.Instance.DataRowFieldValue(row, "OrderQuantity"),
                        InQty = ConvertUtil.Instance.DataRowFieldValue(row, "InQty"),
                        Price = ConvertUtil.Instance.DataRowFieldValue(row, "Price"),
                        TaxSalesH_CODE = ConvertUtil.Instance.DataRowFieldValue(row, "TaxSalesH_CODE"),
                        Rate = ConvertUtil.Instance.DataRowFieldValue(row, "Rate"),
                        Amount = ConvertUtil.Instance.DataRowFieldValue(row, "Amount"),
                        Tax = ConvertUtil.Instance.DataRowFieldValue(row, "Tax"),
                        Note = ConvertUtil.Instance.DataRowFieldValue(row, "Note"),

                        ItemName = ConvertUtil.Instance.DataRowFieldValue(row, "ItemName"),
                        ItemType = ConvertUtil.Instance.DataRowFieldValue(row, "ItemType"),
                        SerialMultiSection = ConvertUtil.Instance.DataRowFieldValue(row, "SerialMultiSection"),
                        Barcode = ConvertUtil.Instance.DataRowFieldValue(row, "Barcode"),
                        Standard = ConvertUtil.Instance.DataRowFieldValue(row, "Standard"),
                        UnitCodeName = ConvertUtil.Instance.DataRowFieldValue(row, "UnitCodeName"),
                        MinInQty = ConvertUtil.Instance.DataRowFieldValue(row, "MinInQty"),
                        InUnit = ConvertUtil.Instance.DataRowFieldValue(row, "InUnit"),
                        OutPrice = ConvertUtil.Instance.DataRowFieldValue(row, "OutPrice"),
                        DESC1 = ConvertUtil.Instance.DataRowFieldValue(row, "DESC1"),
                        DESC2 = ConvertUtil.Instance.DataRowFieldValue(row, "DESC2"),
                        DESC3 = ConvertUtil.Instance.DataRowFieldValue(row, "DESC3"),

                        ExpiryAddReceiving = ConvertUtil.Instance.ToBoolean(row["ExpiryAddReceiving"]),

                        MinimumOutPrice = ConvertUtil.Instance.DataRowFieldValue(row, "MinimumOutPrice")
                    };

                    decimal dTax = ConvertUtil.Instance.ToDecimal(valueObj.Tax);
                    decimal dAmount = ConvertUtil.Instance.ToDecimal(valueObj.Amount);

                    // The sum is worked out in decimal and stored back as text in the current
                    // culture's format. For example, Amount 1000 and Tax 80 give TotalAmt 1080.
                    valueObj.TotalAmt = (dAmount + dTax).ToString();

                    // Original means unchanged, so SaveData makes no command for this line until
                    // its state is set to Insert, Update or Delete.
                    valueObj.RowState = E_RowState.Original;
                    list.Add(valueObj);
                }
                return list;
            }
            catch { throw; }
        }
    }
}
