namespace Finanzas
{
	public partial class ayuCheques2
	{
	private System.ComponentModel.IContainer components;

	protected override void Dispose(bool disposing)
	{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
	}

	private void InitializeComponent()
	{
			this.Pn_Buscar = new System.Windows.Forms.Panel();
			this.txtBuscar = new System.Windows.Forms.TextBox();
			this.dgvAyuda = new System.Windows.Forms.DataGridView();
			this.ButtonX5 = new DevComponents.DotNetBar.ButtonX();
			this.Bar2 = new DevComponents.DotNetBar.Bar();
			this.lbNomFantasia = new DevComponents.DotNetBar.LabelItem();
			this.Pn_Buscar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvAyuda)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Bar2)).BeginInit();
			this.SuspendLayout();
			// 
			// Pn_Buscar
			// 
			this.Pn_Buscar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Pn_Buscar.Controls.Add(this.ButtonX5);
			this.Pn_Buscar.Controls.Add(this.txtBuscar);
			this.Pn_Buscar.Location = new System.Drawing.Point(198, 12);
			this.Pn_Buscar.Name = "Pn_Buscar";
			this.Pn_Buscar.Size = new System.Drawing.Size(245, 40);
			this.Pn_Buscar.TabIndex = 4;
			this.Pn_Buscar.Visible = false;
			// 
			// txtBuscar
			// 
			this.txtBuscar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtBuscar.Location = new System.Drawing.Point(7, 8);
			this.txtBuscar.Name = "txtBuscar";
			this.txtBuscar.Size = new System.Drawing.Size(200, 20);
			this.txtBuscar.TabIndex = 0;
			this.txtBuscar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBuscar_KeyPress);
			// 
			// dgvAyuda
			// 
			this.dgvAyuda.AllowUserToAddRows = false;
			this.dgvAyuda.AllowUserToDeleteRows = false;
			this.dgvAyuda.AllowUserToOrderColumns = true;
			this.dgvAyuda.AllowUserToResizeRows = false;
			this.dgvAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvAyuda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvAyuda.Location = new System.Drawing.Point(0, 0);
			this.dgvAyuda.MultiSelect = false;
			this.dgvAyuda.Name = "dgvAyuda";
			this.dgvAyuda.ReadOnly = true;
			this.dgvAyuda.RowHeadersVisible = false;
			this.dgvAyuda.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvAyuda.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvAyuda.ShowEditingIcon = false;
			this.dgvAyuda.Size = new System.Drawing.Size(694, 142);
			this.dgvAyuda.TabIndex = 3;
			this.dgvAyuda.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvAyuda_KeyPress);
			this.dgvAyuda.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAyuda_CellDoubleClick);
			this.dgvAyuda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAyuda_KeyDown);
			// 
			// ButtonX5
			// 
			this.ButtonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ButtonX5.BackColor = System.Drawing.Color.Transparent;
			this.ButtonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.ButtonX5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ButtonX5.Image = global::Finanzas.My.Resources.Resources.Exit2;
			this.ButtonX5.ImageFixedSize = new System.Drawing.Size(24, 22);
			this.ButtonX5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
			this.ButtonX5.Location = new System.Drawing.Point(213, 8);
			this.ButtonX5.Name = "ButtonX5";
			this.ButtonX5.Size = new System.Drawing.Size(23, 20);
			this.ButtonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ButtonX5.TabIndex = 8;
			// 
			// Bar2
			// 
			this.Bar2.AntiAlias = true;
			this.Bar2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Bar2.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.Bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbNomFantasia});
			this.Bar2.Location = new System.Drawing.Point(0, 147);
			this.Bar2.Name = "Bar2";
			this.Bar2.Size = new System.Drawing.Size(694, 19);
			this.Bar2.Stretch = true;
			this.Bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.Bar2.TabIndex = 97;
			this.Bar2.TabStop = false;
			this.Bar2.Text = "Bar2";
			// 
			// lbNomFantasia
			// 
			this.lbNomFantasia.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.lbNomFantasia.Name = "lbNomFantasia";
			this.lbNomFantasia.Text = "Finanzas";
			// 
			// ayuCheques2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(694, 166);
			this.Controls.Add(this.Bar2);
			this.Controls.Add(this.Pn_Buscar);
			this.Controls.Add(this.dgvAyuda);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ayuCheques2";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Listado de Cheques";
			this.Pn_Buscar.ResumeLayout(false);
			this.Pn_Buscar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvAyuda)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Bar2)).EndInit();
			this.ResumeLayout(false);

	}

	internal System.Windows.Forms.Panel Pn_Buscar;
	internal System.Windows.Forms.TextBox txtBuscar;
	internal System.Windows.Forms.DataGridView dgvAyuda;
	internal DevComponents.DotNetBar.ButtonX ButtonX5;
	internal DevComponents.DotNetBar.Bar Bar2;
	internal DevComponents.DotNetBar.LabelItem lbNomFantasia;
	}
}
