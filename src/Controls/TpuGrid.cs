#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// The pendant's table: header rows fixed at the top, data rows below with a cursor row that
    /// Up/Down and a click move; Enter or a double-click on a data row raises OnEnter.
    /// </summary>
    public partial class TpuGrid : TpuScrollableControlBase
    {
        #region Fields
        private readonly TpuGridItems _items = new TpuGridItems();
        private readonly ImageList _imageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        private int _row, _column, _rowsHeader, _colsHeader;
        private Color _background = Color.White;
        private bool _wholeLine;
        /// <summary>Number of data rows scrolled out of view above the first visible one.</summary>
        private int _scroll;
        #endregion Fields

        #region Construction
        public TpuGrid()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _imageList.Dispose();
            base.Dispose(disposing);
        }
        #endregion Construction

        #region Properties
        public TpuGridItems Items => _items;
        /// <summary>The cursor row. Set in code it is stored as given and raises nothing.</summary>
        public int Row { get { return _row; } set { _row = value; Invalidate(); } }
        /// <summary>The cursor column, highlighted alone when WholeLineSelection is false.</summary>
        public int Column { get { return _column; } set { _column = value; Invalidate(); } }
        /// <summary>Number of top rows that are header rows.</summary>
        public int RowsHeader { get { return _rowsHeader; } set { _rowsHeader = value; Invalidate(); } }
        /// <summary>Number of left columns painted as header cells.</summary>
        public int ColumnsHeader { get { return _colsHeader; } set { _colsHeader = value; Invalidate(); } }
        /// <summary>Background of the data cells.</summary>
        public Color Background { get { return _background; } set { _background = value; Invalidate(); } }
        /// <summary>True: the cursor highlights the whole row, else only the cell at Column.</summary>
        public bool WholeLineSelection { get { return _wholeLine; } set { _wholeLine = value; Invalidate(); } }
        /// <summary>Images for the cells' ImageIndex; owned and disposed by the grid.</summary>
        public ImageList ImageList => _imageList;
        private int RowHeight => Font.Height + 4;
        #endregion Properties

        #region Events
        public delegate void TpuGrid_OnEnter();
        public delegate void TpuGrid_OnCursorChanged(Point cursor);

        /// <summary>Enter or a double-click while the cursor is on a data row.</summary>
        public new event TpuGrid_OnEnter OnEnter;
        /// <summary>The user moved the cursor to another data row; Y is the row.</summary>
        public new event TpuGrid_OnCursorChanged OnCursorChanged;
        #endregion Events

        #region Methods
        public void TpuInvalidate() => Invalidate();

        /// <summary>Puts the cursor on the first data row and gives the grid the focus.</summary>
        public void Select(NavigationDirection direction)
        {
            Row = _rowsHeader;
            Focus();
            base.Select();
        }

        private bool IsDataRow(int row) => row >= _rowsHeader && row < _items.Rows;

        /// <summary>Moves the cursor to a data row in view, raising OnCursorChanged if it moved.</summary>
        private void MoveCursorTo(int row)
        {
            if (row == _row || !IsDataRow(row))
                return;
            _row = row;
            EnsureCursorVisible();
            Invalidate();
            OnCursorChanged?.Invoke(new Point(_column, _row));
        }

        private void RaiseEnter()
        {
            if (IsDataRow(_row))
                OnEnter?.Invoke();
        }

        /// <summary>The data row drawn at client coordinate y; -1 for a header row or none.</summary>
        private int DataRowAt(int y)
        {
            int line = y / RowHeight;
            if (y < 0 || line < _rowsHeader || line >= ClientSize.Height / RowHeight)
                return -1;
            return IsDataRow(line + _scroll) ? line + _scroll : -1;
        }

        /// <summary>Scrolls the data rows so a data cursor row is among the rows that fit.</summary>
        private void EnsureCursorVisible()
        {
            int visible = Math.Max(1, ClientSize.Height / RowHeight - _rowsHeader);
            if (IsDataRow(_row))
                _scroll = Math.Max(Math.Min(_scroll, _row - _rowsHeader), _row - _rowsHeader - visible + 1);
            _scroll = Math.Max(0, Math.Min(_scroll, _items.Rows - _rowsHeader - visible));
        }
        #endregion Methods

        #region Keyboard and Mouse
        protected override bool IsInputKey(Keys keyData) =>
            keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Enter || base.IsInputKey(keyData);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Enter))
                return;
            if (e.KeyCode == Keys.Enter)
                RaiseEnter();
            else if (!IsDataRow(_row))
                MoveCursorTo(_rowsHeader);
            else
                MoveCursorTo(_row + (e.KeyCode == Keys.Up ? -1 : 1)); // not past the first or last data row
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            Focus();
            MoveCursorTo(DataRowAt(e.Y));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int row = DataRowAt(e.Y);
            if (e.Button != MouseButtons.Left || row < 0)
                return;
            MoveCursorTo(row);
            RaiseEnter();
        }
        #endregion Keyboard and Mouse

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureCursorVisible();
            int height = RowHeight, lines = ClientSize.Height / height;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (SolidBrush background = new SolidBrush(_background))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                for (int line = 0; line < lines; line++)
                {
                    int row = line < _rowsHeader ? line : line + _scroll;
                    for (int column = 0, x = 0; column < _items.Columns && row < _items.Rows; column++)
                    {
                        int width = _items.GetColumnInfo(column).Width;
                        Rectangle bounds = new Rectangle(x, line * height, width, height);
                        DrawCell(e.Graphics, format, background, column, row, bounds);
                        x += width;
                    }
                }
            }
            base.OnPaint(e);
        }

        /// <summary>Draws one cell clipped to its bounds: background, image at the left, text.</summary>
        private void DrawCell(Graphics g, StringFormat format, Brush background, int column, int row,
            Rectangle bounds)
        {
            TpuGridItem item = _items[column, row];
            bool header = row < _rowsHeader || column < _colsHeader;
            bool cursor = !header && row == _row && (_wholeLine || column == _column);
            GraphicsState state = g.Save();
            g.SetClip(bounds, CombineMode.Intersect);
            g.FillRectangle(header ? Brushes.Gainsboro : cursor ? SystemBrushes.Highlight : background,
                bounds);
            Rectangle text = Rectangle.FromLTRB(bounds.Left + 2, bounds.Top, bounds.Right - 2, bounds.Bottom);
            if (item.ImageIndex >= 0 && item.ImageIndex < _imageList.Images.Count)
            {
                Size size = _imageList.ImageSize;
                _imageList.Draw(g, text.Left, text.Top + (text.Height - size.Height) / 2, item.ImageIndex);
                text = Rectangle.FromLTRB(text.Left + size.Width + 2, text.Top, text.Right, text.Bottom);
            }
            bool right = _items.GetColumnInfo(column).Alignment == TpuGridColumnInfo.TextAlignment.Right;
            format.Alignment = right ? StringAlignment.Far : StringAlignment.Near;
            g.DrawString(item.Text, Font, cursor ? SystemBrushes.HighlightText : Brushes.Black, text, format);
            g.Restore(state);
        }
        #endregion Painting
    }
}
