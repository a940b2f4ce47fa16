// Stand-in for Microsoft.Office.Interop.Excel (the COM interop of Excel, a host program that is not
// rebuilt and has no COM host under Mono). Plain: it keeps the cell values it is given in memory so
// that DrataTix's vision-result logging runs; nothing is written to disk.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool AlertBeforeOverwriting { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Save(object filename) { }
        public void SaveWorkspace(object filename) { }
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Add(object template = null)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
        public void Save() { }
    }

    public class Sheets
    {
        private readonly Dictionary<object, Worksheet> sheets = new Dictionary<object, Worksheet>();

        public object this[object index]
        {
            get
            {
                if (!sheets.TryGetValue(index, out Worksheet sheet))
                {
                    sheet = new Worksheet();
                    sheets[index] = sheet;
                }
                return sheet;
            }
        }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[object row, object column]
        {
            get { values.TryGetValue(row + "," + column, out object value); return value; }
            set { values[row + "," + column] = value; }
        }
    }
}
