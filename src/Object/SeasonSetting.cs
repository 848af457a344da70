/*
 * Holds a season setting: its code and name, a setting option, three numbered values each paired
 * with a name, and the seasons it contains. It inherits from ValueObjectBase like Season.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// SeasonSetting Value Object
    /// </summary>
    public class SeasonSetting : ValueObjectBase
    {
        /// <summary>
        /// The constructor creates SeasonList so that seasons can be added right away. Every string
        /// starts as null.
        /// </summary>
        public SeasonSetting()
        {
            SeasonList = new List<Season>();
        }

        public string AfterAddValue { get; set; }
        public string BeforeAddValue { get; set; }
        public string EmployeeName { get; set; }
        public string HIDE { get; set; }
        public string MoonSetting { get; set; }
        public string MoonSettingName { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string SeasonCode { get; set; }
        public List<Season> SeasonList { get; set; }
        public string SeasonName { get; set; }
        public string SettingOption { get; set; }
        public string SettingOptionName { get; set; }
        /// <summary>
        /// Each SettingValueN is paired with a SettingValueNName, and nothing here keeps a value
        /// and its name in step.
        /// </summary>
        public string SettingValue1 { get; set; }
        public string SettingValue1Name { get; set; }
        public string SettingValue2 { get; set; }
        public string SettingValue2Name { get; set; }
        public string SettingValue3 { get; set; }
        public string SettingValue3Name { get; set; }
    }
}
