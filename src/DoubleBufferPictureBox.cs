using System.Drawing;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
    /// <summary>
    /// PictureBox drawn through a back buffer, so that painting the mask does not flicker. It keeps
    /// the bitmap it is given; FrmMask paints that bitmap itself in its Paint handler.
    /// </summary>
    public class DoubleBufferPictureBox : PictureBox
    {
        private Bitmap bitmap;

        public DoubleBufferPictureBox()
        {
            DoubleBuffered = true;
        }

        public void SetBitmap(Bitmap bmp)
        {
            bitmap = bmp;
            Invalidate();
        }
    }
}
