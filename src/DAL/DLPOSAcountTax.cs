/*
 * Works out the tax on a single amount under one tax code and turns the resulting per-tax
 * breakdown into database insert commands. convertToPOSH wraps the amount in a one-line sale and
 * lets StoreTax compute its tax. ChangePOSH then totals the sale, and the sale's POSTAX rows are
 * copied into the POSAccountTax field, which getDataList returns. GetSaveParam later numbers those
 * rows and builds one sp_PB_POSAccountTax_Insert command per row through sp_POSACCOUNT_TAC_Insert.
 * The field is replaced on each convertToPOSH call, so getDataList reflects only the latest one.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Object.ValueObject;
using Retail.Util;
using System;
using System.Collections.Generic;

namespace Retail.DataLayer.DAL
{
    public class DLPOSAcountTax : CDataLayerBase
    {
        /// <summary>
        /// Holds the tax rows from the most recent convertToPOSH call; it starts empty, so
        /// getDataList returns an empty list until that call is made.
        /// </summary>
        private List<POSAccountTax> POSAccountTax = new List<POSAccountTax>();

        /// <summary>
        /// Returns the sale's Tax rounded to AmountPointCount decimals with rounding mode 0, after
        /// StoreTax has set the tax for a sale built from the amount. The amount string is copied
        /// into every price field so the single line reads as one unit sold at that price.
        /// </summary>
        public decimal convertToPOSH(string amount, string taxCode, List<POSAccountTax> POSAccountTaxList)
        {
            POSH posh_m = new POSH();
            POSD posD = new POSD();
            posD.TaxSalesH_CODE = taxCode;
            // Quantity 1 makes the cost-times-quantity and price-times-quantity products in
            // ChangePOSH equal the amount itself.
            posD.Quantity = "1";
            posD.Cost = amount;
            posD.DefaultPrice = amount;
            posD.SalesPrice = amount;
            posD.SalesFullPrice = amount;
            posD.Amount = amount;
            posh_m.POSDList.Add(posD);
            // Runs before ChangePOSH because ChangePOSH sums each line's Tax into the sale totals.
            StoreTax.Instance.SetQuotationPOSHTax(posh_m);

            ChangePOSH(posh_m);

            // Replaces, rather than appends to, the list that getDataList exposes.
            POSAccountTax = ConvertToPosAccountTax(posh_m);

            return ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(posh_m.Tax, LoginSystem.Instance.AmountPointCount, 0));
        }

        /// <summary>
        /// Recomputes the sale's header totals from its lines and tenders and writes them back onto
        /// posh; it returns nothing and only changes the object passed in.
        /// </summary>
        private void ChangePOSH(POSH posh)
        {

            try
            {
                decimal itemAmount = 0;
                decimal discountAmount = 0;
                decimal voucherAmount = 0;
                decimal storeCreditPayment = 0;
                decimal creditAmount = 0;
                decimal amount = 0;
                decimal tax = 0;
                decimal tenderAmount = 0;

                decimal itemCost = 0;
                decimal total = 0;

                decimal standardCost = 0;
                decimal avgCost = 0;

                // Voucher, store credit and ECREDIT lines only add their Amount to their own
                // total; a line of any other kind that is not NORMAL adds to no total.
                posh.POSDList.ForEach(posD =>
                {
                    // An open-price line with a zero amount falls back to its default price before
                    // being summed.
                    if (ConvertUtil.Instance.ToDecimal(posD.Amount) == 0 && posD.Item.OpenPrice)
                    {
                        posD.Amount = posD.DefaultPrice;
                        posD.SalesPrice = posD.DefaultPrice;
                    }
                    decimal itemAmount_1 = ConvertUtil.Instance.ToDecimal(posD.Amount);
                    decimal tax_1 = ConvertUtil.Instance.ToDecimal(posD.Tax);
                    if (posD.ItemKind == POSD.E_ItemKind.VOUCHER)
                    {
                        voucherAmount += itemAmount_1;
                    }
                    else if (posD.ItemKind == POSD.E_ItemKind.STORECREDIT)
                    {
                        storeCreditPayment += itemAmount_1;
                    }
                    else if (posD.ItemKind == POSD.E_ItemKind.ECREDIT)
                    {
                        creditAmount += itemAmount_1;
                    }
                    //没写错，不要修改
                    else if (posD.ItemKind == POSD.E_ItemKind.NORMAL)
                    {
                        decimal discountAmount_1 = ConvertUtil.Instance.ToDecimal(posD.DiscountAmount);
                        // Example: Amount 100, Tax 10 and DiscountAmount 5 give 115, the gross
                        // before discount, which is added to itemAmount below while amount gets
                        // 100 and tax gets 10.
                        posD.DiscountBeforeAmount = ConvertUtil.Instance.RoundAmount(itemAmount_1 + tax_1 + discountAmount_1, 15, LoginSystem.Instance.RountType1);
                        //汇总成本信息
                        itemCost += ConvertUtil.Instance.ToDecimal(posD.Cost) * ConvertUtil.Instance.ToDecimal(posD.Quantity);
                        itemAmount += ConvertUtil.Instance.ToDecimal(posD.DiscountBeforeAmount);
                        discountAmount += ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(discountAmount_1, LoginSystem.Instance.AmountPointCount, 0));
                        amount += itemAmount_1;
                        tax += tax_1;
                        standardCost += ConvertUtil.Instance.ToDecimal(posD.StandardCost) * ConvertUtil.Instance.ToDecimal(posD.Quantity);
                        avgCost += ConvertUtil.Instance.ToDecimal(posD.AvgCost) * ConvertUtil.Instance.ToDecimal(posD.Quantity);
                    }
                    // Runs for every line kind after the sums above, so the stored
                    // DiscountBeforeAmount ends up as DefaultPrice times Quantity, while
                    // itemAmount already holds the earlier value.
                    posD.DiscountBeforeAmount = (ConvertUtil.Instance.ToDecimal(posD.DefaultPrice) * ConvertUtil.Instance.ToDecimal(posD.Quantity)).ToString();
                });

                posh.POSACList.ForEach(pOSAC =>
                {
                    tenderAmount += ConvertUtil.Instance.ToDecimal(pOSAC.PayAmount);
                });


                // Most totals keep 15 decimals with the login's rounding type; only DiscountAmount
                // and Total are cut to AmountPointCount decimals with mode 0.
                posh.TenderAmount = ConvertUtil.Instance.RoundAmount(tenderAmount, 15, LoginSystem.Instance.RountType1);
                posh.ItemAmount = ConvertUtil.Instance.RoundAmount(itemAmount, 15, LoginSystem.Instance.RountType1);
                posh.DiscountAmount = ConvertUtil.Instance.RoundAmount(discountAmount, LoginSystem.Instance.AmountPointCount, 0);
                posh.VoucherAmount = ConvertUtil.Instance.RoundAmount(voucherAmount, 15, LoginSystem.Instance.RountType1);
                posh.StoreCreditPayment = ConvertUtil.Instance.RoundAmount(storeCreditPayment, 15, LoginSystem.Instance.RountType1);
                posh.CreditAmount = ConvertUtil.Instance.RoundAmount(creditAmount, 15, LoginSystem.Instance.RountType1);
                posh.ItemCost = ConvertUtil.Instance.RoundAmount(itemCost, 15, LoginSystem.Instance.RountType1);
                posh.Amount = ConvertUtil.Instance.RoundAmount(amount, 15, LoginSystem.Instance.RountType1);
                posh.Tax = ConvertUtil.Instance.RoundAmount(tax, 15, LoginSystem.Instance.RountType1);
                // Total adds the unrounded net amount, tax, voucher, store credit and credit to
                // the header's shipping amount and shipping tax; for example, 100 + 10 + 0 + 0 + 0
                // + 5 + 1 gives 116.
                total += ConvertUtil.Instance.ToDecimal(amount);
                total += ConvertUtil.Instance.ToDecimal(tax);
                total += ConvertUtil.Instance.ToDecimal(voucherAmount);
                total += ConvertUtil.Instance.ToDecimal(storeCreditPayment);
                total += ConvertUtil.Instance.ToDecimal(creditAmount);
                total += ConvertUtil.Instance.ToDecimal(posh.ShipAmount);
                total += ConvertUtil.Instance.ToDecimal(posh.ShipTax);

                posh.StandardCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(standardCost, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1));
                posh.AvgCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(avgCost, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1));
                posh.Total = ConvertUtil.Instance.RoundAmount(total, LoginSystem.Instance.AmountPointCount, 0);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies each POSTAX row of the sale into a new POSAccountTax with fixed numbers HNO
        /// 000001, INO 01 and SNO 1, and with the bill date from LoginPOS. An empty POSTAXList
        /// yields an empty list.
        /// </summary>
        private List<POSAccountTax> ConvertToPosAccountTax(POSH posh_m)
        {
            List<POSAccountTax> list = new List<POSAccountTax>();

            foreach (POSTAX posTax in posh_m.POSTAXList)
            {
                POSAccountTax posAccountTax = new POSAccountTax();

                posAccountTax.BillType = posTax.BillType;
                posAccountTax.FullTax = posTax.FullTax;
                posAccountTax.HDATE = LoginPOS.Instance.GetBillHDATE();
                posAccountTax.HNO = "000001";
                posAccountTax.INO = "01";
                posAccountTax.POS_CODE = posTax.POS_CODE;
                posAccountTax.ItemAmountSum = posTax.ItemAmountSum;
                posAccountTax.Rate = posTax.Rate;
                posAccountTax.SNO = 1;
                posAccountTax.Tax = posTax.Tax;
                posAccountTax.TaxTargetAmount = posTax.TaxTargetAmount;
                posAccountTax.Tax_Code = posTax.Tax_Code;
                posAccountTax.MRATaxType = posTax.MRATaxType;
                posAccountTax.RowState = E_RowState.InsertRow;
                posAccountTax.RowState = E_RowState.OriginalRow;
                list.Add(posAccountTax);
            }


            return list;
        }

        /// <summary>
        /// Builds one insert command per entry, in list order. The parameter has the same name as
        /// the field, so only the list passed in is used. Entries are changed in place: SNO is set
        /// to 1 and INO to the entry's 1-based position, so three rows get INO 1, 2 and 3,
        /// replacing the 01 set by ConvertToPosAccountTax.
        /// </summary>
        public List<CommandParameter> GetSaveParam(List<POSAccountTax> POSAccountTax)
        {
            try
            {
                List<CommandParameter> commandParameterList = new List<CommandParameter>();
                int Index = 1;
                foreach (POSAccountTax posAccountTax in POSAccountTax)
                {
                    posAccountTax.SNO = 1;//确保每次都是1
                    posAccountTax.INO = ConvertUtil.Instance.ToString(Index);
                    Index++;
                    commandParameterList.Add(sp_POSACCOUNT_TAC_Insert(posAccountTax));
                }
                return commandParameterList;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 创建savePOSAccountTAX对应的commandParameter
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_POSACCOUNT_TAC_Insert(POSAccountTax valueobject)
        {
            try
            {
                // INO and SNO are sent as integers and the amounts as decimals, while Store_CODE,
                // POS_CODE, HDATE, BillType and HNO go as they are stored on the object.
                CommandParameter parameter = new CommandParameter("sp_PB_POSAccountTax_Insert");

                parameter.AddParameter("@Store_CODE", valueobject.Store_CODE);
                parameter.AddParameter("@POS_CODE", valueobject.POS_CODE);
                parameter.AddParameter("@HDATE", valueobject.HDATE);
                parameter.AddParameter("@BillType", valueobject.BillType);
                parameter.AddParameter("@HNO", valueobject.HNO);
                parameter.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueobject.INO));
                parameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueobject.SNO));
                parameter.AddParameter("@Tax_Code", ConvertUtil.Instance.ToString(valueobject.Tax_Code));
                parameter.AddParameter("@TaxTargetAmount", ConvertUtil.Instance.ToDecimal(valueobject.TaxTargetAmount));
                parameter.AddParameter("@FullTax", ConvertUtil.Instance.ToDecimal(valueobject.FullTax));
                parameter.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(valueobject.Tax));
                parameter.AddParameter("@Rate", ConvertUtil.Instance.ToDecimal(valueobject.Rate));
                parameter.AddParameter("@MRATaxType", ConvertUtil.Instance.ToString(valueobject.MRATaxType));
                // The command is also kept on the row object so it can be reached from the row
                // later.
                valueobject.CommandParameter = parameter;

                return parameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the field itself rather than a copy, so the numbering that GetSaveParam writes
        /// into these rows shows up here.
        /// </summary>
        public List<POSAccountTax> getDataList()
        {
            return POSAccountTax;
        }
    }
}
