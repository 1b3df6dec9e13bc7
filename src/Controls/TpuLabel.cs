#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// A line of text, placed by Alignment (horizontal) and LineAlignment (vertical).
    /// </summary>
    public class TpuLabel : TpuControlBase
    {
        #region Fields
        private StringAlignment _alignment = StringAlignment.Near;
        private StringAlignment _lineAlignment = StringAlignment.Near;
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

        #region Painting
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text is drawn in OnPaint, so a new text shows only after a repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // NoWrap keeps the text on one line. Text that is too long is cut with an ellipsis
            // instead of wrapping below the control.
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = _alignment;
                format.LineAlignment = _lineAlignment;
                format.Trimming = StringTrimming.EllipsisCharacter;
                // ClientRectangle is the whole control, so the alignments place the text within
                // the full area.
                e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
            // The base call comes after the text, so a border is drawn over the text.
            base.OnPaint(e);
        }
        #endregion Painting
    }
}
