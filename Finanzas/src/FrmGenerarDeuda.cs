/*
 * Lists the active contracts with a tick column and charges the month's debt for each ticked one.
 * The due day and parity come from each contract, and the typed values are used only when the
 * contract has none. Generar counts the month's rows for the concept code before and after the
 * run, and the difference is the number of contracts charged. Choosing a month refreshes the
 * suggested concept text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Generates the month's debt (arrMovimientos) of the ticked active contracts through ClsContrato.GrabarDeuda. The due
    /// date is the contract's payment day in that month and the parity the contract's, each typed here when the contract
    /// has none; the concept is typed. The procedure skips a contract already charged that month with the same concept code.
    /// </summary>
    public class FrmGenerarDeuda : Office2007Form
    {
        internal IntegerInput txtPeriodo, txtDia, txtIdConcepto;
        internal ComboBoxEx cmbMes;
        internal TextBoxX txtConcepto, txtParidad;
        internal DataGridViewX dgvContratos;
        internal ButtonX BtnGenerar, BtnSalir;
        internal LabelX lblInfo;

        public FrmGenerarDeuda()
        {
            InitializeComponent();
            // MonthNames has 13 entries, the last one empty. Removing index 12 leaves twelve
            // months, so SelectedIndex + 1 is the month number.
            cmbMes.Items.AddRange(CultureInfo.GetCultureInfo("es-CL").DateTimeFormat.MonthNames);
            cmbMes.Items.RemoveAt(12);
            // The handler is already attached, so this selection also fills the concept text with
            // "ARRIENDO" and the month's name.
            cmbMes.SelectedIndex = DateTime.Today.Month - 1;
            txtPeriodo.Value = DateTime.Today.Year;
            // The list is loaded once, when the form is constructed.
            Contratos();
        }

        private void InitializeComponent()
        {
            txtPeriodo = new IntegerInput { Location = new Point(70, 10), Width = 60 };
            cmbMes = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(175, 10), Width = 110 };
            txtDia = new IntegerInput { Location = new Point(420, 10), Width = 40, MinValue = 1, MaxValue = 31, Text = "1" };
            txtParidad = new TextBoxX { Location = new Point(590, 10), Width = 80, Text = "1", TextAlign = HorizontalAlignment.Right };
            txtConcepto = new TextBoxX { Location = new Point(70, 40), Width = 285, MaxLength = 100 };
            txtIdConcepto = new IntegerInput { Location = new Point(420, 40), Width = 40, Text = "1" };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 72 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Período", Location = new Point(10, 13), AutoSize = true }, txtPeriodo,
                new LabelX { Text = "Mes", Location = new Point(140, 13), AutoSize = true }, cmbMes,
                new LabelX { Text = "Día (si falta)", Location = new Point(295, 13), AutoSize = true }, txtDia,
                new LabelX { Text = "Paridad (si falta)", Location = new Point(470, 13), AutoSize = true }, txtParidad,
                new LabelX { Text = "Concepto", Location = new Point(10, 43), AutoSize = true }, txtConcepto,
                new LabelX { Text = "Código", Location = new Point(365, 43), AutoSize = true }, txtIdConcepto });

            dgvContratos = new DataGridViewX { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = Color.White };
            dgvContratos.Columns.Add(new DataGridViewCheckBoxColumn { Name = "check", HeaderText = "Generar", Width = 60 });
            string[,] columnas = { { "numeroContrato", "N° Contrato" }, { "descripcion", "Descripción" }, { "nombreArrendatario", "Arrendatario" },
                { "totalCanon", "Total Canon" }, { "paridad", "Paridad" }, { "fechaVencimiento", "Día de Pago" } };
            for (int i = 0; i < columnas.GetLength(0); i++) dgvContratos.Columns.Add(new DataGridViewTextBoxColumn { Name = columnas[i, 0], HeaderText = columnas[i, 1], ReadOnly = true });
            dgvContratos.Columns["descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvContratos.Columns["totalCanon"].DefaultCellStyle.Format = "N2";

            lblInfo = new LabelX { Location = new Point(10, 14), AutoSize = true };
            BtnGenerar = new ButtonX { Text = "Generar", Location = new Point(460, 8), Size = new Size(100, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(565, 8), Size = new Size(100, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { lblInfo, BtnGenerar, BtnSalir });

            Controls.Add(dgvContratos);
            Controls.Add(arriba);
            Controls.Add(abajo);
            Name = "FrmGenerarDeuda";
            Text = "Generar Deuda de Arriendos";
            ClientSize = new Size(680, 380);
            StartPosition = FormStartPosition.CenterScreen;

            cmbMes.SelectedIndexChanged += (s, e) => { if (txtConcepto.Text == "" || txtConcepto.Text.StartsWith("ARRIENDO ")) txtConcepto.Text = "ARRIENDO " + cmbMes.Text.ToUpper(); };
            BtnGenerar.Click += (s, e) => Generar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>The active contracts.</summary>
        private void Contratos()
        {
            dgvContratos.Rows.Clear();
            try
            {
                foreach (DataRow r in FrmCentralizacionBase.Consulta("SELECT numeroContrato, descripcion, nombreArrendatario, totalCanon, paridad, fechaVencimiento FROM arrContratos WHERE activo = 1 ORDER BY numeroContrato").Rows)
                    dgvContratos.Rows.Add(new object[] { false }.Concat(r.ItemArray).ToArray());
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Generar deuda’", ex.Message);
            }
        }

        private void Generar()
        {
            // With no month selected, SelectedIndex is -1, so mes is 0 and the check below stops
            // the run.
            int mes = cmbMes.SelectedIndex + 1;
            decimal paridadDigitada;
            if (txtPeriodo.Value <= 0 || mes <= 0 || txtConcepto.Text.Trim() == "" || txtIdConcepto.Value <= 0
                || !decimal.TryParse(txtParidad.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out paridadDigitada))
            {
                MdlVariables.Alerta_Msgbox("Complete período, mes, concepto, código y paridad", "Alerta");
                return;
            }
            // Commits a tick still being edited, so the loop reads its final state.
            dgvContratos.EndEdit();
            // Contracts charged: the month's rows of the concept that the run adds (the procedure adds none for one already charged).
            Func<int> cargos = () => FrmCentralizacionBase.Consulta("SELECT numDoc FROM arrMovimientos WHERE periodo = @periodo AND mes = @mes AND tipoConcepto = @concepto",
                new SqlParameter("@periodo", txtPeriodo.Value), new SqlParameter("@mes", mes), new SqlParameter("@concepto", txtIdConcepto.Value)).Rows.Count;
            int antes = cargos();
            foreach (DataGridViewRow r in dgvContratos.Rows)
            {
                if (!Convert.ToBoolean(r.Cells["check"].Value)) continue;
                var c = new ClsContrato(MdlVariables.StrCon) { NumContrato = Convert.ToInt32(r.Cells["numeroContrato"].Value) };
                if (!(bool)c.ContratoLeer()) continue;
                // The contract's payment day is used, or the typed day (at least 1), capped at the
                // month's length. For example, day 31 in February 2024 becomes 29.
                int dia = Math.Min(c.FechaVencimiento > 0 ? c.FechaVencimiento : Math.Max(txtDia.Value, 1), DateTime.DaysInMonth(txtPeriodo.Value, mes));
                decimal.TryParse(c.Paridad, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal paridad);
                c.Periodo = txtPeriodo.Value;
                c.Mes = mes;
                c.Fecha = new DateTime(txtPeriodo.Value, mes, dia).ToShortDateString();
                c.concepto = txtConcepto.Text.Trim();
                c.idConcepto = txtIdConcepto.Value;
                // A null TotalCanon counts as 0. Text that is not a number throws FormatException,
                // which ends the run after the contracts already processed.
                c.TotalCanon = decimal.Parse(c.TotalCanon ?? "0", NumberStyles.Number, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
                c.Paridad = (paridad != 0m ? paridad : paridadDigitada).ToString(CultureInfo.InvariantCulture);
                c.GrabarDeuda();
            }
            // Counts rows, not ticks, so ticked contracts that are skipped or already charged are
            // not included.
            int generadas = cargos() - antes;
            lblInfo.Text = generadas + " contratos procesados";
            MdlVariables.Info_Msgbox("Deuda generada para " + generadas + " contratos", "Información");
        }
    }
}
