using System;
using Retail.DataAccess;

namespace Retail.Object
{
    /// <summary>
    /// 로그인한 POS (Singleton). POS 화면이 시작과 영업 개시 때 채운다.
    /// </summary>
    public class LoginPOS
    {
        private static readonly LoginPOS m_Instance = new LoginPOS();
        public static LoginPOS Instance { get { return m_Instance; } }

        private LoginPOS()
        {
            POSMode = E_POSMode.Normal;
            SaleCount = new SaleCount();
        }

        /// <summary>POS 단말의 실행 방식</summary>
        public enum E_POSMode { Normal }

        /// <summary>본사 DB 접근 계층. 본사에 연결할 수 없으면 null</summary>
        public IAccessLayer BackofficeAccessLayer { get; set; }

        /// <summary>현재 배치(교대) 번호</summary>
        public string BatchNumber { get; set; }

        /// <summary>영업일 (yyyyMMdd). 비어 있으면 오늘</summary>
        public string BillHDATE { get; set; }

        /// <summary>이 단말에서 MRA 전자 영수증을 쓰는가</summary>
        public bool MRA_Enabled { get; set; }

        public string POSCode { get; set; }

        /// <summary>POS DB 접근 계층</summary>
        public IAccessLayer POSAccessLayer { get; set; }

        public E_POSMode POSMode { get; set; }

        public SaleCount SaleCount { get; set; }

        public string StoreCode { get; set; }

        /// <summary>본사 DB를 쓸 수 있는지</summary>
        public bool BackofficeState()
        {
            return BackofficeAccessLayer != null;
        }

        /// <summary>전표에 쓰는 영업일 (yyyyMMdd)</summary>
        public string GetBillHDATE()
        {
            return string.IsNullOrEmpty(BillHDATE) ? DateTime.Now.ToString("yyyyMMdd") : BillHDATE;
        }

        /// <summary>현재 배치 번호</summary>
        public string GetBatchNumber()
        {
            return BatchNumber;
        }
    }
}
