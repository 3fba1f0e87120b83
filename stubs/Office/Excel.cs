// Stand-in for Microsoft Excel (a host program that can't be had here), reached through
// Interaction.CreateObject("Excel.Application"): it keeps the cells the code writes and, when the
// workbook is made visible, saves each sheet as a CSV file under the temp folder's Finanzas-Excel.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }

    public interface _Application
    {
        Application Application { get; }
        Workbooks Workbooks { get; }
        bool Visible { get; set; }
    }

    public interface Application : _Application { }

    [ProgId("Excel.Application")]
    public class ApplicationClass : Application
    {
        private bool visible;
        public Workbooks Workbooks { get; } = new Workbooks();
        public Application Application => this;

        public bool Visible
        {
            get => visible;
            // Setting Visible to true writes every sheet of every workbook to CSV files in the
            // temp folder, while Excel itself only shows its window.
            set { visible = value; if (value) Workbooks.Guardar(); }
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> libros = new List<Workbook>();

        public Workbook Add() { var libro = new Workbook(); libros.Add(libro); return libro; }

        internal void Guardar()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "Finanzas-Excel");
            Directory.CreateDirectory(carpeta);
            foreach (var hoja in libros.SelectMany(l => l.Worksheets.Hojas))
                File.WriteAllText(Path.Combine(carpeta, "Libro" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".csv"), hoja.ACsv(), Encoding.UTF8);
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }

    public class Sheets
    {
        internal readonly List<Worksheet> Hojas = new List<Worksheet>();

        public object Add() { var hoja = new Worksheet(); Hojas.Insert(0, hoja); return hoja; }
    }

    public class Worksheet
    {
        internal readonly Dictionary<(int fila, int col), object> Celdas = new Dictionary<(int, int), object>();

        public RangeIndexer Range => new RangeIndexer(this);
        public RowIndexer Rows => new RowIndexer();
        public Range Columns => new Range(this, 1, 1);

        internal string ACsv()
        {
            if (Celdas.Count == 0) return "";
            int filas = Celdas.Keys.Max(k => k.fila), cols = Celdas.Keys.Max(k => k.col);
            var sb = new StringBuilder();
            for (int f = 1; f <= filas; f++)
                sb.AppendLine(string.Join(";", Enumerable.Range(1, cols).Select(c => Celdas.TryGetValue((f, c), out object v) ? "\"" + Convert.ToString(v).Replace("\"", "\"\"") + "\"" : "")));
            return sb.ToString();
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet hoja;
        internal RangeIndexer(Worksheet hoja) { this.hoja = hoja; }

        public Range this[string direccion]
        {
            get
            {
                // Only the first cell of the address is used, so "A1:C3" acts as A1, and an array
                // assigned to it fills as many cells as it holds, whatever the range's size.
                string inicio = direccion.Split(':')[0];
                int col = 0, i = 0;
                for (; i < inicio.Length && char.IsLetter(inicio[i]); i++) col = col * 26 + char.ToUpper(inicio[i]) - 'A' + 1;
                return new Range(hoja, int.Parse(inicio.Substring(i)), col);
            }
        }
    }

    public class RowIndexer
    {
        public Range this[int fila] => new Range(null, fila, 1);
    }

    public class Font
    {
        public bool Bold { get; set; }
    }

    public class Range
    {
        private readonly Worksheet hoja;
        private readonly int fila, col;
        internal Range(Worksheet hoja, int fila, int col) { this.hoja = hoja; this.fila = fila; this.col = col; }

        public Font Font { get; } = new Font();
        public XlHAlign HorizontalAlignment { get; set; }
        /// <summary>
        /// AutoFit does nothing here, whereas Excel resizes the columns to fit their contents.
        /// </summary>
        public void AutoFit() { }

        public object Value
        {
            get => hoja.Celdas.TryGetValue((fila, col), out object v) ? v : null;
            set
            {
                if (value is object[,] matriz)
                {
                    for (int f = 0; f < matriz.GetLength(0); f++)
                        for (int c = 0; c < matriz.GetLength(1); c++)
                            hoja.Celdas[(fila + f, col + c)] = matriz[f, c];
                }
                else hoja.Celdas[(fila, col)] = value;
            }
        }
    }
}
