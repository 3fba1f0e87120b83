/*
 * Edits a payment nómina: a header of number, own bank account, date and concept, plus a grid of
 * lines, each saved as one MovPagElec keyed by nómina, bank, RUT, document type and number. Nuevo
 * proposes the next number after the highest stored one. Buscar reloads the header and lines, and
 * runs again after every save so the grid shows what was stored. Totals are recomputed from the
 * grid after each edit, load or deletion. ArchivoBanco works only from lines already saved, summed
 * per RUT, and hands them to ClsGeneradorTxtPagosBancoChile to write the transfer file.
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
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// Payment batch (finNomina, over MovPagElec): a nómina of one bank, date and concept with typed lines (RUT, document
    /// type and number, date, amount); saved line by line, a line or the whole nómina deleted, and the bank transfer file
    /// written through ClsGeneradorTxtPagosBancoChile.
    /// </summary>
    public class FrmNominaPagos : Office2007Form
    {
        internal IntegerInput txtNomina;
        internal ComboBoxEx cmbMisBancos;
        internal DateTimeInput dtpFecha;
        internal ComboBoxEx cmbConcepto;
        internal DataGridViewX DgvLineas;
        internal ButtonX BtnNuevo;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminarLinea;
        internal ButtonX BtnEliminarNomina;
        internal ButtonX BtnArchivoBanco;
        internal ButtonX BtnSalir;
        internal LabelX lblTotal;

        public FrmNominaPagos()
        {
            InitializeComponent();
            try
            {
                // Both combos are filled before Nuevo; if a query throws, the message is logged
                // and Nuevo is skipped, so the form opens without a proposed number.
                FrmCentralizacionBase.Combo(cmbMisBancos, FrmCentralizacionBase.Consulta(
                    "SELECT id_misbancos, nomban + ' - ' + ctacorriente AS descripcion FROM cobMisBancos ORDER BY codban, nomban"));
                FrmCentralizacionBase.Combo(cmbConcepto, FrmCentralizacionBase.Consulta("SELECT codigo, descripcion FROM finConceptos WHERE tipo = 1 ORDER BY codigo"));
                Nuevo();
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Nómina de Pago’", ex.Message);
            }
        }

        private void InitializeComponent()
        {
            txtNomina = new IntegerInput { MinValue = 0, Location = new Point(70, 10), Width = 90 };
            txtNomina.ButtonCustom.Visible = true;
            cmbMisBancos = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(220, 10), Width = 300 };
            dtpFecha = new DateTimeInput { Format = DateTimePickerFormat.Short, Location = new Point(70, 40), Width = 110 };
            cmbConcepto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(270, 40), Width = 250 };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 72 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Nómina", Location = new Point(10, 13), AutoSize = true }, txtNomina,
                new LabelX { Text = "Banco", Location = new Point(175, 13), AutoSize = true }, cmbMisBancos,
                new LabelX { Text = "Fecha", Location = new Point(10, 43), AutoSize = true }, dtpFecha,
                new LabelX { Text = "Concepto", Location = new Point(200, 43), AutoSize = true }, cmbConcepto });

            DgvLineas = new DataGridViewX { Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false, BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            string[,] columnas = { { "rut", "Rut (doble clic: buscar)" }, { "tipo", "Tipo" }, { "numero", "Número" }, { "fecha", "Fecha" }, { "monto", "Monto" } };
            for (int i = 0; i < columnas.GetLength(0); i++) DgvLineas.Columns.Add(columnas[i, 0], columnas[i, 1]);
            DgvLineas.Columns["fecha"].ValueType = typeof(DateTime);
            DgvLineas.Columns["fecha"].DefaultCellStyle.Format = "d";
            DgvLineas.Columns["monto"].ValueType = typeof(decimal);
            DgvLineas.Columns["monto"].DefaultCellStyle.Format = "N0";
            DgvLineas.Columns["monto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            BtnNuevo = new ButtonX { Text = "Nuevo", Location = new Point(10, 8), Size = new Size(80, 26) };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(95, 8), Size = new Size(80, 26) };
            BtnEliminarLinea = new ButtonX { Text = "Eliminar línea", Location = new Point(180, 8), Size = new Size(95, 26) };
            BtnEliminarNomina = new ButtonX { Text = "Eliminar nómina", Location = new Point(280, 8), Size = new Size(105, 26) };
            BtnArchivoBanco = new ButtonX { Text = "Archivo banco", Location = new Point(390, 8), Size = new Size(95, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(545, 8), Size = new Size(75, 26) };
            lblTotal = new LabelX { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleRight };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { BtnNuevo, BtnGuardar, BtnEliminarLinea, BtnEliminarNomina, BtnArchivoBanco, BtnSalir });

            Controls.Add(DgvLineas);
            Controls.Add(arriba);
            Controls.Add(lblTotal);
            Controls.Add(abajo);
            Name = "FrmNominaPagos";
            Text = "Nómina de Pago";
            ClientSize = new Size(630, 420);
            StartPosition = FormStartPosition.CenterScreen;

            txtNomina.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.lanomina = 0;
                using (var ayuda = new ayuNominas()) ayuda.ShowDialog(this);
                if (MdlVariables.lanomina > 0) { txtNomina.Value = MdlVariables.lanomina; Buscar(); }
            };
            txtNomina.Leave += (s, e) => Buscar();
            DgvLineas.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex == 0) BuscarRut(e.RowIndex); };
            DgvLineas.CellEndEdit += (s, e) => Totalizar();
            BtnNuevo.Click += (s, e) => Nuevo();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminarLinea.Click += (s, e) => EliminarLinea();
            BtnEliminarNomina.Click += (s, e) => EliminarNomina();
            BtnArchivoBanco.Click += (s, e) => ArchivoBanco();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// 0 stands for no selection; Guardar and ArchivoBanco both refuse to go on with it.
        /// </summary>
        private int Banco => cmbMisBancos.SelectedValue == null ? 0 : Convert.ToInt32(cmbMisBancos.SelectedValue);
        private int Concepto => cmbConcepto.SelectedValue == null ? 0 : Convert.ToInt32(cmbConcepto.SelectedValue);

        /// <summary>
        /// Gives 0 for null, DBNull or text that isn't a whole number, e.g. "12a" gives 0 and
        /// "0345" gives 345.
        /// </summary>
        private static long Entero(object v) => v == null || v is DBNull || !long.TryParse(Convert.ToString(v), out long n) ? 0 : n;

        /// <summary>
        /// Parsed with the current culture, so the N0 text a cell shows reads back; anything that
        /// won't parse counts as 0.
        /// </summary>
        private static decimal Monto(object v) => v == null || v is DBNull || !decimal.TryParse(Convert.ToString(v), NumberStyles.Number, CultureInfo.CurrentCulture, out decimal m) ? 0m : m;

        /// <summary>
        /// A cell already holding a DateTime is used as is; null, DBNull or text that won't parse
        /// gives today's date.
        /// </summary>
        private static DateTime Fecha(object v) => v is DateTime f ? f : DateTime.TryParse(Convert.ToString(v), out f) ? f : DateTime.Today;

        /// <summary>The typed lines, without the grid's new-row line.</summary>
        private IEnumerable<DataGridViewRow> Lineas()
        {
            // The grid allows adding rows, so its last row is the empty new-row placeholder, which
            // is never validated, saved or counted.
            foreach (DataGridViewRow r in DgvLineas.Rows)
                if (!r.IsNewRow) yield return r;
        }

        /// <summary>
        /// The key takes the nómina and bank currently shown in the header, so saving or deleting a
        /// line uses those header values.
        /// </summary>
        private MovPagElec Linea(DataGridViewRow r) => new MovPagElec(MdlVariables.StrCon)
        {
            nomina = txtNomina.Value.ToString(), cuentabanco = Banco.ToString(), rut = Entero(r.Cells["rut"].Value).ToString(),
            tipo = Entero(r.Cells["tipo"].Value).ToString(), numero = Entero(r.Cells["numero"].Value).ToString()
        };

        private void Totalizar()
        {
            decimal total = 0m;
            int n = 0;
            foreach (var r in Lineas()) { total += Monto(r.Cells["monto"].Value); n++; }
            // E.g. two lines of 1000 and 500 give "2 líneas    Total: 1,500", with the current
            // culture's group separator.
            lblTotal.Text = string.Format("{0} líneas    Total: {1:N0}", n, total);
        }

        private void Nuevo()
        {
            var nomina = new MovPagElec(MdlVariables.StrCon);
            nomina.MaxNominaNom();
            // The value of nomina after MaxNominaNom, plus one: 57 proposes 58, and an empty or
            // non-numeric value proposes 1.
            txtNomina.Value = (int)Entero(nomina.nomina) + 1;
            dtpFecha.Value = DateTime.Today;
            DgvLineas.Rows.Clear();
            Totalizar();
        }

        /// <summary>Reads the nómina typed or chosen: its header (LeerNomina) and its lines.</summary>
        private void Buscar()
        {
            if (txtNomina.Value <= 0) return;
            var nomina = new MovPagElec(MdlVariables.StrCon) { nomina = txtNomina.Value.ToString() };
            // An unknown number leaves the form as it is, so a new nómina keeps the header and
            // lines already typed.
            if (!nomina.LeerNomina(true)) return;
            cmbMisBancos.SelectedValue = (int)Entero(nomina.cuentabanco);
            dtpFecha.Value = Fecha(nomina.fechanom);
            cmbConcepto.SelectedValue = (int)Entero(nomina.concepto);
            DgvLineas.Rows.Clear();
            // The SELECT lists its columns in the grid's order (rut, tipo, numero, fecha, monto)
            // because ItemArray fills the cells by position.
            foreach (DataRow r in FrmCentralizacionBase.Consulta(
                "SELECT rut, tipo_documento, num_documento, fecha, monto FROM finNomina WHERE nomina = @nomina ORDER BY rut, num_documento",
                new SqlParameter("@nomina", txtNomina.Value)).Rows)
                DgvLineas.Rows.Add(r.ItemArray);
            Totalizar();
        }

        private void BuscarRut(int fila)
        {
            var registro = new Registro(MdlVariables.StrCon);
            registro.Leer();
            var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, (registro.nombrefantasia ?? "").ToUpper());
            ayuda.ShowDialog();
            // An empty Codigo means nothing was chosen, and the cell keeps its value.
            if (ayuda.Codigo != "") DgvLineas.Rows[fila].Cells["rut"].Value = ayuda.Codigo;
        }

        private void Guardar()
        {
            // Commits the cell being edited so its value is checked and saved too.
            DgvLineas.EndEdit();
            bool completas = txtNomina.Value > 0 && Banco > 0 && Concepto > 0;
            int n = 0;
            foreach (var r in Lineas())
            {
                n++;
                // A line passes only when RUT, type, number and amount are all above zero; the
                // date isn't checked, and Fecha turns a blank one into today.
                completas &= Entero(r.Cells["rut"].Value) > 0 && Entero(r.Cells["tipo"].Value) > 0 && Entero(r.Cells["numero"].Value) > 0 && Monto(r.Cells["monto"].Value) > 0m;
            }
            // Nothing is written unless the header and every line are complete and there is at
            // least one line.
            if (!completas || n == 0)
            {
                MdlVariables.Alerta_Msgbox("Complete nómina, banco, concepto y en cada línea rut, tipo, número y monto", "Alerta");
                return;
            }
            bool ok = true;
            foreach (var r in Lineas())
            {
                var linea = Linea(r);
                // Loads the stored line for this key, when there is one, before the form's values
                // are set over it.
                linea.LeerNomina(false);
                linea.fechanom = dtpFecha.Value.ToShortDateString();
                linea.concepto = Concepto.ToString();
                linea.fechaemi = Fecha(r.Cells["fecha"].Value).ToShortDateString();
                linea.monto = Monto(r.Cells["monto"].Value).ToString();
                // Each line is written on its own and ok records whether any of them failed; lines
                // written before a failure stay saved.
                ok &= linea.GrabarNomina();
            }
            if (ok) MdlVariables.Info_Msgbox("Nómina " + txtNomina.Value + " grabada", "Nómina de Pago");
            else MdlVariables.Alerta_Msgbox("No se pudo grabar la nómina", "Alerta");
            // Reloads from the database, so the grid shows the stored lines in RUT and number
            // order.
            Buscar();
        }

        private void EliminarLinea()
        {
            var r = DgvLineas.CurrentRow;
            if (r == null || r.IsNewRow) return;
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la línea seleccionada?", "Confirmación") != (int)DialogResult.Yes) return;
            // The delete goes to the database by the line's key before the row leaves the grid.
            Linea(r).BorrarLineaNomina();
            DgvLineas.Rows.Remove(r);
            Totalizar();
        }

        private void EliminarNomina()
        {
            if (txtNomina.Value <= 0) return;
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la nómina " + txtNomina.Value + "?", "Confirmación") != (int)DialogResult.Yes) return;
            new MovPagElec(MdlVariables.StrCon) { nomina = txtNomina.Value.ToString() }.BorrarNomina();
            Nuevo();
        }

        /// <summary>
        /// Strips dots, dashes and spaces, e.g. "12.345.678-9" becomes "123456789"; null gives "".
        /// </summary>
        private static string Digitos(string texto) => (texto ?? "").Replace(".", "").Replace("-", "").Replace(" ", "");

        /// <summary>
        /// The bank transfer file of the saved lines: the company charges the nómina's account (cobMisBancos.ctacorriente); each
        /// payee's name, account, bank, e-mail and account type come from its conCtacte row. Written into the folder the user picks.
        /// </summary>
        private void ArchivoBanco()
        {
            if (txtNomina.Value <= 0 || Banco <= 0) return;
            string carpeta;
            // Opens at MdlVariables.uni_export when that is set, otherwise at the process's
            // current directory.
            using (var dialogo = new FolderBrowserDialog { SelectedPath = string.IsNullOrEmpty(MdlVariables.uni_export) ? Environment.CurrentDirectory : MdlVariables.uni_export })
            {
                if (dialogo.ShowDialog(this) != DialogResult.OK) return;
                carpeta = dialogo.SelectedPath;
            }
            var registro = new Registro(MdlVariables.StrCon);
            registro.Leer();
            var banco = FrmCentralizacionBase.Consulta("SELECT ctacorriente FROM cobMisBancos WHERE id_MisBancos = @banco", new SqlParameter("@banco", Banco)).Rows[0];
            var datos = new List<ClsGeneradorTxtPagosBancoChileDatos>();
            string errores = "";
            // One transfer per payee: saved lines of 1000 and 500 for the same RUT become a single
            // 1500 transfer. Unsaved grid edits are not included.
            foreach (DataRow r in FrmCentralizacionBase.Consulta("SELECT rut, SUM(monto) AS monto FROM finNomina WHERE nomina = @nomina GROUP BY rut ORDER BY rut",
                new SqlParameter("@nomina", txtNomina.Value)).Rows)
            {
                var cliente = new Clientes(MdlVariables.StrCon) { rutcte = Convert.ToString(r["rut"]) };
                var dato = new ClsGeneradorTxtPagosBancoChileDatos();
                try
                {
                    cliente.Leer();
                    dato.TipoOperacion = "TEC";
                    dato.RutCliente = Digitos(registro.rutemp + registro.digemp);
                    dato.CuentaCargo = Digitos(Convert.ToString(banco["ctacorriente"]));
                    dato.RutBeneficiario = Digitos(cliente.rutcte + cliente.digcte);
                    dato.NombreBeneficiario = cliente.nomcte ?? "";
                    dato.CuentaBeneficiario = Digitos(cliente.cuentapago);
                    dato.RutBancoBeneficiario = Digitos(cliente.bancopago);
                    // Math.Round on a decimal rounds halves to even, so 1500.5 becomes "1500" and
                    // 1501.5 becomes "1502".
                    dato.MontoTransferencia = Math.Round(Convert.ToDecimal(r["monto"])).ToString("0");
                    dato.AbonoInmediato = "S";
                    dato.MotivoTransferencia = "NOMINA " + txtNomina.Value;
                    dato.NotificacionViaEmail = string.IsNullOrEmpty(cliente.emacte) ? "N" : "S";
                    dato.AsuntoEmail = "PAGO NOMINA " + txtNomina.Value;
                    dato.DireccionEmail = cliente.emacte ?? "";
                    dato.TipoCuenta = cliente.TipoCuenta ?? "";
                }
                catch (Exception ex)
                {
                    // The message is kept per RUT, and the record is still added below with the
                    // fields set before the error.
                    errores += "\r\n- Rut " + cliente.rutcte + ": " + ex.Message;
                }
                datos.Add(dato);
            }
            string nombre = "Nomina" + txtNomina.Value + "_";
            // carpeta and nombre are passed by ref, and carpeta is shown after the call. The
            // builder's message comes first, then the per-RUT errors; success is reported only
            // when both are empty.
            errores = new ClsGeneradorTxtPagosBancoChile().ConstruirArchivo(ref datos, ref carpeta, ref nombre) + errores;
            if (errores == "") MdlVariables.Info_Msgbox("Archivo generado en " + carpeta, "Nómina de Pago");
            else MdlVariables.Alerta_Msgbox("Archivo generado en " + carpeta + " con errores:" + errores, "Alerta");
        }
    }
}
