/*
 * Lists payments received, filtered by dates, rut, collector, form of payment and posting state.
 * The constructor fills the state list by hand and loads the collector and payment-form lists from
 * the database through Cargar. Listar turns the controls into a dictionary of string filters for
 * Clscancelaciones.listarPagos. It binds the first returned table to the grid and sums its
 * monto_pago column into the footer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Payments received (Clscancelaciones.listarPagos, sp_finGrillaPagos) between two dates, of one client, collector,
    /// form of payment and posting state (0 or [TODOS] for all), listed in a grid with their total.
    /// </summary>
    public class InfPagos : Office2007Form
    {
        internal DateTimePicker DtpDesde;
        internal DateTimePicker DtpHasta;
        internal IntegerInput TxtRut;
        internal ComboBoxEx CmbCobrador;
        internal ComboBoxEx CmbFormaPago;
        internal ComboBoxEx CmbEstado;
        internal ButtonX BtnListar;
        internal DataGridViewX DgvPagos;
        internal LabelX lblTotal;

        public InfPagos()
        {
            InitializeComponent();
            // The order matters, because Listar sends SelectedIndex as estado: 0 for all, 1 for
            // not posted, 2 for posted.
            CmbEstado.Items.AddRange(new object[] { "TODOS", "NO CONTABILIZADOS", "CONTABILIZADOS" });
            CmbEstado.SelectedIndex = 0;
            try
            {
                Cargar(CmbCobrador, "SELECT codcob AS codigo, nomcob AS descripcion FROM cobCobradores UNION SELECT 0, '[TODOS]' ORDER BY codigo");
                Cargar(CmbFormaPago, "SELECT codpag AS codigo, nompag AS descripcion FROM venCondicionPago UNION SELECT 0, '[TODOS]' ORDER BY codigo");
            }
            catch (Exception ex)
            {
                // If a list fails to load, the error is logged, and that combo stays empty with a
                // null SelectedValue.
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Informe de Pagos’", ex.Message);
            }
        }

        private static void Cargar(ComboBox combo, string sql)
        {
            combo.DisplayMember = "descripcion";
            combo.ValueMember = "codigo";
            // DisplayMember and ValueMember are set before DataSource, so binding picks up those
            // two columns. Binding also selects the first row.
            combo.DataSource = FrmCentralizacionBase.Consulta(sql);
        }

        private void InitializeComponent()
        {
            DtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 10), Width = 100,
                Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) };
            DtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(215, 10), Width = 100 };
            TxtRut = new IntegerInput { Location = new Point(360, 10), Width = 90, Value = 0 };
            CmbCobrador = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 40), Width = 180 };
            CmbFormaPago = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(320, 40), Width = 180 };
            CmbEstado = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(560, 40), Width = 150 };
            BtnListar = new ButtonX { Text = "Listar", Location = new Point(730, 38), Size = new Size(80, 26) };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 72 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Desde", Location = new Point(10, 13), AutoSize = true }, DtpDesde,
                new LabelX { Text = "Hasta", Location = new Point(170, 13), AutoSize = true }, DtpHasta,
                new LabelX { Text = "Rut", Location = new Point(330, 13), AutoSize = true }, TxtRut,
                new LabelX { Text = "Cobrador", Location = new Point(10, 43), AutoSize = true }, CmbCobrador,
                new LabelX { Text = "F. Pago", Location = new Point(260, 43), AutoSize = true }, CmbFormaPago,
                new LabelX { Text = "Estado", Location = new Point(510, 43), AutoSize = true }, CmbEstado, BtnListar });
            DgvPagos = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, BackgroundColor = Color.White };
            lblTotal = new LabelX { Dock = DockStyle.Bottom, Height = 24 };
            Controls.Add(DgvPagos);
            Controls.Add(arriba);
            Controls.Add(lblTotal);
            Name = "InfPagos";
            Text = "Informe de Pagos";
            ClientSize = new Size(900, 480);
            StartPosition = FormStartPosition.CenterScreen;
            BtnListar.Click += (s, e) => Listar();
        }

        internal void Listar()
        {
            // Every value goes as text. Dates are short-date strings in the es-CL culture, and
            // tipoAnticipo, codsuc, codven and ndoc are fixed at these values on every call.
            var filtro = new Dictionary<string, string>
            {
                ["rut"] = TxtRut.Value.ToString(), ["fechaIni"] = DtpDesde.Value.ToShortDateString(), ["fechaFin"] = DtpHasta.Value.ToShortDateString(),
                ["estado"] = CmbEstado.SelectedIndex.ToString(), ["tipoAnticipo"] = "-1", ["codsuc"] = "0", ["codven"] = "0",
                ["codcob"] = Convert.ToString(CmbCobrador.SelectedValue ?? 0), ["formapago"] = Convert.ToString(CmbFormaPago.SelectedValue ?? 0), ["ndoc"] = "0"
            };
            DataTable pagos = new Clscancelaciones(MdlVariables.StrCon).listarPagos(filtro).Tables[0];
            DgvPagos.DataSource = pagos;
            decimal total = 0m;
            // Only the first returned table is shown, and its monto_pago column must exist for the
            // total.
            foreach (DataRow r in pagos.Rows) total += Convert.ToDecimal(r["monto_pago"]);
            lblTotal.Text = string.Format("{0} pagos    Total: {1:N0}", pagos.Rows.Count, total);
        }
    }
}
