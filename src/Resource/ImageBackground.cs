using System.Drawing;

namespace Retail.Resource
{
    /// <summary>
    /// 대기 메시지 창의 그림. 그림 파일은 없으므로 빈 그림(placeholder)을 준다.
    /// </summary>
    public class ImageBackground
    {
        public static Image progress_bar_left { get { return new Bitmap(10, 40); } }
        public static Image progress_bar_center { get { return new Bitmap(10, 40); } }
        public static Image progress_bar_right { get { return new Bitmap(10, 40); } }
        public static Image progress_icon { get { return new Bitmap(32, 32); } }
    }
}
