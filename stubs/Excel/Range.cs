// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): a rectangular block of cells of one
// worksheet. Cells[row, column] is relative to the block's first cell and returns dynamic, as the
// real interop assembly does; Columns and Rows view the same block counted by columns or rows.
using System;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        #region Member Variables

        internal enum Kind
        {
            Cells,
            Columns,
            Rows
        }

        private readonly Worksheet mWorksheet;
        private readonly int mnRow;
        private readonly int mnColumn;
        private readonly int mnRowCount;
        private readonly int mnColumnCount;
        private readonly Kind mKind;

        #endregion

        #region Constructors

        internal Range(Worksheet worksheet, int nRow, int nColumn, int nRowCount, int nColumnCount, Kind kind)
        {
            mWorksheet = worksheet;
            mnRow = nRow;
            mnColumn = nColumn;
            mnRowCount = nRowCount;
            mnColumnCount = nColumnCount;
            mKind = kind;
        }

        #endregion

        #region Properties

        /// <summary>The single cell at [row, column], counted from 1 at the block's first cell; setting it sets that cell's value.</summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(mWorksheet, mnRow + Convert.ToInt32(RowIndex) - 1, mnColumn + Convert.ToInt32(ColumnIndex) - 1, 1, 1, Kind.Cells); }
            set { mWorksheet.SetCell(mnRow + Convert.ToInt32(RowIndex) - 1, mnColumn + Convert.ToInt32(ColumnIndex) - 1, (object)value); }
        }

        public Range Cells
        {
            get { return new Range(mWorksheet, mnRow, mnColumn, mnRowCount, mnColumnCount, Kind.Cells); }
        }

        public Range Columns
        {
            get { return new Range(mWorksheet, mnRow, mnColumn, mnRowCount, mnColumnCount, Kind.Columns); }
        }

        public Range Rows
        {
            get { return new Range(mWorksheet, mnRow, mnColumn, mnRowCount, mnColumnCount, Kind.Rows); }
        }

        /// <summary>The number of columns, rows or cells, as the block is viewed.</summary>
        public int Count
        {
            get
            {
                switch (mKind)
                {
                    case Kind.Columns:
                        return mnColumnCount;
                    case Kind.Rows:
                        return mnRowCount;
                    default:
                        return mnRowCount * mnColumnCount;
                }
            }
        }

        /// <summary>The whole columns this block lies in.</summary>
        public Range EntireColumn
        {
            get { return new Range(mWorksheet, 1, mnColumn, Worksheet.MaximumRows, mnColumnCount, Kind.Columns); }
        }

        /// <summary>The value of the first cell (null when empty).</summary>
        public object Value
        {
            get { return mWorksheet.GetCell(mnRow, mnColumn); }
        }

        /// <summary>The same as <see cref="Value"/>: the stand-in keeps no dates or currency apart.</summary>
        public object Value2
        {
            get { return Value; }
        }

        /// <summary>The number format, kept per column: setting it sets it for every column of the block.</summary>
        public object NumberFormat
        {
            set
            {
                for (int nColumn = mnColumn; nColumn < mnColumn + mnColumnCount; nColumn++)
                {
                    mWorksheet.ColumnFormats[nColumn] = Convert.ToString(value);
                }
            }
        }

        #endregion
    }
}
