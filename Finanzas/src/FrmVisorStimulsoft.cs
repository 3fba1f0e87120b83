using System.Windows.Forms;
using Stimulsoft.Report.Viewer;

namespace Finanzas
{
    /// <summary>Window that shows a rendered report (FrmMenuprincipal.Informe); Esc closes it, also where no window manager
    /// draws a close box (the report of a modal form would otherwise hide that form for good).</summary>
    public class FrmVisorStimulsoft : Form
    {
        internal StiViewerControl StiViewerControl1 = new StiViewerControl { Dock = DockStyle.Fill };

        public FrmVisorStimulsoft()
        {
            Width = 1000;
            Height = 700;
            WindowState = FormWindowState.Maximized;
            Controls.Add(StiViewerControl1);
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }
    }
}
