/*
 * Shows a wait cursor and, optionally, a modal wait box on its own thread, with static fields
 * shared between Show and Close. Show saves the current cursor and sets m_IsLoad, so repeated Show
 * calls do nothing until Close clears the flag and restores that cursor. Both methods swallow all
 * exceptions.
 */
namespace Retail.DataLayer
{
    using Retail.Object;
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public class UWaitMessageBoxThread
    {
        public static bool m_IsLoad;
        private static string m_Message = "";
        private static Thread m_Thread = null;
        private static Cursor m_Cursor;



        public static void Show(string message, bool ShowWaitingForm = false, bool isIntended = false)
        {
            try
            {
                // In POS retail service mode, only calls with isIntended set take effect.
                if (!m_IsLoad && (!Retail.Object.LoginSystem.Instance.IsPOSRetailService || isIntended))
                {
                    m_Cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    m_Message = message;
                    if (ShowWaitingForm)
                    {
                        m_Thread = new Thread(new ThreadStart(UWaitMessageBoxThread.ShowForm));
                        m_Thread.IsBackground = true;
                        // WinForms dialogs need a single-threaded apartment. IsBackground lets the
                        // process exit while the box is still open.
                        m_Thread.SetApartmentState(ApartmentState.STA);
                        m_Thread.Start();
                    }
                    m_IsLoad = true;
                }
            }
            catch
            {
            }
        }

        private static void ShowForm()
        {
            try
            {
                using (UWaitMessageBox box = new UWaitMessageBox(m_Message))
                {
                    box.ShowDialog();
                }
            }
            catch
            {
            }
        }

        public static void Close(bool ShowWaitingForm = false)
        {
            try
            {
                // In service mode this does nothing unless an isIntended Show in that mode set
                // m_IsLoad.
                if (!Retail.Object.LoginSystem.Instance.IsPOSRetailService || m_IsLoad)
                {
                    m_IsLoad = false;
                    Cursor.Current = m_Cursor;
                    // Keeps raising the close event until the active form is no longer a wait box.
                    // With false nothing is closed, and only the cursor is restored.
                    while (ShowWaitingForm)
                    {
                        UWaitMessageBox.RaiseDoCloseEvent();
                        if (!(Form.ActiveForm is UWaitMessageBox))
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
        }
    }
}
