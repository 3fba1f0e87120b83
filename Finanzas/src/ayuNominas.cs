/*
 * Shows the payment batches one row per nómina, with the company's trade name in a footer. A
 * printable key typed over the grid opens the search box with that key in it, and Enter in the box
 * reruns FILTRAR. Enter, Escape or a double-click on a row runs Elegir, which stores the number
 * and closes the dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Finanzas
{
    /// <summary>
    /// Lookup of the payment batches (finNomina) in the way of the other ayu dialogs: typing opens the search box,
    /// Enter or a double-click returns the nómina in MdlVariables.lanomina. The list is read each time the dialog opens.
    /// </summary>
    public class ayuNominas : Form
    {
        internal DataGridView dgvAyuda;
        internal Panel Pn_Buscar;
        internal TextBox txtBuscar;
        internal ButtonX ButtonX5;
        internal LabelX lbNomFantasia;

        public ayuNominas()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvAyuda = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = Color.Lavender,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvAyuda.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            txtBuscar = new TextBox { Location = new Point(7, 8), Size = new Size(200, 20) };
            ButtonX5 = new ButtonX { Text = "X", Location = new Point(213, 8), Size = new Size(23, 20) };
            Pn_Buscar = new Panel { BorderStyle = BorderStyle.Fixed3D, Location = new Point(47, 12), Size = new Size(245, 40), Visible = false };
            Pn_Buscar.Controls.AddRange(new Control[] { ButtonX5, txtBuscar });
            lbNomFantasia = new LabelX { Dock = DockStyle.Bottom, Height = 19, TextAlign = ContentAlignment.MiddleRight };
            Controls.Add(Pn_Buscar);
            Controls.Add(dgvAyuda);
            Controls.Add(lbNomFantasia);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ayuNominas";
            Text = "Listado de Nóminas de Pago";
            ClientSize = new Size(420, 220);
            StartPosition = FormStartPosition.CenterParent;

            Load += (s, e) => { txtBuscar.Text = ""; FILTRAR(); };
            dgvAyuda.KeyPress += dgvAyuda_KeyPress;
            dgvAyuda.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) Elegir(); };
            dgvAyuda.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Elegir(); };
            txtBuscar.KeyPress += (s, e) => { if (e.KeyChar == (char)13) FILTRAR(); };
            ButtonX5.Click += (s, e) => Pn_Buscar.Visible = false;
        }

        /// <summary>Lists the nóminas, newest first; a search text keeps those whose number holds it.</summary>
        public void FILTRAR()
        {
            try
            {
                var registro = new Registro(MdlVariables.StrCon);
                registro.Leer();
                lbNomFantasia.Text = (registro.nombrefantasia ?? "").ToUpper();
                // Lines are grouped per nómina, so Monto is their sum and the other columns take
                // MAX; each batch shows once, and the LEFT JOIN keeps batches that have no bank. A
                // search of 12 also matches 120 and 312.
                dgvAyuda.DataSource = FrmCentralizacionBase.Consulta(
                    "SELECT n.nomina AS Nomina, MAX(n.fecha_nomina) AS Fecha, MAX(b.nomban) AS Banco, MAX(n.concepto) AS Concepto, SUM(n.monto) AS Monto " +
                    "FROM finNomina n LEFT JOIN cobMisBancos b ON b.id_MisBancos = n.id_misbancos " +
                    "WHERE CONVERT(nvarchar(20), n.nomina) LIKE @buscar GROUP BY n.nomina ORDER BY n.nomina DESC",
                    new SqlParameter("@buscar", "%" + txtBuscar.Text.Trim() + "%"));
                // These formats rely on the Fecha and Monto aliases above; a missing column throws
                // and ends in the alert below.
                dgvAyuda.Columns["Fecha"].DefaultCellStyle.Format = "d";
                dgvAyuda.Columns["Monto"].DefaultCellStyle.Format = "N0";
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Nóminas");
            }
        }

        private void dgvAyuda_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only printable ASCII opens the box, so Enter and Escape still reach KeyDown.
            if (e.KeyChar < ' ' || e.KeyChar > '~') return;
            Pn_Buscar.Visible = true;
            txtBuscar.Text = e.KeyChar.ToString();
            txtBuscar.Focus();
            txtBuscar.SelectionStart = 1;
        }

        private void Elegir()
        {
            if (dgvAyuda.CurrentRow == null) return;
            // Cells[0] is Nomina, the first column of the query.
            MdlVariables.lanomina = Convert.ToInt32(dgvAyuda.CurrentRow.Cells[0].Value);
            Close();
        }
    }
}
