using System;
using System.Collections.Generic;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// The cells of a <see cref="TpuGrid"/>, addressed [column, row], and one column info per
    /// column. Used on the UI thread only.
    /// </summary>
    public class TpuGridItems
    {
        #region Fields
        private readonly List<TpuGridItem[]> _rows = new List<TpuGridItem[]>();
        private TpuGrid.TpuGridColumnInfo[] _columnInfos = new TpuGrid.TpuGridColumnInfo[0];
        #endregion Fields

        #region Properties
        public int Rows => _rows.Count;

        public int Columns => _columnInfos.Length;

        /// <summary>The cell at [column, row]; ArgumentOutOfRangeException outside Columns x Rows.</summary>
        public TpuGridItem this[int column, int row]
        {
            get
            {
                if (row < 0 || row >= _rows.Count)
                    throw new ArgumentOutOfRangeException(nameof(row));
                return _rows[row][CheckColumn(column)];
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>Removes all cells and columns.</summary>
        public void Clear() => SetSize(0, 0);

        /// <summary>Replaces all cells and column infos by fresh, empty ones.</summary>
        public void SetSize(int columns, int rows)
        {
            _rows.Clear();
            _columnInfos = new TpuGrid.TpuGridColumnInfo[columns];
            for (int column = 0; column < columns; column++)
                _columnInfos[column] = new TpuGrid.TpuGridColumnInfo();
            for (int row = 0; row < rows; row++)
                AddRow();
        }

        public TpuGrid.TpuGridColumnInfo GetColumnInfo(int column) => _columnInfos[CheckColumn(column)];

        /// <summary>Appends a row of empty cells and returns the new number of rows.</summary>
        public int AddRow()
        {
            TpuGridItem[] cells = new TpuGridItem[_columnInfos.Length];
            for (int column = 0; column < cells.Length; column++)
                cells[column] = new TpuGridItem();
            _rows.Add(cells);
            return _rows.Count;
        }

        /// <summary>Keeps the first <paramref name="rows"/> rows.</summary>
        public void TruncRows(int rows)
        {
            if (rows < _rows.Count)
                _rows.RemoveRange(rows, _rows.Count - rows);
        }

        private int CheckColumn(int column)
        {
            if (column < 0 || column >= _columnInfos.Length)
                throw new ArgumentOutOfRangeException(nameof(column));
            return column;
        }
        #endregion Methods
    }
}
