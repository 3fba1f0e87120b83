/*
 * Lets the user pick a member from cobSocios, built the same way as the property lookup. FILTRAR
 * runs on Load and on Enter in the search box, and a printable key typed over the grid opens that
 * box seeded with the key. Elegir stores the current row's rutsoc in the shared MdlVariables.rut
 * and closes. frmInscripcionSocios sets that field to 0 before opening the dialog, because Elegir
 * leaves it untouched when no row is current.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Finanzas
{
    /// <summary>
    /// Lookup of members (cobSocios): typing over the grid opens the search box (RUT or name), Enter searches;
    /// a double-click or Enter on a row leaves its RUT in MdlVariables.rut and closes (0 when nothing was picked).
    /// </summary>
    public class ayuSocios : Form
    {
        internal DataGridView dgvAyuda;
        internal Panel Pn_Buscar;
        internal TextBox txtBuscar;
        internal ButtonX ButtonX5;

        public ayuSocios()
        {
            dgvAyuda = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = Color.Lavender, Name = "dgvAyuda" };
            dgvAyuda.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            // Search text is uppercased as it is typed.
            txtBuscar = new TextBox { CharacterCasing = CharacterCasing.Upper, Location = new Point(7, 8), Size = new Size(200, 20), Name = "txtBuscar" };
            ButtonX5 = new ButtonX { Text = "X", Location = new Point(213, 8), Size = new Size(23, 20), Name = "ButtonX5" };
            Pn_Buscar = new Panel { BorderStyle = BorderStyle.Fixed3D, Location = new Point(34, 12), Size = new Size(243, 40), Visible = false, Name = "Pn_Buscar" };
            Pn_Buscar.Controls.AddRange(new Control[] { txtBuscar, ButtonX5 });
            Controls.Add(Pn_Buscar);
            Controls.Add(dgvAyuda);
            Name = "ayuSocios";
            Text = "Listado de Socios";
            ClientSize = new Size(460, 260);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => FILTRAR();
            dgvAyuda.KeyPress += (s, e) =>
            {
                // Keys outside printable ASCII, such as Enter, are left to KeyDown.
                if (e.KeyChar < 32 || e.KeyChar > 126) return;
                Pn_Buscar.Visible = true;
                // Brings the box over the grid, which fills the form.
                Pn_Buscar.BringToFront();
                txtBuscar.Text = e.KeyChar.ToString();
                txtBuscar.Focus();
                txtBuscar.SelectionStart = 1;
            };
            txtBuscar.KeyPress += (s, e) => { if (e.KeyChar == 13) FILTRAR(); };
            ButtonX5.Click += (s, e) => Pn_Buscar.Visible = false;
            dgvAyuda.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Elegir(); };
            // Handled keeps the grid from moving down a row on the same Enter.
            dgvAyuda.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; Elegir(); } };
        }

        /// <summary>Lists the members whose RUT or name holds the searched text.</summary>
        public void FILTRAR()
        {
            // Emptied before the query, so an error leaves no stale members listed.
            dgvAyuda.DataSource = null;
            try
            {
                // The full name wraps each part in ISNULL so one missing surname does not blank
                // the whole name. The WHERE repeats that expression because a SELECT alias cannot
                // be used there. Searching PEREZ matches it as a first name or as either surname;
                // searching 123 matches any RUT containing those digits.
                dgvAyuda.DataSource = FrmCentralizacionBase.Consulta(
                    "SELECT rutsoc, digsoc, ISNULL(nombres, '') + ' ' + ISNULL(apepat, '') + ' ' + ISNULL(apemat, '') AS nombre, numsocio FROM cobSocios " +
                    "WHERE CONVERT(nvarchar(20), rutsoc) LIKE @buscar OR ISNULL(nombres, '') + ' ' + ISNULL(apepat, '') + ' ' + ISNULL(apemat, '') LIKE @buscar ORDER BY apepat, apemat, nombres",
                    new SqlParameter("@buscar", "%" + txtBuscar.Text.Trim() + "%"));
                // Column names come from the SELECT; a renamed one throws into the alert.
                dgvAyuda.Columns["rutsoc"].HeaderText = "Rut";
                dgvAyuda.Columns["digsoc"].HeaderText = "DV";
                dgvAyuda.Columns["digsoc"].Width = 30;
                dgvAyuda.Columns["nombre"].HeaderText = "Nombre";
                dgvAyuda.Columns["nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvAyuda.Columns["numsocio"].HeaderText = "N° Socio";
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
            // Also runs after an error, closing the box and focusing the grid.
            Pn_Buscar.Visible = false;
            dgvAyuda.Focus();
        }

        private void Elegir()
        {
            if (dgvAyuda.CurrentRow == null) return;
            // Reads rutsoc by column name; the check digit in digsoc is not returned.
            MdlVariables.rut = Convert.ToInt32(dgvAyuda.CurrentRow.Cells["rutsoc"].Value);
            Close();
        }
    }
}
