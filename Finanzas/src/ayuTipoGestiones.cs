/*
 * A lookup dialog that lists the code and description of each row in cobTipoGestion in a read-only
 * grid and hands the chosen code back through MdlVariables.retornoInteger. On load it runs an
 * unfiltered query. Typing a printable character in the grid opens a search box seeded with that
 * character and records the current column. Pressing Enter in that box reruns FILTRAR, which adds
 * a LIKE condition on the recorded column. A double-click, or Enter or Escape in the grid, stores
 * the first cell of the current row and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace Finanzas
{
    public class ayuTipoGestiones : Office2007Form
    {
        private IContainer components;
        internal Panel Pn_Buscar;
        internal TextBox txtBuscar;
        internal DataGridView dgvAyuda;
        internal Bar Bar2;
        internal LabelItem LabelItem2;
        internal LabelItem lbNomFantasia;

        public ayuTipoGestiones()
        {
            InitializeComponent();
            this.Load += ayuBodegas_Load;
        }

        /// <summary>
        /// Holds the recorded column index as text, "0" or "1", for FILTRAR's switch. While it is
        /// still null, or holds any other index, no condition is added.
        /// </summary>
        private String colum;
        /// <summary>
        /// Keeps its last value when the grid is empty, so a search typed into an empty grid reuses
        /// the previously recorded column, or 0 before any key press.
        /// </summary>
        private Int32 Col;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.Pn_Buscar = new Panel();
            this.txtBuscar = new TextBox();
            this.dgvAyuda = new DataGridView();
            this.Bar2 = new Bar();
            this.LabelItem2 = new LabelItem();
            this.lbNomFantasia = new LabelItem();
            this.Pn_Buscar.SuspendLayout();
            ((ISupportInitialize)this.dgvAyuda).BeginInit();
            ((ISupportInitialize)this.Bar2).BeginInit();
            this.SuspendLayout();
            // 
            // Pn_Buscar
            // 
            this.Pn_Buscar.BorderStyle = BorderStyle.Fixed3D;
            this.Pn_Buscar.Controls.Add(this.txtBuscar);
            this.Pn_Buscar.Location = new Point(62, 49);
            this.Pn_Buscar.Name = "Pn_Buscar";
            this.Pn_Buscar.Size = new Size(214, 40);
            this.Pn_Buscar.TabIndex = 4;
            this.Pn_Buscar.Visible = false;
            // 
            // txtBuscar
            // 
            this.txtBuscar.CharacterCasing = CharacterCasing.Upper;
            this.txtBuscar.Location = new Point(7, 8);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new Size(200, 20);
            this.txtBuscar.TabIndex = 0;
            this.txtBuscar.KeyPress += new KeyPressEventHandler(this.txtBuscar_KeyPress);
            // 
            // dgvAyuda
            // 
            this.dgvAyuda.AllowUserToAddRows = false;
            this.dgvAyuda.AllowUserToDeleteRows = false;
            this.dgvAyuda.AllowUserToOrderColumns = true;
            this.dgvAyuda.AllowUserToResizeRows = false;
            this.dgvAyuda.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvAyuda.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAyuda.Location = new Point(0, 0);
            this.dgvAyuda.MultiSelect = false;
            this.dgvAyuda.Name = "dgvAyuda";
            this.dgvAyuda.ReadOnly = true;
            this.dgvAyuda.RowHeadersVisible = false;
            this.dgvAyuda.ScrollBars = ScrollBars.Vertical;
            this.dgvAyuda.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvAyuda.ShowEditingIcon = false;
            this.dgvAyuda.Size = new Size(469, 160);
            this.dgvAyuda.TabIndex = 3;
            this.dgvAyuda.KeyPress += new KeyPressEventHandler(this.dgvAyuda_KeyPress);
            this.dgvAyuda.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvAyuda_CellDoubleClick);
            this.dgvAyuda.KeyDown += new KeyEventHandler(this.dgvAyuda_KeyDown);
            // 
            // Bar2
            // 
            this.Bar2.AntiAlias = true;
            this.Bar2.Dock = DockStyle.Bottom;
            this.Bar2.Font = new Font("Segoe UI", 9F);
            this.Bar2.Items.AddRange(new BaseItem[] { this.LabelItem2, this.lbNomFantasia });
            this.Bar2.Location = new Point(0, 164);
            this.Bar2.Name = "Bar2";
            this.Bar2.Size = new Size(469, 19);
            this.Bar2.Stretch = true;
            this.Bar2.Style = eDotNetBarStyle.Metro;
            this.Bar2.TabIndex = 116;
            this.Bar2.TabStop = false;
            this.Bar2.Text = "Bar2";
            // 
            // LabelItem2
            // 
            this.LabelItem2.Name = "LabelItem2";
            // 
            // lbNomFantasia
            // 
            this.lbNomFantasia.ItemAlignment = eItemAlignment.Far;
            this.lbNomFantasia.Name = "lbNomFantasia";
            this.lbNomFantasia.Text = "Finanzas";
            // 
            // ayuTipoGestiones
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(469, 183);
            this.Controls.Add(this.Bar2);
            this.Controls.Add(this.Pn_Buscar);
            this.Controls.Add(this.dgvAyuda);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FlattenMDIBorder = false;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "ayuTipoGestiones";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Listado de Gestiones";
            this.Pn_Buscar.ResumeLayout(false);
            this.Pn_Buscar.PerformLayout();
            ((ISupportInitialize)this.dgvAyuda).EndInit();
            ((ISupportInitialize)this.Bar2).EndInit();
            this.ResumeLayout(false);
        }


        //METODOS DE PERSONALIZADOS
        void FormatGrid()
        {
            //ESTILOS DEL DATA GRID AL MOMENTO DE REFRESCAR EL MENO
            dgvAyuda.AllowUserToAddRows = false;
            dgvAyuda.AllowUserToDeleteRows = false;
            dgvAyuda.AllowUserToOrderColumns = true;
            dgvAyuda.AllowUserToResizeRows = false;
            dgvAyuda.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            dgvAyuda.BackColor = Color.White;
            dgvAyuda.BackgroundColor = Color.Lavender;
            dgvAyuda.BorderStyle = BorderStyle.None;
            dgvAyuda.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAyuda.DisplayedRowCount(true);
            dgvAyuda.Dock = DockStyle.Fill;
            dgvAyuda.Font = new Font("Tahoma", 8);
            dgvAyuda.MultiSelect = false;
            dgvAyuda.ReadOnly = true;
            dgvAyuda.RowHeadersVisible = false;
            dgvAyuda.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            dgvAyuda.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvAyuda.ShowEditingIcon = false;

            DataGridViewColumn columna0;
            // Columns are found by the names that FILTRAR selects, so this must run after
            // DataSource is set. A renamed column in the query would return null here.
            columna0 = dgvAyuda.Columns["codigo"];
            columna0.Width =70;
            columna0.HeaderText = "Código";

            DataGridViewColumn columna1;
            columna1 = dgvAyuda.Columns["descripcion"];
            columna1.Width = 210;
            columna1.HeaderText = "Nombre";
            columna1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

        }




        private void ayuBodegas_Load(object sender, EventArgs e)
        {
            // The b tags are markup that the DotNetBar label renders, so the name shows in bold.
            lbNomFantasia.Text = "<b>" + My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";
            txtBuscar.Clear();
            FILTRAR();
            dgvAyuda.Focus();
        }

        private void dgvAyuda_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            if (dgvAyuda.RowCount > 0)
            {

                DataGridViewRow MyDataRow;
                MyDataRow = dgvAyuda.CurrentRow;

                Col = dgvAyuda.CurrentCell.ColumnIndex;

                // Only printable ASCII (32 to 126) opens the search box, so Enter (13), Escape
                // (27) and Backspace (8) are left to the grid. SelectionStart = 1 puts the caret
                // after the seeded character, so the next keys append to it.
                if (e.KeyChar >= 32 & e.KeyChar <= 126)
                {
                    colum = Col.ToString();
                    Pn_Buscar.Visible = true;
                    txtBuscar.Text = e.KeyChar.ToString();
                    txtBuscar.Focus();
                    txtBuscar.SelectionStart = 1;

                }
            }
            else
            {
                // With no rows, CurrentCell is not read and Col is not updated, so the search box
                // still opens.
                DataGridViewRow MyDataRow;
                MyDataRow = dgvAyuda.CurrentRow;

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

        private void dgvAyuda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            
            if (dgvAyuda.RowCount > 0)
            {
                DataGridViewRow MyDataRow;
                MyDataRow = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];

                // Cells[0] is the codigo column because the query selects it first. Cells is
                // indexed by column index, not display order, so a user dragging columns does not
                // change which value is returned.
                MdlVariables.retornoInteger = Convert.ToInt32(MyDataRow.Cells[0].Value);
                this.Close();
            }

        }




        public void FILTRAR()
        {
            // Clearing the source first means a failed query leaves the grid empty instead of
            // showing stale rows.
            dgvAyuda.DataSource = null;

            ClsConexion Cn = new ClsConexion();

            String oraQuery;
            SqlConnection cnn = new SqlConnection(MdlVariables.StrCon);
            oraQuery = "";



            try
            {
                cnn.Open();
                oraQuery = "SELECT codigo, descripcion FROM cobTipoGestion ";

                // The always-true condition lets each optional filter start with AND.
                oraQuery += " WHERE 1 = 1";



                if (txtBuscar.Text.Trim() != "")
                {
                    switch (colum)
                    {
                        case "0":
                            oraQuery += " AND codigo LIKE @Buscar";
                            break;

                        case "1":
                            oraQuery += " AND descripcion LIKE @Buscar";
                            break;
                   
                    }
                }
                
                oraQuery += " ORDER BY codigo";

                SqlDataAdapter Adapter = new SqlDataAdapter(oraQuery, cnn);
                // The text is wrapped in wildcards for a substring match, e.g. "CO" becomes
                // "%CO%". The parameter is added even when no condition uses it.
                Adapter.SelectCommand.Parameters.AddWithValue("@Buscar", "%" + txtBuscar.Text.Trim() + "%");

                DataSet Ds = new DataSet();
                Adapter.Fill(Ds);

                dgvAyuda.DataSource = Ds.Tables[0];
                FormatGrid();
          

                // On an exception this line is skipped, so the search panel stays open behind the
                // message box.
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();

                cnn.Close();
            }
            catch (Exception ex)
            {
                Exception exception = ex;
                Interaction.MsgBox(exception.Message, MsgBoxStyle.OkOnly, null);
            }



        }

        private void txtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Other keys only edit the search text.
            if (e.KeyChar == Convert.ToChar(13))
            {
                FILTRAR();
                Pn_Buscar.Visible = false;
            }
        }

        private void dgvAyuda_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
                {
                    // Escape also selects the current row, exactly like Enter, rather than closing
                    // without a choice.
                    if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Escape)
                    {
                        DataGridViewRow MyDataRow;
                        MyDataRow = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];

                        MdlVariables.retornoInteger = Convert.ToInt32(MyDataRow.Cells[0].Value);
                        this.Close();
                    }
                }
        }
    }
}
