/*
 * Shows the cheques of one account, taken from Tag, whose number does not already appear in
 * finCartola for that account with tipoConcepto 1. The user can narrow the list by typing, then
 * picks a cheque to hand back through shared MdlVariables fields. On load FILTRAR queries the
 * database, binds the rows to the grid and calls FormatGrid to style the columns. A printable key
 * in the grid opens the search panel with that character in it, and Enter in the search box runs
 * FILTRAR again using the column stored in colum. Double-click, Enter or Escape on the grid copies
 * the cheque number, amount and rut of the current row, then closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using PeldarexUtiles;
using Microsoft.VisualBasic;

namespace Finanzas
{
    public partial class ayuCheques2 : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Grid column index, held as text, that was current when typing began; FILTRAR filters
        /// only on "0", "1" and "4".
        /// </summary>
        string colum;
        /// <summary>
        /// Stays 0 until a key is pressed on a non-empty grid, and after that keeps the last column
        /// used.
        /// </summary>
        int Col;
        string id_cuenta;

        public ayuCheques2()
            : base()
        {
            // The handler runs when the form is first shown, after InitializeComponent has created
            // the controls it uses.
            this.Load += new System.EventHandler(this.ayuBodegas_Load);
            InitializeComponent();
        }

        #region Metodos

        /// <summary>
        /// Da formato a la grilla resultante de la busqueda.
        /// </summary>
        private void FormatGrid()
        {
            DataGridView dgv = this.dgvAyuda;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToOrderColumns = true;
            dgv.AllowUserToResizeRows = false;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            dgv.BackColor = Color.White;
            dgv.BackgroundColor = Color.Lavender;
            dgv.BorderStyle = BorderStyle.None;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.DisplayedRowCount(true);
            // Fill overrides the designer's anchor and fixed size, so the grid takes all space
            // above the docked status bar.
            dgv.Dock = DockStyle.Fill;
            dgv.Font = new Font("Tahoma", 8);
            dgv.MultiSelect = false;
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgv.ShowEditingIcon = false;
            dgv = null;

            DataGridViewColumn dgvCol;

            // Columns are found by the names FILTRAR selects; an unknown name gives null, the next
            // line throws, and FILTRAR's catch shows the error.
            dgvCol = dgvAyuda.Columns["Num_Cheque"];
            dgvCol.Width = 80;
            dgvCol.HeaderText = "Nro.Cheque";
            dgvCol.DisplayIndex = 0;
            dgvCol = null;

            dgvCol = dgvAyuda.Columns["rut"];
            dgvCol.Width = 75;
            dgvCol.HeaderText = "Rut";
            dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Only numeric values are formatted, so 12345678 shows with group separators of the
            // current culture; text values show as stored.
            dgvCol.DefaultCellStyle.Format = "###,###,###,##0";
            dgvCol = null;

            dgvCol = dgvAyuda.Columns["nomcte"];
            dgvCol.Width = 150;
            dgvCol.HeaderText = "Nombre";
            dgvCol = null;

            dgvCol = dgvAyuda.Columns["fecha_cheque"];
            dgvCol.Width = 70;
            dgvCol.HeaderText = "Fecha";
            // "d" is the short date pattern of the current culture.
            dgvCol.DefaultCellStyle.Format = "d";
            dgvCol = null;

            dgvCol = dgvAyuda.Columns["monto"];
            dgvCol.Width = 80;
            dgvCol.HeaderText = "monto";
            dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvCol.DefaultCellStyle.Format = "###,###,###,##0";
            dgvCol = null;

            dgvCol = dgvAyuda.Columns["descripcion"];
            dgvCol.Width = 80;
            dgvCol.HeaderText = "Descripción";
            // Fill makes this column take the width left over by the fixed-width columns.
            dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCol = null;

        }

        #endregion

        #region Eventos

        private void ayuBodegas_Load(object sender, System.EventArgs e)
        {
            this.txtBuscar.Clear();
            FILTRAR();
            dgvAyuda.Focus();
        }

        private void dgvAyuda_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            this.lbNomFantasia.Text = "<b>" + My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";
            if (this.dgvAyuda.RowCount > 0)
            {
                DataGridViewRow fila = dgvAyuda.CurrentRow;
                Col = this.dgvAyuda.CurrentCell.ColumnIndex;
                // 32 to 126 is printable ASCII, so Enter, Escape and Backspace do not open the
                // search panel.
                if (e.KeyChar >= 32 & e.KeyChar <= 126)
                {
                    colum = Col.ToString();

                    Pn_Buscar.Visible = true;
                    txtBuscar.Text = e.KeyChar.ToString();
                    txtBuscar.Focus();
                    // Puts the caret after the first character so the next key adds to it: "4"
                    // then "5" gives "45".
                    txtBuscar.SelectionStart = 1;
                }
            }
            else
            {
                // On an empty grid there is no current cell, so Col is not read and the previous
                // search column is used again.
                DataGridViewRow fila = dgvAyuda.CurrentRow;
                if (e.KeyChar >= 32 & e.KeyChar <= 126)
                {
                    colum = Col.ToString();
                    Pn_Buscar.Visible = true;
                    txtBuscar.Text = e.KeyChar.ToString();
                    txtBuscar.Focus();
                    txtBuscar.SelectionStart = 1;
                }
            }
        }

        private void dgvAyuda_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.dgvAyuda.RowCount > 0)
            {
                DataGridViewRow fila;
                fila = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                // DataGridView matches column names without regard to case, so "num_cheque" finds
                // Num_Cheque. These fields are how the choice leaves the form.
                MdlVariables.retornoString = Convert.ToString(fila.Cells["num_cheque"].Value);
                MdlVariables.retornoString2 = Convert.ToString(fila.Cells["monto"].Value);
                MdlVariables.retornoInteger = Convert.ToInt32(fila.Cells["rut"].Value);
                this.Close();
            }
        }

        public void FILTRAR()
        {
            // Unbinding first drops the old columns before the new result is bound.
            dgvAyuda.DataSource = null;
            ClsConexion conexion = new ClsConexion();
            string sql;
            SqlConnection con = new SqlConnection(MdlVariables.StrCon);
            sql = "";
            try
            {
                con.Open();

                sql = "SELECT     finCheques.Num_Cheque, finCheques.rut, conCtacte.nomcte, finCheques.fecha_cheque, finCheques.monto, finConceptos.descripcion";
                sql += " FROM finCheques INNER JOIN";
                sql += " finConceptos ON finCheques.concepto_pago = finConceptos.codigo LEFT OUTER JOIN";
                sql += "                       conCtacte ON finCheques.rut = conCtacte.rutcte";
                sql += " WHERE     (finCheques.Num_Cheque NOT IN";
                sql += " (SELECT     numDocumento";
                sql += " FROM          finCartola";
                sql += " WHERE (id_MisBancos = finCheques.id_misbancos) ";
                sql += " AND (tipoConcepto = 1))) ";
                // Besides the finCartola check, the query leaves out cheque number 0, estado 2 and
                // concepts whose tipo is not 1.
                sql += " AND (finCheques.Num_Cheque <> 0) ";
                sql += " AND (finCheques.estado <> 2) ";
                sql += " AND (finConceptos.tipo = 1)";
                sql += " AND (finCheques.id_misbancos = @id_misbancos)";

                // A blank or all-space search adds no column filter, so the whole list for the
                // account comes back.
                if (string.Compare(Strings.Trim(txtBuscar.Text), "") != 0)
                {
                    // Indexes follow the SELECT order: 0 Num_Cheque, 1 rut, 4 monto. Name, date
                    // and description add no filter.
                    switch (colum ?? "")
                    {
                        case "0":
                            {
                                sql = sql + " AND finCheques.Num_Cheque LIKE @buscar";
                                break;
                            }
                        case "1":
                            {
                                sql = sql + " AND finCheques.rut LIKE @buscar";
                                break;
                            }
                        case "4":
                            {
                                // LIKE makes SQL Server compare as text, so "%50%" matches 1500 as
                                // well as 50000.
                                sql = sql + " AND finCheques.monto LIKE @buscar";
                                break;
                            }
                    }
                }

                SqlDataAdapter da = new SqlDataAdapter(sql, con);
                // The "0" prefix sends "0" when Tag is null, and a Tag of 12 goes as "012".
                da.SelectCommand.Parameters.AddWithValue("@id_misbancos", "0" + Tag);
                // Added even when no filter uses it. Wraps the trimmed text for a contains match:
                // " 45 " becomes "%45%".
                da.SelectCommand.Parameters.AddWithValue("@buscar", "%" + Strings.Trim(txtBuscar.Text) + "%");
                DataSet ds = new DataSet();
                da.Fill(ds);
                dgvAyuda.DataSource = ds.Tables[0];
                FormatGrid();
                // Reached only when the query succeeds; after an error the search panel stays as
                // it was.
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();
                con.Close();

            }
            catch (Exception ex)
            {
                // Any failure, including a missing column in FormatGrid, ends here; the grid stays
                // empty because DataSource was cleared first.
                Interaction.MsgBox(ex.Message);
            }
        }

        private void txtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter runs the search; other keys edit the text as usual.
            if (e.KeyChar == '\r')
            {
                FILTRAR();
                Pn_Buscar.Visible = false;
            }
        }

        private void dgvAyuda_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape returns the current row just as Enter does; on an empty grid neither key does
            // anything here.
            if (this.dgvAyuda.RowCount > 0)
                if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Escape)
                {
                    DataGridViewRow fila;
                    fila = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                    MdlVariables.retornoString = Convert.ToString(fila.Cells["num_cheque"].Value);
                    MdlVariables.retornoString2 = Convert.ToString(fila.Cells["monto"].Value);
                    MdlVariables.retornoInteger = Convert.ToInt32(fila.Cells["rut"].Value);
                    this.Close();
                }
        }
        #endregion

    }
}
