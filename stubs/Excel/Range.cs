// Stand-in for Excel's interop assembly and for Excel itself, which can't run here. A range is a
// block of its sheet's cells; every column is 48 points wide and every row 15 points high.
using System;
using System.Globalization;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private const double ColumnWidth = 48.0;
        private const double RowHeight = 15.0;

        internal Worksheet m_sheet;
        internal int m_rows, m_columns;

        public Range(Worksheet sheet, int row, int column, int rows, int columns)
        {
            if (row < 1 || column < 1 || rows < 1 || columns < 1)
            {
                throw new ArgumentOutOfRangeException("row", "Not a range on the sheet");
            }
            m_sheet = sheet;
            Row = row;
            Column = column;
            m_rows = rows;
            m_columns = columns;
        }

        /// <summary>
        /// The cell at rowIndex and columnIndex, counted from this range's top-left cell. The
        /// column is a number or letters such as "D".
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int column = (ColumnIndex is string) ? ColumnNumber((string)ColumnIndex) : Convert.ToInt32(ColumnIndex);
                return new Range(m_sheet, Row + Convert.ToInt32(RowIndex) - 1, Column + column - 1, 1, 1);
            }
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public double Left
        {
            get { return (Column - 1) * ColumnWidth; }
        }

        public double Top
        {
            get { return (Row - 1) * RowHeight; }
        }

        public double Width
        {
            get { return m_columns * ColumnWidth; }
        }

        public double Height
        {
            get { return m_rows * RowHeight; }
        }

        /// <summary>
        /// Read as Value[Type.Missing]; written as Value = x or Value[opt] = x.
        /// </summary>
        public dynamic Value
        {
            get { return new RangeValue(this); }
            set { Fill(value); }
        }

        public dynamic Value2
        {
            set { Fill(value); }
        }

        public string Text
        {
            get { return Convert.ToString(Cell(0, 0), CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Resize[rows, columns]: the same top-left cell with a new size.
        /// </summary>
        public dynamic Resize
        {
            get { return new RangeResize(this); }
        }

        internal static int ColumnNumber(string letters)
        {
            int column = 0;
            foreach (char c in letters.ToUpperInvariant())
            {
                column = column * 26 + (c - 'A' + 1);
            }
            return column;
        }

        private object Cell(int i, int j)
        {
            object value;
            m_sheet.m_cells.TryGetValue((Row + i, Column + j), out value);
            return value;
        }

        /// <summary>
        /// One cell's value, or a two-dimensional array for a larger range.
        /// </summary>
        internal object Read()
        {
            if (m_rows == 1 && m_columns == 1)
            {
                return Cell(0, 0);
            }
            object[,] values = new object[m_rows, m_columns];
            for (int i = 0; i < m_rows; i++)
            {
                for (int j = 0; j < m_columns; j++)
                {
                    values[i, j] = Cell(i, j);
                }
            }
            return values;
        }

        /// <summary>
        /// A two-dimensional array fills the range cell by cell as far as both reach; a single
        /// value fills every cell.
        /// </summary>
        internal void Fill(object value)
        {
            Array array = value as Array;
            for (int i = 0; i < m_rows; i++)
            {
                for (int j = 0; j < m_columns; j++)
                {
                    if (array == null)
                    {
                        m_sheet.m_cells[(Row + i, Column + j)] = value;
                    }
                    else if (i < array.GetLength(0) && j < array.GetLength(1))
                    {
                        m_sheet.m_cells[(Row + i, Column + j)] = array.GetValue(i + array.GetLowerBound(0), j + array.GetLowerBound(1));
                    }
                }
            }
        }
    }

    /// <summary>
    /// What Range.Value gives, so that Value[RangeValueDataType] reads and writes the range.
    /// </summary>
    internal class RangeValue
    {
        private Range m_range;

        public RangeValue(Range range)
        {
            m_range = range;
        }

        public object this[object RangeValueDataType]
        {
            get { return m_range.Read(); }
            set { m_range.Fill(value); }
        }
    }

    /// <summary>
    /// What Range.Resize gives, so that Resize[RowSize, ColumnSize] is a range.
    /// </summary>
    internal class RangeResize
    {
        private Range m_range;

        public RangeResize(Range range)
        {
            m_range = range;
        }

        public Range this[object RowSize, object ColumnSize]
        {
            get { return new Range(m_range.m_sheet, m_range.Row, m_range.Column, Convert.ToInt32(RowSize), Convert.ToInt32(ColumnSize)); }
        }
    }
}
