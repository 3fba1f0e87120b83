/*
 * Lookup dialog that lists payment conditions from the stored procedure in a read-only grid and
 * writes the first-column value of the chosen row to MdlVariables.codigopag before closing. On
 * load the grid is filled with the unfiltered call. Typing a printable key over the grid records
 * the current column in colum and opens the hidden search panel, seeded with that key. Enter in
 * the search box runs FILTRAR, which reruns the procedure with the trimmed text placed in the
 * first or second argument according to colum, then hides the panel. Double-click, Enter or Escape
 * on a non-empty grid picks the current row.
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
    public partial class AyuFormaPago : Form
    {
        /// <summary>
        /// Column index kept as a string; FILTRAR compares it with "0" or "1" to decide which
        /// procedure argument receives the search text.
        /// </summary>
        string colum;
        /// <summary>
        /// Stored as a field, so the empty-grid branch of dgvAyuda_KeyPress reuses the last index
        /// taken, or 0 if none was.
        /// </summary>
        int Col;

        public AyuFormaPago()
        {
            Load += AyuFormaPago_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Must run after DataSource is set, because the codpag and nompag columns only exist once
        /// the result table is bound; if a column name is absent, Columns[...] returns null and the
        /// next line throws.
        /// </summary>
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

            DataGridViewColumn dc = dgvAyuda.Columns["codpag"];
            dc.Width = 70;
            dc.HeaderText = "Código";
            dc = null;

            DataGridViewColumn dc1 = dgvAyuda.Columns["nompag"];
            dc1.Width = 210;
            dc1.HeaderText = "Nombre";
            dc1 = null;
        }

        /// <summary>
        /// Any exception, including one from FormatGrid, is shown in a message box and the form
        /// stays open with whatever the grid already held.
        /// </summary>
        private void AyuFormaPago_Load(Object sender, EventArgs e)
        {
            ClsConexion cls = new ClsConexion();
            cls.BDD_("Ventas");
            string ssql;
            SqlConnection sqlcnn = new SqlConnection(MdlVariables.StrCon);
            
            try
            {
                sqlcnn.Open();
                // The arguments 0 and '' are the same ones FILTRAR uses when the search text is
                // blank, giving the full list.
                ssql = "Sp_venCondicionPago_Sel 0,''";
                SqlCommand sqlcmd = new SqlCommand(ssql, sqlcnn);
                SqlDataAdapter sqldap = new SqlDataAdapter();
                sqldap.SelectCommand = sqlcmd;
                DataSet dss = new DataSet();

                sqldap.Fill(dss);
                dgvAyuda.DataSource = dss.Tables[0];
                FormatGrid();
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

        private void dgvAyuda_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                DataGridViewRow dr = dgvAyuda.CurrentRow;
                Col = dgvAyuda.CurrentCell.ColumnIndex;
                char keyascii = e.KeyChar;
                // Only printable ASCII 32 to 126 starts a search; for example 'a' typed in column
                // 1 sets colum to "1" and shows "A" (the box forces upper case), with the caret at
                // position 1 so later keys append.
                if (keyascii >= 32 & keyascii <= 126)
                {
                    colum = Conversions.ToString(Col);
                    Pn_Buscar.Visible = true;
                    txtBuscar.Text = Conversions.ToString(e.KeyChar);
                    txtBuscar.Focus();
                    txtBuscar.SelectionStart = 1;
                }
            }
            else
            {
                // Empty grid: no current cell is read, so Col keeps its earlier value.
                DataGridViewRow dr = dgvAyuda.CurrentRow;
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
        }

        private void dgvAyuda_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                // Reads the grid's current row rather than e.RowIndex, and returns its first cell
                // as text.
                DataGridViewRow dr = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                MdlVariables.codigopag = Conversions.ToString(dr.Cells[0].Value);
                Close();
            }
        }

        /// <summary>
        /// Public so it can be called from outside the search box as well as on Enter.
        /// </summary>
        public void FILTRAR()
        {
            ClsConexion cls = new ClsConexion();
            cls.BDD_("Ventas");
            string ssql;
            SqlConnection sqlcnn = new SqlConnection(MdlVariables.StrCon);
            ssql = "";

            try
            {
                sqlcnn.Open();

                // Blank or whitespace-only text reloads the full list, whatever colum holds.
                if (Strings.Trim(txtBuscar.Text) == "")
                {
                    ssql = "exec sp_venCondicionPago_Sel 0,''";
                }
                else
                {
                    switch (colum)
                    {
                        case var case2 when case2 == Conversions.ToString(0):
                            {
                                ssql = "exec sp_venCondicionPago_Sel @buscar,''";
                                break;
                            }

                        case var case3 when case3 == Conversions.ToString(1):
                            {
                                ssql = "exec sp_venCondicionPago_Sel 0,@buscar";
                                break;
                            }
                    }
                }

                var sqlcmd = new SqlCommand(ssql, sqlcnn);
                // The parameter is added on every path, even when the command text does not use
                // it; AddWithValue types it from the .NET string.
                sqlcmd.Parameters.AddWithValue("@buscar", Strings.Trim(txtBuscar.Text));
                var sqldap = new SqlDataAdapter();
                sqldap.SelectCommand = sqlcmd;
                var dss = new DataSet();
                sqldap.Fill(dss);
                dgvAyuda.DataSource = dss.Tables[0];
                FormatGrid();
                // Hiding the panel and refocusing the grid lets the next printable key start a new
                // search.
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
            // Character 13 is the carriage return sent by Enter.
            if (e.KeyChar == (char)13)
            {
                FILTRAR();
                // Repeated here because FILTRAR hides the panel only when the query succeeds.
                Pn_Buscar.Visible = false;
            }
        }

        private void dgvAyuda_KeyDown(Object sender, KeyEventArgs e)
        {
            // Enter and Escape both choose the current row; on an empty grid neither key does
            // anything.
            if (dgvAyuda.RowCount > 0)
                if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Escape)
                {
                    DataGridViewRow dr = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                    MdlVariables.codigopag = Conversions.ToString(dr.Cells[0].Value);
                    Close();
                }
        }
    }
}
