/*
 * Places a form centered in the working area of the screen that shows it.
 */
using System.Windows.Forms;

namespace Retail.Util
{
    /// <summary>
    /// 화면 관련 Util
    /// </summary>
    public class SystemUtil
    {
        #region Instance
        private static readonly SystemUtil m_Instance = new SystemUtil();
        public static SystemUtil Instance { get { return m_Instance; } }
        private SystemUtil() { }
        #endregion

        public enum E_Location { Center }

        /// <summary>Form을 작업 영역의 location에 놓는다.</summary>
        public void SetFormLocation(Form form, E_Location location)
        {
            Screen screen = Screen.FromControl(form);
            // E_Location has only Center, and this centers whatever is passed. A 1920-wide area at
            // Left 0 with an 800-wide form gives Left = (1920 - 800) / 2 = 560.
            form.Left = screen.WorkingArea.Left + (screen.WorkingArea.Width - form.Width) / 2;
            form.Top = screen.WorkingArea.Top + (screen.WorkingArea.Height - form.Height) / 2;
        }
    }
}
