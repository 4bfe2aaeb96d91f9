// Stand-in for Excel's interop assembly and for Excel itself, which can't run here. It keeps
// workbooks in memory and reads no spreadsheet file; only the members that clsExcel calls exist,
// and Names.Add, with which the tests name cells.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible { get; set; }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// There is no Excel process to end.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks : IEnumerable
    {
        private List<Workbook> m_books = new List<Workbook>();

        public int Count
        {
            get { return m_books.Count; }
        }

        /// <summary>
        /// Items count from 1, as in Excel.
        /// </summary>
        public Workbook this[object Index]
        {
            get { return m_books[(int)Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_books.GetEnumerator();
        }

        /// <summary>
        /// Adds a new workbook with one sheet, whatever the template.
        /// </summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook("Book" + (m_books.Count + 1));
            m_books.Add(book);
            return book;
        }

        /// <summary>
        /// The file itself is not read: the workbook is named after it and holds one empty sheet.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
            object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin,
            object Delimiter, object Editable, object Notify, object Converter, object AddToMru,
            object Local, object CorruptLoad)
        {
            Workbook book = new Workbook(Path.GetFileName(Filename));
            m_books.Add(book);
            return book;
        }

        public void Close()
        {
            m_books.Clear();
        }
    }

    public class Workbook : _Workbook
    {
        public Workbook(string name)
        {
            Name = name;
            Worksheets = new Sheets();
            Names = new Names();
        }

        public string Name { get; private set; }

        public Sheets Sheets
        {
            get { return Worksheets; }
        }

        public Sheets Worksheets { get; private set; }

        /// <summary>
        /// Workbook-level names.
        /// </summary>
        public Names Names { get; private set; }
    }

    public class Sheets
    {
        private List<Worksheet> m_sheets = new List<Worksheet>();

        public Sheets()
        {
            m_sheets.Add(new Worksheet("Sheet1"));
        }

        public int Count
        {
            get { return m_sheets.Count; }
        }

        /// <summary>
        /// Items count from 1; an index past the last throws.
        /// </summary>
        public object this[object Index]
        {
            get { return m_sheets[(int)Index - 1]; }
        }
    }

    public class Names
    {
        private Dictionary<string, Name> m_names = new Dictionary<string, Name>();

        public int Count
        {
            get { return m_names.Count; }
        }

        /// <summary>
        /// Throws for a name that isn't there, as Excel does.
        /// </summary>
        public Name Item(object Index, object IndexLocal, object RefersTo)
        {
            Name name;
            if (!m_names.TryGetValue((string)Index, out name))
            {
                throw new KeyNotFoundException("No name " + Index);
            }
            return name;
        }

        /// <summary>
        /// Names the range RefersTo, as a workbook's author does in Excel.
        /// </summary>
        public Name Add(object Name, object RefersTo)
        {
            Name name = new Name { RefersToRange = (Range)RefersTo };
            m_names[(string)Name] = name;
            return name;
        }
    }

    public class Name
    {
        public Range RefersToRange { get; internal set; }
    }
}
