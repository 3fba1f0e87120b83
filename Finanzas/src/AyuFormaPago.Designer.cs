using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    [DesignerGenerated]
    public partial class AyuFormaPago : System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("dgvAyuda")]
        private System.Windows.Forms.DataGridView _dgvAyuda;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Pn_Buscar")]
        private System.Windows.Forms.Panel _Pn_Buscar;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtBuscar")]
        private System.Windows.Forms.TextBox _txtBuscar;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.dgvAyuda = new System.Windows.Forms.DataGridView();
            this.Pn_Buscar = new System.Windows.Forms.Panel();
            this.txtBuscar = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)this.dgvAyuda).BeginInit();
            Pn_Buscar.SuspendLayout();
            base.SuspendLayout();
            //dgvAyuda
            //
            this.dgvAyuda.AllowUserToAddRows = false;
            this.dgvAyuda.AllowUserToDeleteRows = false;
            this.dgvAyuda.AllowUserToOrderColumns = true;
            this.dgvAyuda.AllowUserToResizeRows = false;
            this.dgvAyuda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAyuda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAyuda.Location = new System.Drawing.Point(0, 0);
            this.dgvAyuda.MultiSelect = false;
            this.dgvAyuda.Name = "dgvAyuda";
            this.dgvAyuda.ReadOnly = true;
            this.dgvAyuda.RowHeadersVisible = false;
            this.dgvAyuda.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvAyuda.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAyuda.ShowEditingIcon = false;
            this.dgvAyuda.Size = new System.Drawing.Size(342, 166);
            this.dgvAyuda.TabIndex = 1;
            //Pn_Buscar
            //
            this.Pn_Buscar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Pn_Buscar.Controls.Add(this.txtBuscar);
            this.Pn_Buscar.Location = new System.Drawing.Point(53, 12);
            this.Pn_Buscar.Name = "Pn_Buscar";
            this.Pn_Buscar.Size = new System.Drawing.Size(214, 40);
            this.Pn_Buscar.TabIndex = 3;
            this.Pn_Buscar.Visible = false;
            //txtBuscar
            //
            this.txtBuscar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBuscar.Location = new System.Drawing.Point(7, 8);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(200, 20);
            this.txtBuscar.TabIndex = 0;
            //AyuFormaPago
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 166);
            this.Controls.Add(this.Pn_Buscar);
            this.Controls.Add(this.dgvAyuda);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AyuFormaPago";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Condiciones de Pago";
            ((System.ComponentModel.ISupportInitialize)this.dgvAyuda).EndInit();
            Pn_Buscar.ResumeLayout(false);
            Pn_Buscar.PerformLayout();
            base.ResumeLayout(false);
        }

        internal virtual System.Windows.Forms.DataGridView dgvAyuda
        {
            get
            {
                return _dgvAyuda;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_dgvAyuda != null)
                {
                    _dgvAyuda.KeyPress -= dgvAyuda_KeyPress;
                    _dgvAyuda.CellDoubleClick -= dgvAyuda_CellDoubleClick;
                    _dgvAyuda.KeyDown -= dgvAyuda_KeyDown;
                }
                _dgvAyuda = value;
                if (_dgvAyuda != null)
                {
                    _dgvAyuda.KeyPress += dgvAyuda_KeyPress;
                    _dgvAyuda.CellDoubleClick += dgvAyuda_CellDoubleClick;
                    _dgvAyuda.KeyDown += dgvAyuda_KeyDown;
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
                if (_txtBuscar != null)
                {
                    _txtBuscar.KeyPress -= txtBuscar_KeyPress;
                }
                _txtBuscar = value;
                if (_txtBuscar != null)
                {
                    _txtBuscar.KeyPress += txtBuscar_KeyPress;
                }
            }
        }
    }
}
