using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
namespace Finanzas
{
	[DesignerGenerated()]
	public partial class ayuAnalisis : Form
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

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.dgvAyuda = new DataGridView();
			this.Pn_Buscar = new Panel();
			this.txtBuscar = new TextBox();
			this.ButtonX5 = new ButtonX();
			this.Bar2 = new Bar();
			this.lbNomFantasia = new LabelItem();
			((ISupportInitialize)dgvAyuda).BeginInit();
			Pn_Buscar.SuspendLayout();
			((ISupportInitialize)Bar2).BeginInit();
			base.SuspendLayout();
			dgvAyuda.AllowUserToAddRows = false;
			dgvAyuda.AllowUserToDeleteRows = false;
			dgvAyuda.AllowUserToOrderColumns = true;
			dgvAyuda.AllowUserToResizeRows = false;
			dgvAyuda.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			dgvAyuda.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvAyuda.Location = new Point(0, 0);
			dgvAyuda.MultiSelect = false;
			dgvAyuda.Name = "dgvAyuda";
			dgvAyuda.ReadOnly = true;
			dgvAyuda.RowHeadersVisible = false;
			dgvAyuda.ScrollBars = ScrollBars.Vertical;
			dgvAyuda.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dgvAyuda.ShowEditingIcon = false;
			dgvAyuda.Size = new Size(342, 143);
			dgvAyuda.TabIndex = 0;
			Pn_Buscar.BorderStyle = BorderStyle.Fixed3D;
			Pn_Buscar.Controls.Add(this.ButtonX5);
			Pn_Buscar.Controls.Add(this.txtBuscar);
			Pn_Buscar.Location = new Point(47, 12);
			Pn_Buscar.Name = "Pn_Buscar";
			Pn_Buscar.Size = new Size(245, 40);
			Pn_Buscar.TabIndex = 2;
			Pn_Buscar.Visible = false;
			txtBuscar.CharacterCasing = CharacterCasing.Upper;
			txtBuscar.Location = new Point(7, 8);
			txtBuscar.Name = "txtBuscar";
			txtBuscar.Size = new Size(200, 20);
			txtBuscar.TabIndex = 0;
			ButtonX5.AccessibleRole = AccessibleRole.PushButton;
			ButtonX5.BackColor = Color.Transparent;
			ButtonX5.ColorTable = eButtonColor.Flat;
			ButtonX5.Cursor = Cursors.Hand;
			ButtonX5.Image = My.Resources.Resources.Exit2;
			ButtonX5.ImageFixedSize = new Size(24, 22);
			ButtonX5.ImagePosition = eImagePosition.Right;
			ButtonX5.Location = new Point(213, 8);
			ButtonX5.Name = "ButtonX5";
			ButtonX5.Size = new Size(23, 20);
			ButtonX5.Style = eDotNetBarStyle.Office2010;
			ButtonX5.TabIndex = 10;
			Bar2.AntiAlias = true;
			Bar2.Dock = DockStyle.Bottom;
			Bar2.Font = new Font("Segoe UI", 9f);
			Bar2.Items.AddRange(new BaseItem[] { this.lbNomFantasia });
			Bar2.Location = new Point(0, 147);
			Bar2.Name = "Bar2";
			Bar2.Size = new Size(342, 19);
			Bar2.Stretch = true;
			Bar2.Style = eDotNetBarStyle.Office2010;
			Bar2.TabIndex = 98;
			Bar2.TabStop = false;
			Bar2.Text = "Bar2";
			lbNomFantasia.ItemAlignment = eItemAlignment.Far;
			lbNomFantasia.Name = "lbNomFantasia";
			lbNomFantasia.Text = "Finanzas";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new Size(342, 166);
			Controls.Add(this.Bar2);
			Controls.Add(this.Pn_Buscar);
			Controls.Add(this.dgvAyuda);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "ayuAnalisis";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Listado de Análisis de Ventas";
			((ISupportInitialize)dgvAyuda).EndInit();
			Pn_Buscar.ResumeLayout(false);
			Pn_Buscar.PerformLayout();
			((ISupportInitialize)Bar2).EndInit();
			base.ResumeLayout(false);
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
				KeyPressEventHandler obj = dgvAyuda_KeyPress;
				DataGridViewCellEventHandler obj2 = dgvAyuda_CellDoubleClick;
				KeyEventHandler obj3 = dgvAyuda_KeyDown;
				DataGridView dgvAyudaTemp = _dgvAyuda;
				if (dgvAyudaTemp != null)
				{
					dgvAyudaTemp.KeyPress -= obj;
					dgvAyudaTemp.CellDoubleClick -= obj2;
					dgvAyudaTemp.KeyDown -= obj3;
				}
				_dgvAyuda = value;
				dgvAyudaTemp = _dgvAyuda;
				if (dgvAyudaTemp != null)
				{
					dgvAyudaTemp.KeyPress += obj;
					dgvAyudaTemp.CellDoubleClick += obj2;
					dgvAyudaTemp.KeyDown += obj3;
				}
			}
		}
		private DataGridView _dgvAyuda;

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
		private Panel _Pn_Buscar;

		internal virtual TextBox txtBuscar
		{
			get
			{
				return _txtBuscar;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler obj = txtBuscar_KeyPress;
				if (_txtBuscar != null)
				{
					_txtBuscar.KeyPress -= obj;
				}
				_txtBuscar = value;
				if (_txtBuscar != null)
				{
					_txtBuscar.KeyPress += obj;
				}
			}
		}
		private TextBox _txtBuscar;

		internal virtual ButtonX ButtonX5
		{
			get
			{
				return _ButtonX5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler obj = ButtonX5_Click;
				if (_ButtonX5 != null)
				{
					_ButtonX5.Click -= obj;
				}
				_ButtonX5 = value;
				if (_ButtonX5 != null)
				{
					_ButtonX5.Click += obj;
				}
			}
		}
		private ButtonX _ButtonX5;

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
		private Bar _Bar2;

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
		private LabelItem _lbNomFantasia;
	}
}
