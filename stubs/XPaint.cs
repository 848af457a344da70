// Stand-in for DevExpress.Utils.Paint.XPaint (DevExpress WinForms), which can't be had here.
// Only the member the wait box calls. DevExpress switches its text drawing to GDI+ with it;
// WinForms here draws text one way only, so there is nothing to switch.
namespace DevExpress.Utils.Paint
{
    public class XPaint
    {
        public static void ForceTextRenderPaint()
        {
        }
    }
}
