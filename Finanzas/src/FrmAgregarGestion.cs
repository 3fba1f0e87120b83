/*
 * Each time the form is shown, it copies ticked rows from the main window's gestiones grid into a
 * read-only list. It takes only rows whose RUT is MdlVariables.rutDocGestion, keeps one row per
 * document type and number, and clears the entry fields. The two code boxes open help dialogs that
 * return a code through MdlVariables.retornoInteger. That value is reset to 0 before each dialog,
 * so a cancelled dialog changes nothing. Grabar writes the same glosa, dates, codes and customer
 * cobrador for every listed document.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>
    /// A new collection follow-up for the documents ticked in the main window's gestiones grid (one RUT, shown in Text by the
    /// caller): one cobGestion row per document through DoctosClientes.GrabarGestion.
    /// </summary>
    public class FrmAgregarGestion : Office2007Form
    {
        internal DataGridViewX dgvDocumentos;
        internal DateTimeInput dtpFechaGes;
        internal TextBoxX txtGlosa;
        internal DateTimeInput dtpFechaCom;
        internal IntegerInput txtTipoGestion;
        internal IntegerInput txtCompromiso;
        internal ButtonX btnGrabar;
        internal ButtonX btnCancelar;

        public FrmAgregarGestion()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvDocumentos = new DataGridViewX { Location = new Point(10, 10), Size = new Size(440, 110), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = Color.White, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (var c in new[] { "tipo|Tipo", "alias|Documento", "numero|N° Docto" }) dgvDocumentos.Columns.Add(c.Split('|')[0], c.Split('|')[1]);
            dgvDocumentos.Columns["tipo"].Visible = false;
            dtpFechaGes = new DateTimeInput { Format = DateTimePickerFormat.Short };
            txtGlosa = new TextBoxX { MaxLength = 255 };
            dtpFechaCom = new DateTimeInput { Format = DateTimePickerFormat.Short };
            txtTipoGestion = new IntegerInput();
            txtTipoGestion.ButtonCustom.Visible = true;
            txtCompromiso = new IntegerInput();
            txtCompromiso.ButtonCustom.Visible = true;
            var campos = new[] { Tuple.Create((Control)dtpFechaGes, "Fecha gestión", 110), Tuple.Create((Control)txtGlosa, "Glosa", 330),
                Tuple.Create((Control)dtpFechaCom, "Fecha compromiso", 110), Tuple.Create((Control)txtTipoGestion, "Tipo de gestión", 110),
                Tuple.Create((Control)txtCompromiso, "Compromiso", 110) };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new LabelX { Text = campos[i].Item2, Location = new Point(10, 132 + 28 * i), AutoSize = true });
                campos[i].Item1.Location = new Point(120, 130 + 28 * i);
                campos[i].Item1.Width = campos[i].Item3;
                Controls.Add(campos[i].Item1);
            }
            btnGrabar = new ButtonX { Text = "Grabar", Location = new Point(285, 275), Size = new Size(80, 26) };
            btnCancelar = new ButtonX { Text = "Cancelar", Location = new Point(370, 275), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { dgvDocumentos, btnGrabar, btnCancelar });
            Name = "FrmAgregarGestion";
            ClientSize = new Size(460, 310);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            CancelButton = btnCancelar;

            VisibleChanged += (s, e) => { if (Visible) Abrir(); };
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
            btnGrabar.Click += (s, e) => Grabar();
        }

        /// <summary>Each opening lists the documents ticked now in the main window and starts with blank fields.</summary>
        private void Abrir()
        {
            dgvDocumentos.Rows.Clear();
            foreach (DataGridViewRow fila in My.MyProject.Forms.FrmMenuprincipal.DgvListaGestiones.Rows)
            {
                // Skips the grid's new-row placeholder and any row whose CheckBox cell is not
                // ticked.
                if (fila.IsNewRow || !Conversions.ToBoolean(fila.Cells["CheckBox"].Value)) continue;
                if (Conversions.ToInteger(fila.Cells["rut"].Value) != MdlVariables.rutDocGestion) continue;
                // A document already listed with the same tipo and numero is skipped, so duplicate
                // grid rows produce a single gestion.
                if (dgvDocumentos.Rows.Cast<DataGridViewRow>().Any(d => Convert.ToString(d.Cells["tipo"].Value) == Convert.ToString(fila.Cells["tipodoc"].Value)
                    && Convert.ToString(d.Cells["numero"].Value) == Convert.ToString(fila.Cells["numero"].Value))) continue;
                dgvDocumentos.Rows.Add(fila.Cells["tipodoc"].Value, fila.Cells["alias_doc"].Value, fila.Cells["numero"].Value);
            }
            dtpFechaGes.Value = dtpFechaCom.Value = DateTime.Today;
            txtGlosa.Text = txtTipoGestion.Text = txtCompromiso.Text = "";
        }

        private void Grabar()
        {
            if (txtGlosa.Text.Trim() == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese la glosa", "Alerta");
                return;
            }
            var cliente = new Clientes(MdlVariables.StrCon) { rutcte = MdlVariables.rutDocGestion.ToString() };
            cliente.Leer();
            // The customer record supplies the cobrador code, and TryParse leaves 0 when that code
            // is not an integer.
            int.TryParse(cliente.cobrador, out int cobrador);
            foreach (DataGridViewRow doc in dgvDocumentos.Rows)
            {
                var gestion = new DoctosClientes(MdlVariables.StrCon)
                {
                    rut = MdlVariables.rutDocGestion.ToString(), tipo = Convert.ToString(doc.Cells["tipo"].Value), numero = Convert.ToString(doc.Cells["numero"].Value),
                    id = "0", glosa = txtGlosa.Text.Trim(), fechages = dtpFechaGes.Value.Date, fechacom = dtpFechaCom.Value.Date,
                    cheque = txtCompromiso.Value, tipogestion = txtTipoGestion.Value, cobrador = cobrador
                };
                // Stops at the first failure. Gestiones already written for earlier documents
                // stay, and the form remains open.
                if (!gestion.GrabarGestion())
                {
                    MdlVariables.Alerta_Msgbox("No se pudo grabar la gestión del documento " + gestion.numero, "Alerta");
                    return;
                }
            }
            MdlVariables.Info_Msgbox("Gestión grabada", "Información");
            Close();
        }
    }
}
