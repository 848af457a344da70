/*
 * Holds one menu record as settable properties with no logic. It links to a LanguagePack and a
 * MenuFormManager through the two m_ properties, and both stay null until assigned because no
 * constructor creates them.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// MenuManager Value Object
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// The AutoMail counters and the LastFailTime and LastSendedTime values are also strings,
        /// so counting or comparing times needs parsing first.
        /// </summary>
        public string AutoMailFailCounter { get; set; }
        public string AutoMailSendStrategy { get; set; }
        public string AutoSucessSentCounter { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string ExpansionCode { get; set; }
        /// <summary>
        /// LEVEL and SNO are strings, so ordering by them compares text unless parsed: "10" sorts
        /// before "2".
        /// </summary>
        public string LEVEL { get; set; }
        public string LanguageID { get; set; }
        public string LastFailTime { get; set; }
        public string LastSendedTime { get; set; }
        public string MEMO { get; set; }
        public string MenuID { get; set; }
        public string MenuSection { get; set; }
        public string ParentsID { get; set; }
        public E_RowState RowState { get; set; }
        public string SNO { get; set; }
        public string TitleName { get; set; }
        public string UIClass { get; set; }
        public string UIModule { get; set; }
        public string UseManage { get; set; }
        public LanguagePack m_LanguagePack { get; set; }
        public MenuFormManager m_MenuFormManager { get; set; }
    }
}
