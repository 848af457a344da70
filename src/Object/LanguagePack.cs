/*
 * Holds one text entry translated into several languages, one string property per language, and
 * lets callers read or write a language by its property name at run time. The indexer resolves the
 * name through reflection on every access; unknown names read as null and writes to them are
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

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

        /// <summary>
        /// 언어 필드 이름(English, Korean, ...: 직원의 UseLanguageField)의 글. 없는 이름이면 null, 쓰기는 무시
        /// </summary>
        public string this[string languagefield]
        {
            get
            {
                PropertyInfo property = LanguageProperty(languagefield);
                // The cast cannot fail because LanguageProperty returns only string-typed
                // properties; an unset language also reads as null, so null does not tell an
                // unknown name from an empty one.
                return property == null ? null : (string)property.GetValue(this, null);
            }
            set
            {
                PropertyInfo property = LanguageProperty(languagefield);
                if (property != null) property.SetValue(this, value, null);
            }
        }

        private PropertyInfo LanguageProperty(string languagefield)
        {
            if (string.IsNullOrEmpty(languagefield)) return null;
            // IgnoreCase lets "korean" match Korean, and a public string field such as Memo or ID
            // resolves too.
            PropertyInfo property = GetType().GetProperty(languagefield, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return property != null && property.PropertyType == typeof(string) ? property : null;
        }
    }
}
