using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// LanguagePack Value Object
    /// </summary>
    public class LanguagePack
    {
        public string Arabic { get; set; }
        public string Chinese { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string ID { get; set; }
        public string Insert_Date { get; set; }
        public string Italian { get; set; }
        public string Japanese { get; set; }
        public string Korean { get; set; }
        public string LanguageText { get; set; }
        public string Memo { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public E_RowState RowState { get; set; }
        public string Spanish { get; set; }
        public string TYPE { get; set; }
        public string Thai { get; set; }
        public string UserDefine { get; set; }
    }
}
