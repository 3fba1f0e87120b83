using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class ayuGrupo2 : System.Windows.Forms.Form
    {

        public ayuGrupo2()
        {
            Load += ayuFamilias_Load;
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.dgvAyuda = new System.Windows.Forms.DataGridView();
            this.Pn_Buscar = new System.Windows.Forms.Panel();
            this.txtBuscar = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAyuda)).BeginInit();
            this.Pn_Buscar.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAyuda
            // 
            this.dgvAyuda.AllowUserToAddRows = false;
            this.dgvAyuda.AllowUserToDeleteRows = false;
            this.dgvAyuda.AllowUserToOrderColumns = true;
            this.dgvAyuda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAyuda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAyuda.Location = new System.Drawing.Point(0, 0);
            this.dgvAyuda.Name = "dgvAyuda";
            this.dgvAyuda.ReadOnly = true;
            this.dgvAyuda.Size = new System.Drawing.Size(304, 166);
            this.dgvAyuda.TabIndex = 0;
            // 
            // Pn_Buscar
            // 
            this.Pn_Buscar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Pn_Buscar.Controls.Add(this.txtBuscar);
            this.Pn_Buscar.Location = new System.Drawing.Point(56, 12);
            this.Pn_Buscar.Name = "Pn_Buscar";
            this.Pn_Buscar.Size = new System.Drawing.Size(214, 40);
            this.Pn_Buscar.TabIndex = 3;
            this.Pn_Buscar.Visible = false;
            // 
            // txtBuscar
            // 
            this.txtBuscar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBuscar.Location = new System.Drawing.Point(7, 8);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(200, 20);
            this.txtBuscar.TabIndex = 0;
            // 
            // ayuGrupo2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 166);
            this.Controls.Add(this.Pn_Buscar);
            this.Controls.Add(this.dgvAyuda);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ayuGrupo2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Listado de Grupo 2";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAyuda)).EndInit();
            this.Pn_Buscar.ResumeLayout(false);
            this.Pn_Buscar.PerformLayout();
            this.ResumeLayout(false);

        }

        private string colum;
        private int Col;

        private void FormatGrid()
        {
            var _with1 = dgvAyuda;
            _with1.AllowUserToAddRows = false;
            _with1.AllowUserToDeleteRows = false;
            _with1.AllowUserToOrderColumns = true;
            _with1.AllowUserToResizeRows = false;
            _with1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Beige;
            _with1.BackColor = System.Drawing.Color.White;
            _with1.BackgroundColor = System.Drawing.Color.Lavender;
            _with1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _with1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _with1.DisplayedRowCount(true);
            _with1.Dock = System.Windows.Forms.DockStyle.Fill;
            _with1.Font = new System.Drawing.Font("Tahoma", 8);
            _with1.MultiSelect = false;
            _with1.ReadOnly = true;
            _with1.RowHeadersVisible = false;
            _with1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            _with1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            _with1.ShowEditingIcon = false;

            var _with2 = dgvAyuda.Columns["grupo2"];
            _with2.Width = 70;
            _with2.HeaderText = "Código";
            var _with3 = dgvAyuda.Columns["nomgru2"];
            _with3.Width = 210;
            _with3.HeaderText = "Nombre";
        }
        private void ayuFamilias_Load(object sender, EventArgs e)
        {

            var Cnx = new ClsConexion();
            Cnx.BDD_("Cobranzas");

            string strSql;
            var Cn = new global::System.Data.SqlClient.SqlConnection(MdlVariables.StrCon);

            try
            {
                Cn.Open();
                strSql = "SELECT grupo2, nomgru2 FROM cobGrupo2 WHERE grupo1 = @grupo1";

                var cmd = new global::System.Data.SqlClient.SqlCommand(strSql, Cn);
                cmd.Parameters.AddWithValue("@grupo1", MdlVariables.codigogru1);

                var da = new global::System.Data.SqlClient.SqlDataAdapter();
                da.SelectCommand = cmd;
                var ds = new global::System.Data.DataSet();
                da.Fill(ds);
                dgvAyuda.DataSource = ds.Tables[0];
                FormatGrid();
                Cn.Close();

            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);

            }
        }

        private void dgvAyuda_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                var DGV1 = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                MdlVariables.codigogru2 = Conversions.ToString(DGV1.Cells[0].Value); // codigo
                this.Close();
            }
        }
        private void dgvAyuda_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                var DGV1 = dgvAyuda.CurrentRow;
                Col = dgvAyuda.CurrentCell.ColumnIndex;

                switch (e.KeyChar)
                {
                    case var @case when (char)32 <= @case && @case <= (char)126:
                        {
                            colum = Conversions.ToString(Col);

                            Pn_Buscar.Visible = true;
                            txtBuscar.Text = Conversions.ToString(e.KeyChar);
                            txtBuscar.Focus();
                            txtBuscar.SelectionStart = 1;
                            break;
                        }
                }



            }
            else
            {
                var DGV1 = dgvAyuda.CurrentRow;
                switch (e.KeyChar)
                {
                    case var @case when (char)32 <= @case && @case <= (char)126:
                        {
                            colum = Conversions.ToString(Col);

                            Pn_Buscar.Visible = true;
                            txtBuscar.Text = Conversions.ToString(e.KeyChar);
                            txtBuscar.Focus();
                            txtBuscar.SelectionStart = 1;
                            break;
                        }
                }
            }
        }
        public void FILTRAR()
        {

            var Cnx = new ClsConexion();
            Cnx.BDD_("Cobranzas");
            string strSql;
            var Cn = new global::System.Data.SqlClient.SqlConnection(MdlVariables.StrCon);
            strSql = "";

            try
            {

                Cn.Open();
                if (Operators.CompareString(Strings.Trim(txtBuscar.Text), "", false) == 0)
                    strSql = "SELECT grupo2, nomgru2 FROM cobGrupo2 WHERE grupo1 = @grupo1";
                else if (Operators.CompareString(colum, Conversions.ToString(0), false) == 0)
                {
                    // codigo
                    strSql = "SELECT grupo2, nomgru2 FROM cobGrupo2 WHERE grupo1 = @grupo1";
                    strSql = strSql + " AND grupo2 LIKE @buscar";
                }
                else if (Operators.CompareString(colum, Conversions.ToString(1), false) == 0)


                {
                    strSql = "SELECT grupo2, nomgru2 FROM cobGrupo2 WHERE grupo1 = @grupo1";
                    strSql = strSql + " AND nomgru2 LIKE @buscar";
                }

                var cmd = new global::System.Data.SqlClient.SqlCommand(strSql, Cn);
                cmd.Parameters.AddWithValue("@grupo1", MdlVariables.codigogru1);
                cmd.Parameters.AddWithValue("@buscar", "%" + Strings.Trim(txtBuscar.Text) + "%");

                var da = new global::System.Data.SqlClient.SqlDataAdapter();
                da.SelectCommand = cmd;
                var ds = new global::System.Data.DataSet();
                da.Fill(ds);
                dgvAyuda.DataSource = ds.Tables[0];
                FormatGrid();
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();
                Cn.Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);

            }
        }

        private System.Windows.Forms.TextBox _txtBuscar;

        internal virtual System.Windows.Forms.TextBox txtBuscar
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtBuscar;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.KeyPressEventHandler eventHandler = this.txtBuscar_KeyPress;
                if (_txtBuscar != null)
                {
                    _txtBuscar.KeyPress -= eventHandler;
                }

                _txtBuscar = value;
                if (_txtBuscar != null)
                {
                    _txtBuscar.KeyPress += eventHandler;
                }
            }
        }

        private void txtBuscar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                FILTRAR();
                Pn_Buscar.Visible = false;
            }
        }

        private System.Windows.Forms.Panel _Pn_Buscar;

        internal virtual System.Windows.Forms.Panel Pn_Buscar
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Pn_Buscar;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Pn_Buscar = value;
            }
        }

        private System.Windows.Forms.DataGridView _dgvAyuda;

        internal virtual System.Windows.Forms.DataGridView dgvAyuda
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _dgvAyuda;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.DataGridViewCellEventHandler eventHandler = this.dgvAyuda_CellDoubleClick;
                System.Windows.Forms.KeyPressEventHandler eventHandler1 = this.dgvAyuda_KeyPress;
                System.Windows.Forms.KeyEventHandler eventHandler2 = this.dgvAyuda_KeyDown;
                if (_dgvAyuda != null)
                {
                    _dgvAyuda.CellDoubleClick -= eventHandler;
                    _dgvAyuda.KeyPress -= eventHandler1;
                    _dgvAyuda.KeyDown -= eventHandler2;
                }

                _dgvAyuda = value;
                if (_dgvAyuda != null)
                {
                    _dgvAyuda.CellDoubleClick += eventHandler;
                    _dgvAyuda.KeyPress += eventHandler1;
                    _dgvAyuda.KeyDown += eventHandler2;
                }
            }
        }

        private void dgvAyuda_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Escape)
                {
                    try
                    {
                        var DGV1 = dgvAyuda.Rows[dgvAyuda.CurrentRow.Index];
                        MdlVariables.codigogru2 = Conversions.ToString(DGV1.Cells[0].Value); // codigo
                    }
                    catch (Exception ex)
                    {
                        MdlVariables.codigogru2 = Conversions.ToString(0);
                    }

                    Close();
                }
            }
        }
    }
}
