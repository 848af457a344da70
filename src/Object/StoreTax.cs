using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// 로그인한 매장의 판매 세금 묶음 (Singleton): TaxSalesH 마다 TaxSalesD 와 그 Tax
    /// </summary>
    public class StoreTax
    {
        #region Instance
        private static readonly StoreTax m_Instance = new StoreTax();
        public static StoreTax Instance { get { return m_Instance; } }

        private StoreTax()
        {
            TaxSalesHList = new List<TaxSalesH>();
        }
        #endregion

        public List<TaxSalesH> TaxSalesHList { get; set; }
    }
}
