/*
 * Builds stored-procedure commands for the single extra-details record attached to an order, and
 * maps that record back from a result table. SaveData picks insert or update by the record's
 * RowState. The insert takes store, date and order number from the header's command, while the
 * update takes them from the record itself. FillData reads every column as text and marks records
 * Extracted, so SaveData returns an empty list for them until their state changes. Date fields
 * travel as strings on the object and become DateTime only when a command is built.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLSaleOrderExtend : CDataLayerBase
    {
        #region Sp SaleOrderExtend
        /// <summary>
        /// Builds the read command for an order's extra details, from the procedure the insert and
        /// update write to. The store, date and number are passed unchanged, without going through
        /// ConvertUtil.
        /// </summary>
        public CommandParameter sp_PurchaseOrderExtend_Get(string storecode, string hdate, string hno)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_PurchaseOrderExtend_Get");
                Param.AddParameter("@Store_CODE", storecode);
                Param.AddParameter("@HDATE", hdate);
                Param.AddParameter("@HNO", hno);

                return Param;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Builds the insert command. The three key parameters are taken from the header command
        /// passed in, so the record is written against the same store, date and order number that
        /// header carries. The record's own key fields are not read here.
        /// </summary>
        public CommandParameter sp_PurchaseOrderExtend_Insert(CommandParameter saleOrderParam, SaleOrderExtend valueobject)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_PurchaseOrderExtend_Insert");

                // Each key parameter comes from the header command via GetSqlParam, so the header
                // command must already hold parameters named @Store_CODE, @HDATE and @HNO before
                // this is built.
                Param.AddParameter(saleOrderParam.GetSqlParam("@Store_CODE"));
                Param.AddParameter(saleOrderParam.GetSqlParam("@HDATE"));
                Param.AddParameter(saleOrderParam.GetSqlParam("@HNO"));

                Param.AddParameter("@ReferenceNumber", ConvertUtil.Instance.ToString(valueobject.ReferenceNumber));
                Param.AddParameter("@OrderedBy", ConvertUtil.Instance.ToString(valueobject.OrderedBy));
                Param.AddParameter("@ConfirmWith", ConvertUtil.Instance.ToString(valueobject.ConfirmWith));
                Param.AddParameter("@Title", ConvertUtil.Instance.ToString(valueobject.Title));
                Param.AddParameter("@PlacementStatus", ConvertUtil.Instance.ToString(valueobject.PlacementStatus));
                // Date fields are sent as explicit DateTime parameters. The object holds them as
                // text, so ConvertUtil parses them here, and its handling of blank or unparsable
                // text decides what is sent.
                Param.AddParameter("@DataPlaced", ConvertUtil.Instance.ToDateTime(valueobject.DataPlaced), ParameterDirection.Input, SqlDbType.DateTime);
                Param.AddParameter("@OrderFrom", ConvertUtil.Instance.ToString(valueobject.OrderFrom));
                Param.AddParameter("@ShipTo", ConvertUtil.Instance.ToString(valueobject.ShipTo));
                Param.AddParameter("@ShipStartDate", ConvertUtil.Instance.ToDateTime(valueobject.ShipStartDate), ParameterDirection.Input, SqlDbType.DateTime);
                Param.AddParameter("@ShipEndDate", ConvertUtil.Instance.ToDateTime(valueobject.ShipEndDate), ParameterDirection.Input, SqlDbType.DateTime);

                Param.AddParameter("@Freight", ConvertUtil.Instance.ToString(valueobject.Freight));
                Param.AddParameter("@Shipvia", ConvertUtil.Instance.ToString(valueobject.Shipvia));
                Param.AddParameter("@FOBPoint", ConvertUtil.Instance.ToString(valueobject.FOBPoint));
                Param.AddParameter("@Terms", ConvertUtil.Instance.ToString(valueobject.Terms));
                Param.AddParameter("@TransferDate", ConvertUtil.Instance.ToDateTime(valueobject.TransferDate), ParameterDirection.Input,SqlDbType.DateTime);

                // The command is kept on the record so it can be reached through the object after
                // SaveData returns the list.
                valueobject.CommandParameter = Param;

                return Param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the update command from the record's own key fields, which FillData loaded, and
        /// sends the same field set as the insert, with dates converted the same way.
        /// </summary>
        public CommandParameter sp_PurchaseOrderExtend_Update(SaleOrderExtend valueobject)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_PurchaseOrderExtend_Update");

                Param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                Param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                Param.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));

                Param.AddParameter("@ReferenceNumber", ConvertUtil.Instance.ToString(valueobject.ReferenceNumber));
                Param.AddParameter("@OrderedBy", ConvertUtil.Instance.ToString(valueobject.OrderedBy));
                Param.AddParameter("@ConfirmWith", ConvertUtil.Instance.ToString(valueobject.ConfirmWith));
                Param.AddParameter("@Title", ConvertUtil.Instance.ToString(valueobject.Title));
                Param.AddParameter("@PlacementStatus", ConvertUtil.Instance.ToString(valueobject.PlacementStatus));
                Param.AddParameter("@DataPlaced", ConvertUtil.Instance.ToDateTime(valueobject.DataPlaced), ParameterDirection.Input, SqlDbType.DateTime);
                Param.AddParameter("@OrderFrom", ConvertUtil.Instance.ToString(valueobject.OrderFrom));
                Param.AddParameter("@ShipTo", ConvertUtil.Instance.ToString(valueobject.ShipTo));
                Param.AddParameter("@ShipStartDate", ConvertUtil.Instance.ToDateTime(valueobject.ShipStartDate), ParameterDirection.Input, SqlDbType.DateTime);
                Param.AddParameter("@ShipEndDate", ConvertUtil.Instance.ToDateTime(valueobject.ShipEndDate), ParameterDirection.Input, SqlDbType.DateTime);

                Param.AddParameter("@Freight", ConvertUtil.Instance.ToString(valueobject.Freight));
                Param.AddParameter("@Shipvia", ConvertUtil.Instance.ToString(valueobject.Shipvia));
                Param.AddParameter("@FOBPoint", ConvertUtil.Instance.ToString(valueobject.FOBPoint));
                Param.AddParameter("@Terms", ConvertUtil.Instance.ToString(valueobject.Terms));
                Param.AddParameter("@TransferDate", ConvertUtil.Instance.ToDateTime(valueobject.TransferDate), ParameterDirection.Input, SqlDbType.DateTime);

                valueobject.CommandParameter = Param;

                return Param;
            }
            catch
            {
                throw;
            }
        }

        #endregion
        /// <summary>
        /// Returns at most one command. Inserted gives an insert and Modified an update. Any other
        /// state, including Deleted and Extracted, gives an empty list, because no delete builder
        /// is used here.
        /// </summary>
        public List<CommandParameter> SaveData(CommandParameter saleOrderParam, SaleOrderExtend valueobject)
        {
            List<CommandParameter> CommandList = new List<CommandParameter>();
            switch (valueobject.RowState)
            {
                case E_RowState.Inserted:
                    CommandList.Add(this.sp_PurchaseOrderExtend_Insert(saleOrderParam, valueobject));
                    break;
                case E_RowState.Modified:
                    CommandList.Add(this.sp_PurchaseOrderExtend_Update(valueobject));
                    break;
            }

            return CommandList;
        }

        /// <summary>
        /// Maps each row to a record. DataRow's string indexer throws ArgumentException if the
        /// table lacks a named column, so the query must return every column listed here.
        /// </summary>
        public List<SaleOrderExtend> FillData(DataTable dt)
        {
            try
            {

                List<SaleOrderExtend> SaleOrderExtendList = new List<SaleOrderExtend>();

                foreach (DataRow dr in dt.Rows)
                {
                    // Every field, dates included, is stored through ConvertUtil.ToString, so
                    // dates come back as text and are parsed again when a command is built from
                    // the record.
                    SaleOrderExtend valueobject = new SaleOrderExtend
                    {
                        Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                        HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                        HNO = ConvertUtil.Instance.ToString(dr["HNO"]),

                        ReferenceNumber = ConvertUtil.Instance.ToString(dr["ReferenceNumber"]),
                        OrderedBy = ConvertUtil.Instance.ToString(dr["OrderedBy"]),
                        ConfirmWith = ConvertUtil.Instance.ToString(dr["ConfirmWith"]),
                        Title = ConvertUtil.Instance.ToString(dr["Title"]),
                        PlacementStatus = ConvertUtil.Instance.ToString(dr["PlacementStatus"]),
                        DataPlaced = ConvertUtil.Instance.ToString(dr["DataPlaced"]),
                        OrderFrom = ConvertUtil.Instance.ToString(dr["OrderFrom"]),
                        ShipTo = ConvertUtil.Instance.ToString(dr["ShipTo"]),
                        ShipStartDate = ConvertUtil.Instance.ToString(dr["ShipStartDate"]),
                        ShipEndDate = ConvertUtil.Instance.ToString(dr["ShipEndDate"]),
                        Freight = ConvertUtil.Instance.ToString(dr["Freight"]),
                        Shipvia = ConvertUtil.Instance.ToString(dr["Shipvia"]),
                        FOBPoint = ConvertUtil.Instance.ToString(dr["FOBPoint"]),
                        Terms = ConvertUtil.Instance.ToString(dr["Terms"]),
                        TransferDate = ConvertUtil.Instance.ToString(dr["TransferDate"])

                    };

                    // Extracted keeps SaveData from sending this record again unless its state is
                    // changed to Inserted or Modified.
                    valueobject.RowState = E_RowState.Extracted;
                    SaleOrderExtendList.Add(valueobject);
                }

                return SaleOrderExtendList;
            }
            catch
            {
                throw;
            }
        }

    }
}
