/*
 * Shows a lookup dialog of business units, listing code and name from conUnidadNegocio, and hands
 * the chosen code back to the caller through MdlVariables.retornoInteger before closing. Load
 * fills and formats the grid. Typing a printable key in the grid opens the search panel seeded
 * with that key and records the current column in colum. Pressing Enter in the search box runs
 * FILTRAR, which reads colum to choose which column the LIKE filter targets. A double-click, Enter
 * or Escape in the grid then returns the first cell of the row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas.My;
using Finanzas.My.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public partial class ayuCentroCosto : Form
    {
        /// <summary>
        /// Column index of the cell the search started from, kept as a string; FILTRAR compares it
        /// with "0" and "1".
        /// </summary>
        private string colum;

        public ayuCentroCosto()
        {
            Load += ayuCentroCosto_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Looks up columns by the names idunineg and descripcion, so it must run only after the
        /// grid is bound to the query result, or those columns do not exist yet.
        /// </summary>
        private void FormatGrid()
        {
            var with_1 = dgvAyuda;
            with_1.AllowUserToAddRows = false;
            with_1.AllowUserToDeleteRows = false;
            with_1.AllowUserToOrderColumns = true;
            with_1.AllowUserToResizeRows = false;
            with_1.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            with_1.BackColor = Color.White;
            with_1.BackgroundColor = Color.Lavender;
            with_1.BorderStyle = BorderStyle.None;
            with_1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            with_1.DisplayedRowCount(true);
            // Fill docking replaces the designer's fixed anchoring, so the grid resizes with the
            // form.
            with_1.Dock = DockStyle.Fill;
            with_1.Font = new Font("Tahoma", 8.0f);
            with_1.MultiSelect = false;
            with_1.ReadOnly = true;
            with_1.RowHeadersVisible = false;
            with_1.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            with_1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            with_1.ShowEditingIcon = false;
            var with_2 = dgvAyuda.Columns["idunineg"];
            with_2.Width = 70;
            with_2.HeaderText = "Código";
            var with_3 = dgvAyuda.Columns["descripcion"];
            with_3.Width = 210;
            with_3.HeaderText = "Nombre";
            // Fill lets the name column take whatever width the 70-pixel code column leaves.
            with_3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void ayuCentroCosto_Load(object sender, EventArgs e)
        {
            // The store name is wrapped in bold markup for the DotNetBar label on the bottom bar.
            lbNomFantasia.Text = "<b>" + MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";
            ClsConexion cone = new ClsConexion();
            SqlConnection Conector = new SqlConnection(MdlVariables.StrCon);
            string CADENAO;
            try
            {
                dgvAyuda.DataSource = null;
                Conector.Open();
                CADENAO = "SELECT idunineg, descripcion FROM conUnidadNegocio";
                SqlCommand SQLComando = new SqlCommand(CADENAO, Conector);
                var DataAdaptador = new SqlDataAdapter();
                DataAdaptador.SelectCommand = SQLComando;
                var DataTabla = new DataSet();
                DataAdaptador.Fill(DataTabla);
                dgvAyuda.DataSource = DataTabla.Tables[0];
                // Formatting runs here, after DataSource is set, because FormatGrid needs the
                // bound columns.
                FormatGrid();
                Conector.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);
                ProjectData.ClearProjectError();
            }
        }

        private void dgvAyuda_KeyPress(object sender, KeyPressEventArgs e)
        {
            var Row = dgvAyuda.CurrentRow;
            // With no current cell, the column from the previous search is reused.
            int NColum = dgvAyuda.CurrentCell == null ? Conversions.ToInteger(colum) : dgvAyuda.CurrentCell.ColumnIndex;
            char Key = e.KeyChar;
            // Only printable ASCII characters, 32 to 126, open the search; arrows, Tab and Enter
            // keep their normal grid behaviour.
            if (Key >= 32 && Key <= 126)
            {
                colum = NColum.ToString();
                Pn_Buscar.Visible = true;
                txtBuscar.Text = Conversions.ToString(e.KeyChar);
                txtBuscar.Focus();
                // Places the caret after the seeded character, so the next key adds to it instead
                // of replacing it.
                txtBuscar.SelectionStart = 1;
            }
        }

        private void dgvAyuda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var Row = dgvAyuda.Rows[e.RowIndex];
            // Cell 0 is idunineg, because both queries select it first.
            MdlVariables.retornoInteger = Conversions.ToInteger(Row.Cells[0].Value);
            Close();
        }

        public void FILTRAR()
        {
            ClsConexion cone = new ClsConexion();
            cone.BDD_("Contabilidad");
            string CADENAO;
            SqlConnection Conector = new SqlConnection(MdlVariables.StrCon);
            CADENAO = "";
            try
            {
                Conector.Open();
                // A blank search reloads every row, clearing any earlier filter.
                if (Operators.CompareString(Strings.Trim(txtBuscar.Text), "", false) == 0)
                    CADENAO = "SELECT idunineg, descripcion FROM conUnidadNegocio";
                else
                {
                    // Column 0 filters on the code and column 1 on the name. For example, the
                    // search "VENTA" from the name column runs descripcion LIKE '%VENTA%'.
                    switch (colum ?? "")
                    {
                        case var @case when @case == Conversions.ToString(0):
                            {
                                CADENAO = " SELECT idunineg, descripcion FROM conUnidadNegocio ";
                                CADENAO = CADENAO + "WHERE idunineg LIKE @buscar";
                                break;
                            }

                        case var case1 when case1 == Conversions.ToString(1):
                            {
                                CADENAO = " SELECT idunineg, descripcion FROM conUnidadNegocio ";
                                CADENAO = CADENAO + "WHERE descripcion LIKE @buscar";
                                break;
                            }
                    }
                }

                SqlCommand SQLComando = new SqlCommand(CADENAO, Conector);
                // The value goes in as a parameter, with wildcards on both sides, so matches can
                // fall anywhere in the field. The parameter is added even for the unfiltered
                // query, which does not use it.
                SQLComando.Parameters.AddWithValue("@buscar", "%" + Strings.Trim(txtBuscar.Text) + "%");
                var DataAdaptador = new SqlDataAdapter();
                DataAdaptador.SelectCommand = SQLComando;
                var DataTabla = new DataSet();
                DataAdaptador.Fill(DataTabla);
                dgvAyuda.DataSource = DataTabla.Tables[0];
                Pn_Buscar.Visible = false;
                // Focus goes back to the grid so Enter or Escape can pick a row right away.
                dgvAyuda.Focus();
                Conector.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);
                ProjectData.ClearProjectError();
            }
        }

        private void txtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                FILTRAR();
                // Hides the panel even when FILTRAR has already shown an error message.
                Pn_Buscar.Visible = false;
            }
        }

        private void dgvAyuda_KeyDown(object sender, KeyEventArgs e)
        {
            // Both Enter and Escape return the current row's code, so Escape does not cancel the
            // choice. With no current row, nothing is returned.
            if ((e.KeyCode == Keys.Return | e.KeyCode == Keys.Escape) && dgvAyuda.CurrentRow != null)
            {
                var Row = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                MdlVariables.retornoInteger = Conversions.ToInteger(Row.Cells[0].Value);
                Close();
            }
        }
    }
}
