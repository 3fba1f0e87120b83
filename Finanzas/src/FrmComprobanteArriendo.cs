/*
 * Shows the rental voucher of one month in a read-only grid. The header row collects the tenant
 * RUT and contract number, and each can be filled from a lookup dialog. Mostrar builds a
 * ClsContrato from those fields and the month, calls Ds_Plantilla(1), and binds the "DATOS
 * COMPROBANTE" table of the result. The company name comes from the "Empresa" table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// The rental voucher of a month: ClsContrato.Ds_Plantilla(1) for the tenant's RUT and the contract (either may be left
    /// empty for all), shown in a grid under the company's name; says so when the month has no movements.
    /// </summary>
    public class FrmComprobanteArriendo : Office2007Form
    {
        internal TextBoxX txtRut;
        internal DateTimeInput dtpFecha;
        internal TextBoxX txtContrato;
        internal DataGridViewX dgvComprobante;
        internal LabelX lblEmpresa;
        internal ButtonX BtnMostrar, BtnSalir;

        public FrmComprobanteArriendo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtRut = new TextBoxX { Location = new Point(110, 10), Width = 120, MaxLength = 12 };
            txtRut.ButtonCustom.Visible = true;
            dtpFecha = new DateTimeInput { Format = DateTimePickerFormat.Custom, CustomFormat = "MM/yyyy", Location = new Point(280, 10), Width = 90 };
            txtContrato = new TextBoxX { Location = new Point(455, 10), Width = 90 };
            txtContrato.ButtonCustom.Visible = true;
            BtnMostrar = new ButtonX { Text = "Mostrar", Location = new Point(565, 8), Size = new Size(90, 26) };
            lblEmpresa = new LabelX { Location = new Point(10, 42), AutoSize = true };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 66 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Rut Arrendatario", Location = new Point(10, 13), AutoSize = true }, txtRut,
                new LabelX { Text = "Mes", Location = new Point(245, 13), AutoSize = true }, dtpFecha,
                new LabelX { Text = "N° Contrato", Location = new Point(385, 13), AutoSize = true }, txtContrato, BtnMostrar, lblEmpresa });

            dgvComprobante = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = Color.White };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(780, 8), Size = new Size(90, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.Add(BtnSalir);

            Controls.Add(dgvComprobante);
            Controls.Add(arriba);
            Controls.Add(abajo);
            Name = "FrmComprobanteArriendo";
            Text = "Comprobante de Arriendo";
            ClientSize = new Size(880, 420);
            StartPosition = FormStartPosition.CenterScreen;

            txtRut.ButtonCustomClick += (s, e) =>
            {
                var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper());
                ayuda.ShowDialog();
                if (ayuda.Codigo != "") txtRut.Text = ayuda.Codigo;
            };
            txtContrato.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.retornoInteger = 0;
                new ayuContratos().ShowDialog();
                if (MdlVariables.retornoInteger != 0) txtContrato.Text = MdlVariables.retornoInteger.ToString();
                MdlVariables.retornoInteger = 0;
            };
            BtnMostrar.Click += (s, e) => Mostrar();
            BtnSalir.Click += (s, e) => Close();
        }

        private void Mostrar()
        {
            // The grid is emptied first, so a failed query or an empty month leaves no rows from
            // an earlier run on screen.
            dgvComprobante.DataSource = null;
            var contrato = new ClsContrato(MdlVariables.StrCon)
            {
                rutConsultado = txtRut.Text.Trim() == "" ? "0" : txtRut.Text.Trim(),
                fechaConsultado = dtpFecha.Value.Date,
                numContratoConsultado = int.TryParse(txtContrato.Text, out int n) ? n.ToString() : "0"
            };
            DataSet ds;
            try
            {
                ds = contrato.Ds_Plantilla(1);
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
                return;
            }
            var empresa = ds.Tables["Empresa"];
            // The company label is set before the empty check, so the name shows even when the
            // month has no movements.
            lblEmpresa.Text = empresa != null && empresa.Rows.Count > 0 && empresa.Columns.Contains("empresa") ? Convert.ToString(empresa.Rows[0]["empresa"]) : "";
            var datos = ds.Tables["DATOS COMPROBANTE"];
            if (datos == null || datos.Rows.Count == 0)
            {
                MdlVariables.Alerta_Msgbox("No hay movimientos de arriendo para el comprobante", "Alerta");
                return;
            }
            dgvComprobante.DataSource = datos;
            // Two decimals are applied only to the columns that came back, so a result without
            // "valor" or "paridad" is shown unformatted.
            foreach (string c in new[] { "valor", "paridad" })
                if (dgvComprobante.Columns.Contains(c)) dgvComprobante.Columns[c].DefaultCellStyle.Format = "N2";
        }
    }
}
