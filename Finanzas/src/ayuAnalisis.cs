/*
 * Shows a lookup list of analysis codes and descriptions for the current analysis type and passes
 * the chosen code back through MdlVariables.retornoInteger. On load it runs the query with an
 * empty search and then styles the grid. Typing a printable key in the grid opens the search panel
 * with that key already entered and records which column it was typed in. Pressing Enter in the
 * search box reruns the query with a LIKE filter on that column. Double-clicking a row, or
 * pressing Enter or Escape in the grid, stores the row's first cell as an integer and closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
	public partial class ayuAnalisis
	{
        /// <summary>
        /// Index of the grid column the search started from, kept as text; FILTRAR recognises only
        /// "0" and "1". It is null until the first printable key, which leaves the query
        /// unfiltered.
        /// </summary>
        private string colum;

        public ayuAnalisis()
        {
            Load += ayuAnalisis_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Column lookups use the names the query returns, so this works only after FILTRAR has
        /// bound a DataSource; before that the lookup returns null and the Load handler shows the
        /// resulting exception.
        /// </summary>
        private void FormatGrid()
        {
            var grid = this.dgvAyuda;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.AllowUserToResizeRows = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            grid.BackColor = Color.White;
            grid.BackgroundColor = Color.Lavender;
            grid.BorderStyle = BorderStyle.None;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.DisplayedRowCount(true);
            // Docking to fill replaces the fixed size and anchors set in the designer.
            grid.Dock = DockStyle.Fill;
            grid.Font = new Font("Tahoma", 8f);
            grid.MultiSelect = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.ShowEditingIcon = false;
            grid = null;
            var col = this.dgvAyuda.Columns["codigoAnalisis"];
            col.Width = 70;
            col.HeaderText = "Código";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col = null;
            var col1 = this.dgvAyuda.Columns["descripcion"];
            col1.Width = 210;
            col1.HeaderText = "Nombre";
            col1 = null;
        }

        private void ayuAnalisis_Load(object sender, EventArgs e)
        {
            // Shows the main menu record's name in upper case, wrapped in bold markup, on the
            // status bar.
            this.lbNomFantasia.Text = "<b>" + My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";

            ClsConexion miConexion = new ClsConexion();
            
            string miSQL;
            // Para usar en caso que la conexion no sea de tipo estandar
            SqlConnection cn = new SqlConnection(MdlVariables.StrCon);
            SqlDataAdapter da;
            DataSet ds;
            SqlCommand cmd;

            try
            {
                // The search text is cleared first so FILTRAR loads every analysis of the current
                // type, and the grid is formatted after that bind creates its columns.
                this.txtBuscar.Text = "";
                this.FILTRAR();
                this.FormatGrid();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
                return;
            }
        }

        private void dgvAyuda_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridViewRow Fila;
            int Columna;
        
            char c = e.KeyChar;

            Fila = this.dgvAyuda.CurrentRow;
            if (this.dgvAyuda.CurrentCell == null)
            {
                return;
            }
            Columna = this.dgvAyuda.CurrentCell.ColumnIndex;

            // Only printable ASCII from space to tilde starts a search; Enter and Escape fall
            // outside this range and are handled in KeyDown.
            if ((c >= ' ') & (c <= '~'))
            {
                colum = Convert.ToString(Columna);

                this.Pn_Buscar.Visible = true;
                this.txtBuscar.Text =Convert.ToString(e.KeyChar);
                this.txtBuscar.Focus();
                // The caret goes after the typed character so further typing adds to it instead of
                // replacing it.
                this.txtBuscar.SelectionStart = 1;
                return;
            }
        
        }

        private void dgvAyuda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow Fila;
            // Double-clicks on the header report row index -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            Fila = this.dgvAyuda.Rows[e.RowIndex];
            // Cell 0 is codigoAnalisis, the first column selected in FILTRAR.
            MdlVariables.retornoInteger = Conversions.ToInteger(Fila.Cells[0].Value);
            this.Close();
        }

        public void FILTRAR()
        {
            // INSTANCIAMOS CLASES DATA Y DATASET
            ClsConexion miConexion = new ClsConexion();

            string miSQL;
            // Para usar en caso que la conexion no sea de tipo estandar
            SqlConnection cn = new SqlConnection(MdlVariables.StrCon);

            SqlDataAdapter da;
            DataSet ds;
            SqlCommand cmd;

            miSQL = "";

            try
            {
                cn.Open();
                // MOSTRAMOS REGISTRAL
                miSQL = "SELECT codigoAnalisis,descripcion FROM conAnalisis WHERE tipoanalisis = " + MdlVariables.Tipo_Analisis;
                if (Strings.Trim(this.txtBuscar.Text) != "")
                {
                    // Column "0" searches the code and "1" the description; any other value,
                    // including null, adds no LIKE clause.
                    switch (this.colum)
                    {
                        case "0":
                            miSQL += " AND codigoAnalisis LIKE @buscar";
                            break;
                        case "1":
                            miSQL += " AND descripcion LIKE @buscar";
                            break;
                    }
                }

                cmd = new SqlCommand(miSQL, cn);
                // The parameter is added on every run, and the surrounding % signs make it a
                // contains match. For example, text " ab " with colum "1" gives descripcion LIKE
                // '%ab%'.
                cmd.Parameters.AddWithValue("@buscar", "%" + Strings.Trim(this.txtBuscar.Text) + "%");
                da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                ds = new DataSet();
                da.Fill(ds);
                dgvAyuda.DataSource = ds.Tables[0];

                // Hiding the panel and focusing the grid sends the next keystroke back to
                // dgvAyuda.
                this.Pn_Buscar.Visible = false;
                this.dgvAyuda.Focus();
                cn.Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
                return;
            }
        }

        private void txtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) runs the search; other keys only edit the text.
            if (e.KeyChar == (char)13)
            {
                this.FILTRAR();
                this.Pn_Buscar.Visible = false;
            }
        }

        private void dgvAyuda_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridViewRow Fila;

            // Both Enter and Escape return the current row's code and close the form; if there is
            // no current row, nothing happens.
            if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Escape)
            {
                if (this.dgvAyuda.CurrentRow == null)
                {
                    return;
                }
                Fila = this.dgvAyuda.Rows[this.dgvAyuda.CurrentRow.Index];
                MdlVariables.retornoInteger = Conversions.ToInteger(Fila.Cells[0].Value);
                this.Close();
            }
        }

        private void ButtonX5_Click(object sender, EventArgs e)
        {
            // Hides the panel without rerunning the query, so the grid keeps its last results.
            this.Pn_Buscar.Visible = false;
        }
	}
}
