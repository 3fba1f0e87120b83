// Stand-in for Stimulsoft Reports (not the vendor's code): StiReport with a small band engine whose output is
// plain text lines. It loads compiled report assemblies, sets their variables, runs their data sources, walks
// pages and bands raising the report's own events, and prints the lines through a PrintDocument.
// Templates (.mrt) use this stand-in's own XML format:
//   <StiReport Name=".."><Page Name="Page1" Width="210" Height="297">
//     <Text Name="Monto" Left="150" Top="10" Width="40" Height="5">{DATOS CHEQUE.MONTO:#,##0}</Text></Page></StiReport>
// (millimetres; {Table.Column[:format]} reads the first row of a table given to RegData; {Variable} a variable).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    /// <summary>
    /// Imitates Stimulsoft's StiReport with a text-only engine. A template or a compiled report
    /// class feeds Render, which walks pages and bands into RenderedPages. Print then draws those
    /// lines through a PrintDocument, rendering first if nothing has been rendered yet. The library
    /// lays out and draws each component with its own geometry and style. Here, each band becomes a
    /// single line of text cells, body lines are split into pages by LinesPerPage, and band lines
    /// are drawn in one fixed monospace font.
    /// </summary>
    public enum StiPreviewMode { Standard, StandardAndDotMatrix, DotMatrix }

    public class StiStyle
    {
        public string Name { get; set; }
    }

    public class StiRenderedLine
    {
        public List<StiRenderedCell> Cells = new List<StiRenderedCell>();
        /// <summary>True for a free-standing text of a template, printed at its own position.</summary>
        public bool Positioned;
        public string Text => string.Join(" | ", Cells.Select(c => Regex.Replace(c.Text ?? "", @"\s*[\r\n]+\s*", " ").Trim()));
    }

    public class StiRenderedPage
    {
        public int PageNumber;
        public StiPage Page;
        public List<StiRenderedLine> Lines = new List<StiRenderedLine>();
    }

    public class StiReport
    {
        private readonly System.Collections.Generic.Dictionary<string, DataTable> registered =
            new System.Collections.Generic.Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        private string template;
        private bool templateUnknown;

        public StiReport()
        {
            Dictionary = new StiDictionary(this);
            Pages.Add(new StiPage { Name = "Page1" });
        }

        public StiDictionary Dictionary { get; }
        public StiDataSourcesCollection DataSources => Dictionary.DataSources;
        public StiPagesCollection Pages { get; } = new StiPagesCollection();
        public string ReportName { get; set; } = "";
        public DateTime ReportChanged { get; set; } = DateTime.Now;
        public StiPreviewMode PreviewMode { get; set; }
        /// <summary>Body lines per output page; page header and footer bands repeat on each.</summary>
        public int LinesPerPage { get; set; } = 60;
        public event EventHandler BeginRender;
        public event EventHandler EndRender;

        public DateTime Today => DateTime.Today;
        public DateTime Time => DateTime.Now;
        public int PageNumber { get; internal set; }
        public int TotalPageCount { get; internal set; }
        public string PageNofM => "Página " + PageNumber + " de " + TotalPageCount;

        public bool IsRendered { get; private set; }
        public List<StiRenderedPage> RenderedPages { get; } = new List<StiRenderedPage>();
        public List<string> RenderedLines => RenderedPages.SelectMany(p => p.Lines).Select(l => l.Text).ToList();
        public string RenderedText => string.Join("\r\n" + new string('-', 80) + "\r\n",
            RenderedPages.Select(p => string.Join("\r\n", p.Lines.Select(l => l.Text))));

        // ---- loading -------------------------------------------------------------------------

        /// <summary>Loads a compiled report assembly and creates its StiReport class.</summary>
        public static StiReport GetReportFromAssembly(string assemblyFile, bool lockAssembly)
        {
            var asm = lockAssembly ? Assembly.LoadFrom(assemblyFile) : Assembly.Load(File.ReadAllBytes(assemblyFile));
            var type = asm.GetTypes().FirstOrDefault(t => t.IsPublic && !t.IsAbstract && typeof(StiReport).IsAssignableFrom(t));
            if (type == null) throw new InvalidOperationException("No report class in " + assemblyFile);
            return (StiReport)Activator.CreateInstance(type);
        }

        public static StiReport GetReportFromAssembly(string assemblyFile) { return GetReportFromAssembly(assemblyFile, true); }

        public void Load(string path) { Load(File.ReadAllBytes(path)); }

        public void Load(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            Load(ms.ToArray());
        }

        public void Load(byte[] bytes)
        {
            using (var r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true)) LoadFromString(r.ReadToEnd());
        }

        /// <summary>Reads a template (see the file header). Text in another format is kept and renders as a field list.</summary>
        public void LoadFromString(string text)
        {
            template = text ?? "";
            templateUnknown = false;
            Pages.Clear();
            try
            {
                var root = XDocument.Parse(template).Root;
                if (root.Name.LocalName != "StiReport") throw new FormatException();
                foreach (var pe in root.Elements("Page"))
                {
                    var page = new StiPage { Name = (string)pe.Attribute("Name"), PageWidth = Num(pe, "Width", 210), PageHeight = Num(pe, "Height", 297) };
                    foreach (var te in pe.Elements("Text"))
                        page.Components.Add(new StiText
                        {
                            Name = (string)te.Attribute("Name"), Text = te.Value,
                            Left = Num(te, "Left", 0), Top = Num(te, "Top", 0), Width = Num(te, "Width", 0), Height = Num(te, "Height", 0)
                        });
                    Pages.Add(page);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is System.Xml.XmlException)
            {
                templateUnknown = true;
                Pages.Clear();
                Pages.Add(new StiPage { Name = "Page1" });
            }
            IsRendered = false;
            ReportChanged = DateTime.Now;
        }

        private static double Num(XElement e, string name, double def)
        {
            var a = e.Attribute(name);
            return a != null && double.TryParse(a.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : def;
        }

        /// <summary>The template text: as loaded, or written from the free-standing texts of the pages.</summary>
        public string SaveToString()
        {
            if (template != null) return template;
            var inv = CultureInfo.InvariantCulture;
            return new XDocument(new XElement("StiReport", new XAttribute("Name", ReportName ?? ""),
                Pages.Select(p => new XElement("Page", new XAttribute("Name", p.Name ?? ""),
                    new XAttribute("Width", p.PageWidth.ToString(inv)), new XAttribute("Height", p.PageHeight.ToString(inv)),
                    p.Components.OfType<StiSimpleText>().Select(t => new XElement("Text", new XAttribute("Name", t.Name ?? ""),
                        new XAttribute("Left", t.Left.ToString(inv)), new XAttribute("Top", t.Top.ToString(inv)),
                        new XAttribute("Width", t.Width.ToString(inv)), new XAttribute("Height", t.Height.ToString(inv)), t.Text ?? "")))))).ToString();
        }

        public void Save(Stream stream)
        {
            var b = Encoding.UTF8.GetBytes(SaveToString());
            stream.Write(b, 0, b.Length);
        }

        public void Save(string path) { File.WriteAllText(path, SaveToString(), Encoding.UTF8); }

        /// <summary>Compiled reports are plain classes here; nothing to compile.</summary>
        public void Compile() { }

        // ---- data and variables ---------------------------------------------------------------

        public void RegData(DataSet dataSet)
        {
            foreach (DataTable t in dataSet.Tables) RegData(t.TableName, t);
        }

        public void RegData(string name, object data)
        {
            if (data is DataSet ds) { RegData(ds); return; }
            // Only a DataSet, DataTable or DataView is kept. Any other object, such as a list of
            // business objects, is silently dropped, although the source of that name is still
            // disconnected. Stimulsoft registers such objects as business-object data.
            if (data is DataTable t) registered[name] = t;
            else if (data is DataView v) registered[name] = v.ToTable(name);
            DataSources[name]?.Disconnect();
            IsRendered = false;
        }

        public DataTable GetRegisteredTable(string name)
        {
            return name != null && registered.TryGetValue(name, out var t) ? t : null;
        }

        private MemberInfo FindVariable(string name)
        {
            const BindingFlags f = BindingFlags.Public | BindingFlags.Instance;
            foreach (var flags in new[] { f, f | BindingFlags.IgnoreCase })
            {
                MemberInfo m = (MemberInfo)GetType().GetField(name, flags) ?? GetType().GetProperty(name, flags);
                if (m != null && m.DeclaringType != typeof(StiReport) && typeof(StiReport).IsAssignableFrom(m.DeclaringType)) return m;
            }
            return null;
        }

        /// <summary>A report variable: kept in Dictionary.Variables and copied to the report's field of that name.</summary>
        public object this[string name]
        {
            get
            {
                var m = FindVariable(name);
                if (m is FieldInfo fi) return fi.GetValue(this);
                if (m is PropertyInfo pi) return pi.GetValue(this, null);
                return Dictionary.Variables.TryGetValue(name, out var v) ? v : null;
            }
            set
            {
                Dictionary.Variables[name] = value;
                var m = FindVariable(name);
                if (m is FieldInfo fi) fi.SetValue(this, ConvertTo(value, fi.FieldType));
                else if (m is PropertyInfo pi && pi.CanWrite) pi.SetValue(this, ConvertTo(value, pi.PropertyType), null);
            }
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.CurrentCulture);
        }

        public static object ChangeType(object value, Type type, bool convertNulls)
        {
            if (value == null || value is DBNull)
            {
                if (!convertNulls) return null;
                if (type == typeof(string)) return "";
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public string ToString(object value) { return value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
        public string ToString(object sender, object value, bool allowExcelCheck) { return ToString(value); }
        public object CheckExcelValue(object sender, object value) { return value; }
        public string Format(string format, object arg) { return string.Format(CultureInfo.CurrentCulture, format, arg); }

        /// <summary>Replaces {Table.Column[:format]} and {Variable[:format]} tokens; unknown tokens stay as written.</summary>
        public string ExpandTokens(string text)
        {
            if (string.IsNullOrEmpty(text)) return text ?? "";
            return Regex.Replace(text, @"\{([^{}]+)\}", m =>
            {
                string token = m.Groups[1].Value, fmt = null;
                int colon = token.IndexOf(':');
                if (colon > 0) { fmt = token.Substring(colon + 1); token = token.Substring(0, colon); }
                if (!TryGetTokenValue(token.Trim(), out var v)) return m.Value;
                if (v == null) return "";
                return fmt != null && v is IFormattable f ? f.ToString(fmt, CultureInfo.CurrentCulture) : Convert.ToString(v, CultureInfo.CurrentCulture);
            });
        }

        private bool TryGetTokenValue(string token, out object value)
        {
            value = null;
            foreach (var name in registered.Keys.Concat(DataSources.Select(d => d.Name)).OrderByDescending(n => n.Length))
            {
                if (!token.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase)) continue;
                string col = token.Substring(name.Length + 1);
                var ds = DataSources[name];
                if (ds != null) { value = ds[col]; return true; }
                var t = registered[name];
                if (t.Rows.Count > 0 && t.Columns.Contains(col)) value = t.Rows[0][col] is DBNull ? null : t.Rows[0][col];
                return true;
            }
            switch (token)
            {
                case "PageNumber": value = PageNumber; return true;
                case "TotalPageCount": value = TotalPageCount; return true;
                case "PageNofM": value = PageNofM; return true;
                case "ReportName": value = ReportName; return true;
                case "Today": value = Today; return true;
                case "Time": value = Time; return true;
            }
            if (FindVariable(token) != null || Dictionary.Variables.ContainsKey(token)) { value = this[token]; return true; }
            return false;
        }

        // ---- rendering -----------------------------------------------------------------------

        /// <summary>
        /// Runs the report: for each page (skipped when its BeforePrint disables it) the bands in order; a data band
        /// iterates its source's rows, with the group headers before it breaking on their GetValue key and the group
        /// footers after it closing the groups (innermost first). Events: BeginRender at a group/band start, Rendering
        /// per row, EndRender after the footer or summary holding the totals is out. Report EndRender runs last,
        /// when PageNumber/TotalPageCount are final for page-number texts.
        /// </summary>
        public void Render()
        {
            IsRendered = false;
            RenderedPages.Clear();
            PageNumber = 0;
            TotalPageCount = 0;
            foreach (var ds in DataSources) ds.Disconnect();
            foreach (var c in Pages.SelectMany(p => p.All()))
            {
                if (c is StiSimpleText t) { t.Report = this; t.Pending.Clear(); }
            }
            BeginRender?.Invoke(this, EventArgs.Empty);
            foreach (var page in Pages) RenderPage(page);
            TotalPageCount = RenderedPages.Count;
            EndRender?.Invoke(this, EventArgs.Empty);
            IsRendered = true;
        }

        private void RenderPage(StiPage page)
        {
            if (!page.RunBeforePrint()) return;
            var body = new List<StiRenderedLine>();
            var comps = page.Components;
            var summaries = comps.OfType<StiReportSummaryBand>().ToList();
            var groups = new List<StiGroupHeaderBand>();
            var headers = new List<StiBand>();
            bool anyData = comps.OfType<StiDataBand>().Any(), positioned = false;
            for (int i = 0; i < comps.Count; i++)
            {
                var c = comps[i];
                if (c is StiGroupHeaderBand g) groups.Add(g);
                else if (c is StiHeaderBand h) headers.Add(h);
                else if (c is StiDataBand d)
                {
                    var footers = new List<StiBand>();
                    while (i + 1 < comps.Count && (comps[i + 1] is StiGroupFooterBand || comps[i + 1] is StiFooterBand)) footers.Add((StiBand)comps[++i]);
                    bool last = !comps.Skip(i + 1).OfType<StiDataBand>().Any();
                    RenderData(d, groups, headers, footers, last ? summaries : new List<StiReportSummaryBand>(), body);
                    groups = new List<StiGroupHeaderBand>();
                    headers = new List<StiBand>();
                }
                else if (c is StiSimpleText t && t.RunBeforePrint())
                {
                    body.Add(new StiRenderedLine { Positioned = true, Cells = { t.Evaluate(this) } });
                    positioned = true;
                    t.RunAfterPrint();
                }
                else if (c is StiBand b && !(b is StiPageHeaderBand || b is StiPageFooterBand || b is StiReportSummaryBand || b is StiGroupFooterBand || b is StiFooterBand))
                    Emit(b, body);
            }
            if (!anyData) foreach (var s in summaries) Emit(s, body);
            if (templateUnknown && comps.Count == 0) body.AddRange(FieldList());
            int per = positioned || LinesPerPage <= 0 ? int.MaxValue : LinesPerPage;
            for (int start = 0; start == 0 || start < body.Count; start += per)
            {
                PageNumber = RenderedPages.Count + 1;
                var rp = new StiRenderedPage { PageNumber = PageNumber, Page = page };
                foreach (var b in comps.OfType<StiPageHeaderBand>()) Emit(b, rp.Lines);
                rp.Lines.AddRange(body.Skip(start).Take(per));
                foreach (var b in comps.OfType<StiPageFooterBand>()) Emit(b, rp.Lines);
                foreach (var cell in rp.Lines.SelectMany(l => l.Cells)) cell.PageNumber = PageNumber;
                RenderedPages.Add(rp);
                if (per == int.MaxValue) break;
            }
            page.RunAfterPrint();
        }

        private void RenderData(StiDataBand data, List<StiGroupHeaderBand> groups, List<StiBand> headers, List<StiBand> footers,
            List<StiReportSummaryBand> summaries, List<StiRenderedLine> body)
        {
            var ds = string.IsNullOrEmpty(data.DataSourceName) ? null : DataSources[data.DataSourceName];
            if (ds != null && ds.DataTable == null) ds.Connect();
            int n = ds == null ? 1 : ds.Count;
            var groupFooters = footers.OfType<StiGroupFooterBand>().ToList();
            data.RunBeginRender();
            if (n > 0) foreach (var h in headers) Emit(h, body);
            object[] prev = null;
            for (int i = 0; i < n; i++)
            {
                if (ds != null) ds.Position = i;
                var keys = groups.Select(g => g.GetKey()).ToArray();
                for (int j = prev == null ? 0 : FirstDiff(prev, keys); j < groups.Count; j++)
                {
                    groups[j].RunBeginRender();
                    Emit(groups[j], body);
                }
                foreach (var g in groups) g.RunRendering();
                data.RunRendering();
                Emit(data, body);
                int close = 0;
                if (i + 1 < n && ds != null)
                {
                    ds.Position = i + 1;
                    var next = groups.Select(g => g.GetKey()).ToArray();
                    ds.Position = i;
                    close = FirstDiff(keys, next);
                }
                for (int j = groups.Count - 1; j >= close; j--)
                {
                    int k = groups.Count - 1 - j;
                    if (k < groupFooters.Count) Emit(groupFooters[k], body);
                    groups[j].RunEndRender();
                }
                prev = keys;
            }
            if (n > 0) foreach (var f in footers.OfType<StiFooterBand>()) Emit(f, body);
            foreach (var s in summaries) Emit(s, body);
            data.RunEndRender();
        }

        private static int FirstDiff(object[] a, object[] b)
        {
            for (int j = 0; j < a.Length; j++) if (!Equals(a[j], b[j])) return j;
            return a.Length;
        }

        /// <summary>One line per band: its enabled texts, after each one's BeforePrint (conditions).</summary>
        private void Emit(StiBand band, List<StiRenderedLine> lines)
        {
            if (!band.RunBeforePrint()) return;
            var line = new StiRenderedLine();
            foreach (var t in band.Components.OfType<StiSimpleText>())
            {
                if (!t.RunBeforePrint()) continue;
                line.Cells.Add(t.Evaluate(this));
                t.RunAfterPrint();
            }
            band.RunAfterPrint();
            if (line.Cells.Count > 0) lines.Add(line);
        }

        private IEnumerable<StiRenderedLine> FieldList()
        {
            foreach (var t in registered.Values)
                foreach (DataColumn c in t.Columns)
                    yield return new StiRenderedLine { Cells = { new StiRenderedCell { Text = t.TableName + "." + c.ColumnName + ": " + (t.Rows.Count > 0 ? Convert.ToString(t.Rows[0][c], CultureInfo.CurrentCulture) : "") } } };
        }

        // ---- printing ------------------------------------------------------------------------

        public void Print() { Print(true, null); }

        /// <summary>Prints the rendered pages (rendering first if needed): band lines top-down, template texts at their place.</summary>
        public void Print(bool showPrintDialog, PrinterSettings printerSettings)
        {
            if (!IsRendered) Render();
            using (var doc = new PrintDocument())
            {
                if (printerSettings != null) doc.PrinterSettings = printerSettings;
                doc.DocumentName = string.IsNullOrEmpty(ReportName) ? "Report" : ReportName;
                if (showPrintDialog)
                    using (var dlg = new PrintDialog { Document = doc, UseEXDialog = true })
                        if (dlg.ShowDialog() != DialogResult.OK) return;
                int index = 0;
                doc.PrintPage += (s, e) =>
                {
                    DrawPage(RenderedPages[index++], e.Graphics);
                    e.HasMorePages = index < RenderedPages.Count;
                };
                if (RenderedPages.Count > 0) doc.Print();
            }
        }

        /// <summary>Draws in points (Mono's print surface ignores a millimetre page unit); positions are given in millimetres.</summary>
        private static void DrawPage(StiRenderedPage page, Graphics g)
        {
            const float mm = 72f / 25.4f;
            g.PageUnit = GraphicsUnit.Point;
            using (var font = new Font("Courier New", 8f))
            {
                float y = 10 * mm;
                foreach (var line in page.Lines)
                {
                    if (line.Positioned)
                        foreach (var c in line.Cells)
                            g.DrawString(c.Text, c.Component?.Font ?? font, Brushes.Black, (float)c.Component.Left * mm, (float)c.Component.Top * mm);
                    else
                    {
                        g.DrawString(line.Text, font, Brushes.Black, 10 * mm, y);
                        y += font.GetHeight(g);
                    }
                }
            }
        }
    }
}
