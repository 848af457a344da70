/*
 * Holds a short member record of code, name, group, last visit date and HIDE, all strings, without
 * row state or command parameter.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// MemberCompact Value Object
    /// </summary>
    public class MemberCompact
    {
        public string HIDE { get; set; }
        public string LastVisitDate { get; set; }
        public string Member_CODE { get; set; }
        public string Name { get; set; }
        public string UserGroup { get; set; }
    }
}
