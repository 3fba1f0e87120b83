namespace Finanzas
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [DesignerGenerated]
    public class ayuBancos : Form
    {
        private IContainer components;
        [AccessedThroughProperty("Pn_Buscar")]
        private Panel _Pn_Buscar;
        [AccessedThroughProperty("txtBuscar")]
        private TextBox _txtBuscar;
        [AccessedThroughProperty("dgvAyuda")]
        private DataGridView _dgvAyuda;
        [AccessedThroughProperty("ButtonX5")]
        private DevComponents.DotNetBar.ButtonX _ButtonX5;
        [AccessedThroughProperty("Bar2")]
        private DevComponents.DotNetBar.Bar _Bar2;
        [AccessedThroughProperty("lbNomFantasia")]
        private DevComponents.DotNetBar.LabelItem _lbNomFantasia;
        private string colum;
        private int Col;

        public ayuBancos()
        {
            Load += new EventHandler(ayuBodegas_Load);
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            Pn_Buscar = new Panel();
            ButtonX5 = new DevComponents.DotNetBar.ButtonX();
            txtBuscar = new TextBox();
            dgvAyuda = new DataGridView();
            Bar2 = new DevComponents.DotNetBar.Bar();
            lbNomFantasia = new DevComponents.DotNetBar.LabelItem();
            Pn_Buscar.SuspendLayout();
            ((ISupportInitialize)dgvAyuda).BeginInit();
            ((ISupportInitialize)Bar2).BeginInit();
            SuspendLayout();
            Pn_Buscar.BorderStyle = BorderStyle.Fixed3D;
            Pn_Buscar.Controls.Add(ButtonX5);
            Pn_Buscar.Controls.Add(txtBuscar);
            Pn_Buscar.Location = new Point(0x2b, 12);
            Pn_Buscar.Name = "Pn_Buscar";
            Pn_Buscar.Size = new Size(0xf2, 40);
            Pn_Buscar.TabIndex = 2;
            Pn_Buscar.Visible = false;
            ButtonX5.AccessibleRole = AccessibleRole.PushButton;
            ButtonX5.BackColor = Color.Transparent;
            ButtonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            ButtonX5.Cursor = Cursors.Hand;
            ButtonX5.Image = Finanzas.My.Resources.Resources.Exit2;
            ButtonX5.ImageFixedSize = new Size(0x18, 0x16);
            ButtonX5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            ButtonX5.Location = new Point(0xd5, 8);
            ButtonX5.Name = "ButtonX5";
            ButtonX5.Size = new Size(0x17, 20);
            ButtonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            ButtonX5.TabIndex = 8;
            txtBuscar.CharacterCasing = CharacterCasing.Upper;
            txtBuscar.Location = new Point(7, 8);
            txtBuscar.Name = "txtBuscar";
            txtBuscar.Size = new Size(200, 20);
            txtBuscar.TabIndex = 0;
            dgvAyuda.AllowUserToAddRows = false;
            dgvAyuda.AllowUserToDeleteRows = false;
            dgvAyuda.AllowUserToOrderColumns = true;
            dgvAyuda.AllowUserToResizeRows = false;
            dgvAyuda.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgvAyuda.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAyuda.Location = new Point(0, 0);
            dgvAyuda.MultiSelect = false;
            dgvAyuda.Name = "dgvAyuda";
            dgvAyuda.ReadOnly = true;
            dgvAyuda.RowHeadersVisible = false;
            dgvAyuda.ScrollBars = ScrollBars.Vertical;
            dgvAyuda.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvAyuda.ShowEditingIcon = false;
            dgvAyuda.Size = new Size(0x156, 0xa6);
            dgvAyuda.TabIndex = 0;
            Bar2.AntiAlias = true;
            Bar2.Dock = DockStyle.Bottom;
            Bar2.Font = new Font("Segoe UI", 9f);
            Bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { lbNomFantasia });
            Bar2.Location = new Point(0, 170);
            Bar2.Name = "Bar2";
            Bar2.Size = new Size(0x156, 0x13);
            Bar2.Stretch = true;
            Bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            Bar2.TabIndex = 0x61;
            Bar2.TabStop = false;
            Bar2.Text = "Bar2";
            lbNomFantasia.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            lbNomFantasia.Name = "lbNomFantasia";
            lbNomFantasia.Text = "Finanzas";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(0x156, 0xbd);
            Controls.Add(Bar2);
            Controls.Add(Pn_Buscar);
            Controls.Add(dgvAyuda);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ayuBancos";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Listado de Bancos";
            Pn_Buscar.ResumeLayout(false);
            Pn_Buscar.PerformLayout();
            ((ISupportInitialize)dgvAyuda).EndInit();
            ((ISupportInitialize)Bar2).EndInit();
            ResumeLayout(false);
        }

        internal virtual Panel Pn_Buscar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Pn_Buscar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Pn_Buscar = value;
            }
        }

        internal virtual TextBox txtBuscar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _txtBuscar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler handler = new KeyPressEventHandler(txtBuscar_KeyPress);

                if (_txtBuscar != null)
                {
                    _txtBuscar.KeyPress -= handler;
                }

                _txtBuscar = value;

                if (_txtBuscar != null)
                {
                    _txtBuscar.KeyPress += handler;
                }
            }
        }

        internal virtual DataGridView dgvAyuda
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _dgvAyuda;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler handler = new KeyPressEventHandler(dgvAyuda_KeyPress);
                DataGridViewCellEventHandler handler2 = new DataGridViewCellEventHandler(dgvAyuda_CellDoubleClick);
                KeyEventHandler handler3 = new KeyEventHandler(dgvAyuda_KeyDown);

                if (_dgvAyuda != null)
                {
                    _dgvAyuda.KeyPress -= handler;
                    _dgvAyuda.CellDoubleClick -= handler2;
                    _dgvAyuda.KeyDown -= handler3;
                }

                _dgvAyuda = value;

                if (_dgvAyuda != null)
                {
                    _dgvAyuda.KeyPress += handler;
                    _dgvAyuda.CellDoubleClick += handler2;
                    _dgvAyuda.KeyDown += handler3;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX ButtonX5
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ButtonX5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ButtonX5_Click);

                if (_ButtonX5 != null)
                {
                    _ButtonX5.Click -= handler;
                }

                _ButtonX5 = value;

                if (_ButtonX5 != null)
                {
                    _ButtonX5.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Bar Bar2
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Bar2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Bar2 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelItem lbNomFantasia
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _lbNomFantasia;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbNomFantasia = value;
            }
        }

        private void FormatGrid()
        {
            DataGridView view = this.dgvAyuda;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.AllowUserToOrderColumns = true;
            view.AllowUserToResizeRows = false;
            view.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            view.BackColor = Color.White;
            view.BackgroundColor = Color.Lavender;
            view.BorderStyle = BorderStyle.None;
            view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            view.DisplayedRowCount(true);
            view.Dock = DockStyle.Fill;
            view.Font = new Font("Tahoma", 8f);
            view.MultiSelect = false;
            view.ReadOnly = true;
            view.RowHeadersVisible = false;
            view.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            view.SelectionMode = DataGridViewSelectionMode.CellSelect;
            view.ShowEditingIcon = false;
            view = null;
            DataGridViewColumn column = this.dgvAyuda.Columns["idBanco"];
            column.Width = 70;
            column.HeaderText = "Código";
            column = null;
            DataGridViewColumn column2 = this.dgvAyuda.Columns["nombre"];
            column2.Width = 210;
            column2.HeaderText = "Nombre";
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column2 = null;
        }

        private void ayuBodegas_Load(object sender, EventArgs e)
        {
            lbNomFantasia.Text = "<b>" + Finanzas.My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";
            ClsConexion conexion = new ClsConexion();
            dgvAyuda.DataSource = null;
            conexion.BDD_("Contabilidad");
            try
            {
                string cmdText;
                SqlConnection connection = new SqlConnection(MdlVariables.StrCon);
                connection.Open();
                cmdText = "SELECT idBanco, nombre FROM conBancos ORDER BY idBanco";
                SqlCommand selectCommand = new SqlCommand(cmdText, connection);
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = selectCommand;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                dgvAyuda.DataSource = dataSet.Tables[0];
                FormatGrid();
                connection.Close();
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                Exception exception2 = exception;
                Interaction.MsgBox(exception2.Message, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        private void dgvAyuda_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                DataGridViewRow currentRow = dgvAyuda.CurrentRow;
                Col = dgvAyuda.CurrentCell.ColumnIndex;
                char keyChar = e.KeyChar;
                if (((keyChar >= ' ') && (keyChar <= '~')))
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
                DataGridViewRow row2 = dgvAyuda.CurrentRow;
                char ch2 = e.KeyChar;
                if (((ch2 >= ' ') && (ch2 <= '~')))
                {
                    colum = Conversions.ToString(Col);
                    Pn_Buscar.Visible = true;
                    txtBuscar.Text = Conversions.ToString(e.KeyChar);
                    txtBuscar.Focus();
                    txtBuscar.SelectionStart = 1;
                }
            }
        }

        private void dgvAyuda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvAyuda.RowCount > 0)
            {
                MdlVariables.retornoInteger = Conversions.ToInteger(dgvAyuda.Rows[dgvAyuda.CurrentRow.Index].Cells[0].Value);
                Close();
            }
        }

        public void FILTRAR()
        {
            ClsConexion conexion = new ClsConexion();
            dgvAyuda.DataSource = null;
            conexion.BDD_("Contabilidad");
            string cmdText = "";
            try
            {
                SqlConnection connection = new SqlConnection(MdlVariables.StrCon);
                connection.Open();
                cmdText = "SELECT idBanco, nombre FROM conBancos  ";
                if (Operators.CompareString(Strings.Trim(txtBuscar.Text), "", false) != 0)
                {
                    string str2 = colum;
                    if (Operators.CompareString(str2, Conversions.ToString(0), false) == 0)
                    {
                        cmdText = cmdText + " WHERE idBanco LIKE @buscar";
                    }
                    else if (Operators.CompareString(str2, Conversions.ToString(1), false) == 0)
                    {
                        cmdText = cmdText + " WHERE nombre LIKE @buscar";
                    }
                }
                cmdText = cmdText + " ORDER BY idBanco";
                SqlCommand selectCommand = new SqlCommand(cmdText, connection);
                selectCommand.Parameters.AddWithValue("@buscar", "%" + Strings.Trim(txtBuscar.Text) + "%");
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = selectCommand;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                dgvAyuda.DataSource = dataSet.Tables[0];
                FormatGrid();
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();
                connection.Close();
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                Exception exception2 = exception;
                Interaction.MsgBox(exception2.Message, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        private void txtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r'))
            {
                FILTRAR();
                Pn_Buscar.Visible = false;
            }
        }

        private void dgvAyuda_KeyDown(object sender, KeyEventArgs e)
        {
            if ((dgvAyuda.RowCount > 0) && ((e.KeyCode == Keys.Return) | (e.KeyCode == Keys.Escape)))
            {
                MdlVariables.retornoInteger = Conversions.ToInteger(dgvAyuda.Rows[dgvAyuda.CurrentRow.Index].Cells[0].Value);
                Close();
            }
        }

        private void ButtonX5_Click(object sender, EventArgs e)
        {
            Pn_Buscar.Visible = false;
        }
    }
}
