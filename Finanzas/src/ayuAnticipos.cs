/*
 * Shows a lookup list of advances for the rut held in MdlVariables and returns the chosen one
 * through the shared MdlVariables.idanticipo. On load it runs sp_cobAnticiposSel, binds the first
 * result table to dgvAyuda and styles its columns by name. Typing a printable character in the
 * grid opens the search panel seeded with that character, and Enter in that box filters the loaded
 * rows on the column remembered in Col. Enter, Escape or a double-click in the grid stores the
 * value in cell index 0 of the current row and closes the form, so callers read idanticipo after
 * it closes.
 */
namespace Finanzas
{
    public partial class ayuAnticipos
    {
        public ayuAnticipos()
        {
            Load += ayuAnticipos_Load;
            oConexion = new ClsConexion();
            InitializeComponent();
        }

        private string colum;

        /// <summary>
        /// Index of the grid column that the next search filters on; it is updated only when a key
        /// is typed while the grid has rows, so with an empty grid it keeps its last value, 0 at
        /// first.
        /// </summary>
        private int Col;

        private ClsConexion oConexion;

        private string sql;

        private System.Data.SqlClient.SqlConnection conn;

        private System.Data.SqlClient.SqlDataAdapter sqlDA;

        private System.Data.DataSet sqlDS;

        private System.Data.SqlClient.SqlCommand unC;

        private void ayuAnticipos_Load(object sender, System.EventArgs e)
        {
            lbNomFantasia.Text = "<b>" + My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";
            // Selects the Cobranzas database through oConexion before MdlVariables.StrCon is read
            // for the new connection.
            oConexion.BDD_("Cobranzas");
            conn = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon);
            try
            {
                conn.Open();
                sql = "EXEC sp_cobAnticiposSel @rut";
                unC = new System.Data.SqlClient.SqlCommand(sql, conn);
                unC.Parameters.AddWithValue("@rut", MdlVariables.rut);
                sqlDA = new System.Data.SqlClient.SqlDataAdapter();
                sqlDA.SelectCommand = unC;
                sqlDS = new System.Data.DataSet();
                // Fill can load several result sets, but only Tables[0] is bound and filtered.
                sqlDA.Fill(sqlDS);
                // The grid is bound before FormatGrid runs because FormatGrid looks up the
                // generated columns by name.
                dgvAyuda.DataSource = sqlDS.Tables[0];
                FormatGrid();
                conn.Close();
            }
            catch (System.Exception ex)
            {
                // Errors from opening, querying or formatting all end here, so the form still
                // opens, possibly with an empty or unstyled grid.
                Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly);
            }
        }

        /// <summary>
        /// Needs the columns id_anticipo, monto, fechamov, centralizado and rut. If a name is
        /// absent, the lookup returns null and the first property set throws inside Load's try.
        /// Docking to Fill makes the grid cover the form.
        /// </summary>
        private void FormatGrid()
        {
            var dg = dgvAyuda;
            dg.AllowUserToOrderColumns = true;
            dg.AllowUserToResizeRows = false;
            dg.Font = new System.Drawing.Font("Tahoma", 8f);
            dg.BackgroundColor = System.Drawing.Color.Lavender;
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dg.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Beige;
            dg.RowsDefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            dg.DisplayedRowCount(true);
            dg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToDeleteRows = false;
            dg.ReadOnly = true;
            dg.MultiSelect = false;
            dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dg.BackColor = System.Drawing.Color.White;
            dg.ShowEditingIcon = false;
            dg.Dock = System.Windows.Forms.DockStyle.Fill;
            dg.RowHeadersVisible = false;
            dg = null;
            var IdAnticipo = dgvAyuda.Columns["id_anticipo"];
            IdAnticipo.Width = 60;
            IdAnticipo.HeaderText = "Id";
            IdAnticipo.ReadOnly = true;
            IdAnticipo.Visible = true;
            IdAnticipo.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            IdAnticipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            IdAnticipo = null;
            var Monto = dgvAyuda.Columns["monto"];
            Monto.MinimumWidth = 80;
            Monto.HeaderText = "Monto";
            Monto.ReadOnly = true;
            Monto.Visible = true;
            Monto.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // Groups thousands with the culture's separator, so 1234567 shows as 1,234,567 in an
            // en-US culture, and 0 shows as 0 because of the trailing digit.
            Monto.DefaultCellStyle.Format = "###,###,##0";
            Monto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            Monto = null;
            var Fecha = dgvAyuda.Columns["fechamov"];
            Fecha.Width = 70;
            Fecha.HeaderText = "Fecha Docto.";
            Fecha.ReadOnly = true;
            Fecha.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            Fecha.Visible = true;
            Fecha.DefaultCellStyle.Format = "dd/MM/yyyy";
            Fecha = null;
            var Nombre = dgvAyuda.Columns["centralizado"];
            Nombre.MinimumWidth = 100;
            Nombre.HeaderText = "Centralizado";
            // Takes whatever width the other columns leave over.
            Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Nombre = null;
            var Rut = dgvAyuda.Columns["rut"];
            Rut.Width = 120;
            Rut.Visible = false;
            Rut.HeaderText = "rut";
            Rut = null;
        }

        /// <summary>
        /// Any character from space (32) to tilde (126), for example 'A' (65), starts a search.
        /// Enter (13) and Escape (27) fall outside that range and are handled by dgvAyuda_KeyDown.
        /// </summary>
        private void dgvAyuda_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                var unaFila = dgvAyuda.CurrentRow;
                Col = dgvAyuda.CurrentCell.ColumnIndex;
                switch (e.KeyChar)
                {
                    case var @case when @case >= Microsoft.VisualBasic.Strings.ChrW(32) && @case <= Microsoft.VisualBasic.Strings.ChrW(126):
                        {
                            colum = Col.ToString();
                            Pn_Buscar.Visible = true;
                            txtBuscar.Text = e.KeyChar.ToString();
                            txtBuscar.Focus();
                            // Puts the caret after the seeded character so the next keystrokes
                            // append to it.
                            txtBuscar.SelectionStart = 1;
                            break;
                        }
                }
            }
            else
            {
                var unaFila = dgvAyuda.CurrentRow;
                switch (e.KeyChar)
                {
                    case var @case1 when @case1 >= Microsoft.VisualBasic.Strings.ChrW(32) && @case1 <= Microsoft.VisualBasic.Strings.ChrW(126):
                        {
                            colum = Col.ToString();
                            Pn_Buscar.Visible = true;
                            txtBuscar.Text = e.KeyChar.ToString();
                            txtBuscar.Focus();
                            txtBuscar.SelectionStart = 1;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Takes the current row rather than e.RowIndex, and converts cell index 0 to an integer,
        /// which throws if that value is not numeric.
        /// </summary>
        private void dgvAyuda_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                var unaFila = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                MdlVariables.idanticipo = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(unaFila.Cells[0].Value);
                Close();
            }
        }

        private void txtBuscar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter (char 13) keeps the loaded rows whose value in the column where the search began
            // contains the typed text, and hides the panel.
            if (e.KeyChar == (char)13)
            {
                // Skips filtering when Load failed or Col is out of range. Wildcard characters *,
                // % and brackets are wrapped in brackets so they match literally, and quotes are
                // doubled. For example, typing 50 on the monto column gives CONVERT([monto],
                // 'System.String') LIKE '%50%'.
                if (sqlDS != null && dgvAyuda.ColumnCount > Col)
                    sqlDS.Tables[0].DefaultView.RowFilter = "CONVERT([" + dgvAyuda.Columns[Col].DataPropertyName + "], 'System.String') LIKE '%"
                        + System.Text.RegularExpressions.Regex.Replace(txtBuscar.Text.Trim(), @"[\*%\[\]]", "[$0]").Replace("'", "''") + "%'";
                Pn_Buscar.Visible = false;
            }
        }

        /// <summary>
        /// Escape picks the current row just like Enter instead of cancelling, and nothing happens
        /// when the grid has no rows.
        /// </summary>
        private void dgvAyuda_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Enter | e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    var unaFila = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                    MdlVariables.idanticipo = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(unaFila.Cells[0].Value);
                    Close();
                }
            }
        }

        private void dgvAyuda_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Hides the panel without applying the typed text, so any earlier filter on the view stays
        /// in effect.
        /// </summary>
        private void ButtonX5_Click(object sender, System.EventArgs e)
        {
            Pn_Buscar.Visible = false;
        }
    }
}
