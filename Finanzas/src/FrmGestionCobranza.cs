/*
 * Edits one collection follow-up for a customer RUT and one of that customer's documents. Load
 * runs Abrir, which always starts with Nuevo, so the gestion object exists before any handler
 * writes to it. Abrir then reads the follow-up named in Tag, if there is one. Documentos loads the
 * name, the collector and the open documents for the typed RUT into gestion and the combo. Guardar
 * copies the fields into gestion and saves it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// A collection follow-up (cobGestion) over DoctosClientes. Opened from the gestiones grid with Tag = {id, rut, null} it shows
    /// that follow-up (LeerGestion); from the ribbon it starts a new one for a RUT and one of its open documents. Guardar goes
    /// through GrabarGestion, Eliminar through BorrarGestion.
    /// </summary>
    public class FrmGestionCobranza : Office2007Form
    {
        internal IntegerInput txtRut;
        internal LabelX lblNombre;
        internal ComboBoxEx cmbDocumento;
        internal DateTimeInput dtpFechaGes;
        internal TextBoxX txtGlosa;
        internal DateTimeInput dtpFechaCom;
        internal IntegerInput txtTipoGestion;
        internal IntegerInput txtCompromiso;
        internal ButtonX btnNuevo;
        internal ButtonX btnGuardar;
        internal ButtonX btnEliminar;
        internal ButtonX btnSalir;
        /// <summary>
        /// The record being edited. An id of "0" means new. Documentos and Guardar write into it,
        /// and the RUT box's Leave handler compares its rut to decide whether to reload the
        /// documents.
        /// </summary>
        private DoctosClientes gestion;

        public FrmGestionCobranza()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtRut = new IntegerInput();
            txtRut.ButtonCustom.Visible = true;
            lblNombre = new LabelX { Location = new Point(240, 14), Width = 280 };
            cmbDocumento = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            dtpFechaGes = new DateTimeInput { Format = DateTimePickerFormat.Short };
            txtGlosa = new TextBoxX { MaxLength = 255, Multiline = true, Height = 50 };
            dtpFechaCom = new DateTimeInput { Format = DateTimePickerFormat.Short };
            txtTipoGestion = new IntegerInput();
            txtTipoGestion.ButtonCustom.Visible = true;
            txtCompromiso = new IntegerInput();
            txtCompromiso.ButtonCustom.Visible = true;
            var campos = new[] { Tuple.Create((Control)txtRut, "Rut", 110), Tuple.Create((Control)cmbDocumento, "Documento", 250),
                Tuple.Create((Control)dtpFechaGes, "Fecha gestión", 110), Tuple.Create((Control)txtGlosa, "Glosa", 400),
                Tuple.Create((Control)dtpFechaCom, "Fecha compromiso", 110), Tuple.Create((Control)txtTipoGestion, "Tipo de gestión", 110),
                Tuple.Create((Control)txtCompromiso, "Compromiso", 110) };
            int y = 12;
            foreach (var campo in campos)
            {
                Controls.Add(new LabelX { Text = campo.Item2, Location = new Point(10, y + 2), AutoSize = true });
                campo.Item1.Location = new Point(120, y);
                campo.Item1.Width = campo.Item3;
                Controls.Add(campo.Item1);
                y += campo.Item1.Height + 8;
            }
            btnNuevo = new ButtonX { Text = "Nuevo", Location = new Point(10, y + 10), Size = new Size(80, 26) };
            btnGuardar = new ButtonX { Text = "Guardar", Location = new Point(95, y + 10), Size = new Size(80, 26) };
            btnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(180, y + 10), Size = new Size(80, 26) };
            btnSalir = new ButtonX { Text = "Salir", Location = new Point(440, y + 10), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { lblNombre, btnNuevo, btnGuardar, btnEliminar, btnSalir });
            Name = "FrmGestionCobranza";
            Text = "Gestión de Cobranza";
            ClientSize = new Size(535, y + 46);
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => Abrir();
            txtRut.ButtonCustomClick += (s, e) =>
            {
                var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper());
                ayuda.ShowDialog(this);
                if (ayuda.Codigo != "") txtRut.Text = ayuda.Codigo;
                ayuda.Dispose();
                Documentos();
            };
            txtRut.Leave += (s, e) => { if (gestion.rut != txtRut.Text) Documentos(); };
            txtTipoGestion.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.retornoInteger = 0;
                using (var ayuda = new ayuTipoGestiones()) ayuda.ShowDialog(this);
                if (MdlVariables.retornoInteger > 0) txtTipoGestion.Value = MdlVariables.retornoInteger;
            };
            txtCompromiso.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.retornoInteger = 0;
                using (var ayuda = new ayuTiposCompromiso()) ayuda.ShowDialog(this);
                if (MdlVariables.retornoInteger > 0) txtCompromiso.Value = MdlVariables.retornoInteger;
            };
            btnNuevo.Click += (s, e) => Nuevo();
            btnGuardar.Click += (s, e) => Guardar();
            btnEliminar.Click += (s, e) => Eliminar();
            btnSalir.Click += (s, e) => Close();
        }

        /// <summary>With a Tag, the follow-up it names; otherwise a new one.</summary>
        private void Abrir()
        {
            // Runs first so that gestion exists and the fields are cleared even when there is no
            // Tag or the read fails.
            Nuevo();
            if (!(Tag is string[] datos)) return;
            var leida = new DoctosClientes(MdlVariables.StrCon) { id = datos[0] };
            if (!leida.LeerGestion()) return;
            txtRut.Text = leida.rut;
            // Documentos writes rut and cobrador into the blank record, which is then replaced by
            // leida, so the values read from the database are kept.
            Documentos();
            gestion = leida;
            // Documents are matched on tipo and numero compared as text.
            foreach (DataRowView d in cmbDocumento.Items)
                if (Convert.ToString(d["tipo"]) == leida.tipo && Convert.ToString(d["numero"]) == leida.numero) cmbDocumento.SelectedItem = d;
            // A document missing from the open list is added with saldo 0, so the follow-up still
            // shows its document.
            if (cmbDocumento.SelectedIndex < 0) AgregarDocumento(leida.tipo, leida.numero);
            dtpFechaGes.Value = leida.fechages;
            txtGlosa.Text = leida.glosa;
            dtpFechaCom.Value = leida.fechacom;
            txtTipoGestion.Value = leida.tipogestion;
            txtCompromiso.Value = leida.cheque;
            // An existing follow-up keeps its RUT and document fixed.
            txtRut.ReadOnly = cmbDocumento.Enabled = false;
        }

        private void Nuevo()
        {
            // Eliminar ignores this "0" id, so a new record cannot be deleted.
            gestion = new DoctosClientes(MdlVariables.StrCon) { id = "0" };
            txtRut.ReadOnly = false;
            cmbDocumento.Enabled = true;
            txtRut.Text = lblNombre.Text = txtGlosa.Text = txtTipoGestion.Text = txtCompromiso.Text = "";
            // Unbinding empties the document list until a RUT is entered.
            cmbDocumento.DataSource = null;
            dtpFechaGes.Value = dtpFechaCom.Value = DateTime.Today;
        }

        /// <summary>The RUT's name and open documents.</summary>
        private void Documentos()
        {
            gestion.rut = txtRut.Text;
            // An empty box gives Value 0. The name is then blank, as it is for a RUT that is not
            // found.
            var cliente = new Clientes(MdlVariables.StrCon) { rutcte = txtRut.Value.ToString() };
            lblNombre.Text = txtRut.Value > 0 && cliente.Leer() ? cliente.nomcte : "";
            // A non-numeric collector code becomes 0.
            int.TryParse(cliente.cobrador, out int cobrador);
            gestion.cobrador = cobrador;
            DataTable docs;
            using (var lookup = new ayudoctosCartola { rutB = txtRut.Value }) docs = lookup.Documentos();
            // A computed column. For example, tipo 33, numero 1200 and monto_docto 50000 display
            // as "Tipo 33 N° 1200  saldo 50000".
            docs.Columns.Add("texto", typeof(string), "'Tipo ' + tipo + ' N° ' + numero + '  saldo ' + monto_docto");
            cmbDocumento.DisplayMember = "texto";
            cmbDocumento.DataSource = docs;
        }

        private void AgregarDocumento(string tipo, string numero)
        {
            // Relies on Documentos having bound a DataTable first, which Abrir does before calling
            // this method.
            var docs = (DataTable)cmbDocumento.DataSource;
            var fila = docs.NewRow();
            fila["tipo"] = tipo;
            fila["numero"] = numero;
            fila["monto_docto"] = 0;
            docs.Rows.Add(fila);
            // The new row is the last one, so this selects it.
            cmbDocumento.SelectedIndex = docs.Rows.Count - 1;
        }

        private void Guardar()
        {
            if (!(cmbDocumento.SelectedItem is DataRowView doc))
            {
                MdlVariables.Alerta_Msgbox("Seleccione el documento", "Alerta");
                return;
            }
            if (txtGlosa.Text.Trim() == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese la glosa", "Alerta");
                return;
            }
            // Taken from Value, so the stored RUT is the plain number.
            gestion.rut = txtRut.Value.ToString();
            gestion.tipo = Convert.ToString(doc["tipo"]);
            gestion.numero = Convert.ToString(doc["numero"]);
            gestion.glosa = txtGlosa.Text.Trim();
            // Only the date part is kept.
            gestion.fechages = dtpFechaGes.Value.Date;
            gestion.fechacom = dtpFechaCom.Value.Date;
            gestion.tipogestion = txtTipoGestion.Value;
            gestion.cheque = txtCompromiso.Value;
            // If the save fails, the form stays open with the entered data.
            if (!gestion.GrabarGestion())
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar la gestión", "Alerta");
                return;
            }
            MdlVariables.Info_Msgbox("Gestión grabada", "Información");
            Close();
        }

        private void Eliminar()
        {
            // A new record ("0") has nothing to delete.
            if (Convert.ToDouble(gestion.id) <= 0) return;
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la gestión?", "Confirmación") != (int)DialogResult.Yes) return;
            // If BorrarGestion fails, the form stays open.
            if (gestion.BorrarGestion()) Close();
        }
    }
}
