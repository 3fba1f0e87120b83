using DevComponents.DotNetBar;

namespace Finanzas
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class ayuAnticipos : global::System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("Pn_Buscar")]
        private System.Windows.Forms.Panel _Pn_Buscar;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("txtBuscar")]
        private System.Windows.Forms.TextBox _txtBuscar;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("dgvAyuda")]
        private System.Windows.Forms.DataGridView _dgvAyuda;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("ButtonX5")]
        private ButtonX _ButtonX5;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("Bar2")]
        private Bar _Bar2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("lbNomFantasia")]
        private LabelItem _lbNomFantasia;

        internal virtual System.Windows.Forms.Panel Pn_Buscar { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set => _Pn_Buscar = value; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get => _Pn_Buscar; }
        internal virtual System.Windows.Forms.TextBox txtBuscar { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { System.Windows.Forms.KeyPressEventHandler obj = this.txtBuscar_KeyPress; if (_txtBuscar != null) { _txtBuscar.KeyPress -= obj; } _txtBuscar = value; if (_txtBuscar != null) { _txtBuscar.KeyPress += obj; } } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get => _txtBuscar; }
        internal virtual System.Windows.Forms.DataGridView dgvAyuda { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { System.Windows.Forms.KeyPressEventHandler obj = this.dgvAyuda_KeyPress; System.Windows.Forms.DataGridViewCellEventHandler obj2 = this.dgvAyuda_CellDoubleClick; System.Windows.Forms.KeyEventHandler obj3 = this.dgvAyuda_KeyDown; System.Windows.Forms.DataGridViewCellEventHandler obj4 = this.dgvAyuda_CellContentClick; if (_dgvAyuda != null) { _dgvAyuda.KeyPress -= obj; _dgvAyuda.CellDoubleClick -= obj2; _dgvAyuda.KeyDown -= obj3; _dgvAyuda.CellContentClick -= obj4; } _dgvAyuda = value; if (_dgvAyuda != null) { _dgvAyuda.KeyPress += obj; _dgvAyuda.CellDoubleClick += obj2; _dgvAyuda.KeyDown += obj3; _dgvAyuda.CellContentClick += obj4; } } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get => _dgvAyuda; }
        internal virtual ButtonX ButtonX5 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set { System.EventHandler obj = this.ButtonX5_Click; if (_ButtonX5 != null) { _ButtonX5.Click -= obj; } _ButtonX5 = value; if (_ButtonX5 != null) { _ButtonX5.Click += obj; } } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get => _ButtonX5; }
        internal virtual Bar Bar2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set => _Bar2 = value; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get => _Bar2; }
        internal virtual LabelItem lbNomFantasia { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set => _lbNomFantasia = value; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] get => _lbNomFantasia; }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally { base.Dispose(disposing); }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Pn_Buscar = new System.Windows.Forms.Panel();
            ButtonX5 = new ButtonX();
            txtBuscar = new System.Windows.Forms.TextBox();
            dgvAyuda = new System.Windows.Forms.DataGridView();
            Bar2 = new Bar();
            lbNomFantasia = new LabelItem();
            Pn_Buscar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvAyuda).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Bar2).BeginInit();
            SuspendLayout();
            // 
            // Pn_Buscar
            // 
            Pn_Buscar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Pn_Buscar.Controls.Add(ButtonX5);
            Pn_Buscar.Controls.Add(txtBuscar);
            Pn_Buscar.Location = new System.Drawing.Point(31, 12);
            Pn_Buscar.Name = "Pn_Buscar";
            Pn_Buscar.Size = new System.Drawing.Size(247, 40);
            Pn_Buscar.TabIndex = 7;
            Pn_Buscar.Visible = false;
            // 
            // ButtonX5
            // 
            ButtonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ButtonX5.BackColor = System.Drawing.Color.Transparent;
            ButtonX5.ColorTable = eButtonColor.OrangeWithBackground;
            ButtonX5.Cursor = System.Windows.Forms.Cursors.Hand;
            ButtonX5.Image = My.Resources.Resources.Exit2;
            ButtonX5.ImageFixedSize = new System.Drawing.Size(24, 22);
            ButtonX5.ImagePosition = eImagePosition.Right;
            ButtonX5.Location = new System.Drawing.Point(213, 8);
            ButtonX5.Name = "ButtonX5";
            ButtonX5.Size = new System.Drawing.Size(23, 20);
            ButtonX5.Style = eDotNetBarStyle.StyleManagerControlled;
            ButtonX5.TabIndex = 11;
            // 
            // txtBuscar
            // 
            txtBuscar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtBuscar.Location = new System.Drawing.Point(7, 8);
            txtBuscar.Name = "txtBuscar";
            txtBuscar.Size = new System.Drawing.Size(200, 20);
            txtBuscar.TabIndex = 0;
            // 
            // dgvAyuda
            // 
            dgvAyuda.AllowUserToAddRows = false;
            dgvAyuda.AllowUserToDeleteRows = false;
            dgvAyuda.AllowUserToOrderColumns = true;
            dgvAyuda.AllowUserToResizeRows = false;
            dgvAyuda.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvAyuda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAyuda.Location = new System.Drawing.Point(0, 0);
            dgvAyuda.MaximumSize = new System.Drawing.Size(365, 173);
            dgvAyuda.MinimumSize = new System.Drawing.Size(315, 173);
            dgvAyuda.MultiSelect = false;
            dgvAyuda.Name = "dgvAyuda";
            dgvAyuda.ReadOnly = true;
            dgvAyuda.RowHeadersVisible = false;
            dgvAyuda.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            dgvAyuda.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvAyuda.ShowEditingIcon = false;
            dgvAyuda.Size = new System.Drawing.Size(365, 173);
            dgvAyuda.TabIndex = 6;
            // 
            // Bar2
            // 
            Bar2.AntiAlias = true;
            Bar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            Bar2.Font = new System.Drawing.Font("Segoe UI", 9f);
            Bar2.Items.AddRange(new BaseItem[] { lbNomFantasia });
            Bar2.Location = new System.Drawing.Point(0, 179);
            Bar2.Name = "Bar2";
            Bar2.Size = new System.Drawing.Size(365, 19);
            Bar2.Stretch = true;
            Bar2.Style = eDotNetBarStyle.StyleManagerControlled;
            Bar2.TabIndex = 99;
            Bar2.TabStop = false;
            Bar2.Text = "Bar2";
            // 
            // lbNomFantasia
            // 
            lbNomFantasia.ItemAlignment = eItemAlignment.Far;
            lbNomFantasia.Name = "lbNomFantasia";
            lbNomFantasia.Text = "Finanzas";
            // 
            // ayuAnticipos
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(365, 198);
            Controls.Add(Bar2);
            Controls.Add(Pn_Buscar);
            Controls.Add(dgvAyuda);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximumSize = new System.Drawing.Size(381, 237);
            MinimumSize = new System.Drawing.Size(331, 237);
            Name = "ayuAnticipos";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Lista de Anticipos";
            Pn_Buscar.ResumeLayout(false);
            Pn_Buscar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvAyuda).EndInit();
            ((System.ComponentModel.ISupportInitialize)Bar2).EndInit();
            ResumeLayout(false);
        }
    }
}
