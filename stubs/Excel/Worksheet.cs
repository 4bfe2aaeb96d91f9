// Stand-in for Excel's interop assembly and for Excel itself, which can't run here. A sheet keeps
// its cell values in memory; only the members that clsExcel calls exist.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet : _Worksheet
    {
        internal Dictionary<(int, int), object> m_cells = new Dictionary<(int, int), object>();
        private ChartObjects m_chartObjects;

        public Worksheet(string name)
        {
            Name = name;
            Names = new Names();
            Shapes = new Shapes();
            m_chartObjects = new ChartObjects(Shapes);
            Cells = new Range(this, 1, 1, 1048576, 16384);
        }

        /// <summary>
        /// An A1 address such as "B3" with Cell2 missing, or two ranges and the block between
        /// them.
        /// </summary>
        public Range this[object Cell1, object Cell2]
        {
            get
            {
                Range first = (Cell1 as Range) ?? Address((string)Cell1);
                Range last = (Cell2 is Missing) ? first : (Range)Cell2;
                int row = Math.Min(first.Row, last.Row);
                int column = Math.Min(first.Column, last.Column);
                return new Range(this, row, column,
                    Math.Max(first.Row + first.m_rows, last.Row + last.m_rows) - row,
                    Math.Max(first.Column + first.m_columns, last.Column + last.m_columns) - column);
            }
        }

        public string Name { get; set; }

        /// <summary>
        /// Sheet-level names.
        /// </summary>
        public Names Names { get; private set; }

        public Shapes Shapes { get; private set; }

        public Range Cells { get; private set; }

        public object ChartObjects(object Index)
        {
            if (Index is Missing)
            {
                return m_chartObjects;
            }
            return m_chartObjects.m_items[(int)Index - 1];
        }

        private Range Address(string address)
        {
            int i = 0;
            while (i < address.Length && char.IsLetter(address[i]))
            {
                i++;
            }
            return new Range(this, int.Parse(address.Substring(i)), Range.ColumnNumber(address.Substring(0, i)), 1, 1);
        }
    }
}
