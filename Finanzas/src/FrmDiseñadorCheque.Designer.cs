namespace Finanzas
{
    using DevComponents.DotNetBar;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class FrmDiseñadorCheque : Office2007Form
    {

        private System.ComponentModel.IContainer components;

        //Form reemplaza a Dispose para limpiar la lista de componentes.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDiseñadorCheque));
            this.designerControl1 = new Stimulsoft.Report.Design.StiDesignerControl();
            this.SuspendLayout();
            //
            //designerControl1
            //
            this.designerControl1.BackColor = System.Drawing.Color.FromArgb(207, 221, 238);
            this.designerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designerControl1.Location = new System.Drawing.Point(0, 0);
            this.designerControl1.Name = "designerControl1";
            this.designerControl1.ShowToolbarDockStyle = true;
            this.designerControl1.ShowToolbarTools = true;
            this.designerControl1.Size = new System.Drawing.Size(990, 562);
            this.designerControl1.TabIndex = 0;
            //
            //FrmDiseñadorCheque
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 562);
            this.Controls.Add(this.designerControl1);
            this.DoubleBuffered = true;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "FrmDiseñaCot";
            this.Text = "Diseñador Cotización";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        internal virtual Stimulsoft.Report.Design.StiDesignerControl designerControl1
        {
        get
        {
            return _designerControl1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
                System.EventHandler value_Load = this.designerControl1_Load;
                if (_designerControl1 != null)
                {
                    _designerControl1.Load -= value_Load;
                }
                _designerControl1 = value;
                if (_designerControl1 != null)
                {
                    _designerControl1.Load += value_Load;
                }
            }
        }


[AccessedThroughProperty("designerControl1")]
private Stimulsoft.Report.Design.StiDesignerControl _designerControl1;
private bool preguntar;
private DateTime fecha_cambio;
private Clscancelaciones uncheque;
private string nombre;
    }
}
