/*
 * Plain property bag with no behavior, and MenuManager holds one as m_MenuFormManager.
 * CommandParameter is typed object, so reading a value back needs a cast to whatever type was
 * stored.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// MenuFormManager Value Object
    /// </summary>
    public class MenuFormManager
    {
        public object CommandParameter { get; set; }
        public string FormParameter { get; set; }
        public string FormSection { get; set; }
        public string MenuID { get; set; }
        public string MenuImage { get; set; }
        public string MenuSection { get; set; }
        public string MultiFormSection { get; set; }
        public E_RowState RowState { get; set; }
    }
}
