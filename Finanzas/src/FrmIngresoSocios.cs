/*
 * Edits one member in cobSocios, keyed by RUT and reached through ClsSocios, on a form whose field
 * grid is built in code by Campo. Leaving the RUT box, or picking a member in ayuSocios, runs
 * activarConsulta: a known RUT fills every field and the state labels, and an unknown one runs
 * Limpiar, which prepares a new member with the next free number. Guardar validates the fields,
 * reads the RUT again to choose between update and insert, then reloads the record through
 * activarConsulta. The field estado carries the member state (0 to 3) between loading, Estado,
 * Guardar and Aprobar.
 */
using System;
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
    /// A member (cobSocios) read by RUT over ClsSocios: saves it (a new one takes the next numsocio), approves it when
    /// cobParametros.aprobaciones allows, deletes it when it has no payments nor inscriptions, and opens its inscription.
    /// The main window sets txtRut/txtDig and calls activarConsulta before Show, then sets the state labels.
    /// </summary>
    public class FrmIngresoSocios : Office2007Form
    {
        internal IntegerInput txtRut;
        internal TextBoxX txtDig;
        internal IntegerInput txtNumSocio;
        internal DateTimeInput dtpFecha;
        internal IntegerInput txtAño;
        internal TextBoxX txtApepat, txtApemat, txtNombres;
        internal ComboBoxEx cmbCentroCosto, cmbTipoPago, cmbSexo;
        internal TextBoxX txtNumLicencia, txtRegistro, txtSede, txtEjecutivo, txtStatuss, txtInscripcion, txtPlan;
        internal DateTimeInput dtpNacimiento;
        internal TextBoxX txtTitulo1, txtInstitucion1, txtTitulo2, txtInstitucion2;
        internal IntegerInput txtAño1, txtAño2;
        internal TextBoxX txtEspecialidad1, txtActividad1, txtEspecialidad2, txtActividad2, txtEmail1, txtEmail2;
        internal IntegerInput txtCelular, txtComunaPart, txtTelefonoPart, txtComunaCom, txtTelefonoCom;
        internal TextBoxX txtDirecPart, txtCiudadPart, txtDirecCom, txtCiudadCom, txtCasilla, txtCorreo, txtEnvBoletin;
        internal DateTimeInput dtpEntregaSello, dtpFallecido;
        internal TextBoxX txtNumAprob;
        internal CheckBoxX CheckFallecido;
        internal LabelX lblInscrito;
        internal LabelX lblestado;
        internal ButtonX btnGuardar, btnAprobar, btnEliminar, btnInscripcion, btnSalir;
        /// <summary>
        /// Member state, 0 to 3; it indexes the texts and colours in Estado, and 3 marks a deceased
        /// member.
        /// </summary>
        private int estado;
        /// <summary>
        /// Grid cursor used by Campo: columna runs 0 to 2, and fila grows each time a row of three
        /// fills.
        /// </summary>
        private int fila, columna;
        private Panel datos;

        public FrmIngresoSocios()
        {
            InitializeComponent();
            try
            {
                // The unit list must be loaded before Limpiar, which picks the first item only
                // when items exist; a failed query is only logged and leaves the combo empty.
                FrmCentralizacionBase.Combo(cmbCentroCosto, FrmCentralizacionBase.Consulta("SELECT idUniNeg, UPPER(descripcion) AS descripcion FROM conUnidadNegocio ORDER BY idUniNeg"));
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Socios’", ex.Message);
            }
            // The item index is the stored value: tipopago 0 is PENDIENTE and 1 is PAGADO, and
            // sexo 0 is the blank entry.
            cmbTipoPago.Items.AddRange(new object[] { "PENDIENTE", "PAGADO" });
            cmbSexo.Items.AddRange(new object[] { "", "MASCULINO", "FEMENINO" });
            Limpiar();
        }

        /// <summary>
        /// Places a label and its control in the next grid cell and moves the cursor. For example,
        /// the fourth call has fila 1 and columna 0, so x = 8 and y = 34; the label sits at (8, 37)
        /// and the control at (113, 34), 190 wide, which ends at 303, inside the 305-pixel column
        /// step.
        /// </summary>
        private T Campo<T>(Control contenedor, string etiqueta, T control) where T : Control
        {
            int x = 8 + columna * 305, y = 8 + fila * 26;
            contenedor.Controls.Add(new LabelX { Text = etiqueta, Location = new Point(x, y + 3), Size = new Size(105, 20) });
            control.Location = new Point(x + 105, y);
            control.Width = 190;
            contenedor.Controls.Add(control);
            if (++columna == 3) { columna = 0; fila++; }
            return control;
        }

        /// <summary>
        /// The order of the Campo calls sets the grid order. Every field goes into datos because
        /// Limpiar clears only the controls of that panel.
        /// </summary>
        private void InitializeComponent()
        {
            datos = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            txtRut = Campo(datos, "Rut", new IntegerInput());
            txtRut.ButtonCustom.Visible = true;
            txtDig = Campo(datos, "Dígito", new TextBoxX { MaxLength = 1, CharacterCasing = CharacterCasing.Upper });
            txtNumSocio = Campo(datos, "N° Socio", new IntegerInput { ReadOnly = true });
            dtpFecha = Campo(datos, "Fecha", new DateTimeInput { Format = DateTimePickerFormat.Short });
            txtAño = Campo(datos, "Año", new IntegerInput());
            cmbCentroCosto = Campo(datos, "Unidad Negocio", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtApepat = Campo(datos, "Apellido Paterno", new TextBoxX { MaxLength = 50 });
            txtApemat = Campo(datos, "Apellido Materno", new TextBoxX { MaxLength = 50 });
            txtNombres = Campo(datos, "Nombres", new TextBoxX { MaxLength = 100 });
            txtNumLicencia = Campo(datos, "N° Licencia", new TextBoxX());
            txtRegistro = Campo(datos, "Registro", new TextBoxX { MaxLength = 30 });
            txtSede = Campo(datos, "Sede", new TextBoxX { MaxLength = 50 });
            txtEjecutivo = Campo(datos, "Ejecutivo", new TextBoxX { MaxLength = 50 });
            cmbTipoPago = Campo(datos, "Tipo Pago", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtStatuss = Campo(datos, "Status", new TextBoxX { MaxLength = 10 });
            txtInscripcion = Campo(datos, "Inscripción", new TextBoxX { MaxLength = 30 });
            txtPlan = Campo(datos, "Plan", new TextBoxX { MaxLength = 30 });
            dtpNacimiento = Campo(datos, "Nacimiento", new DateTimeInput { Format = DateTimePickerFormat.Short });
            cmbSexo = Campo(datos, "Sexo", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtTitulo1 = Campo(datos, "Título 1", new TextBoxX { MaxLength = 100 });
            txtInstitucion1 = Campo(datos, "Institución 1", new TextBoxX { MaxLength = 100 });
            txtAño1 = Campo(datos, "Año 1", new IntegerInput());
            txtTitulo2 = Campo(datos, "Título 2", new TextBoxX { MaxLength = 100 });
            txtInstitucion2 = Campo(datos, "Institución 2", new TextBoxX { MaxLength = 100 });
            txtAño2 = Campo(datos, "Año 2", new IntegerInput());
            txtEspecialidad1 = Campo(datos, "Especialidad 1", new TextBoxX { MaxLength = 100 });
            txtActividad1 = Campo(datos, "Actividad 1", new TextBoxX { MaxLength = 100 });
            txtEspecialidad2 = Campo(datos, "Especialidad 2", new TextBoxX { MaxLength = 100 });
            txtActividad2 = Campo(datos, "Actividad 2", new TextBoxX { MaxLength = 100 });
            txtEmail1 = Campo(datos, "Email 1", new TextBoxX { MaxLength = 100 });
            txtEmail2 = Campo(datos, "Email 2", new TextBoxX { MaxLength = 100 });
            txtCelular = Campo(datos, "Celular", new IntegerInput());
            txtDirecPart = Campo(datos, "Dirección Part.", new TextBoxX { MaxLength = 150 });
            txtComunaPart = Campo(datos, "Comuna Part.", new IntegerInput());
            txtCiudadPart = Campo(datos, "Ciudad Part.", new TextBoxX { MaxLength = 50 });
            txtTelefonoPart = Campo(datos, "Teléfono Part.", new IntegerInput());
            txtDirecCom = Campo(datos, "Dirección Com.", new TextBoxX { MaxLength = 150 });
            txtComunaCom = Campo(datos, "Comuna Com.", new IntegerInput());
            txtCiudadCom = Campo(datos, "Ciudad Com.", new TextBoxX { MaxLength = 50 });
            txtTelefonoCom = Campo(datos, "Teléfono Com.", new IntegerInput());
            txtCasilla = Campo(datos, "Casilla", new TextBoxX { MaxLength = 30 });
            txtCorreo = Campo(datos, "Correo", new TextBoxX { MaxLength = 30 });
            txtEnvBoletin = Campo(datos, "Envío Boletín", new TextBoxX { MaxLength = 5 });
            dtpEntregaSello = Campo(datos, "Entrega Sello", new DateTimeInput { Format = DateTimePickerFormat.Short });
            txtNumAprob = Campo(datos, "N° Registro", new TextBoxX { MaxLength = 30 });
            CheckFallecido = Campo(datos, "Fallecido", new CheckBoxX());
            dtpFallecido = Campo(datos, "Fecha Fallecido", new DateTimeInput { Format = DateTimePickerFormat.Short });

            lblInscrito = new LabelX { Location = new Point(10, 12), AutoSize = true, Visible = false };
            lblestado = new LabelX { Location = new Point(200, 12), AutoSize = true, Visible = false };
            btnGuardar = new ButtonX { Text = "Guardar", Location = new Point(380, 6), Size = new Size(85, 26) };
            btnAprobar = new ButtonX { Text = "Aprobar", Location = new Point(470, 6), Size = new Size(85, 26), Enabled = false };
            btnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(560, 6), Size = new Size(85, 26) };
            btnInscripcion = new ButtonX { Text = "Inscripción", Location = new Point(650, 6), Size = new Size(85, 26) };
            btnSalir = new ButtonX { Text = "Salir", Location = new Point(820, 6), Size = new Size(85, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            abajo.Controls.AddRange(new Control[] { lblInscrito, lblestado, btnGuardar, btnAprobar, btnEliminar, btnInscripcion, btnSalir });

            Controls.Add(datos);
            Controls.Add(abajo);
            Name = "FrmIngresoSocios";
            Text = "Ingreso de Socios";
            ClientSize = new Size(920, 480);
            StartPosition = FormStartPosition.CenterScreen;

            txtRut.Leave += (s, e) => activarConsulta();
            txtRut.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.rut = 0;
                MdlVariables.formsocios = false;
                new ayuSocios().ShowDialog();
                if (MdlVariables.rut == 0) return;
                txtRut.Value = MdlVariables.rut;
                activarConsulta();
            };
            btnGuardar.Click += (s, e) => Guardar();
            btnAprobar.Click += (s, e) => Aprobar();
            btnEliminar.Click += (s, e) => Eliminar();
            btnInscripcion.Click += (s, e) =>
            {
                var frm = new frmInscripcionSocios();
                frm.txtRutSocio.Value = txtRut.Value;
                frm.txtDig.Text = txtDig.Text;
                frm.TxtNombres.Text = (txtNombres.Text + " " + txtApepat.Text + " " + txtApemat.Text).Trim();
                frm.Show();
            };
            btnSalir.Click += (s, e) => Close();
        }

        /// <summary>Approval is allowed when cobParametros.aprobaciones is 1.</summary>
        public void verificarPermisoAprobacion()
        {
            var parametros = new ClsParametro(MdlVariables.StrCon);
            // A failed read of the parameters also leaves approval disabled.
            btnAprobar.Enabled = parametros.Leer() && parametros.aprobaciones == "1";
        }

        /// <summary>Reads the member of txtRut and shows it; an unknown RUT leaves a new member with the next number.</summary>
        public void activarConsulta()
        {
            var socio = new ClsSocios(MdlVariables.StrCon) { rutsoc = txtRut.Value };
            // An unknown RUT keeps the typed RUT and digit, and Limpiar shows the number a new
            // member would take.
            if (!socio.LeerRut())
            {
                Limpiar();
                return;
            }
            txtDig.Text = socio.digsoc;
            txtNumSocio.Value = socio.numerosocio;
            dtpFecha.Value = Fecha(socio.fecha);
            txtAño.Value = socio.año;
            txtApepat.Text = socio.apepat;
            txtApemat.Text = socio.apemat;
            txtNombres.Text = socio.nombres;
            cmbCentroCosto.SelectedValue = socio.centrocosto;
            txtNumLicencia.Text = socio.numlicencia;
            txtRegistro.Text = socio.registro;
            txtSede.Text = socio.sede;
            txtEjecutivo.Text = socio.ejecutivo;
            // Any tipopago other than 1 is shown as PENDIENTE.
            cmbTipoPago.SelectedIndex = socio.tipopago == 1 ? 1 : 0;
            txtStatuss.Text = socio.statuss;
            txtInscripcion.Text = socio.inscripcion;
            txtPlan.Text = socio.plann;
            dtpNacimiento.Value = Fecha(socio.nacimiento);
            // A sexo outside 0 to 2 shows the blank entry.
            cmbSexo.SelectedIndex = socio.sexo >= 0 && socio.sexo <= 2 ? socio.sexo : 0;
            txtTitulo1.Text = socio.tituloprof1;
            txtInstitucion1.Text = socio.institucion1;
            txtAño1.Value = socio.año1;
            txtTitulo2.Text = socio.tituloprof2;
            txtInstitucion2.Text = socio.institucion2;
            txtAño2.Value = socio.año2;
            txtEspecialidad1.Text = socio.especialidad1;
            txtActividad1.Text = socio.actividad1;
            txtEspecialidad2.Text = socio.especialidad2;
            txtActividad2.Text = socio.actividad2;
            txtEmail1.Text = socio.email1;
            txtEmail2.Text = socio.email2;
            txtCelular.Value = socio.celular;
            txtDirecPart.Text = socio.direcparticular;
            txtComunaPart.Value = socio.comunapart;
            txtCiudadPart.Text = socio.ciudadpart;
            txtTelefonoPart.Value = socio.telefonopart;
            txtDirecCom.Text = socio.direccioncomercial;
            txtComunaCom.Value = socio.comunacom;
            txtCiudadCom.Text = socio.ciudadcom;
            txtTelefonoCom.Value = socio.telefonocom;
            txtCasilla.Text = socio.casilla;
            txtCorreo.Text = socio.correo;
            txtEnvBoletin.Text = socio.envboletin;
            dtpEntregaSello.Value = Fecha(socio.fecentregasello);
            txtNumAprob.Text = socio.numaprob;
            estado = socio.estado;
            // The Fallecido box is not stored separately; it follows from estado 3.
            CheckFallecido.Checked = estado == 3;
            dtpFallecido.Value = Fecha(socio.fallecido);
            Estado();
            // Only the label's text changes with this lookup; Eliminar runs the same lookup to
            // refuse deleting a member who has inscriptions.
            bool inscrito = new ClsInscripciones(MdlVariables.StrCon) { rutsoc = txtRut.Value }.LeerRutSocInscrip();
            lblInscrito.Text = inscrito ? "CON INSCRIPCIONES" : "SIN INSCRIPCIONES";
            lblInscrito.ForeColor = inscrito ? Color.Green : Color.Black;
            lblInscrito.Visible = true;
        }

        /// <summary>
        /// Treats any year up to 1900 as an empty date and shows today. Guardar writes 1900-01-01
        /// as the death date of a living member, so that date is read back as today.
        /// </summary>
        private static DateTime Fecha(DateTime f) => f.Year <= 1900 ? DateTime.Today : f;

        private void Estado()
        {
            string[] textos = { "INGRESADO", "INSCRITO", "APROBADO", "FALLECIDO" };
            Color[] colores = { Color.Red, Color.Blue, Color.Green, Color.Black };
            // A state outside 0 to 3 hides the label instead of indexing past the arrays.
            lblestado.Visible = estado >= 0 && estado <= 3;
            lblestado.Text = lblestado.Visible ? textos[estado] : "";
            if (lblestado.Visible) lblestado.ForeColor = colores[estado];
            // A deceased member cannot open an inscription.
            btnInscripcion.Enabled = estado != 3;
        }

        /// <summary>A new member: every field empty but the RUT and the next member number (MAX + 1) shown.</summary>
        private void Limpiar()
        {
            // Only TextBox controls are blanked. txtDig is skipped so the digit typed for a new
            // RUT survives.
            foreach (Control c in datos.Controls)
                if (c is TextBox && c != txtRut && c != txtDig) c.Text = "";
            cmbCentroCosto.SelectedIndex = cmbCentroCosto.Items.Count > 0 ? 0 : -1;
            cmbTipoPago.SelectedIndex = cmbTipoPago.Items.Count > 0 ? 0 : -1;
            cmbSexo.SelectedIndex = cmbSexo.Items.Count > 0 ? 0 : -1;
            dtpFecha.Value = dtpNacimiento.Value = dtpEntregaSello.Value = dtpFallecido.Value = DateTime.Today;
            txtAño.Value = DateTime.Today.Year;
            CheckFallecido.Checked = false;
            estado = 0;
            lblestado.Visible = lblInscrito.Visible = false;
            btnInscripcion.Enabled = true;
            try
            {
                // ISNULL makes the first member number 1 on an empty table; with a highest
                // numsocio of 57 the form shows 58. On failure the error is only logged and the
                // previous number stays.
                txtNumSocio.Value = Convert.ToInt32(FrmCentralizacionBase.Consulta("SELECT ISNULL(MAX(numsocio), 0) + 1 FROM cobSocios").Rows[0][0]);
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Socios’", ex.Message);
            }
        }

        private void Guardar()
        {
            if (txtRut.Value <= 0 || txtDig.Text.Trim() == "" || txtNombres.Text.Trim() == "" || txtApepat.Text.Trim() == "")
            {
                MdlVariables.Alerta_Msgbox("Complete rut, dígito, nombres y apellido paterno", "Alerta");
                return;
            }
            // The licence number may be empty, which is stored as "0"; otherwise it must parse as
            // an int.
            if (txtNumLicencia.Text.Trim() != "" && !int.TryParse(txtNumLicencia.Text, out _))
            {
                MdlVariables.Alerta_Msgbox("El N° de licencia debe ser numérico", "Alerta");
                return;
            }
            var socio = new ClsSocios(MdlVariables.StrCon) { rutsoc = txtRut.Value };
            // A new member takes the number shown and the typed digit, starts with inscrito 0 and
            // estado 0. An existing member keeps the number and digit it was read with.
            bool existe = socio.LeerRut();
            if (!existe)
            {
                socio.numerosocio = txtNumSocio.Value;
                socio.digsoc = txtDig.Text.Trim();
                socio.inscrito = 0;
                estado = 0;
            }
            socio.fecha = dtpFecha.Value.Date;
            socio.año = txtAño.Value;
            socio.apepat = txtApepat.Text.Trim();
            socio.apemat = txtApemat.Text.Trim();
            socio.nombres = txtNombres.Text.Trim();
            // With no unit selected, centrocosto is stored as 0.
            socio.centrocosto = cmbCentroCosto.SelectedValue == null ? 0 : Convert.ToInt32(cmbCentroCosto.SelectedValue);
            socio.numlicencia = txtNumLicencia.Text.Trim() == "" ? "0" : txtNumLicencia.Text.Trim();
            socio.registro = txtRegistro.Text;
            socio.sede = txtSede.Text;
            socio.ejecutivo = txtEjecutivo.Text;
            // Math.Max turns an unselected combo (-1) into 0.
            socio.tipopago = Math.Max(cmbTipoPago.SelectedIndex, 0);
            socio.statuss = txtStatuss.Text;
            socio.inscripcion = txtInscripcion.Text;
            socio.plann = txtPlan.Text;
            socio.nacimiento = dtpNacimiento.Value.Date;
            socio.sexo = Math.Max(cmbSexo.SelectedIndex, 0);
            socio.tituloprof1 = txtTitulo1.Text;
            socio.institucion1 = txtInstitucion1.Text;
            socio.año1 = txtAño1.Value;
            socio.tituloprof2 = txtTitulo2.Text;
            socio.institucion2 = txtInstitucion2.Text;
            socio.año2 = txtAño2.Value;
            socio.especialidad1 = txtEspecialidad1.Text;
            socio.actividad1 = txtActividad1.Text;
            socio.especialidad2 = txtEspecialidad2.Text;
            socio.actividad2 = txtActividad2.Text;
            socio.email1 = txtEmail1.Text;
            socio.email2 = txtEmail2.Text;
            socio.celular = txtCelular.Value;
            socio.direcparticular = txtDirecPart.Text;
            socio.comunapart = txtComunaPart.Value;
            socio.ciudadpart = txtCiudadPart.Text;
            socio.telefonopart = txtTelefonoPart.Value;
            socio.direccioncomercial = txtDirecCom.Text;
            socio.comunacom = txtComunaCom.Value;
            socio.ciudadcom = txtCiudadCom.Text;
            socio.telefonocom = txtTelefonoCom.Value;
            socio.casilla = txtCasilla.Text;
            socio.correo = txtCorreo.Text;
            socio.envboletin = txtEnvBoletin.Text;
            socio.fecentregasello = dtpEntregaSello.Value.Date;
            socio.numaprob = txtNumAprob.Text;
            // Checking Fallecido sets state 3. Unchecking it on a deceased member returns the
            // state to 0, not to an earlier state. Any other state is kept.
            if (CheckFallecido.Checked) estado = 3;
            else if (estado == 3) estado = 0;
            socio.estado = estado;
            socio.fallecido = CheckFallecido.Checked ? dtpFallecido.Value.Date : new DateTime(1900, 1, 1);
            // The earlier LeerRut decides between an update and an insert.
            if (!(existe ? socio.ActualizaSocios() : socio.GrabarSocios()))
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar el socio", "Alerta");
                return;
            }
            // Reloading refreshes the state and inscription labels from what was stored.
            activarConsulta();
            MdlVariables.Info_Msgbox("Socio N° " + socio.numerosocio + " grabado", "Información");
        }

        /// <summary>
        /// The member must already be stored and needs a registration number. Only estado and
        /// numaprob are written, through ActualizaAprobacion, and the form reloads only when that
        /// call succeeds.
        /// </summary>
        private void Aprobar()
        {
            var socio = new ClsSocios(MdlVariables.StrCon) { rutsoc = txtRut.Value };
            if (!socio.LeerRut())
            {
                MdlVariables.Alerta_Msgbox("Grabe el socio antes de aprobarlo", "Alerta");
                return;
            }
            if (txtNumAprob.Text.Trim() == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el N° de registro", "Alerta");
                return;
            }
            socio.estado = 2;
            socio.numaprob = txtNumAprob.Text.Trim();
            if (socio.ActualizaAprobacion()) activarConsulta();
        }

        private void Eliminar()
        {
            // An unknown RUT returns with no message. The payment and inscription checks both run
            // before the confirmation is asked.
            var socio = new ClsSocios(MdlVariables.StrCon) { rutsoc = txtRut.Value };
            if (!socio.LeerRut()) return;
            if (new ClsSocios(MdlVariables.StrCon) { rutsoc = txtRut.Value }.LeerRutPago())
            {
                MdlVariables.Alerta_Msgbox("El socio tiene pagos, no se puede eliminar", "Alerta");
                return;
            }
            if (new ClsInscripciones(MdlVariables.StrCon) { rutsoc = txtRut.Value }.LeerRutSocInscrip())
            {
                MdlVariables.Alerta_Msgbox("El socio tiene inscripciones, no se puede eliminar", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el socio?", "Confirmación") != (int)DialogResult.Yes) return;
            socio.eliminarSocios();
            // Clearing the RUT and digit first makes Limpiar leave an empty form with a fresh next
            // number.
            txtRut.Text = txtDig.Text = "";
            Limpiar();
        }
    }
}
