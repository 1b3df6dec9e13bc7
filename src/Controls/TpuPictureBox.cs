#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// Shows an image at its top left corner.
    /// </summary>
    public class TpuPictureBox : TpuControlBase
    {
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_image != null)
                e.Graphics.DrawImage(_image, 0, 0, _image.Width, _image.Height);
            // Called after the image so the border is drawn on top of it.
            base.OnPaint(e);
        }
    }
}
