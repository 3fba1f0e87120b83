/*
 * Shows a lookup list of contracts from arrContratos and hands the chosen contract's number back
 * through MdlVariables.retornoInteger before closing. On load it fills the grid with FILTRAR and
 * only then styles it in FormatGrid, which finds columns by name and so needs the bound table
 * first. Typing a printable key in the grid opens the search panel seeded with that key and
 * records the current column; Enter in the search box reruns FILTRAR against that column.
 * Double-clicking a row, or pressing Enter or Escape, picks that row's first cell.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Finanzas
{
    public partial class ayuContratos
    {
        /// <summary>
        /// Index of the grid's current column as text, set when a search starts; FILTRAR searches
        /// description only when it is "1", and numeroContrato otherwise, including while it is
        /// still null.
        /// </summary>
        private string colum;
        public ayuContratos()
        {
            this.Load += new System.EventHandler(ayuAnalisis_Load);
            this.InitializeComponent();
        }
        private void FormatGrid()
        {
            // The grid is reached through dynamic, so these property names are resolved only at
            // run time; a misspelled one fails when the form loads, not at compile time.
            dynamic withBlock = dgvAyuda;
            withBlock.AllowUserToAddRows = false;
            withBlock.AllowUserToDeleteRows = false;
            withBlock.AllowUserToOrderColumns = true;
            withBlock.AllowUserToResizeRows = false;
            withBlock.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Beige;
            withBlock.BackColor = System.Drawing.Color.White;
            withBlock.BackgroundColor = System.Drawing.Color.Lavender;
            withBlock.BorderStyle = System.Windows.Forms.BorderStyle.None;
            withBlock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            withBlock.DisplayedRowCount(true);
            withBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            withBlock.Font = new System.Drawing.Font("Tahoma", 8.0f);
            withBlock.MultiSelect = false;
            withBlock.ReadOnly = true;
            withBlock.RowHeadersVisible = false;
            withBlock.RowsDefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            withBlock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            withBlock.ShowEditingIcon = false;
        
            // If FILTRAR failed and left the grid without columns, this lookup finds nothing and
            // the next assignment throws, which the Load handler's catch reports.
            dynamic withBlock2=dgvAyuda.Columns["numeroContrato"];
            withBlock2.Width = 100;
            withBlock2.HeaderText = "Número de Contrato";


            dynamic withBlock3 = dgvAyuda.Columns["descripcion"];
            withBlock3.Width = 200;
            withBlock3.HeaderText = "Descripcion Contrato";
            withBlock3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

        }
        private void ayuAnalisis_Load(object sender, EventArgs e)
        {
            lbNomFantasia.Text = "<b>" + Finanzas.My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";
            var conn = new ClsConexion(); var conexion = new SqlConnection(MdlVariables.StrCon);
            Text = "Listado de Contratos";
            try
            {
                // Clearing the search text makes FILTRAR build no WHERE clause, so every contract
                // is loaded.
                txtBuscar.Text = "";
                FILTRAR();
                FormatGrid();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);
            }

        }
        private void dgvAyuda_KeyPress(object sender, KeyPressEventArgs e)
        {
            var _with1 = dgvAyuda;
            DataGridViewRow fila;
            int columna;
            char c;
            if (_with1.CurrentCell == null)
                return;
            fila = _with1.CurrentRow; columna = _with1.CurrentCell.ColumnIndex; c = e.KeyChar;
            // Only printable ASCII, space through tilde, opens the search; Enter and Escape fall
            // outside the range and are handled in KeyDown.
            if (c >= 32 && c <= 126)
            {
                colum = Conversions.ToString(columna);
                Pn_Buscar.Visible = true;
                // The typed key becomes the first character of the search, and the caret is put
                // after it so further typing appends.
                txtBuscar.Text = Conversions.ToString(Conversions.ToString(e.KeyChar));
                txtBuscar.Focus();
                txtBuscar.SelectionStart = 1;
            }
        }
        private void dgvAyuda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report row index -1 and are ignored.
            if (e.RowIndex < 0)
                return;
            dynamic fila = dgvAyuda.Rows[e.RowIndex];
            // Cells[0] is numeroContrato, listed first in the SELECT; it follows the column index,
            // not the display order the user may drag columns into.
            MdlVariables.retornoInteger = Conversions.ToInteger(fila.Cells[0].Value);
            this.Close();
            this.Dispose();
        }
        /// <summary>
        /// Reloads the contracts, newest number first, whose number (column 0) or description
        /// (column 1) contains the typed search text, and rebinds the grid. Errors are shown in a
        /// message box and leave the grid unbound.
        /// </summary>
        public void FILTRAR()
        {
            var _with3 = dgvAyuda;
            _with3.DataSource = null;
            var conn = new ClsConexion(); var conexion = new SqlConnection(MdlVariables.StrCon); string SQL;
            SQL = "";

            try
            {
                conexion.Open();
                {
                    SQL = "SELECT numeroContrato, descripcion FROM arrContratos";
                    // With colum "1" and text "luz", the query ends in WHERE descripcion LIKE
                    // @buscar, with @buscar set to "%LUZ%" because the box upper-cases input.
                    if (txtBuscar.Text.Trim() != "") SQL += " WHERE " + (colum == "1" ? "descripcion" : "numeroContrato") + " LIKE @buscar";
                    SQL += " ORDER BY numeroContrato DESC";
                    SqlCommand cmd = new SqlCommand(SQL, conexion);
                    // The parameter is added even when no WHERE clause was built; the query then
                    // simply does not use it.
                    cmd.Parameters.AddWithValue("@buscar", "%" + txtBuscar.Text.Trim() + "%");
                    SqlDataAdapter da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    _with3.DataSource = ds.Tables[0];
                }

                // Hiding the panel and focusing the grid sends further keystrokes back to the
                // grid, where they can start a new search.
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();
                conexion.Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);
            }
        }
        private void txtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                // Enter reruns the query; FILTRAR hides the panel only on success, so this line
                // also hides it after a failed query.
                FILTRAR();
                Pn_Buscar.Visible = false;
            }
        }
        private void dgvAyuda_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape does not cancel: it returns the current row just like Enter. Does nothing if
            // the grid has no current row.
            if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Escape)
            {
                if (dgvAyuda.CurrentRow == null)
                    return;
                dynamic fila = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                // Same selection rule as a double-click: the current row's first cell becomes the
                // returned number.
                MdlVariables.retornoInteger = Conversions.ToInteger(fila.Cells[0].Value);
                this.Close();
                this.Dispose();
            }

        }
        private void ButtonX5_Click(object sender, EventArgs e)
        {
            // Closes the search panel without querying, so the grid keeps its current rows.
            Pn_Buscar.Visible = false;
        }
    }
}
