#region Using Directives

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// A screen's menu: a bar of buttons along the bottom of the pendant. A click on an enabled
    /// button calls the screen's OnTpuCommand.
    /// </summary>
    public partial class TpuShortcutBar : TpuControlBase
    {
        #region Fields
        private readonly TpuWindowBase _window;
        private readonly List<TpuShortcut> _items = new List<TpuShortcut>();
        #endregion Fields

        #region Construction
        /// <summary>
        /// A bar for the window, with a button per ID, labelled in the current language.
        /// </summary>
        internal TpuShortcutBar(TpuWindowBase window, IEnumerable<string> ids)
        {
            _window = window;
            foreach (string id in ids)
                _items.Add(new TpuShortcut(this, id, window.GetString(id)));
            Dock = DockStyle.Fill;
            // A click must leave the focus on the screen, where the keys work.
            SetStyle(ControlStyles.Selectable, false);
            BackColor = SystemColors.Control;
        }
        #endregion Construction

        #region Methods
        /// <summary>
        /// The button with the ID, or null.
        /// </summary>
        public TpuShortcut GetItem(string id)
        {
            return _items.Find(delegate(TpuShortcut item) { return item.ID == id; });
        }

        private Rectangle ItemBounds(int index)
        {
            int left = Width * index / _items.Count;
            return new Rectangle(left, 0, Width * (index + 1) / _items.Count - left - 1, Height - 1);
        }
        #endregion Methods

        #region Events
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (_items.Count == 0 || !_window.ViewEnabled)
                return;
            TpuShortcut item = _items[e.X * _items.Count / Width];
            if (item.Enabled)
                _window.OnTpuCommand(item);
        }
        #endregion Events

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                for (int i = 0; i < _items.Count; i++)
                {
                    TpuShortcut item = _items[i];
                    Rectangle bounds = ItemBounds(i);
                    e.Graphics.FillRectangle(item.Selected ? Brushes.LightSteelBlue : Brushes.WhiteSmoke, bounds);
                    e.Graphics.DrawRectangle(Pens.Gray, bounds);
                    e.Graphics.DrawString(item.Text, Font, item.Enabled ? Brushes.Black : Brushes.DarkGray, bounds, format);
                }
            }
            base.OnPaint(e);
        }
        #endregion Painting
    }
}
