/*
 * Confirms and saves an accounting voucher built in a grid. FrmCentralizacionBase owns the header
 * (tipo, clasificación, fecha, glosa), the grid helpers and the save path. When shown, it calls
 * Preparar, then fills the default glosa, headers and totals. Aceptar checks the header, each
 * account against the plan of the voucher's year and debe against haber. It then gets the number
 * from FrmNumeroComprobante, writes the lines through GrabarLineas and calls Marcar.
 * FrmContabilizacion sets titles for payments or advances. Its Marcar stamps each distinct source
 * id once through Clscancelaciones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>
    /// Voucher confirmation shared by the posting forms. The lines sit in dgvComprobante (filled by the caller or by
    /// Preparar); Aceptar checks the header, the accounts and the balance, asks the number through FrmNumeroComprobante,
    /// saves the lines, lets the form mark what it posted, sets CentralizacionOK and leaves {tipo, numero, fecha} in Tag.
    /// </summary>
    public class FrmCentralizacionBase : Office2007Form
    {
        internal ComboBoxEx cmbTipoComprobante;
        internal ComboBoxEx CmbClasificacion;
        internal DateTimeInput DtpFecIng;
        internal TextBoxX txtGlosa;
        internal DataGridViewX dgvComprobante;
        internal LabelX lblTotales;
        internal ButtonX BtnAceptar;
        internal ButtonX BtnCancelar;
        /// <summary>
        /// Subclasses may change this in Preparar, because the empty-glosa check runs after
        /// Preparar.
        /// </summary>
        protected string glosaPorDefecto = "CENTRALIZACION";

        public FrmCentralizacionBase()
        {
            InitializeComponent();
            // A caller that stopped before showing the form left its columns; the ones it adds again replace them.
            dgvComprobante.ColumnAdded += (s, e) =>
            {
                // The loop walks backwards so RemoveAt does not shift columns that have not been
                // checked yet.
                for (int i = dgvComprobante.Columns.Count - 1; i >= 0; i--)
                    if (dgvComprobante.Columns[i] != e.Column && dgvComprobante.Columns[i].Name == e.Column.Name) dgvComprobante.Columns.RemoveAt(i);
            };
            var clases = new DataTable();
            clases.Columns.Add("codigo", typeof(int));
            clases.Columns.Add("descripcion", typeof(string));
            clases.Rows.Add(1, "NORMAL");
            // Combo puts SELECCIONE (0) first, so selecting 1 afterwards makes NORMAL the starting
            // choice.
            Combo(CmbClasificacion, clases);
            CmbClasificacion.SelectedValue = 1;
            try
            {
                // If this query fails, the error is only logged and the combo stays empty. Aceptar
                // then reads tipo 0 and asks for a selection.
                Combo(cmbTipoComprobante, Consulta("SELECT codigo, descripcion FROM conTipoComprobante ORDER BY codigo"));
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Tipos de comprobante’", ex.Message);
            }
        }

        private void InitializeComponent()
        {
            cmbTipoComprobante = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 10), Width = 220 };
            CmbClasificacion = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(440, 10), Width = 150 };
            DtpFecIng = new DateTimeInput { Format = DateTimePickerFormat.Short, Location = new Point(660, 10), Width = 110, Value = DateTime.Today };
            txtGlosa = new TextBoxX { Location = new Point(100, 40), Width = 670, MaxLength = 100 };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 72 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Tipo", Location = new Point(10, 13), AutoSize = true }, cmbTipoComprobante,
                new LabelX { Text = "Clasificación", Location = new Point(340, 13), AutoSize = true }, CmbClasificacion,
                new LabelX { Text = "Fecha", Location = new Point(610, 13), AutoSize = true }, DtpFecIng,
                new LabelX { Text = "Glosa", Location = new Point(10, 43), AutoSize = true }, txtGlosa });

            dgvComprobante = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = Color.White };
            lblTotales = new LabelX { Location = new Point(10, 14), AutoSize = true };
            BtnAceptar = new ButtonX { Text = "Contabilizar", Size = new Size(100, 28), Location = new Point(565, 8) };
            BtnCancelar = new ButtonX { Text = "Cancelar", Size = new Size(100, 28), Location = new Point(670, 8), DialogResult = DialogResult.Cancel };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            abajo.Controls.AddRange(new Control[] { lblTotales, BtnAceptar, BtnCancelar });

            Controls.Add(dgvComprobante);
            Controls.Add(arriba);
            Controls.Add(abajo);
            ClientSize = new Size(780, 440);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Contabilización";
            CancelButton = BtnCancelar;
            BtnAceptar.Click += BtnAceptar_Click;
            BtnCancelar.Click += (s, e) => Close();
        }

        /// <summary>Runs each time the form is shown: the form reads its input (Tag) and fills its lines.</summary>
        protected virtual void Preparar() { }

        /// <summary>Marks the source rows of the lines as posted with this voucher.</summary>
        protected virtual void Marcar(string tipo, string numero, DateTime fecha) { }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;
            try
            {
                Preparar();
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
            // Tag is cleared after Preparar has read its input, so on a cancel the caller never
            // sees its own input as a result.
            Tag = null;
            if (txtGlosa.Text == "") txtGlosa.Text = glosaPorDefecto;
            foreach (DataGridViewColumn c in dgvComprobante.Columns)
                if (string.IsNullOrEmpty(c.HeaderText)) c.HeaderText = c.Name;
            lblTotales.Text = string.Format("Debe: {0:N2}    Haber: {1:N2}", Total("debe"), Total("haber"));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The callers add the columns by name on every run, so the grid is left without any.
            dgvComprobante.Rows.Clear();
            dgvComprobante.Columns.Clear();
            base.OnFormClosed(e);
        }

        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            // Entero turns SELECCIONE (0), a null value or non-numeric text into 0, and the check
            // below rejects 0.
            int tipo = Entero(cmbTipoComprobante.SelectedValue), clasificacion = Entero(CmbClasificacion.SelectedValue);
            DateTime fecha = DtpFecIng.Value.Date;
            if (tipo <= 0 || clasificacion <= 0)
            {
                MdlVariables.Alerta_Msgbox("Seleccione tipo y clasificación del comprobante", "Alerta");
                return;
            }
            var lineas = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in dgvComprobante.Rows)
                if (!r.IsNewRow) lineas.Add(r);
            if (lineas.Count == 0)
            {
                MdlVariables.Alerta_Msgbox("No hay líneas que contabilizar", "Alerta");
                return;
            }
            // Every account is checked before anything is written, so one bad line stops the
            // voucher with nothing saved. Row index 2 is reported as "Línea 3".
            var plan = new ClsPlandeCuentas(MdlVariables.StrCon) { Periodo = fecha.Year };
            foreach (DataGridViewRow r in lineas)
            {
                plan.Cuenta = Texto(r, "cuenta", "");
                if (plan.Cuenta == "" || !plan.Leer(false))
                {
                    MdlVariables.Alerta_Msgbox("Línea " + (r.Index + 1) + ": la cuenta '" + plan.Cuenta + "' no existe en el plan de cuentas " + fecha.Year, "Alerta");
                    return;
                }
            }
            // This is an exact decimal comparison, so a difference of 0.01 already blocks the
            // save.
            if (Total("debe") != Total("haber"))
            {
                MdlVariables.Alerta_Msgbox("Comprobante descuadrado", "Alerta");
                return;
            }

            var parametrosCon = new ClsParametrosCon(MdlVariables.StrCon);
            parametrosCon.Leer();
            // It is zeroed before the dialog so that a 0 afterwards means no number was given, and
            // the save is dropped.
            MdlVariables.retornoInteger = 0;
            // The first element is "0" when Foliacion is 0, otherwise the voucher tipo. The second
            // is the year of the voucher date.
            My.MyProject.Forms.FrmNumeroComprobante.Tag = new string[] { parametrosCon.Foliacion == 0 ? "0" : tipo.ToString(), fecha.Year.ToString(), null };
            My.MyProject.Forms.FrmNumeroComprobante.ShowDialog(this);
            int numero = MdlVariables.retornoInteger;
            MdlVariables.retornoInteger = 0;
            if (numero == 0) return;

            // On a false result the form stays open, and neither Marcar nor CentralizacionOK runs.
            if (!GrabarLineas(lineas, tipo, clasificacion, numero, fecha)) return;
            Marcar(tipo.ToString(), numero.ToString(), fecha);
            MdlVariables.CentralizacionOK = true;
            MdlVariables.Info_Msgbox("Comprobante N° " + numero + " Creado Correctamente", "Atención");
            Tag = new string[] { tipo.ToString(), numero.ToString(), fecha.ToShortDateString() };
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>One conComprobantes line per grid row through ClsComprobante, as GrabarComprobanteMov does.</summary>
        protected virtual bool GrabarLineas(List<DataGridViewRow> lineas, int tipo, int clasificacion, int numero, DateTime fecha)
        {
            // Lines are numbered 1, 2, 3… in grid order. Each account is read again for its Marca
            // flags. A dimension whose flag is 0 is saved as "0" (or an empty vencimiento)
            // whatever the grid holds.
            var plan = new ClsPlandeCuentas(MdlVariables.StrCon) { Periodo = fecha.Year };
            var comprobante = new ClsComprobante(MdlVariables.StrCon)
            {
                tipo = tipo.ToString(), clasificacion = clasificacion.ToString(), numero = numero.ToString(),
                fecha = fecha.ToShortDateString(), glosa = txtGlosa.Text, Fecing = DateTime.Now, sistema = "FIN"
            };
            int linea = 0;
            foreach (DataGridViewRow r in lineas)
            {
                plan.Cuenta = Texto(r, "cuenta", "");
                plan.Leer(false);
                comprobante.linea = (++linea).ToString();
                comprobante.cuenta = plan.Cuenta;
                // ClsComprobante reads amounts with a decimal comma.
                comprobante.debe = Monto(r, "debe").ToString(CultureInfo.InvariantCulture).Replace(".", ",");
                comprobante.haber = Monto(r, "haber").ToString(CultureInfo.InvariantCulture).Replace(".", ",");
                comprobante.ctacte = plan.MarcaCtacte == 0 ? "0" : Texto(r, "ctacte", "0");
                comprobante.tipo_docto = plan.MarcaDocumento == 0 ? "0" : Texto(r, "tipo_docto", "0");
                comprobante.num_docto = plan.MarcaDocumento == 0 ? "0" : Texto(r, "num_docto", "0");
                comprobante.vencimiento = plan.MarcaDocumento == 0 ? "" : FechaTexto(r, "vencimiento");
                comprobante.item = plan.MarcaItem == 0 ? "0" : Texto(r, "item", "0");
                comprobante.analisis = plan.MarcaAnalisis == 0 ? "0" : Texto(r, "analisis", "0");
                comprobante.uni_negocio = plan.MarcaNegocio == 0 ? 0L : Conversions.ToLong(Texto(r, "uni_negocio", "0"));
                comprobante.moneda = plan.MarcaMoneda == 0 ? "0" : Texto(r, "moneda", "0");
                // Unlike the other fields, the exchange rate does not depend on a Marca flag. It
                // is 0 when the column is absent.
                comprobante.tasa_cambio = Monto(r, "tasa_cambio").ToString(CultureInfo.InvariantCulture).Replace(".", ",");
                comprobante.glosa_linea = Texto(r, "glosa_linea", "");
                if (!comprobante.GrabarComprobante()) return false;
            }
            return true;
        }

        internal static DataTable Consulta(string sql, params SqlParameter[] parametros)
        {
            var tabla = new DataTable();
            using (var cn = new SqlConnection(MdlVariables.StrCon))
            using (var da = new SqlDataAdapter(sql, cn))
            {
                // The adapter opens and closes the connection itself inside Fill.
                da.SelectCommand.Parameters.AddRange(parametros);
                da.Fill(tabla);
            }
            return tabla;
        }

        internal static void Combo(ComboBox combo, DataTable tabla)
        {
            // The passed table itself gets a new first row: column 0 holds the value 0 and column
            // 1 the text SELECCIONE.
            var fila = tabla.NewRow();
            fila[0] = 0;
            fila[1] = "SELECCIONE";
            tabla.Rows.InsertAt(fila, 0);
            combo.DisplayMember = tabla.Columns[1].ColumnName;
            combo.ValueMember = tabla.Columns[0].ColumnName;
            combo.DataSource = tabla;
        }

        protected void Columnas(params string[] nombres)
        {
            dgvComprobante.Rows.Clear();
            dgvComprobante.Columns.Clear();
            // Each column's name is also its header, and it is the key Linea, Texto and Monto use.
            foreach (string n in nombres) dgvComprobante.Columns.Add(n, n);
        }

        protected void Linea(params object[] nombresYValores)
        {
            var fila = dgvComprobante.Rows[dgvComprobante.Rows.Add()];
            // Arguments come in name, value pairs; Linea("cuenta", "1101", "debe", 100m) sets two
            // cells. An odd count runs past the end of the array.
            for (int i = 0; i < nombresYValores.Length; i += 2)
                fila.Cells[(string)nombresYValores[i]].Value = nombresYValores[i + 1];
        }

        protected decimal Total(string columna)
        {
            decimal total = 0m;
            // A missing column totals 0, so a grid without "haber" shows Haber 0.
            if (dgvComprobante.Columns.Contains(columna))
                foreach (DataGridViewRow r in dgvComprobante.Rows)
                    if (!r.IsNewRow) total += Monto(r, columna);
            return total;
        }

        protected static string Texto(DataGridViewRow r, string columna, string porDefecto)
        {
            if (!r.DataGridView.Columns.Contains(columna)) return porDefecto;
            object v = r.Cells[columna].Value;
            // Null, DBNull and blank text all yield porDefecto, and other text is trimmed.
            string s = v == null || v is DBNull ? "" : Convert.ToString(v).Trim();
            return s == "" ? porDefecto : s;
        }

        protected static decimal Monto(DataGridViewRow r, string columna)
        {
            object v = r.DataGridView.Columns.Contains(columna) ? r.Cells[columna].Value : null;
            decimal d;
            if (v == null || v is DBNull) return 0m;
            if (!(v is string)) return Convert.ToDecimal(v);
            // Strings are parsed in the current culture, so "1.234,50" under es-CL gives 1234.50.
            // Unparseable text counts as 0.
            return decimal.TryParse((string)v, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0m;
        }

        private static string FechaTexto(DataGridViewRow r, string columna)
        {
            object v = r.DataGridView.Columns.Contains(columna) ? r.Cells[columna].Value : null;
            DateTime f;
            if (v is DateTime) return ((DateTime)v).ToShortDateString();
            // Dates are written in the short format of the current culture, and anything
            // unparseable gives "".
            return v != null && !(v is DBNull) && DateTime.TryParse(v.ToString(), out f) ? f.ToShortDateString() : "";
        }

        protected static int Entero(object valor)
        {
            int n;
            // For example, 12 or "12" give 12, while "abc" or null give 0.
            return valor != null && int.TryParse(Convert.ToString(valor), out n) ? n : 0;
        }
    }

    /// <summary>Posts the customer payments or advances whose voucher the main window built (BtnContabilizarPagos / BtnContabilizarAnticipos).</summary>
    public class FrmContabilizacion : FrmCentralizacionBase
    {
        /// <summary>
        /// The caller sets this before showing the form. It picks the titles and the code passed to
        /// MarcaCentralizacionPagos.
        /// </summary>
        public bool desdeAnticipos;

        public FrmContabilizacion()
        {
            Name = "FrmContabilizacion";
        }

        /// <summary>The posting jobs show this form modally, also when the ribbon has left it open (its window is made anew:
        /// under Mono a modal loop on the window shown before leaves the form disabled).</summary>
        public new DialogResult ShowDialog()
        {
            // This runs only when the call is made through a FrmContabilizacion reference, because
            // the method hides rather than overrides.
            if (Visible)
            {
                Hide();
                DestroyHandle();
            }
            return base.ShowDialog();
        }

        protected override void Preparar()
        {
            // Only titles are set here. The lines are already in the grid, put there by the
            // caller.
            Text = desdeAnticipos ? "Contabilización de Anticipos" : "Contabilización de Pagos";
            glosaPorDefecto = desdeAnticipos ? "CENTRALIZACION ANTICIPOS" : "CENTRALIZACION PAGOS";
        }

        /// <summary>Credit lines carry the payment document id (cobPagoDocumentos.id) or the advance id (cobAnticipos.id_anticipo).</summary>
        protected override void Marcar(string tipo, string numero, DateTime fecha)
        {
            var cancelaciones = new Clscancelaciones(MdlVariables.StrCon);
            // Several lines of the same payment or advance share an id, and the set makes each id
            // marked once.
            var hechos = new HashSet<string>();
            foreach (DataGridViewRow r in dgvComprobante.Rows)
            {
                string id = Texto(r, "id", "0");
                // Lines without an id (for example debit lines) give "0" and are skipped. "1" is
                // passed for advances and "2" for payments.
                if (id != "0" && hechos.Add(id))
                    cancelaciones.MarcaCentralizacionPagos(desdeAnticipos ? "1" : "2", id, tipo, numero, fecha);
            }
        }
    }
}
