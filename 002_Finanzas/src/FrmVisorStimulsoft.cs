using System.Windows.Forms;
using Stimulsoft.Report.Viewer;

namespace Finanzas
{
    /// <summary>Window that shows a rendered report (FrmMenuprincipal.Informe).</summary>
    public class FrmVisorStimulsoft : Form
    {
        internal StiViewerControl StiViewerControl1 = new StiViewerControl { Dock = DockStyle.Fill };

        public FrmVisorStimulsoft()
        {
            Width = 1000;
            Height = 700;
            WindowState = FormWindowState.Maximized;
            Controls.Add(StiViewerControl1);
        }
    }
}
