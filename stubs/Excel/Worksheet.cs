// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): a worksheet holding its cell values
// by row and column (1-based) and a number format per column.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Holds a sheet's values in sorted maps from row to column that keep only non-empty cells,
    /// with number formats kept per column.
    /// </summary>
    public class Worksheet
    {
        #region Member Variables

        internal const int MaximumRows = 1048576;
        internal const int MaximumColumns = 16384;

        private readonly string mszName;
        private readonly SortedDictionary<int, SortedDictionary<int, object>> mRows = new SortedDictionary<int, SortedDictionary<int, object>>();
        private readonly SortedDictionary<int, string> mColumnFormats = new SortedDictionary<int, string>();

        #endregion

        #region Constructors

        internal Worksheet(string szName)
        {
            mszName = szName;
        }

        #endregion

        #region Properties

        /// <summary>Every cell of the sheet; index it with [row, column].</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, MaximumRows, MaximumColumns, Range.Kind.Cells); }
        }

        /// <summary>The smallest range holding every non-empty cell (A1 alone when the sheet is empty).</summary>
        public Range UsedRange
        {
            // UsedRange in this stub counts only stored values, unlike Excel, where cells that
            // carry formatting also widen it; the column formats play no part here.
            get
            {
                if (mRows.Count == 0)
                {
                    return new Range(this, 1, 1, 1, 1, Range.Kind.Cells);
                }

                int nFirstRow = int.MaxValue, nLastRow = 0, nFirstColumn = int.MaxValue, nLastColumn = 0;
                foreach (KeyValuePair<int, SortedDictionary<int, object>> row in mRows)
                {
                    nFirstRow = System.Math.Min(nFirstRow, row.Key);
                    nLastRow = System.Math.Max(nLastRow, row.Key);
                    foreach (int nColumn in row.Value.Keys)
                    {
                        nFirstColumn = System.Math.Min(nFirstColumn, nColumn);
                        nLastColumn = System.Math.Max(nLastColumn, nColumn);
                    }
                }

                return new Range(this, nFirstRow, nFirstColumn, nLastRow - nFirstRow + 1, nLastColumn - nFirstColumn + 1, Range.Kind.Cells);
            }
        }

        internal string Name
        {
            get { return mszName; }
        }

        internal SortedDictionary<int, SortedDictionary<int, object>> Rows
        {
            get { return mRows; }
        }

        internal SortedDictionary<int, string> ColumnFormats
        {
            get { return mColumnFormats; }
        }

        #endregion

        #region Methods

        internal object GetCell(int nRow, int nColumn)
        {
            return mRows.TryGetValue(nRow, out SortedDictionary<int, object> row) && row.TryGetValue(nColumn, out object value) ? value : null;
        }

        /// <summary>Stores a value; null or empty text empties the cell.</summary>
        internal void SetCell(int nRow, int nColumn, object value)
        {
            if (value == null || (value is string szValue && szValue.Length == 0))
            {
                if (mRows.TryGetValue(nRow, out SortedDictionary<int, object> oldRow))
                {
                    oldRow.Remove(nColumn);
                    if (oldRow.Count == 0)
                    {
                        mRows.Remove(nRow);
                    }
                }

                return;
            }

            if (!mRows.TryGetValue(nRow, out SortedDictionary<int, object> row))
            {
                row = new SortedDictionary<int, object>();
                mRows[nRow] = row;
            }

            row[nColumn] = value;
        }

        #endregion
    }
}
