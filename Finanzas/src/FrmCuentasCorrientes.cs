/*
 * Edits one customer or supplier record keyed by the numeric RUT. Leaving the RUT field, or
 * picking from the customer lookup, calls Leer, which replaces the cliente object and fills the
 * fields when a record is found. Guardar copies the fields back into that same object and calls
 * Grabar. The cliente field is the shared state: Nuevo and Leer both replace it, and Guardar
 * re-reads it first if it belongs to a RUT other than the one typed. Abrir runs on every
 * visibility change and handles the hand-off from FrmRendicion through the MdlVariables flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Customers and suppliers (conCtacte) over Clientes: a RUT is read with Leer and saved with Grabar. Opened from FrmRendicion
    /// for an unknown RUT (MdlVariables.nuevo_registro, the RUT in codigocte), it starts on that RUT, raises nuevo_registro_ok once
    /// saved and closes; nuevo_registro is cleared when it closes.
    /// </summary>
    public class FrmCuentasCorrientes : Office2007Form
    {
        internal IntegerInput txtRut;
        internal TextBoxX txtDig;
        internal TextBoxX txtNombre;
        internal TextBoxX txtGiro;
        internal TextBoxX txtDireccion;
        internal TextBoxX txtCiudad;
        internal TextBoxX txtFono1;
        internal TextBoxX txtFono2;
        internal TextBoxX txtEmail;
        internal IntegerInput txtCodpag;
        internal ComboBoxEx cmbCobrador;
        internal ComboBoxEx cmbVendedor;
        internal TextBoxX txtCtaContable;
        internal IntegerInput txtBancoPago;
        internal TextBoxX txtCuentaPago;
        internal TextBoxX txtTipoCuenta;
        internal TextBoxX txtComentario;
        internal ButtonX btnNuevo;
        internal ButtonX btnGuardar;
        internal ButtonX btnSalir;
        /// <summary>
        /// Replaced by Nuevo on every showing and by Leer for each positive RUT. Guardar writes
        /// through it, so it has to match the RUT on screen.
        /// </summary>
        private Clientes cliente;

        public FrmCuentasCorrientes()
        {
            InitializeComponent();
            // A failure loading the lists is only logged and the form still opens. Nuevo then
            // skips the selection of an empty combo.
            try
            {
                // Both lists are loaded once per instance, here, and not again when the form is
                // reopened.
                FrmCentralizacionBase.Combo(cmbCobrador, FrmCentralizacionBase.Consulta("SELECT codcob, nomcob FROM cobCobradores ORDER BY nomcob"));
                FrmCentralizacionBase.Combo(cmbVendedor, FrmCentralizacionBase.Consulta("SELECT codven, nomven FROM venVendedores ORDER BY nomven"));
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Cuentas Corrientes’", ex.Message);
            }
        }

        /// <summary>
        /// Each campos entry gives a control, its label and its width. Row i sits at y = 12 + 28 *
        /// i, so Comentario (i = 15) lands at 432, just above the buttons at 465. txtDig is placed
        /// separately, right of the 110-wide RUT field. Both the RUT lookup and leaving the RUT
        /// field end in Leer.
        /// </summary>
        private void InitializeComponent()
        {
            txtRut = new IntegerInput();
            txtRut.ButtonCustom.Visible = true;
            txtDig = new TextBoxX { ReadOnly = true, Location = new Point(235, 12), Width = 30 };
            txtNombre = new TextBoxX { MaxLength = 100 };
            txtGiro = new TextBoxX { MaxLength = 100 };
            txtDireccion = new TextBoxX { MaxLength = 150 };
            txtCiudad = new TextBoxX { MaxLength = 50 };
            txtFono1 = new TextBoxX { MaxLength = 30 };
            txtFono2 = new TextBoxX { MaxLength = 30 };
            txtEmail = new TextBoxX { MaxLength = 100 };
            txtCodpag = new IntegerInput();
            txtCodpag.ButtonCustom.Visible = true;
            cmbCobrador = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbVendedor = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            txtCtaContable = new TextBoxX { MaxLength = 20 };
            txtCtaContable.ButtonCustom.Visible = true;
            txtBancoPago = new IntegerInput();
            txtBancoPago.ButtonCustom.Visible = true;
            txtCuentaPago = new TextBoxX { MaxLength = 30 };
            txtTipoCuenta = new TextBoxX { MaxLength = 20 };
            txtComentario = new TextBoxX { MaxLength = 255 };
            var campos = new[] { Tuple.Create((Control)txtRut, "Rut", 110), Tuple.Create((Control)txtNombre, "Nombre", 380), Tuple.Create((Control)txtGiro, "Giro", 380),
                Tuple.Create((Control)txtDireccion, "Dirección", 380), Tuple.Create((Control)txtCiudad, "Ciudad", 200), Tuple.Create((Control)txtFono1, "Teléfono 1", 150),
                Tuple.Create((Control)txtFono2, "Teléfono 2", 150), Tuple.Create((Control)txtEmail, "Email", 250), Tuple.Create((Control)txtCodpag, "Forma de pago", 110),
                Tuple.Create((Control)cmbCobrador, "Cobrador", 250), Tuple.Create((Control)cmbVendedor, "Vendedor", 250), Tuple.Create((Control)txtCtaContable, "Cuenta contable", 150),
                Tuple.Create((Control)txtBancoPago, "Banco de pago", 110), Tuple.Create((Control)txtCuentaPago, "Cuenta de pago", 200),
                Tuple.Create((Control)txtTipoCuenta, "Tipo de cuenta", 150), Tuple.Create((Control)txtComentario, "Comentario", 380) };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new LabelX { Text = campos[i].Item2, Location = new Point(10, 14 + 28 * i), AutoSize = true });
                campos[i].Item1.Location = new Point(120, 12 + 28 * i);
                campos[i].Item1.Width = campos[i].Item3;
                Controls.Add(campos[i].Item1);
            }
            btnNuevo = new ButtonX { Text = "Nuevo", Location = new Point(10, 465), Size = new Size(80, 26) };
            btnGuardar = new ButtonX { Text = "Guardar", Location = new Point(95, 465), Size = new Size(80, 26) };
            btnSalir = new ButtonX { Text = "Salir", Location = new Point(420, 465), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { txtDig, btnNuevo, btnGuardar, btnSalir });
            Name = "FrmCuentasCorrientes";
            Text = "Cuentas Corrientes";
            ClientSize = new Size(515, 500);
            StartPosition = FormStartPosition.CenterScreen;

            VisibleChanged += (s, e) => Abrir();
            txtRut.ButtonCustomClick += (s, e) =>
            {
                var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper());
                ayuda.ShowDialog(this);
                if (ayuda.Codigo != "") txtRut.Text = ayuda.Codigo;
                ayuda.Dispose();
                Leer();
            };
            txtRut.Leave += (s, e) => Leer();
            txtCodpag.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.codigopag = "";
                using (var ayuda = new AyuFormaPago()) ayuda.ShowDialog(this);
                if (!string.IsNullOrEmpty(MdlVariables.codigopag)) txtCodpag.Text = MdlVariables.codigopag;
            };
            txtCtaContable.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.retornoString = "";
                var parametros = new ClsParametrosCon(MdlVariables.StrCon);
                parametros.Leer();
                My.MyProject.Forms.ayuPlandeCuenta.Tag = parametros.Periodo > 0 ? parametros.Periodo : DateTime.Today.Year;
                My.MyProject.Forms.ayuPlandeCuenta.ShowDialog(this);
                My.MyProject.Forms.ayuPlandeCuenta.Dispose();
                if (MdlVariables.retornoString != "") txtCtaContable.Text = MdlVariables.retornoString;
            };
            txtBancoPago.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.retornoInteger = 0;
                using (var ayuda = new ayuBancos()) ayuda.ShowDialog(this);
                if (MdlVariables.retornoInteger > 0) txtBancoPago.Value = MdlVariables.retornoInteger;
            };
            btnNuevo.Click += (s, e) => Nuevo();
            btnGuardar.Click += (s, e) => Guardar();
            btnSalir.Click += (s, e) => Close();
        }

        /// <summary>Every opening starts blank; from FrmRendicion, on the RUT it could not find.</summary>
        private void Abrir()
        {
            // VisibleChanged fires on hide as well as on show. Clearing nuevo_registro when hidden
            // keeps a later ordinary opening from acting as the FrmRendicion hand-off.
            if (!Visible)
            {
                MdlVariables.nuevo_registro = false;
                return;
            }
            // Reset before anything else, so the caller sees true only if this showing saved.
            MdlVariables.nuevo_registro_ok = false;
            Nuevo();
            if (!MdlVariables.nuevo_registro) return;
            // Dots and the check digit are stripped, e.g. "12.345.678-9" becomes "12345678". A
            // null codigocte gives an empty field.
            txtRut.Text = (MdlVariables.codigocte ?? "").Replace(".", "").Split('-')[0].Trim();
            Leer();
            // The RUT is already filled here, so entry starts at the name.
            txtNombre.Focus();
        }

        private void Nuevo()
        {
            cliente = new Clientes(MdlVariables.StrCon);
            // Only direct children that are TextBox controls are cleared. IntegerInput fields are
            // not touched by this loop.
            foreach (Control c in Controls)
                if (c is TextBox) c.Text = "";
            if (cmbCobrador.Items.Count > 0) cmbCobrador.SelectedIndex = 0;
            if (cmbVendedor.Items.Count > 0) cmbVendedor.SelectedIndex = 0;
        }

        /// <summary>
        /// A null column shows as a blank field.
        /// </summary>
        private static string Texto(string valor) => valor ?? "";

        /// <summary>The typed RUT's record, when it exists; otherwise a new one for that RUT.</summary>
        private void Leer()
        {
            // Zero or an empty RUT is ignored and the current cliente is kept.
            if (txtRut.Value <= 0) return;
            // A fresh object carrying only the RUT. If no record exists, it stays as the new
            // record that Guardar inserts.
            cliente = new Clientes(MdlVariables.StrCon) { rutcte = txtRut.Value.ToString() };
            txtDig.Text = MdlVariables.dv(cliente.rutcte);
            // When nothing is found, the fields keep whatever is on screen, so typed data becomes
            // the new record's data.
            if (!cliente.Leer()) return;
            txtNombre.Text = Texto(cliente.nomcte);
            txtGiro.Text = Texto(cliente.gircte);
            txtDireccion.Text = Texto(cliente.dircte);
            txtCiudad.Text = Texto(cliente.ciudad);
            txtFono1.Text = Texto(cliente.foncte1);
            txtFono2.Text = Texto(cliente.foncte2);
            txtEmail.Text = Texto(cliente.emacte);
            // A stored 0 shows as empty. Guardar turns empty back into "0" through Numero.
            txtCodpag.Text = Texto(cliente.codpag) == "0" ? "" : Texto(cliente.codpag);
            // A null or non-numeric code parses to 0, and that 0 is what the combo is set to.
            int.TryParse(cliente.cobrador, out int cobrador);
            int.TryParse(cliente.codven, out int vendedor);
            cmbCobrador.SelectedValue = cobrador;
            cmbVendedor.SelectedValue = vendedor;
            txtCtaContable.Text = Texto(cliente.ctacontable);
            txtBancoPago.Text = Texto(cliente.bancopago) == "0" ? "" : Texto(cliente.bancopago);
            txtCuentaPago.Text = Texto(cliente.cuentapago);
            txtTipoCuenta.Text = Texto(cliente.TipoCuenta);
            txtComentario.Text = Texto(cliente.coment);
        }

        /// <summary>
        /// Blank becomes "0" and anything else is trimmed, e.g. " 12 " becomes "12".
        /// </summary>
        private static string Numero(string valor) => string.IsNullOrWhiteSpace(valor) ? "0" : valor.Trim();

        private void Guardar()
        {
            if (txtRut.Value <= 0 || txtNombre.Text.Trim() == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese rut y nombre", "Alerta");
                return;
            }
            // If the RUT changed since the last read, Leer rebinds cliente so the save goes to the
            // typed RUT. If that RUT already exists, its stored values replace the screen before
            // they are copied back.
            if (cliente.rutcte != txtRut.Value.ToString()) Leer();
            // The check digit is recomputed from the RUT rather than taken from the field.
            cliente.digcte = MdlVariables.dv(cliente.rutcte);
            cliente.nomcte = txtNombre.Text.Trim();
            cliente.gircte = txtGiro.Text;
            cliente.dircte = txtDireccion.Text;
            cliente.ciudad = txtCiudad.Text;
            cliente.foncte1 = txtFono1.Text;
            cliente.foncte2 = txtFono2.Text;
            cliente.emacte = txtEmail.Text;
            cliente.codpag = Numero(txtCodpag.Text);
            // Convert.ToString of a null selection gives "", which Numero turns into "0".
            cliente.cobrador = Numero(Convert.ToString(cmbCobrador.SelectedValue));
            cliente.codven = Numero(Convert.ToString(cmbVendedor.SelectedValue));
            cliente.ctacontable = txtCtaContable.Text;
            cliente.bancopago = Numero(txtBancoPago.Text);
            cliente.cuentapago = txtCuentaPago.Text;
            cliente.TipoCuenta = txtTipoCuenta.Text;
            cliente.coment = txtComentario.Text;
            // Grabar writes these without quotes or a leading 0: an empty one would break its SQL.
            cliente.codcte = Numero(cliente.codcte);
            cliente.tipo = Numero(cliente.tipo);
            cliente.plapag = Numero(cliente.plapag);
            cliente.plapagProv = Numero(cliente.plapagProv);
            cliente.status = Numero(cliente.status);
            cliente.maxcred = Numero(cliente.maxcred);
            cliente.uticred = Numero(cliente.uticred);
            // On failure nothing is shown here and both flags stay as they were.
            if (!cliente.Grabar()) return;
            // Set before Close, so FrmRendicion can read it once the form is gone.
            MdlVariables.nuevo_registro_ok = true;
            MdlVariables.Info_Msgbox("Cuenta corriente grabada", "Información");
            // Closing hides the form, and Abrir then clears nuevo_registro.
            if (MdlVariables.nuevo_registro) Close();
        }
    }
}
