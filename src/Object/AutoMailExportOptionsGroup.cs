/*
 * A plain property bag for one export options group: schedule and export kind are enum-typed,
 * CommandParameter is an object, and everything else is a string. Nothing is initialized, so a new
 * instance starts with null strings and the enums' default members.
 */
using System;
using System.Collections.Generic;
using RENRAVEL.Utils.SQLBackup;

namespace Retail.Object
{
    /// <summary>
    /// AutoMailExportOptionsGroup Value Object
    /// </summary>
    public class AutoMailExportOptionsGroup
    {
        public E_AutoMailSendSchedual AutoMailSendSchedual { get; set; }
        public string Body { get; set; }
        public string CmdParamID { get; set; }
        public object CommandParameter { get; set; }
        public string EmailRecipients { get; set; }
        public string ExportOptionsBase_XML_String { get; set; }
        public E_UGridExportOptions ExportOptions_Type { get; set; }
        public string GName { get; set; }
        public string HIDE { get; set; }
        public string OptionsGroup_Code { get; set; }
        public string Reg_Date { get; set; }
        public E_RowState RowState { get; set; }
        public string Title { get; set; }
    }
}
