/*
 * Edits one member inscription. Cargar either shows an existing record found by the correlativo
 * placed in TxtCorrelativo or proposes the next free number. Every action (Guardar, Contabilizar,
 * Pagar, Eliminar) rebuilds a ClsInscripciones from that correlativo and reads it again before
 * acting. Estado ties the buttons to the posting flag, so a posted record can be paid but can be
 * neither saved nor posted again. The RUT field reads the member on leave or through the ayuSocios
 * lookup, and each change refreshes the member's inscription count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// A member's inscription (cobInscripcionSocios) over ClsInscripciones: saves it (a new one takes the next correlativo),
    /// posts it through FrmCentralizacionSocios, opens its payment in FrmCancelaciones once posted, and deletes it while unposted.
    /// The main window's inscription grid fills the fields and docto/unineg/concepto before Show and the labels after.
    /// </summary>
    public class frmInscripcionSocios : Office2007Form
    {
        internal RibbonControl RibbonControl1;
        internal ButtonItem BtnGuardar, BtnContabilizar, BtnPagar, BtnEliminar, BtnSalir;
        internal IntegerInput TxtCorrelativo;
        internal DateTimeInput dtpFecha;
        internal IntegerInput txtRutSocio;
        internal TextBoxX txtDig;
        internal TextBoxX TxtNombres;
        internal ComboBoxEx cmbDocto, cmbUnineg, cmbConcepto;
        internal IntegerInput txtMonto;
        internal LabelX lblcontabilizar;
        internal LabelX lblCantidad;
        public int docto, unineg, concepto;

        public frmInscripcionSocios()
        {
            InitializeComponent();
            try
            {
                // Each combo is filled from its own query. On any failure the error only goes to
                // the log, and the form opens with whichever combos were filled before it.
                FrmCentralizacionBase.Combo(cmbDocto, FrmCentralizacionBase.Consulta("SELECT codsii, UPPER(Desdocsii) AS Desdocsii FROM venDocumentosSii WHERE marcasocio = 1 ORDER BY codsii"));
                FrmCentralizacionBase.Combo(cmbUnineg, FrmCentralizacionBase.Consulta("SELECT idUniNeg, UPPER(descripcion) AS descripcion FROM conUnidadNegocio ORDER BY idUniNeg"));
                FrmCentralizacionBase.Combo(cmbConcepto, FrmCentralizacionBase.Consulta("SELECT codigo, descripcion FROM finConceptos WHERE tipo = 4 ORDER BY codigo"));
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Inscripciones’", ex.Message);
            }
        }

        /// <summary>
        /// Besides the layout, this wires the events. The RUT lookup sets MdlVariables.rut to 0
        /// before opening ayuSocios, so a value still 0 afterwards means nothing was picked and the
        /// field is left alone.
        /// </summary>
        private void InitializeComponent()
        {
            BtnGuardar = new ButtonItem("BtnGuardar", "Guardar");
            BtnContabilizar = new ButtonItem("BtnContabilizar", "Contabilizar");
            BtnPagar = new ButtonItem("BtnPagar", "Pagar");
            BtnEliminar = new ButtonItem("BtnEliminar", "Eliminar");
            BtnSalir = new ButtonItem("BtnSalir", "Salir");
            var barra = new RibbonBar { Text = "Inscripción", Location = new Point(4, 2) };
            barra.Items.AddRange(new BaseItem[] { BtnGuardar, BtnContabilizar, BtnPagar, BtnEliminar, BtnSalir });
            var panel = new RibbonPanel();
            panel.Controls.Add(barra);
            var tab = new RibbonTabItem { Name = "RibbonTabInscripcion", Text = "Inscripción", Panel = panel };
            RibbonControl1 = new RibbonControl { Name = "RibbonControl1", Dock = DockStyle.Top, Height = 130, TitleText = "<b>Inscripción de Socios</b>" };
            RibbonControl1.Controls.Add(panel);
            RibbonControl1.Items.Add(tab);
            tab.Checked = true;

            TxtCorrelativo = new IntegerInput { ReadOnly = true };
            dtpFecha = new DateTimeInput { Format = DateTimePickerFormat.Short };
            txtRutSocio = new IntegerInput();
            txtRutSocio.ButtonCustom.Visible = true;
            txtDig = new TextBoxX { MaxLength = 1, CharacterCasing = CharacterCasing.Upper, Width = 30 };
            TxtNombres = new TextBoxX { ReadOnly = true };
            cmbDocto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbUnineg = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbConcepto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            txtMonto = new IntegerInput { TextAlign = HorizontalAlignment.Right };
            lblcontabilizar = new LabelX { Location = new Point(10, 270), AutoSize = true, Visible = false };
            lblCantidad = new LabelX { Location = new Point(250, 270), AutoSize = true };
            var datos = new Panel { Dock = DockStyle.Fill };
            int y = 10;
            foreach (var campo in new[] { Tuple.Create((Control)TxtCorrelativo, "Correlativo"), Tuple.Create((Control)dtpFecha, "Fecha"),
                Tuple.Create((Control)txtRutSocio, "Rut Socio"), Tuple.Create((Control)TxtNombres, "Nombre"), Tuple.Create((Control)cmbDocto, "Documento"),
                Tuple.Create((Control)cmbUnineg, "Unidad Negocio"), Tuple.Create((Control)cmbConcepto, "Concepto"), Tuple.Create((Control)txtMonto, "Monto") })
            {
                datos.Controls.Add(new LabelX { Text = campo.Item2, Location = new Point(10, y + 3), Size = new Size(100, 20) });
                campo.Item1.Location = new Point(115, y);
                campo.Item1.Width = campo.Item1 == txtRutSocio ? 120 : 330;
                datos.Controls.Add(campo.Item1);
                y += 30;
            }
            txtDig.Location = new Point(240, 70);
            datos.Controls.AddRange(new Control[] { txtDig, lblcontabilizar, lblCantidad });

            Controls.Add(datos);
            Controls.Add(RibbonControl1);
            Name = "frmInscripcionSocios";
            Text = "Inscripción de Socios";
            ClientSize = new Size(470, 440);
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => Cargar();
            txtRutSocio.Leave += (s, e) => LeerSocio();
            txtRutSocio.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.rut = 0;
                MdlVariables.formsocios = false;
                new ayuSocios().ShowDialog();
                if (MdlVariables.rut == 0) return;
                txtRutSocio.Value = MdlVariables.rut;
                LeerSocio();
            };
            BtnGuardar.Click += (s, e) => Guardar();
            BtnContabilizar.Click += (s, e) => Contabilizar();
            BtnPagar.Click += (s, e) => Pagar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>The combos take docto/unineg/concepto set before Show; a new inscription shows the next correlativo (MAX + 1).</summary>
        private void Cargar()
        {
            // The codes are set before the record is read, so they apply to both existing and new
            // inscriptions.
            cmbDocto.SelectedValue = docto;
            cmbUnineg.SelectedValue = unineg;
            cmbConcepto.SelectedValue = concepto;
            var ins = new ClsInscripciones(MdlVariables.StrCon) { correlativo = TxtCorrelativo.Value };
            // An existing record only refreshes its date here; the other fields and the status
            // label are left as they are.
            if (ins.LeerInscripcion())
            {
                dtpFecha.Value = ins.fecha;
                return;
            }
            // No record exists under the current number, so the form shows a new one, and Pagar
            // stays off until Estado sees it posted.
            TxtCorrelativo.Value = Siguiente();
            BtnPagar.Enabled = false;
            if (txtRutSocio.Value > 0) activaCantInscripciones();
        }

        private static int Siguiente() =>
            Convert.ToInt32(FrmCentralizacionBase.Consulta("SELECT ISNULL(MAX(correlativo), 0) + 1 FROM cobInscripcionSocios").Rows[0][0]);

        private void LeerSocio()
        {
            var socio = new ClsSocios(MdlVariables.StrCon) { rutsoc = txtRutSocio.Value };
            // Runs on every Leave. An empty or zero RUT clears the name silently, while an unknown
            // positive RUT also raises the alert.
            if (!socio.LeerInscripcion())
            {
                TxtNombres.Text = "";
                if (txtRutSocio.Value > 0) MdlVariables.Alerta_Msgbox("Socio no existe", "Alerta");
                return;
            }
            txtDig.Text = socio.digsoc;
            TxtNombres.Text = (socio.nombres + " " + socio.apepat + " " + socio.apemat).Trim();
            activaCantInscripciones();
        }

        /// <summary>Shows how many inscriptions the member has.</summary>
        public void activaCantInscripciones()
        {
            // Only rut comes from the form; every other key is a fixed value, so the count depends
            // on how listarInscripciones reads those values.
            var filtro = new Dictionary<string, string>
            {
                ["rut"] = txtRutSocio.Value.ToString(), ["numero"] = "", ["periodo"] = "0", ["mes"] = "0", ["fechaIni"] = "01-01-1999", ["fechaFin"] = "31-12-2040",
                ["codsii"] = "0", ["unineg"] = "0", ["codconcepto"] = "0", ["contabilizado"] = "-1"
            };
            var ds = new ClsSocios(MdlVariables.StrCon).listarInscripciones(filtro);
            // A result with no table counts as 0.
            int cantidad = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
            lblCantidad.Text = "CANT. INSCRIPCIONES: " + cantidad;
        }

        /// <summary>
        /// An unselected combo gives 0, which the checks in Guardar reject for documento and
        /// concepto.
        /// </summary>
        private static int Valor(ComboBox c) => c.SelectedValue == null ? 0 : Convert.ToInt32(c.SelectedValue);

        private void Guardar()
        {
            var socio = new ClsSocios(MdlVariables.StrCon) { rutsoc = txtRutSocio.Value };
            if (!socio.LeerInscripcion())
            {
                MdlVariables.Alerta_Msgbox("Socio no existe", "Alerta");
                return;
            }
            // The checks run in order and stop at the first failure: the member exists, estado is
            // not 3, then documento, concepto and a positive monto. Unidad de negocio is not
            // required.
            if (socio.estado == 3)
            {
                MdlVariables.Alerta_Msgbox("El socio está fallecido, no se puede inscribir", "Alerta");
                return;
            }
            if (Valor(cmbDocto) <= 0 || Valor(cmbConcepto) <= 0 || txtMonto.Value <= 0)
            {
                MdlVariables.Alerta_Msgbox("Complete documento, concepto y monto", "Alerta");
                return;
            }
            var ins = new ClsInscripciones(MdlVariables.StrCon) { correlativo = TxtCorrelativo.Value };
            // The read decides between update and insert; the fields set next overwrite whatever
            // it loaded.
            bool existe = ins.LeerInscripcion();
            ins.numsocio = socio.numerosocio;
            ins.fecha = dtpFecha.Value.Date;
            ins.rutsoc = socio.rutsoc;
            ins.digsoc = socio.digsoc;
            ins.tipodocto = Valor(cmbDocto);
            ins.unineg = Valor(cmbUnineg);
            ins.concepto = Valor(cmbConcepto);
            ins.monto = txtMonto.Value;
            if (!(existe ? ins.ActualizarInscripcion() : ins.GrabarInscripcion()))
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar la inscripción", "Alerta");
                return;
            }
            // Estado refreshes the label and buttons from the saved object.
            Estado(ins);
            activaCantInscripciones();
            MdlVariables.Info_Msgbox("Inscripción N° " + ins.correlativo + " grabada", "Información");
        }

        private void Estado(ClsInscripciones ins)
        {
            bool contabilizado = ins.contabilizado == 1;
            string tipo = "";
            if (contabilizado)
            {
                // The comprobante description is looked up only for posted records, and it stays
                // blank when the code is not found.
                var t = FrmCentralizacionBase.Consulta("SELECT descripcion FROM conTipoComprobante WHERE codigo = @tipo", new SqlParameter("@tipo", ins.tipo));
                if (t.Rows.Count > 0) tipo = Convert.ToString(t.Rows[0][0]);
            }
            lblcontabilizar.Text = contabilizado ? "CONTABILIZADO    " + tipo : "SIN CONTABILIZAR";
            lblcontabilizar.ForeColor = contabilizado ? Color.Black : Color.Red;
            lblcontabilizar.Visible = true;
            // Chained assignment: Guardar and Contabilizar both take the opposite of Pagar's
            // state.
            BtnContabilizar.Enabled = BtnGuardar.Enabled = !contabilizado;
            BtnPagar.Enabled = contabilizado;
        }

        /// <summary>Posts this inscription alone through FrmCentralizacionSocios (its Tag carries the correlativo).</summary>
        private void Contabilizar()
        {
            var ins = new ClsInscripciones(MdlVariables.StrCon) { correlativo = TxtCorrelativo.Value };
            if (!ins.LeerInscripcion())
            {
                MdlVariables.Alerta_Msgbox("Grabe la inscripción antes de contabilizarla", "Alerta");
                return;
            }
            // Modal, so the reread below runs only after the posting window closes.
            using (var frm = new FrmCentralizacionSocios { Tag = ins.correlativo })
                frm.ShowDialog(this);
            // Reread so that Estado reflects the contabilizado flag and tipo as the posting left
            // them.
            ins.LeerInscripcion();
            Estado(ins);
        }

        /// <summary>Opens FrmCancelaciones on the inscription's document, with the Tag and tablaDocumentos the main window's documents tab gives it.</summary>
        private void Pagar()
        {
            var ins = new ClsInscripciones(MdlVariables.StrCon) { correlativo = TxtCorrelativo.Value };
            if (!ins.LeerInscripcion()) return;
            MdlVariables.pagos = false;
            // MdlVariables.tablaDocumentos is shared, so it is emptied, given its three columns
            // only the first time, and then holds just this document.
            MdlVariables.tablaDocumentos.Rows.Clear();
            if (MdlVariables.tablaDocumentos.Columns.Count == 0)
            {
                MdlVariables.tablaDocumentos.Columns.Add("id");
                MdlVariables.tablaDocumentos.Columns.Add("numero");
                MdlVariables.tablaDocumentos.Columns.Add("tipoDoc");
            }
            MdlVariables.tablaDocumentos.Rows.Add(new object[] { 1, ins.correlativo, ins.tipodocto });
            // Only slots 0, 1, 2 and 4 are filled; the rest stay null.
            var datos = new string[9];
            datos[0] = ins.rutsoc.ToString();
            datos[1] = TxtNombres.Text;
            datos[2] = ins.correlativo.ToString();
            datos[4] = false.ToString();
            using (var frm = new FrmCancelaciones { Tag = datos })
                frm.ShowDialog(this);
        }

        private void Eliminar()
        {
            var ins = new ClsInscripciones(MdlVariables.StrCon) { correlativo = TxtCorrelativo.Value };
            if (!ins.LeerInscripcion()) return;
            // Posted records are refused before the confirmation is asked.
            if (ins.contabilizado == 1)
            {
                MdlVariables.Alerta_Msgbox("La inscripción está contabilizada, no se puede eliminar", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la inscripción?", "Confirmación") != (int)DialogResult.Yes) return;
            ins.eliminarInscripcion();
            // Closes after the delete instead of clearing the fields.
            Close();
        }
    }
}
