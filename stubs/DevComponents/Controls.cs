// Stand-in for DevComponents DotNetBar (not the vendor's code): LabelX, ButtonX and the .Controls / .Editors input controls
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A plain Label here, so markup tags in Text show literally, while DotNetBar's LabelX renders
    /// its text markup.
    /// </summary>
    public class LabelX : Label { }

    public class ButtonX : Button
    {
        eImagePosition imagePosition;
        /// <summary>
        /// ColorTable and Style are only stored and never change the drawing, whereas DotNetBar's
        /// ButtonX paints itself in the chosen scheme.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Size ImageFixedSize { get; set; }

        public eImagePosition ImagePosition
        {
            get => imagePosition;
            set
            {
                imagePosition = value;
                TextImageRelation = value == eImagePosition.Right ? TextImageRelation.TextBeforeImage
                    : value == eImagePosition.Top ? TextImageRelation.ImageAboveText
                    : value == eImagePosition.Bottom ? TextImageRelation.TextAboveImage : TextImageRelation.ImageBeforeText;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // ImageFixedSize is applied once, at control creation, by swapping in a resized copy;
            // an image set later keeps its own size, while DotNetBar draws the image at the fixed
            // size.
            if (Image != null && !ImageFixedSize.IsEmpty && Image.Size != ImageFixedSize) Image = new Bitmap(Image, ImageFixedSize);
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public TextBoxX() { ButtonCustom = new InputButtonSettings(this, () => OnButtonCustomClick(EventArgs.Empty)); }
        public InputButtonSettings ButtonCustom { get; }
        /// <summary>
        /// WatermarkText is stored but never drawn, so an empty box stays blank, while DotNetBar
        /// shows it as grey hint text.
        /// </summary>
        public string WatermarkText { get; set; }
        public event EventHandler ButtonCustomClick;
        protected virtual void OnButtonCustomClick(EventArgs e) => ButtonCustomClick?.Invoke(this, e);
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(value); ButtonCustom?.SetHostVisible(value); }
    }

    // With CheckBoxStyle = RadioButton, checking one unchecks the other radio-style CheckBoxX of the same parent.
    public class CheckBoxX : CheckBox
    {
        eCheckBoxStyle style;
        public eCheckBoxStyle CheckBoxStyle { get => style; set { style = value; AutoCheck = value != eCheckBoxStyle.RadioButton; } }

        protected override void OnClick(EventArgs e)
        {
            if (style == eCheckBoxStyle.RadioButton && !Checked) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && style == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckBoxX x && x.style == eCheckBoxStyle.RadioButton) x.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    public class ComboBoxEx : ComboBox { }
    public class GroupPanel : GroupBox { }
    // Compensates Mono differences for check-box cells: Mono raises no CurrentCellDirtyStateChanged on a click, and it
    // only understands bool values (a cell holding the column's TrueValue "1" is drawn and toggled as unticked, a click
    // commits a bool). Here a click on a box whose column has a TrueValue stores TrueValue/FalseValue, as .NET commits.
    public class DataGridViewX : DataGridView
    {
        static readonly bool mono = Type.GetType("Mono.Runtime") != null;
        bool dirty;
        /// <summary>
        /// Hides the base property rather than overriding it, so code holding a plain DataGridView
        /// reference never sees the forced flag; DotNetBar's DataGridViewX has none of these Mono
        /// adjustments.
        /// </summary>
        public new bool IsCurrentCellDirty => dirty || base.IsCurrentCellDirty;

        bool Mapped(int col) => mono && col >= 0 && Columns[col] is DataGridViewCheckBoxColumn k && k.TrueValue != null;
        static bool Ticked(object v, object trueValue) => v is bool b ? b : v is int i ? i != 0 : v != null && v.Equals(trueValue);

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            if (Mapped(e.ColumnIndex)) e.Cancel = true;
        }

        // Mono's double-click raises only CellDoubleClick; the cell's content double-click follows it here.
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (mono && e.RowIndex >= 0 && e.ColumnIndex >= 0) OnCellContentDoubleClick(e);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (!mono || e.RowIndex < 0 || !(CurrentCell is DataGridViewCheckBoxCell c) || c.RowIndex != e.RowIndex || c.ColumnIndex != e.ColumnIndex || c.ReadOnly) return;
            if (Mapped(e.ColumnIndex)) c.Value = Ticked(c.Value, c.TrueValue) ? c.FalseValue : c.TrueValue;
            else if (!IsCurrentCellInEditMode) return;
            dirty = true;
            OnCurrentCellDirtyStateChanged(EventArgs.Empty);
            dirty = false;
        }

        // Such a box is never in edit mode, yet Mono's CommitEdit still tries to parse its raw value.
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (!IsCurrentCellInEditMode && e.RowIndex >= 0 && Mapped(e.ColumnIndex)) return;
            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || !Mapped(e.ColumnIndex)) return;
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
            var r = e.CellBounds;
            var on = Ticked(e.Value, ((DataGridViewCheckBoxColumn)Columns[e.ColumnIndex]).TrueValue);
            ControlPaint.DrawCheckBox(e.Graphics, r.X + (r.Width - 13) / 2, r.Y + (r.Height - 13) / 2, 13, 13, on ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            e.Handled = true;
        }
    }
    public class DataGridViewIntegerInputColumn : DataGridViewTextBoxColumn { }
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn { }
    public class DataGridViewButtonXColumn : DataGridViewButtonColumn { }
}

namespace DevComponents.Editors
{
    // The small "..." button drawn over the right end of an input box (as a sibling, so it shows under Mono too);
    // clicking it raises the box's ButtonCustomClick.
    public class InputButtonSettings
    {
        readonly Control host;
        readonly Button button = new Button { Visible = false, TabStop = false, Cursor = Cursors.Default, Padding = Padding.Empty, Margin = Padding.Empty };
        bool visible, enabled = true, hostVisible = true;
        string text = "...";

        internal InputButtonSettings(Control host, Action click)
        {
            this.host = host;
            button.Click += (s, e) => click();
            button.Paint += (s, e) =>
            {
                if (button.Image == null)
                    TextRenderer.DrawText(e.Graphics, text, button.Font, button.ClientRectangle, button.Enabled ? button.ForeColor : SystemColors.GrayText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            };
            host.ParentChanged += (s, e) => Place();
            host.LocationChanged += (s, e) => Place();
            host.SizeChanged += (s, e) => Place();
            host.EnabledChanged += (s, e) => Place();
            host.Disposed += (s, e) => button.Dispose();
        }

        public bool Visible { get => visible; set { visible = value; Place(); } }
        public bool Enabled { get => enabled; set { enabled = value; Place(); } }
        public string Text { get => text; set { text = string.IsNullOrEmpty(value) ? "..." : value; button.Invalidate(); } }
        public Image Image { get => button.Image; set => button.Image = value; }

        internal void SetHostVisible(bool value) { hostVisible = value; Place(); }

        void Place()
        {
            if (button.IsDisposed) return;
            if (button.Parent != host.Parent) button.Parent = host.Parent;
            int h = Math.Max(host.Height - 2, 8);
            button.SetBounds(host.Right - 27, host.Top + 1, 26, h);
            button.Enabled = enabled && host.Enabled;
            bool show = visible && hostVisible && host.Parent != null;
            button.Visible = show;
            if (show && host.Parent.Controls.GetChildIndex(button) > host.Parent.Controls.GetChildIndex(host))
                host.Parent.Controls.SetChildIndex(button, host.Parent.Controls.GetChildIndex(host));
        }
    }

    /// <summary>
    /// A TextBox here, so inputs built on it accept free text and BeginInit and EndInit do nothing,
    /// while DotNetBar's VisualControlBase is its own painted control.
    /// </summary>
    public class VisualControlBase : TextBox, ISupportInitialize
    {
        public VisualControlBase() { ButtonCustom = new InputButtonSettings(this, () => OnButtonCustomClick(EventArgs.Empty)); }
        public InputButtonSettings ButtonCustom { get; }
        public string WatermarkText { get; set; }
        public event EventHandler ButtonCustomClick;
        protected virtual void OnButtonCustomClick(EventArgs e) => ButtonCustomClick?.Invoke(this, e);
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(value); ButtonCustom?.SetHostVisible(value); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // Whole-number box: Text is "" when empty, Value is then 0; typing accepts digits only.
    public class IntegerInput : VisualControlBase
    {
        /// <summary>
        /// MinValue and MaxValue only decide whether a leading minus may be typed; Value is never
        /// clamped to them, unlike DotNetBar's IntegerInput.
        /// </summary>
        public int MinValue { get; set; } = int.MinValue;
        public int MaxValue { get; set; } = int.MaxValue;
        public int Value { get => int.TryParse(Text, out var v) ? v : 0; set => Text = value.ToString(); }
        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, e); }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            char c = e.KeyChar;
            if (!e.Handled && !char.IsControl(c) && !char.IsDigit(c) && !(c == '-' && SelectionStart == 0 && MinValue < 0)) e.Handled = true;
        }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker { }
}
