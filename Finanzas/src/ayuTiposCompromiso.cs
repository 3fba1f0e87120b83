/*
 * Lookup dialog that lists commitment types from cobCompromisos and returns the first-column value
 * of the chosen row, as an integer, in MdlVariables.retornoInteger. Loading clears the search box,
 * copies Tag into codtipo and calls FILTRAR, which builds an ad hoc SELECT. Typing a printable key
 * over the grid records the column in colum and opens the search panel. Enter in that box reruns
 * FILTRAR with an exact code match or a substring match on the description.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public partial class ayuTiposCompromiso : Form
    {
        string colum;
        string codtipo;

        public ayuTiposCompromiso()
        {
            // Despite its name, this is the Load handler for this form.
            Load += ayuBodegas_Load;
            InitializeComponent();
        }

        private void FormatGrid()
        {
            DataGridView dt = dgvAyuda;
            dt.AllowUserToAddRows = false;
            dt.AllowUserToDeleteRows = false;
            dt.AllowUserToOrderColumns = true;
            dt.AllowUserToResizeRows = false;
            dt.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            dt.BackColor = Color.White;
            dt.BackgroundColor = Color.Lavender;
            dt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dt.DisplayedRowCount(true);
            dt.Dock = System.Windows.Forms.DockStyle.Fill;
            dt.Font = new Font("Tahoma",Convert.ToSingle(8));
            dt.MultiSelect = false;
            dt.ReadOnly = true;
            dt.RowHeadersVisible = false;
            dt.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            dt.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dt.ShowEditingIcon = false;
            dt = null;

            DataGridViewColumn dc = dgvAyuda.Columns["codCompromiso"];
            dc.Width = 70;
            dc.HeaderText = "Código";
            dc = null;

            // Fill auto-size makes the description column take the width left over after the code
            // column.
            DataGridViewColumn dc1 = dgvAyuda.Columns["descripcion"];
            dc1.Width = 210;
            dc1.HeaderText = "Descripción";
            dc1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dc1 = null;
        }

        private void ayuBodegas_Load(Object sender, EventArgs e)
        {
            // Clearing first means FILTRAR sees blank text and loads every row.
            txtBuscar.Clear();
            codtipo = Conversions.ToString(Tag);
            FILTRAR();
        }

        private void dgvAyuda_KeyPress(Object sender, KeyPressEventArgs e)
        {
            DataGridViewRow dr = dgvAyuda.CurrentRow;
            // CurrentCell is null when the grid is empty, so the handler returns before reading
            // ColumnIndex.
            if (dgvAyuda.CurrentCell == null)
                return;
            int Col = dgvAyuda.CurrentCell.ColumnIndex;
            char keyascii = e.KeyChar;
            if (keyascii >= 32 & keyascii <= 126)
            {
                colum = Conversions.ToString(Col);
                Pn_Buscar.Visible = true;
                txtBuscar.Text = Conversions.ToString(e.KeyChar);
                txtBuscar.Focus();
                txtBuscar.SelectionStart = 1;
            }
        }

        private void dgvAyuda_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the header was double-clicked; unlike the payment-condition
            // dialog, this reads the clicked row directly.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow dr = dgvAyuda.Rows[e.RowIndex];
            MdlVariables.retornoInteger = Conversions.ToInteger(dr.Cells[0].Value);
            Close();
        }

        public void FILTRAR()
        {
            ClsConexion cls = new ClsConexion();
            // The database name is composed as "Prixus_" followed by MdlVariables.rutempresa.
            cls.BDD_("Prixus_" + MdlVariables.rutempresa);
            string ssql;
            SqlConnection sqlcnn = new SqlConnection(MdlVariables.StrCon);
            ssql = "";

            try
            {
                sqlcnn.Open();
             
                    // "WHERE 1 = 1" lets each filter be appended with " AND"; colum "1" with text
                    // "PAGO" matches any description containing PAGO.
                    ssql = "SELECT codCompromiso, descripcion FROM cobCompromisos WHERE 1 = 1";

                if (Strings.Trim(txtBuscar.Text) != "")
                {
                    switch (colum)
                    {
                        case var case2 when case2 == Conversions.ToString(0):
                            {
                                ssql = ssql + " AND codCompromiso = @buscar";
                                break;
                            }

                        case var case3 when case3 == Conversions.ToString(1):
                            {
                                ssql = ssql + " AND descripcion LIKE '%' + @buscar + '%'";
                                break;
                            }
                    }
                }

                var sqlcmd = new SqlCommand(ssql, sqlcnn);
                // The search text reaches SQL only as a parameter value, never spliced into the
                // command text.
                sqlcmd.Parameters.AddWithValue("@buscar", Strings.Trim(txtBuscar.Text));
                var sqldap = new SqlDataAdapter();
                sqldap.SelectCommand = sqlcmd;
                var dss = new DataSet();
                sqldap.Fill(dss);
                dgvAyuda.DataSource = dss.Tables[0];
                FormatGrid();
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();
                sqlcnn.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var error = ex;
                Interaction.MsgBox(error.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void txtBuscar_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                FILTRAR();
                Pn_Buscar.Visible = false;
            }
        }

        private void dgvAyuda_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Escape)
            {
                DataGridViewRow dr = dgvAyuda.CurrentRow;
                // With no current row, the form still closes and retornoInteger keeps its previous
                // value.
                if (dr != null)
                    MdlVariables.retornoInteger = Conversions.ToInteger(dr.Cells[0].Value);
                Close();
            }
        }
    }
}
