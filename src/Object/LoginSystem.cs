using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// 실행 중인 프로그램의 시스템 설정 (Singleton)
    /// </summary>
    public class LoginSystem
    {
        #region Instance
        private static readonly LoginSystem m_Instance = new LoginSystem();
        public static LoginSystem Instance { get { return m_Instance; } }

        private LoginSystem()
        {
            string basepath = AppDomain.CurrentDomain.BaseDirectory;
            BackofficeSetFile = Path.Combine(basepath, "Backoffice.set");
            POSSetFile = Path.Combine(basepath, "POS.set");
            Logger = new Logger(Path.Combine(basepath, "Log"));
            RountType1 = ConvertUtil.E_RoundType.Round;
            AmountPointCount = 2;
            GeneralMemberCode = string.Empty;
            DefaultCurrencyBAS = string.Empty;
        }
        #endregion

        public enum E_ProgramType { Backoffice, POS }

        #region 설정
        /// <summary>Retail 서비스(화면 없음)로 실행 중인지: 대기 메시지를 띄우지 않는다.</summary>
        public bool IsPOSRetailService { get; set; }

        /// <summary>저장된 Backoffice 연결 설정 파일</summary>
        public string BackofficeSetFile { get; set; }

        /// <summary>저장된 POS 연결 설정 파일</summary>
        public string POSSetFile { get; set; }

        public Logger Logger { get; set; }

        /// <summary>금액 반올림 방식</summary>
        public ConvertUtil.E_RoundType RountType1 { get; set; }

        /// <summary>금액 소수 자리 수</summary>
        public int AmountPointCount { get; set; }

        /// <summary>검색 조건 없이는 전체 조회를 막는다.</summary>
        public bool IsItemAllSearch { get; set; }
        public bool IsVendorAllSearch { get; set; }
        public bool IsMemberAllSearch { get; set; }

        /// <summary>시스템 언어를 쓰는지</summary>
        public bool IsSystemLanguage { get; set; }

        /// <summary>일반(비회원) 고객 코드</summary>
        public string GeneralMemberCode { get; set; }

        /// <summary>기본 통화 (BASD 코드)</summary>
        public string DefaultCurrencyBAS { get; set; }
        #endregion

        /// <summary>이 컴퓨터의 첫 IPv4 주소. 없으면 127.0.0.1</summary>
        public string LocalIPAddress
        {
            get
            {
                IPAddress address = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                    .FirstOrDefault(o => o.AddressFamily == AddressFamily.InterNetwork);
                return address == null ? IPAddress.Loopback.ToString() : address.ToString();
            }
        }

        /// <summary>검색 값들 중 비어 있지 않은 값('%' 제외)을 이어 붙인다. 검색 조건이 없으면 빈 문자열</summary>
        public string CheckSearchString(params string[] searchvalues)
        {
            return string.Concat(searchvalues.Select(s => (s ?? string.Empty).Trim().Trim('%')));
        }

        /// <summary>저장 내역을 Logger에 남긴다.</summary>
        public void WriteTraceLog(string category, string procedure, string tracedata)
        {
            Logger.WriteLog(string.Format("[{0}] {1} {2}", category, procedure, tracedata));
        }
    }
}
