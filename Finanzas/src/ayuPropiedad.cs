/*
 * Lets the user pick a property from acfBienes. FILTRAR fills the grid on Load and again whenever
 * Enter is pressed in the search box. A printable key typed over the grid opens that box with the
 * key already in it. Elegir writes the current row's id to the shared MdlVariables.retornoInteger
 * and closes, so the caller reads it after ShowDialog; Elegir leaves the field unchanged when
 * there is no current row.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Finanzas
{
    /// <summary>
    /// Lookup of properties (acfBienes): typing over the grid opens the search box (number, description or address), Enter
    /// searches; a double-click or Enter on a row leaves its id in MdlVariables.retornoInteger and closes (0 when nothing was picked).
    /// </summary>
    public class ayuPropiedad : Form
    {
        internal DataGridView dgvAyuda;
        internal Panel Pn_Buscar;
        internal TextBox txtBuscar;
        internal ButtonX ButtonX5;

        public ayuPropiedad()
        {
            dgvAyuda = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = Color.Lavender, Name = "dgvAyuda" };
            dgvAyuda.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            // Typed text is forced to uppercase before it reaches the search.
            txtBuscar = new TextBox { CharacterCasing = CharacterCasing.Upper, Location = new Point(7, 8), Size = new Size(200, 20), Name = "txtBuscar" };
            ButtonX5 = new ButtonX { Text = "X", Location = new Point(213, 8), Size = new Size(23, 20), Name = "ButtonX5" };
            Pn_Buscar = new Panel { BorderStyle = BorderStyle.Fixed3D, Location = new Point(34, 12), Size = new Size(243, 40), Visible = false, Name = "Pn_Buscar" };
            Pn_Buscar.Controls.AddRange(new Control[] { txtBuscar, ButtonX5 });
            Controls.Add(Pn_Buscar);
            Controls.Add(dgvAyuda);
            Name = "ayuPropiedad";
            Text = "Listado de Propiedades";
            ClientSize = new Size(460, 260);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => FILTRAR();
            dgvAyuda.KeyPress += (s, e) =>
            {
                // Control characters, Enter included, are ignored here so they can reach KeyDown.
                if (e.KeyChar < 32 || e.KeyChar > 126) return;
                Pn_Buscar.Visible = true;
                // Keeps the box above the grid, which fills the whole form.
                Pn_Buscar.BringToFront();
                txtBuscar.Text = e.KeyChar.ToString();
                txtBuscar.Focus();
                // Puts the caret after the seeded character so the next keystroke appends to it.
                txtBuscar.SelectionStart = 1;
            };
            txtBuscar.KeyPress += (s, e) => { if (e.KeyChar == 13) FILTRAR(); };
            ButtonX5.Click += (s, e) => Pn_Buscar.Visible = false;
            dgvAyuda.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Elegir(); };
            // Marks Enter as handled so the grid does not also move to the next row.
            dgvAyuda.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; Elegir(); } };
        }

        /// <summary>Lists the properties whose number, description or address holds the searched text.</summary>
        public void FILTRAR()
        {
            // Cleared first, so a failed query leaves an empty grid instead of the previous rows.
            dgvAyuda.DataSource = null;
            try
            {
                // An empty search becomes %%, which lists every property; ISNULL lets rows with no
                // description or address still match on their number. A search of 7 matches ids 7,
                // 17 and 70.
                dgvAyuda.DataSource = FrmCentralizacionBase.Consulta(
                    "SELECT id, descripcion, direccion FROM acfBienes WHERE CONVERT(nvarchar(20), id) LIKE @buscar OR ISNULL(descripcion, '') LIKE @buscar " +
                    "OR ISNULL(direccion, '') LIKE @buscar ORDER BY id", new SqlParameter("@buscar", "%" + txtBuscar.Text.Trim() + "%"));
                // These names must match the SELECT; a missing one throws into the alert below.
                dgvAyuda.Columns["id"].HeaderText = "N°";
                dgvAyuda.Columns["id"].Width = 50;
                dgvAyuda.Columns["descripcion"].HeaderText = "Descripción";
                dgvAyuda.Columns["descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvAyuda.Columns["direccion"].HeaderText = "Dirección";
                dgvAyuda.Columns["direccion"].Width = 160;
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
            // Runs after the catch too, so the box always closes and focus returns to the grid.
            Pn_Buscar.Visible = false;
            dgvAyuda.Focus();
        }

        private void Elegir()
        {
            if (dgvAyuda.CurrentRow == null) return;
            MdlVariables.retornoInteger = Convert.ToInt32(dgvAyuda.CurrentRow.Cells["id"].Value);
            Close();
        }
    }
}
