// Stand-in for the EPPlus 5 API the server calls (EPPlus 5+ is not to use): reads an .xlsx's sheets, keeps cell values, writes them back as inline strings and numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace OfficeOpenXml
{
    public enum LicenseContext { NonCommercial, Commercial }

    public class ExcelPackage : IDisposable
    {
        /// <summary>
        /// Nothing here reads this, whereas EPPlus 5 throws a LicenseException when a package is
        /// opened while it is unset.
        /// </summary>
        public static LicenseContext? LicenseContext { get; set; }
        static readonly XNamespace M = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        readonly byte[] m_source;
        readonly Stream m_stream;
        public ExcelWorkbook Workbook { get; } = new ExcelWorkbook();

        public ExcelPackage(Stream stream)
        {
            m_stream = stream;
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            m_source = ms.ToArray();
            using (var zip = new ZipArchive(new MemoryStream(m_source), ZipArchiveMode.Read))
            {
                var shared = new List<string>();
                var sst = zip.GetEntry("xl/sharedStrings.xml");
                if (sst != null)
                    foreach (var si in Load(sst).Root.Elements(M + "si"))
                        shared.Add(string.Concat(si.Descendants(M + "t").Select(t => t.Value)));
                var rels = Load(zip.GetEntry("xl/_rels/workbook.xml.rels")).Root.Elements().ToDictionary(e => (string)e.Attribute("Id"), e => (string)e.Attribute("Target"));
                foreach (var s in Load(zip.GetEntry("xl/workbook.xml")).Root.Descendants(M + "sheet"))
                {
                    string target = rels[(string)s.Attribute(R + "id")].TrimStart('/');
                    var ws = new ExcelWorksheet((string)s.Attribute("name"), target.StartsWith("xl/") ? target : "xl/" + target);
                    foreach (var c in Load(zip.GetEntry(ws.Part)).Root.Descendants(M + "c"))
                    {
                        string v = (string)c.Element(M + "v") ?? string.Concat(c.Descendants(M + "t").Select(t => t.Value));
                        if ((string)c.Attribute("t") == "s")
                            v = shared[int.Parse(v)];
                        // Every value is kept as a string, with shared strings resolved, whereas
                        // EPPlus gives numeric cells as double.
                        ws.Cells[(string)c.Attribute("r")].Value = v;
                    }
                    Workbook.Worksheets.Add(ws);
                }
            }
        }

        static XDocument Load(ZipArchiveEntry e) { using (var s = e.Open()) return XDocument.Load(s); }

        public void Save()
        {
            // EPPlus writes back to the stream it was given. This stub instead closes the stream
            // and saves to the file it was opened on, so only a FileStream supplies a path.
            string path = (m_stream as FileStream)?.Name;
            m_stream.Dispose();
            SaveAs(path);
        }

        public void SaveAs(string path)
        {
            var output = new MemoryStream();
            using (var src = new ZipArchive(new MemoryStream(m_source), ZipArchiveMode.Read))
            using (var dst = new ZipArchive(output, ZipArchiveMode.Create, true))
                foreach (var e in src.Entries)
                {
                    var ws = Workbook.Worksheets.FirstOrDefault(w => w.Part == e.FullName);
                    using (var o = dst.CreateEntry(e.FullName).Open())
                        if (ws == null)
                            using (var i = e.Open()) i.CopyTo(o);
                        else
                            WriteSheet(Load(e), ws).Save(o);
                }
            File.WriteAllBytes(path, output.ToArray());
        }

        static XDocument WriteSheet(XDocument doc, ExcelWorksheet ws)
        {
            var data = doc.Root.Element(M + "sheetData");
            // Only values are written back, so formulas and cell styles are dropped, whereas
            // EPPlus keeps them.
            data.RemoveNodes();
            foreach (var row in ws.Cells.All.GroupBy(c => c.Row).OrderBy(g => g.Key))
                data.Add(new XElement(M + "row", new XAttribute("r", row.Key),
                    row.OrderBy(c => c.Column).Select(c =>
                    {
                        double d;
                        string v = Convert.ToString(c.Value, CultureInfo.InvariantCulture) ?? "";
                        return double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                            ? new XElement(M + "c", new XAttribute("r", c.Address), new XElement(M + "v", v))
                            : new XElement(M + "c", new XAttribute("r", c.Address), new XAttribute("t", "inlineStr"), new XElement(M + "is", new XElement(M + "t", v)));
                    })));
            return doc;
        }

        public void Dispose() { m_stream.Dispose(); }
    }

    public class ExcelWorkbook
    {
        public ExcelWorksheets Worksheets { get; } = new ExcelWorksheets();
    }

    // 1-based like EPPlus, or by name
    public class ExcelWorksheets : List<ExcelWorksheet>
    {
        public new ExcelWorksheet this[int index] { get { return base[index - 1]; } }
        public ExcelWorksheet this[string name] { get { return Find(w => w.Name == name); } }
    }

    public class ExcelWorksheet
    {
        public string Name { get; }
        internal string Part { get; }
        public ExcelCells Cells { get; } = new ExcelCells();
        public ExcelWorksheet(string name, string part) { Name = name; Part = part; }

        public ExcelAddressBase Dimension
        {
            get
            {
                var all = Cells.All.ToList();
                // Only End is set, from the largest row and column, whereas EPPlus's Dimension
                // also gives Start.
                return all.Count == 0 ? null : new ExcelAddressBase(all.Max(c => c.Row), all.Max(c => c.Column));
            }
        }
    }

    public class ExcelCellAddress { public int Row, Column; }

    public class ExcelAddressBase
    {
        public ExcelCellAddress End { get; }
        public ExcelAddressBase(int row, int col) { End = new ExcelCellAddress { Row = row, Column = col }; }
    }

    public class ExcelCells
    {
        readonly Dictionary<long, ExcelRange> m_cells = new Dictionary<long, ExcelRange>();
        internal IEnumerable<ExcelRange> All { get { return m_cells.Values.Where(c => c.Value != null); } }

        public ExcelRange this[int row, int col]
        {
            get
            {
                ExcelRange r;
                if (!m_cells.TryGetValue(row * 100000L + col, out r))
                    m_cells[row * 100000L + col] = r = new ExcelRange(row, col);
                return r;
            }
        }

        // "B3"
        public ExcelRange this[string address]
        {
            get
            {
                int col = 0, i = 0;
                for (; i < address.Length && char.IsLetter(address[i]); i++)
                    col = col * 26 + char.ToUpperInvariant(address[i]) - 'A' + 1;
                return this[int.Parse(address.Substring(i)), col];
            }
        }
    }

    public class ExcelRange
    {
        public int Row { get; }
        public int Column { get; }
        public object Value { get; set; }
        public ExcelRange(int row, int col) { Row = row; Column = col; }

        public string Address
        {
            get
            {
                string s = "";
                for (int c = Column; c > 0; c = (c - 1) / 26)
                    s = (char)('A' + (c - 1) % 26) + s;
                return s + Row;
            }
        }
    }
}
