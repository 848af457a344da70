/*
 * Shows a borderless, topmost wait box with a message and progress images, and lets any thread
 * close it through the static DoClose event. Control_Init subscribes each loaded form to DoClose,
 * RaiseDoCloseEvent fires the event, and F_DoClose unsubscribes the form and closes it on its UI
 * thread. OnLoad closes the form at once when UWaitMessageBoxThread.m_IsLoad is false.
 */
using System;
using System.Windows.Forms;
using Retail.Util;
using DevExpress.Utils.Paint;

namespace Retail.DataLayer
{
    public partial class UWaitMessageBox : Form
    {
        #region Variable

        /// <summary>
        /// The event is static, so one RaiseDoCloseEvent call reaches every subscribed wait box.
        /// </summary>
        public static event EventHandler DoClose;
        #endregion

        #region Init

        private UWaitMessageBox()
        {
        }

        string m_message;

        public UWaitMessageBox(string message)
        {
            try
            {
                InitializeComponent();
                m_message = message;
            }
            catch
            {
            }
        }

        private void Load_Image()
        {
            try
            {
                this.picLeft.BackgroundImage = Retail.Resource.ImageBackground.progress_bar_left;
                this.picCenter.BackgroundImage = Retail.Resource.ImageBackground.progress_bar_center;
                this.picRight.BackgroundImage = Retail.Resource.ImageBackground.progress_bar_right;
                this.picGif.Image = Retail.Resource.ImageBackground.progress_icon;
            }
            catch { }
        }
        /// <summary>
        /// Control을 초기화하는 메소드 
        /// 폼이 로드될 때 호출된다.
        /// </summary>
        private void Control_Init()
        {
            try
            {
                DoClose += new EventHandler(F_DoClose);
                XPaint.ForceTextRenderPaint();

                Load_Image();
                lblMessage.Text = m_message;
                // The label sizes itself to the text, so the form grows with the message. A
                // 44-pixel label gives a 264-pixel form, within the designer's 800-pixel maximum.
                this.Width = lblMessage.Width + 220;
                this.TopMost = true;
            }
            catch
            {
            }
        }

        #endregion

        #region Method

        public void SafeCloseTheForm()
        {

        }
        


        /// <summary>
        /// Handlers receive a null sender and null event args. With no subscribers, nothing
        /// happens.
        /// </summary>
        public static void RaiseDoCloseEvent()
        {
            if (DoClose != null)
            {
                DoClose(null, null);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // When the flag is false, the form closes during load. Control_Init never runs, so
                // the form never subscribes to DoClose.
                if (!UWaitMessageBoxThread.m_IsLoad && !IsDisposed)
                {
                    this.Close();
                }
                else
                {
                    base.OnLoad(e);
                    Control_Init();
                }
            }
            catch
            {
            }
        }
        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);
                SystemUtil.Instance.SetFormLocation(this, SystemUtil.E_Location.Center);
            }
            catch
            {
            }
        }
        private void F_DoClose(object sender, EventArgs e)
        {
            // Does nothing before the form's handle exists or after the form is disposed.
            if (IsHandleCreated && !IsDisposed)
            {
                // When the event is raised on another thread, the unsubscribe and Close are
                // marshalled to the form's UI thread with a blocking Invoke.
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (DoClose != null)
                        {
                            // Removing the handler stops later raises from reaching this closed
                            // form.
                            DoClose -= new EventHandler(F_DoClose);
                        }
                        this.Close();
                    });
                }
                else
                {
                    if (DoClose != null)
                    {
                        DoClose -= new EventHandler(F_DoClose);
                    }
                    this.Close();
                }

            }
        }

        #endregion
    }
}
