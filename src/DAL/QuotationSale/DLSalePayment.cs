/*
 * Builds and runs the stored-procedure commands that save a sales payment and its detail rows.
 * SaveData gets the command list from GetSaveParam and hands it to ExecProc. The list holds the
 * header's sp_PB_SalesPayment_Insert command first, followed by one
 * sp_PB_SalesPaymentDetails_Insert command per detail. Each detail command reuses the header's
 * @Customer_CODE parameter, so the header command has to be built before the details. Every built
 * command is also stored on the object it came from.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Object.ValueObject.QuotationSale;
using Retail.Resource;
using Retail.Util;
using System.Collections.Generic;

namespace Retail.DataLayer.DAL.QuotationSale
{
    public class DLSalePayment : CDataLayerBase
    {
        public DLSalePayment()
        {

        }

        /// <summary>
        /// Stores the given access layer in the base class's AccessLayer property.
        /// </summary>
        public DLSalePayment(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the same payment object it was given, which now carries the command built for
        /// it.
        /// </summary>
        public object SaveData(SalesPayment salePayment)
        {
            
            List<CommandParameter> lstParam = GetSaveParam(salePayment);
            ExecProc(ref lstParam);
            return salePayment;
        }

        public List<CommandParameter> GetSaveParam(SalesPayment salePayment)
        {

            try
            {
                List<CommandParameter> lstParam = new List<CommandParameter>();


                CommandParameter saleParam = sp_SalePayment_Insert(salePayment);
                lstParam.Add(saleParam);
                // Passing the header command lets each detail copy @Customer_CODE from it.
                lstParam.AddRange(GetSaveParam(saleParam, salePayment.SalesPaymentDetailList));

                return lstParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every header value, TotalAmount included, is converted to a string before it is added.
        /// </summary>
        public CommandParameter sp_SalePayment_Insert(SalesPayment salePayment)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_SalesPayment_Insert");
                parameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(salePayment.Store_CODE));
                parameter.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(salePayment.POS_CODE));
                parameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(salePayment.HDATE));
                parameter.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(salePayment.Customer_CODE));
                parameter.AddParameter("@TotalAmount", ConvertUtil.Instance.ToString(salePayment.TotalAmount));
                parameter.AddParameter("@Note", ConvertUtil.Instance.ToString(salePayment.Note));
                salePayment.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a command for sp_PB_SalesPaymentDetails_Update_OrderStatus keyed by bill number
        /// and receipt number, with all values sent as strings. It is not part of the list that
        /// GetSaveParam builds.
        /// </summary>
        public CommandParameter sp_update_OrderStatus(SalesPaymentDetails salesPaymentDetails)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_SalesPaymentDetails_Update_OrderStatus");
                parameter.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(salesPaymentDetails.BillNumber));
                parameter.AddParameter("@PaymentReceiptNumber", ConvertUtil.Instance.ToString(salesPaymentDetails.PaymentReceiptNumber));
                parameter.AddParameter("@OrderStatus", ConvertUtil.Instance.ToString(salesPaymentDetails.OrderStatus));
                parameter.AddParameter("@RemainingAmount", ConvertUtil.Instance.ToString(salesPaymentDetails.RemainingAmount));
                parameter.AddParameter("@Amount", ConvertUtil.Instance.ToString(salesPaymentDetails.Amount));
                salesPaymentDetails.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }


        public List<CommandParameter> GetSaveParam(CommandParameter saleParam, List<SalesPaymentDetails> SalesPaymentDetailList)
        {
            try
            {
                List<CommandParameter> lstParam = new List<CommandParameter>();

                // An empty detail list gives an empty result.
                foreach (SalesPaymentDetails paymentDetails in SalesPaymentDetailList)
                {
                    lstParam.Add(sp_SalesPaymentDetails_Insert(saleParam, paymentDetails));
                }
                return lstParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_SalesPaymentDetails_Insert(CommandParameter saleParam, SalesPaymentDetails SalesPaymentDetail)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_SalesPaymentDetails_Insert");

                // When the header command is null, the detail command gets no @Customer_CODE
                // parameter.
                if (saleParam != null)
                {
                    parameter.AddParameter(saleParam.GetSqlParam("@Customer_CODE"));
                }

                // BillNumber is sent as @InvoiceNumber, and these values are passed without
                // conversion, unlike the header's values.
                parameter.AddParameter("@InvoiceNumber", SalesPaymentDetail.BillNumber);
                parameter.AddParameter("@BillType", SalesPaymentDetail.BillType);
                parameter.AddParameter("@Amount", SalesPaymentDetail.Amount);
                parameter.AddParameter("@Account_Code", SalesPaymentDetail.ACCOUNT_CODE);

                SalesPaymentDetail.CommandParameter = parameter;
                return parameter;
            }
            catch
            {
                throw;
            }
        }

    }
}
