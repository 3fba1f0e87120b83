using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas.My.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    [DesignerGenerated()]
    public partial class ayuCentroCosto : Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private IContainer components;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("dgvAyuda")]
        private DataGridView _dgvAyuda;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Pn_Buscar")]
        private Panel _Pn_Buscar;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtBuscar")]
        private TextBox _txtBuscar;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ButtonX5")]
        private ButtonX _ButtonX5;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Bar2")]
        private Bar _Bar2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lbNomFantasia")]
        private LabelItem _lbNomFantasia;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.dgvAyuda = new System.Windows.Forms.DataGridView();
            this.Pn_Buscar = new System.Windows.Forms.Panel();
            this.txtBuscar = new System.Windows.Forms.TextBox();
            this.ButtonX5 = new DevComponents.DotNetBar.ButtonX();
            this.Bar2 = new DevComponents.DotNetBar.Bar();
            this.lbNomFantasia = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAyuda)).BeginInit();
            this.Pn_Buscar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Bar2)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAyuda
            // 
            this.dgvAyuda.AllowUserToAddRows = false;
            this.dgvAyuda.AllowUserToDeleteRows = false;
            this.dgvAyuda.AllowUserToOrderColumns = true;
            this.dgvAyuda.AllowUserToResizeRows = false;
            this.dgvAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAyuda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAyuda.Location = new System.Drawing.Point(0, 0);
            this.dgvAyuda.MultiSelect = false;
            this.dgvAyuda.Name = "dgvAyuda";
            this.dgvAyuda.ReadOnly = true;
            this.dgvAyuda.Size = new System.Drawing.Size(342, 140);
            this.dgvAyuda.TabIndex = 0;
            // 
            // Pn_Buscar
            // 
            this.Pn_Buscar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Pn_Buscar.Controls.Add(this.ButtonX5);
            this.Pn_Buscar.Controls.Add(this.txtBuscar);
            this.Pn_Buscar.Location = new System.Drawing.Point(47, 12);
            this.Pn_Buscar.Name = "Pn_Buscar";
            this.Pn_Buscar.Size = new System.Drawing.Size(246, 40);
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
            // ButtonX5
            // 
            this.ButtonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonX5.BackColor = System.Drawing.Color.Transparent;
            this.ButtonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.ButtonX5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonX5.Image = Resources.Exit2;
            this.ButtonX5.ImageFixedSize = new System.Drawing.Size(24, 22);
            this.ButtonX5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.ButtonX5.Location = new System.Drawing.Point(213, 8);
            this.ButtonX5.Name = "ButtonX5";
            this.ButtonX5.Size = new System.Drawing.Size(23, 20);
            this.ButtonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonX5.TabIndex = 12;
            // 
            // Bar2
            // 
            this.Bar2.AntiAlias = true;
            this.Bar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Bar2.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbNomFantasia});
            this.Bar2.Location = new System.Drawing.Point(0, 147);
            this.Bar2.Name = "Bar2";
            this.Bar2.Size = new System.Drawing.Size(342, 19);
            this.Bar2.Stretch = true;
            this.Bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Bar2.TabIndex = 100;
            this.Bar2.TabStop = false;
            this.Bar2.Text = "Bar2";
            // 
            // lbNomFantasia
            // 
            this.lbNomFantasia.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lbNomFantasia.Name = "lbNomFantasia";
            this.lbNomFantasia.Text = "Finanzas";
            // 
            // ayuCentroCosto
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 166);
            this.Controls.Add(this.Bar2);
            this.Controls.Add(this.Pn_Buscar);
            this.Controls.Add(this.dgvAyuda);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "ayuCentroCosto";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Unidades de Negocio";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAyuda)).EndInit();
            this.Pn_Buscar.ResumeLayout(false);
            this.Pn_Buscar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Bar2)).EndInit();
            this.ResumeLayout(false);

        }
        internal virtual DataGridView dgvAyuda
        {
            get
            {
                return _dgvAyuda;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler method = dgvAyuda_KeyPress;
                DataGridViewCellEventHandler value2 = dgvAyuda_CellDoubleClick;
                KeyEventHandler value3 = dgvAyuda_KeyDown;
                DataGridView dataGridView = _dgvAyuda;
                if (dataGridView != null)
                {
                    dataGridView.KeyPress -= method;
                    dataGridView.CellDoubleClick -= value2;
                    dataGridView.KeyDown -= value3;
                }

                _dgvAyuda = value;
                dataGridView = _dgvAyuda;
                if (dataGridView != null)
                {
                    dataGridView.KeyPress += method;
                    dataGridView.CellDoubleClick += value2;
                    dataGridView.KeyDown += value3;
                }
            }
        }

        internal virtual Panel Pn_Buscar
        {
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
            get
            {
                return _txtBuscar;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler method = txtBuscar_KeyPress;
                TextBox txtBuscar = _txtBuscar;
                if (txtBuscar != null)
                    txtBuscar.KeyPress -= method;
                _txtBuscar = value;
                txtBuscar = _txtBuscar;
                if (txtBuscar != null)
                    txtBuscar.KeyPress += method;
            }
        }

        internal virtual ButtonX ButtonX5
        {
            get
            {
                return _ButtonX5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ButtonX5 = value;
            }
        }

        internal virtual Bar Bar2
        {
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

        internal virtual LabelItem lbNomFantasia
        {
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
    }
}
