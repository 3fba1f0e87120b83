/*
 * The anticipo field holds the record being edited: Nuevo replaces it with a blank instance,
 * BuscarAnticipo with one read from the database, and Guardar and Eliminar act on it. The customer
 * name label doubles as the RUT check, because it is filled only when the RUT is positive and the
 * customer is read. Document types load from venDocumentosSii at start-up; if that query fails,
 * the error is logged and the combo stays empty. The RUT, advance and payment-form help dialogs
 * return their picks through MdlVariables fields or the helper's Codigo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// A customer's advance or surplus (cobAnticipos) over ClsAnticipos: a new one is typed and saved with Guardar; an existing
    /// one is picked with ayuAnticipos (for the RUT typed) and can be changed or deleted while not posted.
    /// </summary>
    public class FrmAnticipos : Office2007Form
    {
        internal IntegerInput txtRut;
        internal LabelX lblNombre;
        internal IntegerInput txtId;
        internal ComboBoxEx cmbTipo;
        internal IntegerInput txtCodpag;
        internal IntegerInput txtNumero;
        internal DateTimeInput dtpFechamov;
        internal DateTimeInput dtpFechapago;
        internal DateTimeInput dtpVencimiento;
        internal IntegerInput txtMonto;
        internal ComboBoxEx cmbTipoDocto;
        internal IntegerInput txtNumDocto;
        internal TextBoxX txtComentario;
        internal LabelX lblEstado;
        internal ButtonX btnNuevo;
        internal ButtonX btnGuardar;
        internal ButtonX btnEliminar;
        internal ButtonX btnSalir;
        private ClsAnticipos anticipo;

        public FrmAnticipos()
        {
            InitializeComponent();
            var tipos = new System.Data.DataTable();
            tipos.Columns.Add("codigo", typeof(int));
            tipos.Columns.Add("descripcion", typeof(string));
            // cmbTipo stores codes 1 and 2 as its SelectedValue, and Guardar writes that code to
            // tipo; Nuevo selects 1.
            tipos.Rows.Add(1, "ANTICIPO");
            tipos.Rows.Add(2, "EXCEDENTE");
            cmbTipo.DisplayMember = "descripcion";
            cmbTipo.ValueMember = "codigo";
            cmbTipo.DataSource = tipos;
            try
            {
                FrmCentralizacionBase.Combo(cmbTipoDocto, FrmCentralizacionBase.Consulta("SELECT codsii, Desdocsii FROM venDocumentosSii ORDER BY codsii"));
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Anticipos’", ex.Message);
            }
            Nuevo();
        }

        private void InitializeComponent()
        {
            txtRut = new IntegerInput();
            txtRut.ButtonCustom.Visible = true;
            lblNombre = new LabelX { Location = new Point(240, 14), Width = 300 };
            txtId = new IntegerInput { ReadOnly = true };
            txtId.ButtonCustom.Visible = true;
            cmbTipo = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            txtCodpag = new IntegerInput();
            txtCodpag.ButtonCustom.Visible = true;
            txtNumero = new IntegerInput();
            dtpFechamov = new DateTimeInput { Format = DateTimePickerFormat.Short };
            dtpFechapago = new DateTimeInput { Format = DateTimePickerFormat.Short };
            dtpVencimiento = new DateTimeInput { Format = DateTimePickerFormat.Short };
            txtMonto = new IntegerInput { TextAlign = HorizontalAlignment.Right };
            cmbTipoDocto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            txtNumDocto = new IntegerInput();
            txtComentario = new TextBoxX { MaxLength = 255 };
            lblEstado = new LabelX { Location = new Point(120, 352), Width = 420 };
            var campos = new[] { Tuple.Create((Control)txtRut, "Rut"), Tuple.Create((Control)txtId, "Id"), Tuple.Create((Control)cmbTipo, "Tipo"),
                Tuple.Create((Control)txtCodpag, "Forma de pago"), Tuple.Create((Control)txtNumero, "Número"), Tuple.Create((Control)dtpFechamov, "Fecha"),
                Tuple.Create((Control)dtpFechapago, "Fecha pago"), Tuple.Create((Control)dtpVencimiento, "Vencimiento"), Tuple.Create((Control)txtMonto, "Monto"),
                Tuple.Create((Control)cmbTipoDocto, "Tipo docto."), Tuple.Create((Control)txtNumDocto, "N° docto."), Tuple.Create((Control)txtComentario, "Comentario") };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new LabelX { Text = campos[i].Item2, Location = new Point(10, 14 + 28 * i), AutoSize = true });
                campos[i].Item1.Location = new Point(120, 12 + 28 * i);
                campos[i].Item1.Width = campos[i].Item1 == txtComentario ? 420 : 110;
                Controls.Add(campos[i].Item1);
            }
            cmbTipoDocto.Width = 200;
            btnNuevo = new ButtonX { Text = "Nuevo", Location = new Point(10, 385), Size = new Size(80, 26) };
            btnGuardar = new ButtonX { Text = "Guardar", Location = new Point(95, 385), Size = new Size(80, 26) };
            btnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(180, 385), Size = new Size(80, 26) };
            btnSalir = new ButtonX { Text = "Salir", Location = new Point(460, 385), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { lblNombre, lblEstado, btnNuevo, btnGuardar, btnEliminar, btnSalir });
            Name = "FrmAnticipos";
            Text = "Anticipos y Excedentes";
            ClientSize = new Size(555, 420);
            StartPosition = FormStartPosition.CenterScreen;

            txtRut.ButtonCustomClick += (s, e) =>
            {
                var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper());
                ayuda.ShowDialog(this);
                if (ayuda.Codigo != "") txtRut.Text = ayuda.Codigo;
                ayuda.Dispose();
                LeerCliente();
            };
            txtRut.Leave += (s, e) => LeerCliente();
            txtId.ButtonCustomClick += (s, e) => BuscarAnticipo();
            txtCodpag.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.codigopag = "";
                using (var ayuda = new AyuFormaPago()) ayuda.ShowDialog(this);
                if (!string.IsNullOrEmpty(MdlVariables.codigopag)) txtCodpag.Text = MdlVariables.codigopag;
            };
            btnNuevo.Click += (s, e) => Nuevo();
            btnGuardar.Click += (s, e) => Guardar();
            btnEliminar.Click += (s, e) => Eliminar();
            btnSalir.Click += (s, e) => Close();
        }

        private void LeerCliente()
        {
            var cliente = new Clientes(MdlVariables.StrCon) { rutcte = txtRut.Value.ToString() };
            // Because && short-circuits, Leer is not called for a RUT of 0, and the empty label
            // then makes Guardar refuse to save.
            lblNombre.Text = txtRut.Value > 0 && cliente.Leer() ? cliente.nomcte : "";
        }

        private void Nuevo()
        {
            anticipo = new ClsAnticipos(MdlVariables.StrCon);
            foreach (var c in new Control[] { txtRut, txtId, txtCodpag, txtNumero, txtMonto, txtNumDocto, txtComentario, lblNombre, lblEstado }) c.Text = "";
            cmbTipo.SelectedValue = 1;
            // The guard is needed because the document-type combo is empty when its query failed.
            if (cmbTipoDocto.Items.Count > 0) cmbTipoDocto.SelectedIndex = 0;
            dtpFechamov.Value = dtpFechapago.Value = dtpVencimiento.Value = DateTime.Today;
        }

        /// <summary>Picks one of the typed RUT's advances with ayuAnticipos and shows it.</summary>
        private void BuscarAnticipo()
        {
            // ayuAnticipos reads the RUT from MdlVariables.rut. idanticipo is reset so a cancelled
            // dialog leaves it at 0 and nothing changes.
            MdlVariables.rut = txtRut.Value;
            MdlVariables.idanticipo = 0;
            using (var ayuda = new ayuAnticipos()) ayuda.ShowDialog(this);
            if (MdlVariables.idanticipo <= 0) return;
            // The record is read into a separate instance and swapped in only when LeerAnticipo
            // succeeds, so a failed read keeps the current record.
            var leido = new ClsAnticipos(MdlVariables.StrCon) { id_anticipo = MdlVariables.idanticipo };
            if (!leido.LeerAnticipo()) return;
            anticipo = leido;
            txtId.Value = leido.id_anticipo;
            txtCodpag.Text = leido.codpag == 0 ? "" : leido.codpag.ToString();
            txtNumero.Text = leido.numero == 0 ? "" : leido.numero.ToString();
            txtNumDocto.Text = leido.numdocto == 0 ? "" : leido.numdocto.ToString();
            txtMonto.Value = leido.monto;
            txtComentario.Text = leido.comentario;
            // A date equal to DateTime.MinValue leaves the picker showing what it had before.
            if (leido.fechamov != DateTime.MinValue) dtpFechamov.Value = leido.fechamov;
            if (leido.fecvencimiento != DateTime.MinValue) dtpVencimiento.Value = leido.fecvencimiento;
            lblEstado.Text = leido.centralizado == "s" ? "Centralizado en comprobante " + leido.comprocontable : "";
        }

        private void Guardar()
        {
            // Checks the loaded record rather than the screen, so a posted advance stays locked
            // until Nuevo or another search replaces anticipo.
            if (anticipo.centralizado == "s")
            {
                MdlVariables.Alerta_Msgbox("El anticipo está centralizado, no se puede modificar", "Alerta");
                return;
            }
            if (txtRut.Value <= 0 || lblNombre.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese un rut de cliente válido", "Alerta");
                txtRut.Focus();
                return;
            }
            if (txtMonto.Value <= 0)
            {
                MdlVariables.Alerta_Msgbox("Ingrese el monto", "Alerta");
                txtMonto.Focus();
                return;
            }
            anticipo.id_anticipo = txtId.Value;
            anticipo.rut = txtRut.Value;
            anticipo.tipo = Convert.ToInt32(cmbTipo.SelectedValue);
            anticipo.codpag = txtCodpag.Value;
            anticipo.numero = txtNumero.Value;
            anticipo.fechamov = dtpFechamov.Value.Date;
            anticipo.fechapago = dtpFechapago.Value.Date;
            anticipo.fecvencimiento = dtpVencimiento.Value.Date;
            anticipo.monto = txtMonto.Value;
            // With no document types loaded, SelectedValue is null and 0 is stored.
            anticipo.tipodocto = cmbTipoDocto.SelectedValue == null ? 0 : Convert.ToInt32(cmbTipoDocto.SelectedValue);
            anticipo.numdocto = txtNumDocto.Value;
            anticipo.comentario = txtComentario.Text;
            if (!anticipo.Grabar())
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar el anticipo", "Alerta");
                return;
            }
            // After Grabar, id_anticipo holds the record's id. It is shown in the read-only Id box
            // so that a later Guardar or Eliminar acts on the same record.
            txtId.Value = anticipo.id_anticipo;
            MdlVariables.Info_Msgbox("Anticipo N° " + anticipo.id_anticipo + " grabado", "Información");
        }

        private void Eliminar()
        {
            if (txtId.Value <= 0) return;
            anticipo.id_anticipo = txtId.Value;
            // The cartola check runs only when the record is not posted, and either condition
            // blocks the delete.
            if (anticipo.centralizado == "s" || anticipo.RevisaAnticipoEnCartola())
            {
                MdlVariables.Alerta_Msgbox("El anticipo está centralizado o en la cartola, no se puede eliminar", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el anticipo N° " + txtId.Value + "?", "Confirmación") != (int)DialogResult.Yes) return;
            // The form is cleared only when the delete succeeds.
            if (anticipo.Eliminar()) Nuevo();
        }
    }
}
