/*
 * Builds stored-procedure commands for the single extended-header record of a purchase order: a
 * fetch by store code, date and number, an insert, and an update. SaveData picks insert or update
 * from the object's row state and returns a list of zero or one command; this class has no delete
 * command. FillData reads each result row into an object with every field held as a string, and
 * marks it Original. A new record takes its key from the header's command, while an update uses
 * the key held on the object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Converts PurchaseOrderExtend objects into CommandParameter objects and back, and declares no
    /// fields or constructor of its own.
    /// </summary>
    public class DLPurchaseOrderExtend : CDataLayerBase
    {
        /// <summary> 商品入库作成 </summary>
        /// <param name="storecode">コード</param>
        public CommandParameter sp_PurchaseOrderExtend_Get(string storecode, string hdate, string hno)
        {
            // The catch only rethrows with a bare throw, so the caller gets the original exception
            // and stack trace.
            try
            {
                // Unlike the detail fetch, this command sends no language field, only the three
                // key values.
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrderExtend_Get");
                cmdParam.AddParameter("@Store_CODE", storecode);
                cmdParam.AddParameter("@HDATE", hdate);
                cmdParam.AddParameter("@HNO", hno);
                return cmdParam;
            }
            catch { throw; }
        }


        /// <summary> 商品入库登録 </summary>
        public CommandParameter sp_PurchaseOrderExtend_Insert( CommandParameter purchaseOrderParam, PurchaseOrderExtend valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrderExtend_Insert");
                // The key parameters are copied by name from the header's command, which must
                // therefore already contain @Store_CODE, @HDATE and @HNO before this is called.
                cmdParam.AddParameter(purchaseOrderParam.GetSqlParam("@Store_CODE"));
                cmdParam.AddParameter(purchaseOrderParam.GetSqlParam("@HDATE"));
                cmdParam.AddParameter(purchaseOrderParam.GetSqlParam("@HNO"));
                cmdParam.AddParameter("@ReferenceNumber", ConvertUtil.Instance.ToString(valueobject.ReferenceNumber));
                cmdParam.AddParameter("@OrderedBy", ConvertUtil.Instance.ToString(valueobject.OrderedBy));
                cmdParam.AddParameter("@ConfirmWith", ConvertUtil.Instance.ToString(valueobject.ConfirmWith));
                cmdParam.AddParameter("@Title", ConvertUtil.Instance.ToString(valueobject.Title));
                cmdParam.AddParameter("@PlacementStatus", ConvertUtil.Instance.ToString(valueobject.PlacementStatus));
                // The object holds dates as strings. ToDateTime converts them here and the
                // parameter is typed SqlDbType.DateTime, while every other field is sent as a
                // string.
                cmdParam.AddParameter("@DataPlaced", ConvertUtil.Instance.ToDateTime(valueobject.DataPlaced),ParameterDirection.Input,SqlDbType.DateTime);
                cmdParam.AddParameter("@OrderFrom", ConvertUtil.Instance.ToString(valueobject.OrderFrom));
                cmdParam.AddParameter("@ShipTo", ConvertUtil.Instance.ToString(valueobject.ShipTo));
                cmdParam.AddParameter("@ShipStartDate", ConvertUtil.Instance.ToDateTime(valueobject.ShipStartDate), ParameterDirection.Input, SqlDbType.DateTime);
                cmdParam.AddParameter("@ShipEndDate", ConvertUtil.Instance.ToDateTime(valueobject.ShipEndDate), ParameterDirection.Input, SqlDbType.DateTime);
                cmdParam.AddParameter("@Freight", ConvertUtil.Instance.ToString(valueobject.Freight));
                cmdParam.AddParameter("@Shipvia", ConvertUtil.Instance.ToString(valueobject.Shipvia));
                cmdParam.AddParameter("@FOBPoint", ConvertUtil.Instance.ToString(valueobject.FOBPoint));
                cmdParam.AddParameter("@Terms", ConvertUtil.Instance.ToString(valueobject.Terms));
                cmdParam.AddParameter("@TransferDate", ConvertUtil.Instance.ToDateTime(valueobject.TransferDate), ParameterDirection.Input, SqlDbType.DateTime);

                // The command is also kept on the object, matching the detail layer, so each saved
                // object refers to its own command.
                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }

        public CommandParameter sp_PurchaseOrderExtend_Update( PurchaseOrderExtend valueobject)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_PurchaseOrderExtend_Update");
                // The key comes from the object's own fields, which FillData fills from the
                // fetched row, so these must be set before an update is built.
                cmdParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                cmdParam.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                cmdParam.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                cmdParam.AddParameter("@ReferenceNumber", ConvertUtil.Instance.ToString(valueobject.ReferenceNumber));
                cmdParam.AddParameter("@OrderedBy", ConvertUtil.Instance.ToString(valueobject.OrderedBy));
                cmdParam.AddParameter("@ConfirmWith", ConvertUtil.Instance.ToString(valueobject.ConfirmWith));
                cmdParam.AddParameter("@Title", ConvertUtil.Instance.ToString(valueobject.Title));
                cmdParam.AddParameter("@PlacementStatus", ConvertUtil.Instance.ToString(valueobject.PlacementStatus));
                cmdParam.AddParameter("@DataPlaced", ConvertUtil.Instance.ToString(valueobject.DataPlaced), ParameterDirection.Input, SqlDbType.DateTime);
                cmdParam.AddParameter("@OrderFrom", ConvertUtil.Instance.ToString(valueobject.OrderFrom));
                cmdParam.AddParameter("@ShipTo", ConvertUtil.Instance.ToString(valueobject.ShipTo));
                cmdParam.AddParameter("@ShipStartDate", ConvertUtil.Instance.ToString(valueobject.ShipStartDate), ParameterDirection.Input, SqlDbType.DateTime);
                cmdParam.AddParameter("@ShipEndDate", ConvertUtil.Instance.ToString(valueobject.ShipEndDate), ParameterDirection.Input, SqlDbType.DateTime);
                cmdParam.AddParameter("@Freight", ConvertUtil.Instance.ToString(valueobject.Freight));
                cmdParam.AddParameter("@Shipvia", ConvertUtil.Instance.ToString(valueobject.Shipvia));
                cmdParam.AddParameter("@FOBPoint", ConvertUtil.Instance.ToString(valueobject.FOBPoint));
                cmdParam.AddParameter("@Terms", ConvertUtil.Instance.ToString(valueobject.Terms));
                cmdParam.AddParameter("@TransferDate", ConvertUtil.Instance.ToString(valueobject.TransferDate), ParameterDirection.Input, SqlDbType.DateTime);

                // As in the insert, the object keeps a reference to the command built for it.
                valueobject.CommandParameter = cmdParam;
                return cmdParam;
            }
            catch { throw; }
        }


        /// <summary>
        /// Returns a list, the same shape as the detail SaveData result. It holds one command when
        /// RowState is Insert or Update, and none for any other state, including Original and
        /// Delete. For example, an object loaded by FillData, edited and then set to Update yields
        /// only the update command.
        /// </summary>
        public List<CommandParameter> SaveData(CommandParameter purchaseOrderParam, PurchaseOrderExtend valueobject)
        {
            List<CommandParameter> list = new List<CommandParameter>();

            switch (valueobject.RowState)
            {
                case E_RowState.Insert:
                    list.Add(sp_PurchaseOrderExtend_Insert(purchaseOrderParam, valueobject));
                    break;
                case E_RowState.Update:
                    list.Add(sp_PurchaseOrderExtend_Update(valueobject));
                    break;
            }
            return list;
        }

        /// <summary>
        /// データ登録用 PropertyName とサーバー 側 テーブル名 と同じ
        /// </summary>
        public List<PurchaseOrderExtend> FillData(DataTable dt)
        {
            try
            {
                List<PurchaseOrderExtend> list = new List<PurchaseOrderExtend>();
                // Every row in the table becomes one object, so the caller gets a list even though
                // SaveData handles one object at a time; an empty table gives an empty list.
                foreach (DataRow row in dt.Rows)
                {
                    // Every field, dates included, is read with ToString through the row's
                    // indexer, so each named column must exist in the table or the indexer throws.
                    // The dates stay text until the insert converts them with ToDateTime.
                    PurchaseOrderExtend valueObj = new PurchaseOrderExtend()
                    {
                        Store_CODE = ConvertUtil.Instance.ToString(row["Store_CODE"]),
                        HDATE = ConvertUtil.Instance.ToString(row["HDATE"]),
                        HNO = ConvertUtil.Instance.ToString(row["HNO"]),
                        ReferenceNumber = ConvertUtil.Instance.ToString(row["ReferenceNumber"]),
                        OrderedBy = ConvertUtil.Instance.ToString(row["OrderedBy"]),
                        ConfirmWith = ConvertUtil.Instance.ToString(row["ConfirmWith"]),
                        Title = ConvertUtil.Instance.ToString(row["Title"]),
                        PlacementStatus = ConvertUtil.Instance.ToString(row["PlacementStatus"]),
                        DataPlaced = ConvertUtil.Instance.ToString(row["DataPlaced"]),
                        OrderFrom = ConvertUtil.Instance.ToString(row["OrderFrom"]),
                        ShipTo = ConvertUtil.Instance.ToString(row["ShipTo"]),
                        ShipStartDate = ConvertUtil.Instance.ToString(row["ShipStartDate"]),
                        ShipEndDate = ConvertUtil.Instance.ToString(row["ShipEndDate"]),
                        Freight = ConvertUtil.Instance.ToString(row["Freight"]),
                        Shipvia = ConvertUtil.Instance.ToString(row["Shipvia"]),
                        FOBPoint = ConvertUtil.Instance.ToString(row["FOBPoint"]),
                        Terms = ConvertUtil.Instance.ToString(row["Terms"]),
                        TransferDate = ConvertUtil.Instance.ToString(row["TransferDate"])
                    };

                    // Marking the object Original means SaveData returns an empty list for it
                    // until its state is changed to Insert or Update.
                    valueObj.RowState = E_RowState.Original;
                    list.Add(valueObj);
                }
                return list;
            }
            catch { throw; }
        }
    }
}
