// Stand-in for Excel's interop assembly and for Excel itself, which can't run here. Shapes and
// charts are kept in memory and drawn nowhere; only the members that clsExcel calls exist.
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlChartType
    {
        xlLine
    }

    public enum XlPlatform
    {
        xlWindows
    }

    public class Shapes
    {
        private List<Shape> m_shapes = new List<Shape>();

        /// <summary>
        /// The shape with that name; a name that isn't there throws.
        /// </summary>
        public Shape Item(object Index)
        {
            return m_shapes.Find(s => s.Name == (string)Index) ?? throw new KeyNotFoundException("No shape " + Index);
        }

        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height)
        {
            return Add("Picture", Left, Top, Width, Height);
        }

        /// <summary>
        /// Each shape is named after its kind and its number on the sheet, counting from 1.
        /// </summary>
        internal Shape Add(string kind, float left, float top, float width, float height)
        {
            Shape shape = new Shape(kind + " " + (m_shapes.Count + 1), left, top, width, height);
            m_shapes.Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        public Shape(string name, float left, float top, float width, float height)
        {
            Name = name;
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public string Name { get; private set; }
        public float Left { get; private set; }
        public float Top { get; private set; }
        public float Width { get; private set; }
        public float Height { get; private set; }
    }

    public class ChartObjects
    {
        internal List<ChartObject> m_items = new List<ChartObject>();
        private Shapes m_shapes;

        public ChartObjects(Shapes shapes)
        {
            m_shapes = shapes;
        }

        /// <summary>
        /// The new chart also stands among the sheet's shapes as "Chart N".
        /// </summary>
        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            m_shapes.Add("Chart", (float)Left, (float)Top, (float)Width, (float)Height);
            ChartObject chartObject = new ChartObject();
            m_items.Add(chartObject);
            return chartObject;
        }
    }

    public class ChartObject
    {
        public ChartObject()
        {
            Chart = new Chart();
        }

        public Chart Chart { get; private set; }
    }

    public class Chart : _Chart
    {
        private List<Series> m_series = new List<Series>();
        private string m_title, m_categoryTitle, m_valueTitle;

        public Chart()
        {
            Legend = new Legend();
        }

        public Legend Legend { get; private set; }

        public XlChartType ChartType { get; set; }

        /// <summary>
        /// One series for an index counting from 1, or all of them when it is missing.
        /// </summary>
        public dynamic SeriesCollection(object Index)
        {
            if (Index is Missing)
            {
                return m_series;
            }
            return m_series[(int)Index - 1];
        }

        /// <summary>
        /// The source becomes the chart's one series, with one legend entry.
        /// </summary>
        public void SetSourceData(Range Source, object PlotBy)
        {
            m_series.Clear();
            m_series.Add(new Series(Source));
            Legend.m_entries.Clear();
            Legend.m_entries.Add(new LegendEntry(Legend.m_entries));
        }

        /// <summary>
        /// Keeps the titles that are given; a missing one keeps the chart's current title.
        /// </summary>
        public void ChartWizard(object Source, object Gallery, object Format, object PlotBy,
            object CategoryLabels, object SeriesLabels, object HasLegend, object Title,
            object CategoryTitle, object ValueTitle, object ExtraTitle)
        {
            m_title = (Title is Missing) ? m_title : (string)Title;
            m_categoryTitle = (CategoryTitle is Missing) ? m_categoryTitle : (string)CategoryTitle;
            m_valueTitle = (ValueTitle is Missing) ? m_valueTitle : (string)ValueTitle;
        }
    }

    public class Series
    {
        public Series(Range values)
        {
            Values = values;
        }

        public Range Values { get; private set; }

        public object XValues { get; set; }
    }

    public class Legend
    {
        internal List<LegendEntry> m_entries = new List<LegendEntry>();

        /// <summary>
        /// One entry for an index counting from 1, or all of them (with Count) when it is missing.
        /// </summary>
        public dynamic LegendEntries(object Index)
        {
            if (Index is Missing)
            {
                return m_entries;
            }
            return m_entries[(int)Index - 1];
        }
    }

    public class LegendEntry
    {
        private List<LegendEntry> m_entries;

        public LegendEntry(List<LegendEntry> entries)
        {
            m_entries = entries;
        }

        public void Delete()
        {
            m_entries.Remove(this);
        }
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoFalse,
        msoCTrue
    }
}
