/*
 * Builds and shows, without a designer, a checklist of a customer's documents that still carry a
 * balance. The caller sets the public filter fields and calls ShowDialog, which runs Documentos
 * and adds a leading sel checkbox column. After Aceptar it copies the checked rows, or the current
 * row when none is checked, into a four-column table. Dialogo is kept so Dispose can release the
 * form afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Finanzas
{
    /// <summary>
    /// Lookup of a customer's open documents (cobDocumentos with saldo). ShowDialog returns the checked ones
    /// as a table with tipo, numero, monto_docto and fechaven; it is empty when the user cancels.
    /// </summary>
    public class ayudoctosCartola : IDisposable
    {
        public long txtNomina;        // nómina number, 0 = any
        public long DTPVenctoHasta;   // due date limit as yyyyMMdd, 0 = any
        public long rutB;             // customer RUT when TxtClienteI is empty
        public long saldoB;           // balance to compare, 0 = any
        public int Comparison;        // 0 equal, 1 greater or equal, 2 less or equal (to saldoB)
        public string TxtClienteI = "";
        public string cuentaContable = "";
        public string nomcteB = "";

        public Form Dialogo { get; private set; }
        public DataGridView Grilla { get; private set; }

        public DataTable Documentos()
        {
            // The filters below are appended to this base query in order, each with its own
            // parameter, before ORDER BY is added.
            string sql = "SELECT tipo, numero, saldo AS monto_docto, fechaven FROM cobDocumentos WHERE saldo <> 0 AND rut = @rut";
            var cmd = new SqlCommand();
            long rut;
            // Dots are stripped first, so 12.345.678 parses as 12345678; text that still fails to
            // parse falls back to rutB.
            if (!long.TryParse((TxtClienteI ?? "").Replace(".", "").Trim(), out rut)) rut = rutB;
            cmd.Parameters.AddWithValue("@rut", rut);
            if (txtNomina > 0) { sql += " AND nomina = @nomina"; cmd.Parameters.AddWithValue("@nomina", txtNomina); }
            DateTime hasta;
            // A value that is not a real yyyyMMdd date is dropped silently, and no due-date filter
            // applies.
            if (DTPVenctoHasta > 0 && DateTime.TryParseExact(DTPVenctoHasta.ToString(), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out hasta))
            { sql += " AND fechaven <= @hasta"; cmd.Parameters.AddWithValue("@hasta", hasta); }
            if (saldoB > 0)
            {
                // Any Comparison other than 1 or 2 means equality. For example, Comparison 1 with
                // saldoB 5000 keeps balances of 5000 and up.
                sql += Comparison == 1 ? " AND saldo >= @saldo" : Comparison == 2 ? " AND saldo <= @saldo" : " AND saldo = @saldo";
                cmd.Parameters.AddWithValue("@saldo", saldoB);
            }
            cmd.CommandText = sql + " ORDER BY fechaven, numero";
            var tabla = new DataTable("Documentos");
            using (var cn = new SqlConnection(MdlVariables.StrCon))
            {
                cmd.Connection = cn;
                new SqlDataAdapter(cmd).Fill(tabla);
            }
            return tabla;
        }

        public DataTable ShowDialog()
        {
            DataTable docs;
            try
            {
                docs = Documentos();
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
                // On error, the same four columns are built by hand so Clone and Copiar below
                // still work on an empty list.
                docs = new DataTable();
                docs.Columns.Add("tipo", typeof(int));
                docs.Columns.Add("numero", typeof(long));
                docs.Columns.Add("monto_docto", typeof(decimal));
                docs.Columns.Add("fechaven", typeof(DateTime));
            }
            // Cloned before sel is added, so the result keeps only the four data columns, in
            // Copiar's order.
            var elegidos = docs.Clone();
            docs.Columns.Add("sel", typeof(bool)).DefaultValue = false;
            // A DefaultValue set after Add does not reach rows already loaded, so each of them
            // gets false here.
            foreach (DataRow r in docs.Rows) r["sel"] = false;
            docs.Columns["sel"].SetOrdinal(0);

            Dialogo = new Form { Text = "Documentos " + (nomcteB ?? "") + " " + TxtClienteI, Size = new Size(520, 360), StartPosition = FormStartPosition.CenterParent, KeyPreview = true };
            Grilla = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, DataSource = docs };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            var aceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Location = new Point(330, 6) };
            var cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(415, 6) };
            panel.Controls.Add(aceptar);
            panel.Controls.Add(cancelar);
            Dialogo.Controls.Add(Grilla);
            Dialogo.Controls.Add(panel);
            Dialogo.AcceptButton = aceptar;
            Dialogo.CancelButton = cancelar;
            Grilla.DataBindingComplete += (s, e) =>
            {
                // Every column except sel is locked once binding has built them.
                foreach (DataGridViewColumn c in Grilla.Columns) c.ReadOnly = c.Name != "sel";
            };
            // Double-click picks just that document.
            Grilla.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                Grilla.Rows[e.RowIndex].Cells["sel"].Value = true;
                // Setting DialogResult on a modal form closes it, so a double-click accepts at
                // once.
                Dialogo.DialogResult = DialogResult.OK;
            };

            if (Dialogo.ShowDialog() == DialogResult.OK)
            {
                // Commits the checkbox still in edit so its last click reaches the DataRow before
                // the rows are read.
                Grilla.EndEdit();
                Dialogo.BindingContext[docs].EndCurrentEdit();
                foreach (DataRow r in docs.Rows)
                    if (r["sel"] is bool && (bool)r["sel"])
                        Copiar(r, elegidos);
                // With nothing checked, Aceptar takes the current row.
                if (elegidos.Rows.Count == 0 && Grilla.CurrentRow != null && Grilla.CurrentRow.DataBoundItem is DataRowView)
                    Copiar(((DataRowView)Grilla.CurrentRow.DataBoundItem).Row, elegidos);
            }
            return elegidos;
        }

        private static void Copiar(DataRow r, DataTable destino)
        {
            // Values are added by position, matching the column order of the cloned table.
            destino.Rows.Add(r["tipo"], r["numero"], r["monto_docto"], r["fechaven"]);
        }

        public void Dispose()
        {
            // Dialogo is null until ShowDialog has run.
            if (Dialogo != null) Dialogo.Dispose();
        }
    }
}
