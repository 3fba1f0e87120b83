using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Finanzas
{
    public partial class FrmRendicion
    {
        internal LabelItem LblInfo2 { get { return _LblInfo2; } }
        internal Bar Bar1 { get { return _Bar1; } }
        internal BackgroundWorker BackgroundWorkerGrabar { get { return _BackgroundWorkerGrabar; } }

        private void InitializeComponent()
        {
            components = new Container();
            _RibbonControl1 = new RibbonControl();
            _Office2007StartButton3 = new Office2007StartButton();
            _ItemContainer9 = new ItemContainer();
            _ItemContainer10 = new ItemContainer();
            _ItemContainer11 = new ItemContainer();
            _ItemContainer12 = new ItemContainer();
            _ButtonItem19 = new ButtonItem();
            _ButtonItem20 = new ButtonItem();
            _ButtonItem21 = new ButtonItem();
            _ButtonItem22 = new ButtonItem();
            _ButtonItem23 = new ButtonItem();
            dgvRendicion = new DataGridViewX();
            _BackgroundWorkerGrabar = new BackgroundWorker { WorkerSupportsCancellation = true };
            _ContextMenuGrilla = new ContextMenuStrip(components);
            _AgregarAfectoToolStripMenuItem = new ToolStripMenuItem("Agregar Afecto");
            _AgregarExentoToolStripMenuItem = new ToolStripMenuItem("Agregar Exento");
            _AgregarIvaToolStripMenuItem = new ToolStripMenuItem("Agregar Iva");
            _AgregarImpuestoAdicionalToolStripMenuItem = new ToolStripMenuItem("Agregar Impuesto Adicional");
            _AgregarImpuestoEspecificoToolStripMenuItem = new ToolStripMenuItem("Agregar Impuesto Específico");
            _RetenciónToolStripMenuItem = new ToolStripMenuItem("Retención");
            _AgregarRecuperaciónToolStripMenuItem = new ToolStripMenuItem("Agregar Recuperación");
            _AgregarTotyalToolStripMenuItem = new ToolStripMenuItem("Agregar Total");
            _SuperTooltip1 = new SuperTooltip();
            _Highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            ButtonX2 = new ButtonX();
            _Label1 = new Label();
            TxtTotal = new TextBoxX();
            _Bar1 = new Bar();
            _LabelItem4 = new LabelItem();
            _LblInfo = new LabelItem();
            _LblInfo2 = new LabelItem();
            _CheckBoxItem1 = new CheckBoxItem();
            _ProgressBar1 = new ProgressBarItem();
            _Bar2 = new Bar();
            _LabelItem2 = new LabelItem();
            _lbNomFantasia = new LabelItem();
            ((ISupportInitialize)dgvRendicion).BeginInit();
            ((ISupportInitialize)_Bar1).BeginInit();
            ((ISupportInitialize)_Bar2).BeginInit();
            SuspendLayout();

            // Application menu of the ribbon; its items carry no commands.
            _ButtonItem19.Name = "ButtonItem19";
            _ButtonItem20.Name = "ButtonItem20";
            _ButtonItem21.Name = "ButtonItem21";
            _ButtonItem22.Name = "ButtonItem22";
            _ButtonItem23.Name = "ButtonItem23";
            _ItemContainer10.LayoutOrientation = eOrientation.Vertical;
            _ItemContainer10.SubItems.AddRange(new BaseItem[] { _ButtonItem19, _ButtonItem20, _ButtonItem21, _ButtonItem22 });
            _ItemContainer12.SubItems.AddRange(new BaseItem[] { _ButtonItem23 });
            _ItemContainer11.SubItems.AddRange(new BaseItem[] { _ItemContainer12 });
            _ItemContainer9.LayoutOrientation = eOrientation.Vertical;
            _ItemContainer9.SubItems.AddRange(new BaseItem[] { _ItemContainer10, _ItemContainer11 });
            _Office2007StartButton3.SubItems.AddRange(new BaseItem[] { _ItemContainer9 });

            _RibbonControl1.Name = "RibbonControl1";
            _RibbonControl1.Dock = DockStyle.Top;
            _RibbonControl1.Size = new Size(984, 30);
            _RibbonControl1.TitleText = "<b>Rendición</b>";

            _ContextMenuGrilla.Name = "ContextMenuGrilla";
            _ContextMenuGrilla.Items.AddRange(new ToolStripItem[] { _AgregarAfectoToolStripMenuItem, _AgregarExentoToolStripMenuItem, _AgregarIvaToolStripMenuItem,
                _AgregarImpuestoAdicionalToolStripMenuItem, _AgregarImpuestoEspecificoToolStripMenuItem, _RetenciónToolStripMenuItem,
                _AgregarRecuperaciónToolStripMenuItem, _AgregarTotyalToolStripMenuItem });

            dgvRendicion.Name = "dgvRendicion";
            dgvRendicion.Location = new Point(6, 36);
            dgvRendicion.Size = new Size(972, 340);
            dgvRendicion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvRendicion.TabIndex = 0;
            dgvRendicion.CellEndEdit += dgvRendicion_CellEndEdit;
            dgvRendicion.KeyDown += dgvRendicion_KeyDown;
            dgvRendicion.CellEnter += dgvRendicion_CellEnter;
            dgvRendicion.EditingControlShowing += dgvRendicion_EditingControlShowing;
            dgvRendicion.CurrentCellDirtyStateChanged += dgvRendicion_CurrentCellDirtyStateChanged;
            dgvRendicion.DataError += dgvRendicion_DataError;
            dgvRendicion.CellContentClick += dgvRendicion_CellContentClick;

            _Label1.Name = "Label1";
            _Label1.Text = "Total";
            _Label1.AutoSize = true;
            _Label1.Location = new Point(640, 387);
            _Label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            TxtTotal.Name = "TxtTotal";
            TxtTotal.ReadOnly = true;
            TxtTotal.TextAlign = HorizontalAlignment.Right;
            TxtTotal.Location = new Point(690, 384);
            TxtTotal.Size = new Size(150, 20);
            TxtTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TxtTotal.TabStop = false;

            ButtonX2.Name = "ButtonX2";
            ButtonX2.Text = "Grabar";
            ButtonX2.Location = new Point(858, 381);
            ButtonX2.Size = new Size(120, 26);
            ButtonX2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonX2.TabIndex = 1;
            ButtonX2.Click += ButtonX2_Click;

            _LabelItem4.Name = "LabelItem4";
            _LblInfo.Name = "LblInfo";
            _LblInfo2.Name = "LblInfo2";
            _LblInfo2.Visible = false;
            _CheckBoxItem1.Name = "CheckBoxItem1";
            _CheckBoxItem1.Visible = false;
            _ProgressBar1.Name = "ProgressBar1";
            _ProgressBar1.Visible = false;
            _Bar1.Name = "Bar1";
            _Bar1.Dock = DockStyle.Bottom;
            _Bar1.Items.AddRange(new BaseItem[] { _LabelItem4, _LblInfo, _LblInfo2, _CheckBoxItem1, _ProgressBar1 });

            _LabelItem2.Name = "LabelItem2";
            _lbNomFantasia.Name = "lbNomFantasia";
            _lbNomFantasia.ItemAlignment = eItemAlignment.Far;
            _Bar2.Name = "Bar2";
            _Bar2.Dock = DockStyle.Bottom;
            _Bar2.Items.AddRange(new BaseItem[] { _LabelItem2, _lbNomFantasia });

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(984, 460);
            Controls.Add(dgvRendicion);
            Controls.Add(_Label1);
            Controls.Add(TxtTotal);
            Controls.Add(ButtonX2);
            Controls.Add(_Bar1);
            Controls.Add(_Bar2);
            Controls.Add(_RibbonControl1);
            Name = "FrmRendicion";
            Text = "Rendición";
            StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)dgvRendicion).EndInit();
            ((ISupportInitialize)_Bar1).EndInit();
            ((ISupportInitialize)_Bar2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
