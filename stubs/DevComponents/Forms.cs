// Stand-in for DevComponents DotNetBar (not the vendor's code): forms, Balloon, MessageBoxEx, enums, designer-only components, imported namespaces
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, Windows7, Office2010, Metro, StyleManagerControlled }
    public enum eButtonColor { Flat, BlueWithBackground, OrangeWithBackground, BlueOrb, Office2007WithBackground }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eItemAlignment { Near, Center, Far }
    public enum eOrientation { Horizontal, Vertical }
    public enum eCheckBoxStyle { CheckBox, RadioButton }

    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; }
        public bool FlattenMDIBorder { get; set; }
    }

    public class Office2007RibbonForm : Office2007Form { }

    /// <summary>
    /// Empty components here, so no tip ever appears, while in DotNetBar these show popups over the
    /// controls they are set on.
    /// </summary>
    public class BalloonTip : Component { }
    public class SuperTooltip : Component { }

    /// <summary>
    /// Forwards to the standard WinForms MessageBox, so the dialog has the system look, not
    /// DotNetBar's styled one.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }

    // Small borderless popup; closes itself after AutoCloseTimeOut seconds when AutoClose is set, or when clicked.
    public class Balloon : Form
    {
        readonly Label caption = new Label();
        readonly Label body = new Label();
        readonly Timer timer = new Timer();
        bool focus;

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            caption.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(caption);
            Controls.Add(body);
            timer.Tick += (s, e) => Close();
            caption.Click += (s, e) => Close();
            body.Click += (s, e) => Close();
        }

        public string CaptionText { get => caption.Text; set => caption.Text = value; }
        public bool AutoClose { get; set; }
        public int AutoCloseTimeOut { get; set; }
        protected override bool ShowWithoutActivation => !focus;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); body.Text = Text; }
        protected override void OnClick(EventArgs e) { base.OnClick(e); Close(); }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1); }

        public void Show(Rectangle rect, bool balloonFocus)
        {
            focus = balloonFocus;
            var cs = string.IsNullOrEmpty(caption.Text) ? Size.Empty : TextRenderer.MeasureText(caption.Text, caption.Font);
            var bs = TextRenderer.MeasureText(body.Text ?? "", body.Font, new Size(320, 0), TextFormatFlags.WordBreak);
            caption.Bounds = new Rectangle(8, 6, cs.Width, cs.Height);
            body.Bounds = new Rectangle(8, 6 + (cs.Height > 0 ? cs.Height + 4 : 0), bs.Width, bs.Height);
            ClientSize = new Size(Math.Max(cs.Width, bs.Width) + 16, body.Bottom + 8);
            var wa = Screen.FromPoint(rect.Location).WorkingArea;
            Location = new Point(Math.Max(wa.Left, Math.Min(rect.X, wa.Right - Width)), Math.Max(wa.Top, Math.Min(rect.Y, wa.Bottom - Height)));
            if (AutoClose && AutoCloseTimeOut > 0) { timer.Interval = AutoCloseTimeOut * 1000; timer.Start(); }
            Show();
        }

        protected override void Dispose(bool disposing) { if (disposing) timer.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevComponents.DotNetBar.Metro { public class MetroForm : Office2007RibbonForm { } }
namespace DevComponents.DotNetBar.Validator { public class Highlighter : Component { } }

// Namespaces the code imports without using any type: one internal type each keeps them in the assembly.
namespace DevComponents.DotNetBar.SuperGrid { internal static class NamespaceMarker_SuperGrid { } }
namespace DevComponents.DotNetBar.SuperGrid.Style { internal static class NamespaceMarker_SuperGridStyle { } }
namespace DevComponents.DotNetBar.Core { internal static class NamespaceMarker_Core { } }
namespace DevComponents.AdvTree { internal static class NamespaceMarker_AdvTree { } }
namespace DevComponents.Schedule.Model { internal static class NamespaceMarker_ScheduleModel { } }
namespace DevComponents.Instrumentation { internal static class NamespaceMarker_Instrumentation { } }
