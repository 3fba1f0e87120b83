namespace Finanzas
{
    using Microsoft.VisualBasic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class FrmCrystalReport : System.Windows.Forms.Form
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
        this.crvInforme = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        this.rdInforme = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        this.SuspendLayout();
        //
        //crvInforme
        //
        this.crvInforme.ActiveViewIndex = -1;
        this.crvInforme.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.crvInforme.Cursor = System.Windows.Forms.Cursors.Default;
        this.crvInforme.Dock = System.Windows.Forms.DockStyle.Fill;
        this.crvInforme.Location = new System.Drawing.Point(0, 0);
        this.crvInforme.Name = "crvInforme";
        this.crvInforme.SelectionFormula = "";
        this.crvInforme.ShowCloseButton = false;
        this.crvInforme.ShowGotoPageButton = false;
        this.crvInforme.ShowGroupTreeButton = false;
        this.crvInforme.ShowParameterPanelButton = false;
        this.crvInforme.ShowRefreshButton = false;
        this.crvInforme.ShowZoomButton = false;
        this.crvInforme.Size = new System.Drawing.Size(537, 388);
        this.crvInforme.TabIndex = 0;
                this.crvInforme.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
        this.crvInforme.ViewTimeSelectionFormula = "";
        //
        //FrmCrystalReport
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.LightBlue;
        this.ClientSize = new System.Drawing.Size(537, 388);
        this.Controls.Add(this.crvInforme);
        this.Name = "FrmCrystalReport";
        this.Text = "Libro Auxiliar de Existencia";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.ResumeLayout(false);
    }
    internal virtual CrystalDecisions.Windows.Forms.CrystalReportViewer crvInforme
    {
        get
        {
            return _crvInforme;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _crvInforme = value;
        }
    }


    [AccessedThroughProperty("crvInforme")]
    private CrystalDecisions.Windows.Forms.CrystalReportViewer _crvInforme;
    internal virtual CrystalDecisions.CrystalReports.Engine.ReportDocument rdInforme
    {
        get
        {
            return _rdInforme;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _rdInforme = value;
        }
    }
    [AccessedThroughProperty("rdInforme")]
    private CrystalDecisions.CrystalReports.Engine.ReportDocument _rdInforme;
    }
}
