// Stand-in for Stimulsoft Reports (not the vendor's code): options, designer events, a plain-text viewer and a
// template text editor in place of the vendor's viewer and designer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Stimulsoft.Report
{
    public class StiSavingObjectEventArgs : EventArgs { public bool Processed { get; set; } }
    public class StiLoadingObjectEventArgs : EventArgs { public bool Processed { get; set; } }
    public delegate void StiSavingObjectEventHandler(object sender, StiSavingObjectEventArgs e);
    public delegate void StiLoadingObjectEventHandler(object sender, StiLoadingObjectEventArgs e);

    public static class StiOptions
    {
        public static class Viewer
        {
            public static class Windows
            {
                public static bool ShowPageNewButton { get; set; } = true;
                public static bool ShowPageDeleteButton { get; set; } = true;
                public static bool ShowOpenButton { get; set; } = true;
                public static bool ShowEditorTool { get; set; } = true;
                public static bool ShowPageDesignButton { get; set; } = true;
            }
        }

        public static class Engine
        {
            public static class GlobalEvents
            {
                public static event StiSavingObjectEventHandler SavingReportInDesigner;
                public static event StiLoadingObjectEventHandler LoadingReportInDesigner;
                public static event CancelEventHandler ClosingDesigner;

                internal static bool OnSaving(object sender)
                {
                    var e = new StiSavingObjectEventArgs();
                    SavingReportInDesigner?.Invoke(sender, e);
                    return e.Processed;
                }

                internal static bool OnLoading(object sender)
                {
                    var e = new StiLoadingObjectEventArgs();
                    LoadingReportInDesigner?.Invoke(sender, e);
                    return e.Processed;
                }

                internal static bool OnClosing(object sender)
                {
                    var e = new CancelEventArgs();
                    ClosingDesigner?.Invoke(sender, e);
                    return e.Cancel;
                }
            }
        }
    }
}

namespace Stimulsoft.Report.Viewer
{
    /// <summary>Shows a report's rendered lines as read-only text, with a print button.</summary>
    public class StiViewerControl : UserControl
    {
        private readonly TextBox box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
        private StiReport report;
        private double zoom = 1;

        public StiViewerControl()
        {
            var bar = new ToolStrip { Dock = DockStyle.Top };
            bar.Items.Add("Imprimir", null, (s, e) => report?.Print());
            box.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(box);
            Controls.Add(bar);
        }

        public bool ShowEditor { get; set; }
        public bool IsEditorActivated { get; set; }
        public bool ShowOpen { get; set; }
        public string RenderedText => box.Text;

        public double Zoom
        {
            get => zoom;
            set { zoom = value > 0 ? value : 1; box.Font = new Font(FontFamily.GenericMonospace, (float)(9 * zoom)); }
        }

        /// <summary>Renders the report if it is not rendered yet and shows its text.</summary>
        public StiReport Report
        {
            get => report;
            set
            {
                report = value;
                if (report != null && !report.IsRendered) report.Render();
                box.Text = report?.RenderedText ?? "";
            }
        }

        public void Localize() { }
    }
}

namespace Stimulsoft.Report.Design
{
    using Stimulsoft.Report.Viewer;

    /// <summary>
    /// Edits a report's template text (the stand-in's .mrt format). Open and Save raise the global designer
    /// events first and fall back to file dialogs unless a handler set Processed; closing the form raises ClosingDesigner.
    /// </summary>
    public class StiDesignerControl : UserControl
    {
        private readonly TextBox editor = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, AcceptsReturn = true, Dock = DockStyle.Fill };
        private StiReport report;
        private bool loading;
        private Form hookedForm;

        public StiDesignerControl()
        {
            var bar = new ToolStrip { Dock = DockStyle.Top };
            bar.Items.Add("Abrir", null, (s, e) => Open());
            bar.Items.Add("Guardar", null, (s, e) => SaveReport());
            bar.Items.Add("Vista previa", null, (s, e) => Preview());
            editor.Font = new Font(FontFamily.GenericMonospace, 9f);
            editor.TextChanged += (s, e) => { if (!loading && report != null) report.LoadFromString(editor.Text); };
            Controls.Add(editor);
            Controls.Add(bar);
        }

        public bool ShowToolbarDockStyle { get; set; }
        public bool ShowToolbarTools { get; set; }
        public string TemplateText => editor.Text;

        public StiReport Report
        {
            get => report;
            set { report = value; ShowTemplate(); }
        }

        private void ShowTemplate()
        {
            loading = true;
            editor.Text = report?.SaveToString() ?? "";
            loading = false;
        }

        public void Open()
        {
            if (!StiOptions.Engine.GlobalEvents.OnLoading(this))
                using (var dlg = new OpenFileDialog { Filter = "Reportes (*.mrt)|*.mrt|Todos (*.*)|*.*" })
                    if (dlg.ShowDialog(this) == DialogResult.OK) (report ?? (report = new StiReport())).Load(dlg.FileName);
            ShowTemplate();
        }

        public void SaveReport()
        {
            if (report == null || StiOptions.Engine.GlobalEvents.OnSaving(this)) return;
            using (var dlg = new SaveFileDialog { Filter = "Reportes (*.mrt)|*.mrt" })
                if (dlg.ShowDialog(this) == DialogResult.OK) report.Save(dlg.FileName);
        }

        private void Preview()
        {
            if (report == null) return;
            report.Render();
            var f = new Form { Text = report.ReportName, Size = new Size(800, 600) };
            f.Controls.Add(new StiViewerControl { Dock = DockStyle.Fill, Report = report });
            f.Show(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            var form = FindForm();
            if (form == null || form == hookedForm) return;
            hookedForm = form;
            form.FormClosing += (s, a) => { if (StiOptions.Engine.GlobalEvents.OnClosing(this)) a.Cancel = true; };
        }
    }
}
