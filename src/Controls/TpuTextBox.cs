#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// Word-wrapped text that the pendant keys scroll: a line for Up/Down, a page for
    /// PageUp/PageDown.
    /// </summary>
    public class TpuTextBox : TpuScrollableControlBase
    {
        #region Fields
        private StringAlignment _alignment = StringAlignment.Near;
        private StringAlignment _lineAlignment = StringAlignment.Near;
        /// <summary>
        /// How many pixels of the text are scrolled out at the top.
        /// </summary>
        private int _offset;
        #endregion Fields

        #region Properties
        public StringAlignment Alignment
        {
            get { return _alignment; }
            set { _alignment = value; Invalidate(); }
        }

        public StringAlignment LineAlignment
        {
            get { return _lineAlignment; }
            set { _lineAlignment = value; Invalidate(); }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Scrolls the text for Up, Down, PageUp and PageDown; returns whether the key was one of
        /// them.
        /// </summary>
        public bool OnTpuKeyChar(TpuKeyEventArgs tpuKey)
        {
            int line = Font.Height;
            int page = Math.Max(line, ClientSize.Height - line);
            switch (tpuKey.KeyData)
            {
                case enumKeys.Up:
                    ScrollTo(_offset - line);
                    return true;
                case enumKeys.Down:
                    ScrollTo(_offset + line);
                    return true;
                case enumKeys.PageUp:
                    ScrollTo(_offset - page);
                    return true;
                case enumKeys.PageDown:
                    ScrollTo(_offset + page);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Scrolls to the offset, kept between the top and the last line at the bottom.
        /// </summary>
        private void ScrollTo(int offset)
        {
            int textHeight;
            using (Graphics graphics = CreateGraphics())
                textHeight = (int)Math.Ceiling(graphics.MeasureString(Text, Font, ClientSize.Width - 4).Height);
            _offset = Math.Max(0, Math.Min(offset, textHeight - (ClientSize.Height - 4)));
            Invalidate();
        }
        #endregion Methods

        #region Painting
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            _offset = 0;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = _alignment;
                format.LineAlignment = _lineAlignment;
                RectangleF area = new RectangleF(2, 2 - _offset, ClientSize.Width - 4, ClientSize.Height - 4 + _offset);
                e.Graphics.SetClip(new Rectangle(2, 2, ClientSize.Width - 4, ClientSize.Height - 4));
                e.Graphics.DrawString(Text, Font, brush, area, format);
                e.Graphics.ResetClip();
            }
            base.OnPaint(e);
        }
        #endregion Painting
    }
}
