/*
 * Shows and edits a supplier cheque, or shows a supplier payment, depending on tipo and on the Tag
 * the caller sets before the form loads. Abrir runs on Load: it fills the bank and concept combos,
 * then reads the cheque into the shared Clscancelaciones field or reads the payment through
 * ClsPagos. Guardar writes FinCheques directly with SQL, inserting while Id_cheque is 0 and
 * updating after that, then rereads the cheque. Botones derives every button's state from tipo and
 * the cheque's Estado, Id_cheque and contabilizado. It runs after each load, save and void, so
 * callers must keep that order for the buttons to stay correct.
 */
using System;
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
    /// A supplier cheque (FinCheques, over Clscancelaciones) or, with tipo above 0, a supplier payment (finPago, over ClsPagos).
    /// Opened empty it takes a new cheque "por emitir" (estado 0: printing numbers it later); opened with the cheques grid's
    /// Tag {id_cheque, id_misbancos, Num_Cheque, null, codigo} it shows the cheque, its paid documents, voids it and opens its
    /// rendición; opened with the payments grid's Tag {IDPAGO, idbanco, FECHA, idconcepto, null} it shows the payment and its lines.
    /// </summary>
    public class FrmGeneraCheques : Office2007Form
    {
        /// <summary>
        /// 0 means cheque mode; above 0 means payment mode, which also selects concept list 2
        /// instead of 1. It must be set before the form loads.
        /// </summary>
        public int tipo;
        internal ComboBoxEx cmbMisBancos;
        internal TextBoxX txtNumCheque;
        internal IntegerInput txtRut;
        internal LabelX lblNombre;
        internal TextBoxX txtGirador;
        internal ComboBoxEx cmbConcepto;
        internal DateTimeInput dtpFechaIngreso;
        internal DateTimeInput dtpFechaCheque;
        internal CheckBoxX chkAfecha;
        internal TextBoxX txtMonto;
        internal TextBoxX txtGlosa;
        internal TextBoxX txtComentarios;
        internal LabelX lblEstado;
        internal DataGridViewX DgvDetalle;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnAnular;
        internal ButtonX BtnRendicion;
        internal ButtonX BtnSalir;
        /// <summary>
        /// Holds the cheque on screen. Id_cheque 0 marks a cheque not yet saved, and Guardar,
        /// Anular, Rendicion and Botones all read this one object.
        /// </summary>
        private Clscancelaciones cheque = new Clscancelaciones(MdlVariables.StrCon);

        public FrmGeneraCheques()
        {
            InitializeComponent();
            // Abrir runs on Load rather than in the constructor, so the caller's Tag and tipo are
            // already set.
            Load += (s, e) => Abrir();
        }

        private void InitializeComponent()
        {
            cmbMisBancos = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            txtNumCheque = new TextBoxX { ReadOnly = true, Width = 110 };
            txtRut = new IntegerInput { MinValue = 0, Width = 110 };
            txtRut.ButtonCustom.Visible = true;
            lblNombre = new LabelX { AutoSize = true };
            txtGirador = new TextBoxX { MaxLength = 100, Width = 300 };
            cmbConcepto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            dtpFechaIngreso = new DateTimeInput { Format = DateTimePickerFormat.Short, Width = 110 };
            dtpFechaCheque = new DateTimeInput { Format = DateTimePickerFormat.Short, Width = 110 };
            chkAfecha = new CheckBoxX { Text = "A fecha", AutoSize = true };
            txtMonto = new TextBoxX { TextAlign = HorizontalAlignment.Right, Width = 110 };
            txtGlosa = new TextBoxX { MaxLength = 255, Width = 480 };
            txtComentarios = new TextBoxX { MaxLength = 255, Width = 480 };
            lblEstado = new LabelX { AutoSize = true, ForeColor = Color.DarkBlue };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 250 };
            string[] textos = { "Banco", "Rut", "Girador", "Concepto", "Fechas", "Monto", "Glosa", "Comentarios" };
            Control[][] filas = { new Control[] { cmbMisBancos, txtNumCheque }, new Control[] { txtRut, lblNombre }, new Control[] { txtGirador },
                new Control[] { cmbConcepto }, new Control[] { dtpFechaIngreso, dtpFechaCheque, chkAfecha }, new Control[] { txtMonto, lblEstado },
                new Control[] { txtGlosa }, new Control[] { txtComentarios } };
            for (int i = 0; i < filas.Length; i++)
            {
                int y = 10 + 29 * i, x = 100;
                arriba.Controls.Add(new LabelX { Text = textos[i], Location = new Point(10, y + 3), AutoSize = true });
                foreach (Control c in filas[i])
                {
                    c.Location = new Point(x, y);
                    arriba.Controls.Add(c);
                    x += c.Width + 10;
                }
            }

            DgvDetalle = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 8), Size = new Size(90, 26) };
            BtnAnular = new ButtonX { Text = "Anular", Location = new Point(105, 8), Size = new Size(90, 26) };
            BtnRendicion = new ButtonX { Text = "Rendición", Location = new Point(200, 8), Size = new Size(90, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(505, 8), Size = new Size(85, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { BtnGuardar, BtnAnular, BtnRendicion, BtnSalir });

            Controls.Add(DgvDetalle);
            Controls.Add(arriba);
            Controls.Add(abajo);
            Name = "FrmGeneraCheques";
            Text = "Ingreso de Pagos";
            ClientSize = new Size(600, 430);
            StartPosition = FormStartPosition.CenterScreen;

            txtRut.ButtonCustomClick += (s, e) => BuscarCliente();
            txtRut.Leave += (s, e) => LeerNombre();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnAnular.Click += (s, e) => Anular();
            BtnRendicion.Click += (s, e) => Rendicion();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// A missing selection yields 0, which Guardar treats as not chosen.
        /// </summary>
        private int Banco => cmbMisBancos.SelectedValue == null ? 0 : Convert.ToInt32(cmbMisBancos.SelectedValue);
        private int Concepto => cmbConcepto.SelectedValue == null ? 0 : Convert.ToInt32(cmbConcepto.SelectedValue);
        /// <summary>
        /// Dates before 1900, such as year 1 of DateTime.MinValue, are shown as today so the date
        /// inputs always get a usable value.
        /// </summary>
        private static DateTime Fecha(DateTime f) => f.Year < 1900 ? DateTime.Today : f;

        /// <summary>Reads the Tag each time the form opens: none is a new cheque, otherwise the cheque or (tipo above 0) the payment.</summary>
        private void Abrir()
        {
            string[] datos = Tag as string[];
            try
            {
                FrmCentralizacionBase.Combo(cmbMisBancos, FrmCentralizacionBase.Consulta(
                    "SELECT id_misbancos, nomban + ' - ' + ctacorriente AS descripcion FROM cobMisBancos ORDER BY codban, nomban"));
                // The @tipo parameter is 2 for payments (tipo > 0) and 1 for cheques.
                FrmCentralizacionBase.Combo(cmbConcepto, FrmCentralizacionBase.Consulta(
                    "SELECT codigo, descripcion FROM finConceptos WHERE tipo = @tipo ORDER BY codigo", new SqlParameter("@tipo", tipo > 0 ? 2 : 1)));
                // Both dates default to today; a record read afterwards overwrites them.
                dtpFechaIngreso.Value = dtpFechaCheque.Value = DateTime.Today;
                if (datos == null)
                {
                    var parametro = new ClsParametro(MdlVariables.StrCon);
                    parametro.Leer();
                    // A new cheque starts as "A fecha" only when siempreafecha parses to exactly
                    // 1; a non-numeric or other value leaves it unchecked.
                    chkAfecha.Checked = int.TryParse(parametro.siempreafecha, out int afecha) && afecha == 1;
                }
                else if (tipo > 0)
                    MostrarPago(Convert.ToInt32(datos[0]));
                else
                {
                    // Tag element 0 is the cheque id. When LeerCheque finds nothing, the fields
                    // keep their defaults.
                    cheque.Id_cheque = Convert.ToInt64(datos[0]);
                    if (cheque.LeerCheque(true)) MostrarCheque();
                }
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Ingreso de Pagos’", ex.Message);
            }
            // Botones runs even after a logged exception, so the buttons match whatever cheque
            // state was reached.
            Botones();
        }

        private void MostrarCheque()
        {
            cmbMisBancos.SelectedValue = Convert.ToInt32(cheque.Id_misbancos);
            txtNumCheque.Text = cheque.Num_Cheque.ToString();
            // A stored RUT of "0" is shown empty, so a cheque made out only to a girador shows no
            // RUT.
            txtRut.Text = cheque.rut == "0" ? "" : cheque.rut;
            LeerNombre();
            txtGirador.Text = cheque.girador;
            cmbConcepto.SelectedValue = Convert.ToInt32(cheque.Concepto_pago);
            dtpFechaIngreso.Value = Fecha(cheque.Fecha_ingreso);
            dtpFechaCheque.Value = Fecha(cheque.Fecha_cheque);
            chkAfecha.Checked = cheque.afecha == 1;
            txtMonto.Text = cheque.monto.ToString("#,##0.##");
            txtGlosa.Text = cheque.glosa;
            txtComentarios.Text = cheque.Comentarios;
            // For example, Estado 1 with contabilizado 1 and numCompro 345 shows "EMITIDO -
            // CONTABILIZADO 345".
            lblEstado.Text = (cheque.Estado == 2 ? "NULO" : cheque.Estado == 1 ? "EMITIDO" : "POR EMITIR")
                + (cheque.contabilizado == 1 ? " - CONTABILIZADO " + cheque.numCompro : "");
            DgvDetalle.DataSource = cheque.CancelacionesCheque().Tables[0];
            // The key column is hidden when the detail query returns it.
            if (DgvDetalle.Columns.Contains("id_cheque")) DgvDetalle.Columns["id_cheque"].Visible = false;
        }

        private void MostrarPago(int idPago)
        {
            var pago = new ClsPagos(MdlVariables.StrCon) { idPago = idPago, tipo = tipo };
            // An unknown payment id leaves the form at its defaults.
            if (!pago.leer()) return;
            Text = "Pago " + idPago;
            cmbMisBancos.SelectedValue = pago.idBanco;
            txtNumCheque.Text = idPago.ToString();
            txtRut.Text = pago.rut;
            LeerNombre();
            cmbConcepto.SelectedValue = pago.concepto;
            // A payment has a single date, so both date inputs show it.
            dtpFechaIngreso.Value = dtpFechaCheque.Value = Fecha(pago.fecha);
            txtMonto.Text = pago.totPago.ToString("#,##0.##");
            txtGlosa.Text = pago.glosa;
            txtComentarios.Text = pago.comentario;
            lblEstado.Text = pago.contabilizado == 1 ? "CONTABILIZADO " + pago.num_compro : "";
            DgvDetalle.DataSource = FrmCentralizacionBase.Consulta(
                "SELECT TIPODOCTO, NUMDOCTO, MONTODOCTO, MONTOPAGO FROM FinPagoDetalle WHERE IDPAGO = @id ORDER BY NUMDOCTO", new SqlParameter("@id", idPago));
        }

        /// <summary>Payments are written by the rendición: here they are only shown. A cheque is changed only while por emitir.</summary>
        private void Botones()
        {
            // For a new cheque (Id_cheque 0, Estado 0) only Guardar is enabled. An issued,
            // unposted cheque (Estado 1) enables Anular and Rendición but not Guardar. In payment
            // mode all three stay disabled.
            bool esCheque = tipo == 0;
            BtnGuardar.Enabled = esCheque && cheque.Estado == 0;
            BtnAnular.Enabled = esCheque && cheque.Id_cheque > 0 && cheque.Estado != 2 && cheque.contabilizado != 1;
            BtnRendicion.Enabled = esCheque && cheque.Id_cheque > 0;
        }

        private void BuscarCliente()
        {
            var registro = new Registro(MdlVariables.StrCon);
            registro.Leer();
            // The help dialog receives the company's fantasy name in upper case, or an empty
            // string when none is stored.
            var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, (registro.nombrefantasia ?? "").ToUpper());
            ayuda.ShowDialog();
            // An empty Codigo means the dialog closed without a choice.
            if (ayuda.Codigo == "") return;
            txtRut.Text = ayuda.Codigo;
            LeerNombre();
        }

        private void LeerNombre()
        {
            var cliente = new Clscancelaciones(MdlVariables.StrCon) { rut = txtRut.Value.ToString(), nomcte = "" };
            // LeerCliente is called only for a RUT above 0; otherwise the name label is cleared.
            lblNombre.Text = txtRut.Value > 0 && cliente.LeerCliente() ? cliente.nomcte : "";
        }

        private void Guardar()
        {
            decimal monto;
            // The cheque needs a bank, a concept, a RUT or a girador, and a positive amount. The
            // amount is parsed with the current culture and allows grouping separators, so the
            // "#,##0.##" text MostrarCheque writes parses back.
            if (Banco <= 0 || Concepto <= 0 || (txtRut.Value <= 0 && txtGirador.Text.Trim() == "")
                || !decimal.TryParse(txtMonto.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out monto) || monto <= 0m)
            {
                MdlVariables.Alerta_Msgbox("Complete banco, rut o girador, concepto y monto", "Alerta");
                return;
            }
            // The state is checked again here even though Botones already disables Guardar for
            // issued or voided cheques.
            if (cheque.Estado != 0)
            {
                MdlVariables.Alerta_Msgbox("El cheque ya fue emitido, no se puede modificar", "Alerta");
                return;
            }
            var parametros = new[] {
                new SqlParameter("@banco", Banco), new SqlParameter("@rut", txtRut.Value), new SqlParameter("@concepto", Concepto),
                new SqlParameter("@ingreso", dtpFechaIngreso.Value.Date), new SqlParameter("@fecha", dtpFechaCheque.Value.Date), new SqlParameter("@monto", monto),
                new SqlParameter("@girador", txtGirador.Text.Trim() == "" ? (object)DBNull.Value : txtGirador.Text.Trim()),
                new SqlParameter("@afecha", chkAfecha.Checked ? 1 : 0), new SqlParameter("@glosa", txtGlosa.Text), new SqlParameter("@comentarios", txtComentarios.Text),
                new SqlParameter("@id", cheque.Id_cheque) };
            // An insert creates the cheque with Num_Cheque 0 and estado 0 and returns its new
            // identity. An update touches only a row still in estado 0 and returns @id either way.
            string sql = cheque.Id_cheque == 0
                ? "INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, concepto_pago, fecha_ingreso, fecha_cheque, estado, monto, girador, afecha, glosa, comentarios) "
                    + "VALUES (0, @banco, @rut, @concepto, @ingreso, @fecha, 0, @monto, @girador, @afecha, @glosa, @comentarios); SELECT CAST(SCOPE_IDENTITY() AS int)"
                : "UPDATE FinCheques SET id_misbancos = @banco, rut = @rut, concepto_pago = @concepto, fecha_ingreso = @ingreso, fecha_cheque = @fecha, monto = @monto, "
                    + "girador = @girador, afecha = @afecha, glosa = @glosa, comentarios = @comentarios WHERE id_cheque = @id AND estado = 0; SELECT @id";
            try
            {
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                using (var cmd = new SqlCommand(sql, cn))
                {
                    cmd.Parameters.AddRange(parametros);
                    cn.Open();
                    // The returned id becomes Id_cheque, so the next Guardar updates this row
                    // instead of inserting another one.
                    cheque.Id_cheque = Convert.ToInt64(cmd.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Ingreso de Pagos’", ex.Message, true, MessageBoxIcon.Exclamation, "Error al grabar el cheque");
                return;
            }
            // The cheque is reread from the database so the state label, the detail grid and the
            // buttons reflect what was stored.
            cheque.LeerCheque(true);
            MostrarCheque();
            Botones();
            MdlVariables.Info_Msgbox("Cheque grabado, por emitir", "Ingreso de Pagos");
        }

        private void Anular()
        {
            if (cheque.Id_cheque == 0) return;
            if (cheque.contabilizado == 1)
            {
                MdlVariables.Alerta_Msgbox("El cheque está contabilizado, no se puede anular", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea anular el cheque?", "Confirmación") != (int)DialogResult.Yes) return;
            // Estado is set to 2 (NULO) before EstadoCheque writes it. The reread that follows
            // restores the stored state if the write failed.
            cheque.Estado = 2;
            if (!cheque.EstadoCheque()) MdlVariables.Alerta_Msgbox("No se pudo anular el cheque", "Alerta");
            cheque.LeerCheque(true);
            MostrarCheque();
            Botones();
        }

        /// <summary>The cheque's rendición, which FrmRendicion reads itself in its cheque mode (Tag "1").</summary>
        private void Rendicion()
        {
            if (cheque.Id_cheque == 0) return;
            using (var frm = new FrmRendicion())
            {
                frm.id = cheque.Id_cheque;
                // The rendición opens as new when the cheque has no amount rendered yet.
                frm.nuevo = cheque.Monto_Rendicion() == 0;
                frm.idBanco = Convert.ToInt32(cheque.Id_misbancos);
                frm.tipoConcepto = 1;
                frm.concepto = Convert.ToInt32(cheque.Concepto_pago);
                // Tag "1" selects FrmRendicion's cheque mode, where it reads the cheque itself
                // from id.
                frm.Tag = "1";
                frm.ShowDialog(this);
            }
        }
    }
}
