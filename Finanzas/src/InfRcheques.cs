/*
 * Lists cheques issued, filtered by bank, dates, rut, issue state, void flag, concept and posting
 * state. The constructor fills the two state lists by hand and loads the bank and concept lists
 * through Cargar. Each of those lists gets a 0 entry for all. Listar maps the controls to string
 * filters for Clscancelaciones.ListadoCheques, binds the first table to the grid, and sums its
 * monto column into the footer.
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
    /// Cheques issued to suppliers (Clscancelaciones.ListadoCheques, sp_finListadoCheques) between two dates, of one
    /// bank, state, supplier, concept and posting state (0 or TODOS for all), or only the void ones, listed in a grid with
    /// their total.
    /// </summary>
    public class InfRcheques : Office2007Form
    {
        internal ComboBoxEx CmbBanco;
        internal DateTimePicker DtpDesde;
        internal DateTimePicker DtpHasta;
        internal ComboBoxEx CmbEstado;
        internal CheckBoxX ChkNulos;
        internal IntegerInput TxtRut;
        internal ComboBoxEx CmbConcepto;
        internal ComboBoxEx CmbContabilizado;
        internal ButtonX BtnListar;
        internal DataGridViewX DgvCheques;
        internal LabelX lblTotal;

        public InfRcheques()
        {
            InitializeComponent();
            CmbEstado.Items.AddRange(new object[] { "TODOS", "POR EMITIR", "EMITIDOS" });
            CmbEstado.SelectedIndex = 0;
            // Here the index goes unchanged: 0 not posted, 1 posted, 2 all. Index 2 is chosen so
            // that no posting filter applies by default.
            CmbContabilizado.Items.AddRange(new object[] { "NO CONTABILIZADOS", "CONTABILIZADOS", "TODOS" });
            CmbContabilizado.SelectedIndex = 2;
            try
            {
                // Each bank shows its name and its current account number, joined by " - ". The 0
                // row from the UNION stands for every bank.
                Cargar(CmbBanco, "SELECT id_misbancos AS codigo, nomban + ' - ' + ctacorriente AS descripcion FROM cobMisBancos UNION SELECT 0, '[TODOS]' ORDER BY codigo");
                // Only concepts of tipo 1 are offered, plus the 0 entry for all.
                Cargar(CmbConcepto, "SELECT codigo, descripcion FROM finConceptos WHERE tipo = 1 UNION SELECT 0, '[TODOS]' ORDER BY codigo");
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Informe de Cheques’", ex.Message);
            }
        }

        private static void Cargar(ComboBox combo, string sql)
        {
            combo.DisplayMember = "descripcion";
            combo.ValueMember = "codigo";
            combo.DataSource = FrmCentralizacionBase.Consulta(sql);
        }

        private void InitializeComponent()
        {
            CmbBanco = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 10), Width = 250 };
            DtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(370, 10), Width = 100,
                Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) };
            DtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(525, 10), Width = 100 };
            TxtRut = new IntegerInput { Location = new Point(670, 10), Width = 90, Value = 0 };
            CmbEstado = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 40), Width = 120 };
            ChkNulos = new CheckBoxX { Text = "Nulos", Location = new Point(190, 42), AutoSize = true };
            CmbConcepto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(320, 40), Width = 150 };
            CmbContabilizado = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(560, 40), Width = 150 };
            BtnListar = new ButtonX { Text = "Listar", Location = new Point(720, 38), Size = new Size(80, 26) };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 72 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Banco", Location = new Point(10, 13), AutoSize = true }, CmbBanco,
                new LabelX { Text = "Desde", Location = new Point(320, 13), AutoSize = true }, DtpDesde,
                new LabelX { Text = "Hasta", Location = new Point(480, 13), AutoSize = true }, DtpHasta,
                new LabelX { Text = "Rut", Location = new Point(635, 13), AutoSize = true }, TxtRut,
                new LabelX { Text = "Estado", Location = new Point(10, 43), AutoSize = true }, CmbEstado, ChkNulos,
                new LabelX { Text = "Concepto", Location = new Point(260, 43), AutoSize = true }, CmbConcepto,
                new LabelX { Text = "Contab.", Location = new Point(480, 43), AutoSize = true }, CmbContabilizado, BtnListar });
            DgvCheques = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, BackgroundColor = Color.White };
            lblTotal = new LabelX { Dock = DockStyle.Bottom, Height = 24 };
            Controls.Add(DgvCheques);
            Controls.Add(arriba);
            Controls.Add(lblTotal);
            Name = "InfRcheques";
            Text = "Informe de Cheques";
            ClientSize = new Size(900, 480);
            StartPosition = FormStartPosition.CenterScreen;
            BtnListar.Click += (s, e) => Listar();
        }

        internal void Listar()
        {
            var filtro = new Dictionary<string, string>
            {
                ["FecIni"] = DtpDesde.Value.ToShortDateString(), ["FecFin"] = DtpHasta.Value.ToShortDateString(),
                ["id_misbancos"] = Convert.ToString(CmbBanco.SelectedValue ?? 0), ["Estado"] = (CmbEstado.SelectedIndex - 1).ToString(),
                ["Nulos"] = ChkNulos.Checked ? "1" : "0", ["Rut"] = TxtRut.Value.ToString(), ["concepto"] = Convert.ToString(CmbConcepto.SelectedValue ?? 0),
                ["contabilizado"] = CmbContabilizado.SelectedIndex.ToString(), ["Nomina"] = "0"
            };
            DataTable cheques = new Clscancelaciones(MdlVariables.StrCon).ListadoCheques(filtro).Tables[0];
            DgvCheques.DataSource = cheques;
            decimal total = 0m;
            // Only the first returned table counts, and it must have a monto column.
            foreach (DataRow r in cheques.Rows) total += Convert.ToDecimal(r["monto"]);
            lblTotal.Text = string.Format("{0} cheques    Total: {1:N0}", cheques.Rows.Count, total);
        }
    }
}
