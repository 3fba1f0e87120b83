using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    [DesignerGenerated()]
    public partial class AyuPerfiles : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Listado = new System.Windows.Forms.DataGridView();
            this.Bar1 = new DevComponents.DotNetBar.Bar();
            this.LabelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.lbNomFantasia = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.Listado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // Listado
            // 
            this.Listado.AllowUserToAddRows = false;
            this.Listado.AllowUserToDeleteRows = false;
            this.Listado.AllowUserToOrderColumns = true;
            this.Listado.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Listado.BackgroundColor = System.Drawing.Color.White;
            this.Listado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Listado.Location = new System.Drawing.Point(0, 0);
            this.Listado.Name = "Listado";
            this.Listado.ReadOnly = true;
            this.Listado.Size = new System.Drawing.Size(444, 111);
            this.Listado.TabIndex = 1;
            // 
            // Bar1
            // 
            this.Bar1.AntiAlias = true;
            this.Bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.LabelItem2,
            this.lbNomFantasia});
            this.Bar1.Location = new System.Drawing.Point(0, 117);
            this.Bar1.Name = "Bar1";
            this.Bar1.Size = new System.Drawing.Size(444, 19);
            this.Bar1.Stretch = true;
            this.Bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.Bar1.TabIndex = 5;
            this.Bar1.TabStop = false;
            this.Bar1.Text = "Bar1";
            // 
            // LabelItem2
            // 
            this.LabelItem2.Name = "LabelItem2";
            // 
            // lbNomFantasia
            // 
            this.lbNomFantasia.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Near;
            this.lbNomFantasia.Name = "lbNomFantasia";
            this.lbNomFantasia.Text = "Finanzas";
            // 
            // AyuPerfiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 136);
            this.Controls.Add(this.Bar1);
            this.Controls.Add(this.Listado);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "AyuPerfiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listado Perfiles";
            ((System.ComponentModel.ISupportInitialize)(this.Listado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Bar1)).EndInit();
            this.ResumeLayout(false);

        }

        internal virtual DataGridView Listado
        {
            get
            {
                return _Listado;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridViewCellEventHandler value1 = this.Listado_CellDoubleClick;
                DataGridViewCellEventHandler value2 = this.Listado_CellEndEdit;
                KeyEventHandler value3 = this.Listado_KeyDown;
                var value4 = _Listado;
                if (value4 != null)
                {
                    value4.CellDoubleClick -= value1;
                    value4.CellEndEdit -= value2;
                    value4.KeyDown -= value3;
                }

                _Listado = value;
                value4 = _Listado;
                if (value4 != null)
                {
                    value4.CellDoubleClick += value1;
                    value4.CellEndEdit += value2;
                    value4.KeyDown += value3;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Bar Bar1
        {
            get
            {
                return _Bar1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Bar1 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelItem LabelItem2
        {
            get
            {
                return _LabelItem2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelItem2 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelItem lbNomFantasia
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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Listado")]
        private DataGridView _Listado;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Bar1")]
        private DevComponents.DotNetBar.Bar _Bar1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("LabelItem2")]
        private DevComponents.DotNetBar.LabelItem _LabelItem2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lbNomFantasia")]
        private DevComponents.DotNetBar.LabelItem _lbNomFantasia;
    }
}
