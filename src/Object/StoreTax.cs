using System.Collections.Generic;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// 매장의 세금 설정 (Singleton): 세금 그룹(TaxSalesH)과 그 세금들. POS가 로그인 때 채운다.
    /// </summary>
    public class StoreTax
    {
        private static readonly StoreTax m_Instance = new StoreTax();
        public static StoreTax Instance { get { return m_Instance; } }

        private StoreTax()
        {
            TaxSalesHList = new List<TaxSalesH>();
        }

        public List<TaxSalesH> TaxSalesHList { get; set; }

        /// <summary>
        /// 세금 그룹 taxsalesh_code의 세율로 수량 x 단가의 세금(taxprice)과 세금 포함 금액(taxamount)을 구한다.
        /// 세금 그룹의 TaxAdd가 "0"이면 세금을 더하고, 아니면 단가에 세금이 들어 있다. taxcode가 있으면 그 세금만 센다
        /// </summary>
        public void GetTax(decimal quantity, decimal price, string taxsalesh_code, string taxcode, ref decimal taxamount, ref decimal taxprice)
        {
            decimal amount = quantity * price;
            decimal rate = 0;
            TaxSalesH taxsalesh = TaxSalesHList.Find(p => p.TaxSalesH_CODE == taxsalesh_code);
            if (taxsalesh != null && taxsalesh.TaxSalesDList != null)
            {
                foreach (TaxSalesD taxsalesd in taxsalesh.TaxSalesDList)
                {
                    if (string.IsNullOrEmpty(taxcode) || taxsalesd.Tax.Tax_Code == taxcode) rate += ConvertUtil.Instance.ToDecimal(taxsalesd.Tax.Rate);
                }
            }
            bool taxadd = taxsalesh == null || taxsalesh.TaxAdd == "0";
            taxprice = taxadd ? amount * rate / 100 : amount - amount * 100 / (100 + rate);
            taxamount = taxadd ? amount + taxprice : amount;
        }

        /// <summary>
        /// 견적 전표의 세금: 줄마다 그 세금 그룹의 세율을 금액에 곱해 줄의 Tax에 넣고, 세금 코드마다
        /// POSTAX 한 줄(대상 금액, 세금)을 전표의 POSTAXList에 새로 만든다.
        /// </summary>
        public void SetQuotationPOSHTax(POSH posh)
        {
            posh.POSTAXList = new List<POSTAX>();
            foreach (POSD posd in posh.POSDList)
            {
                decimal amount = ConvertUtil.Instance.ToDecimal(posd.Amount);
                decimal linetax = 0;
                TaxSalesH taxsalesh = TaxSalesHList.Find(p => p.TaxSalesH_CODE == posd.TaxSalesH_CODE);
                if (taxsalesh != null && taxsalesh.TaxSalesDList != null)
                {
                    foreach (TaxSalesD taxsalesd in taxsalesh.TaxSalesDList)
                    {
                        Tax tax = taxsalesd.Tax;
                        decimal fulltax = amount * ConvertUtil.Instance.ToDecimal(tax.Rate) / 100;
                        linetax += fulltax;
                        POSTAX postax = posh.POSTAXList.Find(p => p.Tax_Code == tax.Tax_Code);
                        if (postax == null)
                        {
                            postax = new POSTAX { Store_CODE = posh.Store_CODE, POS_CODE = posh.POS_CODE, HDATE = posh.HDATE, HNO = posh.HNO, BillType = posh.BillType, Tax_Code = tax.Tax_Code, Rate = tax.Rate, MRATaxType = tax.MRATaxType, RowState = E_RowState.Added };
                            posh.POSTAXList.Add(postax);
                        }
                        postax.TaxTargetAmount = (ConvertUtil.Instance.ToDecimal(postax.TaxTargetAmount) + amount).ToString();
                        postax.ItemAmountSum = postax.TaxTargetAmount;
                        postax.FullTax = (ConvertUtil.Instance.ToDecimal(postax.FullTax) + fulltax).ToString();
                        postax.Tax = ConvertUtil.Instance.RoundAmount(postax.FullTax, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                    }
                }
                posd.Tax = ConvertUtil.Instance.RoundAmount(linetax, 15, LoginSystem.Instance.RountType1);
            }
        }
    }
}
