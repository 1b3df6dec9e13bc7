#region Using Directives

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// Base of the pendant's controls and screens: an optional border and an optional see-through
    /// background.
    /// </summary>
    public class TpuControlBase : UserControl
    {
        #region Fields
        /// <summary>
        /// The Resources folder beside the program, ending in a separator.
        /// </summary>
        private static readonly string _resourceFolder =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources") + Path.DirectorySeparatorChar;
        /// <summary>
        /// Set only through the property, which repaints.
        /// </summary>
        private bool _transparent;
        private BorderFrame _borderFrame = BorderFrame.None;
        #endregion Fields

        #region Properties
        public static string ResourceFolder
        {
            get { return _resourceFolder; }
        }

        /// <summary>
        /// Control.DoubleBuffered is protected; hiding it with a public property lets screens set
        /// it from outside.
        /// </summary>
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        /// <summary>
        /// True: the control paints no background of its own, so its parent's shows through.
        /// </summary>
        public bool Transparent
        {
            get { return _transparent; }
            // Repaint at once so the new background takes effect without waiting for another
            // invalidation.
            set { _transparent = value; Invalidate(); }
        }

        public BorderFrame BorderFrame
        {
            get { return _borderFrame; }
            set { _borderFrame = value; Invalidate(); }
        }
        #endregion Properties

        #region Painting
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Without a parent there is nothing to show through, so the normal background is
            // painted. Clear fills with the parent's solid BackColor, so only a plain parent
            // colour shows through, not its drawn content.
            if (_transparent && Parent != null)
                e.Graphics.Clear(Parent.BackColor);
            else
                base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call runs the Paint handlers first, so the border is drawn over anything
            // they paint.
            base.OnPaint(e);
            // The last pixel inside the control is one less than its size: at Width 100 the right
            // edge is x = 99. Drawing at Width would fall outside and not show.
            int right = Width - 1, bottom = Height - 1;
            // BorderFrame is a set of flags, so any combination of sides is drawn.
            if ((_borderFrame & BorderFrame.Left) != 0)
                e.Graphics.DrawLine(Pens.Gray, 0, 0, 0, bottom);
            if ((_borderFrame & BorderFrame.Top) != 0)
                e.Graphics.DrawLine(Pens.Gray, 0, 0, right, 0);
            if ((_borderFrame & BorderFrame.Right) != 0)
                e.Graphics.DrawLine(Pens.Gray, right, 0, right, bottom);
            if ((_borderFrame & BorderFrame.Bottom) != 0)
                e.Graphics.DrawLine(Pens.Gray, 0, bottom, right, bottom);
        }
        #endregion Painting
    }
}
