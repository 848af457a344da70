/*
 * Turns sale order line items into stored-procedure commands, and turns result tables back into
 * line items. SaveData walks the line list and builds an insert, update or delete command for each
 * line, chosen by its RowState; inserted lines are numbered in list order. The header's command is
 * passed in, and inserted lines take their order number from it. FillData maps result rows into
 * line objects marked Extracted, and SaveData passes over those until their state changes. The
 * builders only create commands and attach them to their line objects; running them is left to
 * whoever takes the returned list or command.
 */
#region Using Directives

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

#endregion

namespace Retail.DataLayer
{
    public class DLSaleOrderDetail: CDataLayerBase
    {
        public DLSaleOrderDetail()
        {
        }

        #region Sp SaleOrderDetail

        /// <summary>
        /// Builds the read command for one order's lines, keyed by store, date and order number.
        /// The POS code and bill type are fixed literals, the same ones the insert and update send.
        /// The language field comes from the current login singleton rather than from an argument.
        /// </summary>
        public CommandParameter sp_SaleOrderDetail_Get(string storecode, string hdate, string hno)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSD_Get");
                Param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                Param.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString("00"));
                Param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(hdate));
                Param.AddParameter("@BillType", ConvertUtil.Instance.ToString("10"));
                Param.AddParameter("@HNO", ConvertUtil.Instance.ToString(hno));
                Param.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);

                return Param;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Builds the insert command for one line. SNO is the line's position number supplied by
        /// SaveData. The order number comes from the header command rather than from
        /// valueobject.HNO. Warehouse, tax-inclusive flag, return flag and shipping status are
        /// fixed literals, not values taken from the line.
        /// </summary>
        public CommandParameter sp_SaleOrderDetail_Insert(CommandParameter saleOrderParam, SaleOrderDetail valueobject, int SNO)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSD_Insert");

                Param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                Param.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString("00"));
                Param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                Param.AddParameter("@BillType", ConvertUtil.Instance.ToString("10"));
                // Takes the @HNO parameter from the header command via GetSqlParam instead of
                // building a new value, so this line uses whatever order number that header
                // parameter carries.
                Param.AddParameter(saleOrderParam.GetSqlParam("@HNO"));
                Param.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(SNO));
                Param.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString("10"));

                Param.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE));

                Param.AddParameter("@ItemType", ConvertUtil.Instance.ToString(valueobject.ItemType));
                Param.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                Param.AddParameter("@TaxInclusiveCHK", ConvertUtil.Instance.ToString("0"));

                Param.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                Param.AddParameter("@ReturnCHK", ConvertUtil.Instance.ToString("0"));
                Param.AddParameter("@ShippingStatus", ConvertUtil.Instance.ToString("z"));

                // Quantity is read from OrderQuantity here, while the update command reads InQty;
                // FillData loads both from the same Quantity column.
                Param.AddParameter("@Quantity", ConvertUtil.Instance.ToDecimal(valueobject.OrderQuantity));
                Param.AddParameter("@Cost", ConvertUtil.Instance.ToDecimal(valueobject.CostEach));
                // Price fills both the sale price and the full price parameters, so the two always
                // get the same value from this builder.
                Param.AddParameter("@SalesPrice", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                Param.AddParameter("@SalesFullPrice", ConvertUtil.Instance.ToDecimal(valueobject.Price));

                Param.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                Param.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));

                // Output parameter of up to 28 characters with an empty input value; its result
                // can be read from Param once the command has run.
                Param.AddParameter("@BillNumber", "", ParameterDirection.Output, SqlDbType.VarChar, 28);

                // Keeping the command on the line object lets the caller reach this command, and
                // its output parameter, through the line itself.
                valueobject.CommandParameter = Param;


                return Param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the update command for an existing line, keyed by the line's own store, date and
        /// order number. Unlike the insert, it sends no line number, warehouse, return flag or
        /// shipping status.
        /// </summary>
        public CommandParameter sp_SaleOrderDetail_Update(SaleOrderDetail valueobject)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSD_Update");


                Param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                Param.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString("00"));
                Param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                Param.AddParameter("@BillType", ConvertUtil.Instance.ToString("10"));
                Param.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));

                Param.AddParameter("@TaxSalesH_CODE", ConvertUtil.Instance.ToString(valueobject.TaxSalesH_CODE));

                Param.AddParameter("@ItemType", ConvertUtil.Instance.ToString(valueobject.ItemType));
                Param.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(valueobject.Item_CODE));
                Param.AddParameter("@Status", ConvertUtil.Instance.ToString(valueobject.Status));
                Param.AddParameter("@Quantity", ConvertUtil.Instance.ToDecimal(valueobject.InQty));

                Param.AddParameter("@Cost", ConvertUtil.Instance.ToDecimal(valueobject.CostEach));
                Param.AddParameter("@SalesPrice", ConvertUtil.Instance.ToDecimal(valueobject.Price));
                Param.AddParameter("@SalesFullPrice", ConvertUtil.Instance.ToDecimal(valueobject.Price));

                Param.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueobject.Amount));
                Param.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));

                valueobject.CommandParameter = Param;

                return Param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the delete command, keyed by store, date, order number and the line's INO; no
        /// amounts or item fields are sent.
        /// </summary>
        public CommandParameter sp_SaleOrderDetail_Delete(SaleOrderDetail valueobject)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_PurchaseOrderDetail_Delete");


                Param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueobject.Store_CODE));
                Param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueobject.HDATE));
                Param.AddParameter("@HNO", ConvertUtil.Instance.ToString(valueobject.HNO));
                Param.AddParameter("@INO", ConvertUtil.Instance.ToString(valueobject.INO));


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
        /// Builds one command per changed line, in the same order as the list, so the commands keep
        /// that order when they are run.
        /// </summary>
        public List<CommandParameter> SaveData(CommandParameter saleOrderParam, List<SaleOrderDetail> SaleOrderDetailList)
        {
            List<CommandParameter> CommandList = new List<CommandParameter>();
            // Line numbers start at 1 and advance only on inserts. For states Inserted, Modified,
            // Inserted, Deleted, the two inserts get SNO 1 and 2, and the update and delete carry
            // no SNO.
            int SNO = 1;
            foreach (SaleOrderDetail valueobject in SaleOrderDetailList)
            {
                // Lines in any other state, such as the Extracted lines from FillData, add no
                // command. An empty list returns an empty command list.
                switch (valueobject.RowState)
                {
                    case E_RowState.Inserted:
                        CommandList.Add(this.sp_SaleOrderDetail_Insert(saleOrderParam, valueobject, SNO));
                        SNO = SNO + 1;
                        break;
                    case E_RowState.Modified:
                        CommandList.Add(this.sp_SaleOrderDetail_Update(valueobject));
                        break;
                    case E_RowState.Deleted:
                        CommandList.Add(this.sp_SaleOrderDetail_Delete(valueobject));
                        break;
                }
            }
            return CommandList;
        }

        /// <summary>
        /// Maps each row of the result table into a line object; an empty table gives an empty
        /// list.
        /// </summary>
        public List<SaleOrderDetail> FillData(DataTable dt)
        {
            try
            {

                List<SaleOrderDetail> SaleOrderDetailList = new List<SaleOrderDetail>();

                foreach (DataRow dr in dt.Rows)
                {
                    // The Quantity column fills both OrderQuantity and InQty, and SalesPrice fills
                    // both Price and OutPrice, so the insert and update builders each find the
                    // value they read.
                    SaleOrderDetail valueobject = new SaleOrderDetail
                    {
                        Store_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE"),
                        HDATE = ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE"),
                        HNO = ConvertUtil.Instance.DataRowFieldValue(dr, "HNO"),
                        Status = ConvertUtil.Instance.DataRowFieldValue(dr, "Status"),

                        Item_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Item_CODE"),
                        OrderQuantity = ConvertUtil.Instance.DataRowFieldValue(dr, "Quantity"),
                        InQty = ConvertUtil.Instance.DataRowFieldValue(dr, "Quantity"),
                        Price = ConvertUtil.Instance.DataRowFieldValue(dr, "SalesPrice"),
                        TaxSalesH_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxSalesH_CODE"),
                        Rate = ConvertUtil.Instance.DataRowFieldValue(dr, "Rate"),
                        Amount = ConvertUtil.Instance.DataRowFieldValue(dr, "Amount"),
                        Tax = ConvertUtil.Instance.DataRowFieldValue(dr, "Tax"),
                        Note = ConvertUtil.Instance.DataRowFieldValue(dr, "Note"),


                        ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemName"),
                        ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, "ItemType"),
                        SerialMultiSection = ConvertUtil.Instance.DataRowFieldValue(dr, "SerialMultiSection"),
                        Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, "Barcode"),
                        Standard = ConvertUtil.Instance.DataRowFieldValue(dr, "Standard"),
                        UnitCodeName = ConvertUtil.Instance.DataRowFieldValue(dr, "UnitCodeName"),

                        MinInQty = ConvertUtil.Instance.DataRowFieldValue(dr, "MinInQty"),
                        InUnit = ConvertUtil.Instance.DataRowFieldValue(dr, "InUnit"),

                        OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "SalesPrice"),

                        DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC1"),
                        DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC2"),
                        DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, "DESC3")
                    };


                    // TotalAmt is derived, not read. Amount 1000 and Tax 100 give "1100", and
                    // because the string comes from decimal.ToString, its format follows the
                    // current culture.
                    decimal Tax = ConvertUtil.Instance.ToDecimal(valueobject.Tax);
                    decimal Amount = ConvertUtil.Instance.ToDecimal(valueobject.Amount);
                    valueobject.TotalAmt = (Amount + Tax).ToString();
                    // Marking the line Extracted keeps SaveData from building a command for it
                    // until its state is changed.
                    valueobject.RowState = E_RowState.Extracted;
                    SaleOrderDetailList.Add(valueobject);
                }

                return SaleOrderDetailList;
            }
            catch
            {
                throw;
            }
        }
    }
}
