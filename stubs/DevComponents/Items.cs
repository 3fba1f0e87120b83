// Stand-in for DevComponents DotNetBar (not the vendor's code): BaseItem and its items, Bar and the ribbon (RibbonControl, RibbonPanel, RibbonBar)
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    internal interface IItemOwner { void Arrange(); }

    internal static class Markup
    {
        /// <summary>
        /// Markup is flattened: &lt;br&gt; becomes a line break and every other tag is dropped,
        /// whereas DotNetBar renders tags such as &lt;i&gt;, &lt;u&gt; and &lt;font&gt; as
        /// formatting.
        /// </summary>
        public static string Strip(string s) =>
            string.IsNullOrEmpty(s) ? "" : Regex.Replace(Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "");

        /// <summary>
        /// Only bold survives, and for the whole control: one &lt;b&gt; anywhere makes all the text
        /// bold, while DotNetBar bolds just the enclosed span.
        /// </summary>
        public static void Apply(Control c, string s)
        {
            c.Text = Strip(s);
            bool bold = s != null && s.IndexOf("<b>", StringComparison.OrdinalIgnoreCase) >= 0;
            if (c.Font.Bold != bold) c.Font = new Font(c.Font, bold ? FontStyle.Bold : FontStyle.Regular);
        }

        // Puts the on-screen controls of the items into a container, in order.
        public static void Fill(Control panel, IEnumerable<BaseItem> items)
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            foreach (var i in items) panel.Controls.Add(i.GetView());
            panel.ResumeLayout();
        }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly object owner;
        readonly Action changed;
        bool bulk;

        internal SubItemsCollection(object owner, Action changed) { this.owner = owner; this.changed = changed; }

        public BaseItem this[string name] { get { foreach (var i in this) if (i.Name == name) return i; return null; } }

        public void AddRange(BaseItem[] items)
        {
            bulk = true;
            try { foreach (var i in items) Add(i); }
            finally { bulk = false; }
            changed?.Invoke();
        }

        void Changed() { if (!bulk) changed?.Invoke(); }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, item); item.Owner = owner; Changed(); }
        protected override void SetItem(int index, BaseItem item) { base.SetItem(index, item); item.Owner = owner; Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    [ToolboxItem(false)]
    public class BaseItem : Component
    {
        string text = "";
        bool visible = true, enabled = true;
        eItemAlignment alignment;
        internal object Owner;
        internal Control View;

        public BaseItem() { SubItems = new SubItemsCollection(this, Update); }

        public string Name { get; set; }
        public object Tag { get; set; }
        public SubItemsCollection SubItems { get; }
        public virtual string Text { get => text; set { text = value ?? ""; Update(); } }
        public virtual bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public virtual bool Visible { get => visible; set { visible = value; Update(); (Owner as IItemOwner)?.Arrange(); } }
        public eItemAlignment ItemAlignment { get => alignment; set { alignment = value; (Owner as IItemOwner)?.Arrange(); } }

        public event EventHandler Click;
        public void RaiseClick() => OnClick(EventArgs.Empty);
        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);

        internal Control GetView()
        {
            if (View == null) View = CreateView();
            Update();
            return View;
        }

        internal virtual Control CreateView() => new Label { AutoSize = true, Margin = new Padding(3, 3, 3, 0) };

        internal virtual void Update()
        {
            if (View == null) return;
            Markup.Apply(View, text);
            View.Visible = visible;
            View.Enabled = enabled;
        }
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() { }
        public LabelItem(string name, string text) { Name = name; Text = text; }
    }

    public class ButtonItem : BaseItem
    {
        Image image;

        public ButtonItem() { }
        public ButtonItem(string name, string text) { Name = name; Text = text; }

        public Image Image { get => image; set { image = value; Update(); } }

        internal override Control CreateView()
        {
            var b = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, UseVisualStyleBackColor = true, TextImageRelation = TextImageRelation.ImageAboveText };
            b.Click += (s, e) => ViewClicked(b);
            return b;
        }

        // Raises Click with this item as sender; sub-items show as a drop-down menu.
        internal virtual void ViewClicked(Control b)
        {
            RaiseClick();
            var menu = new ContextMenuStrip();
            foreach (var i in SubItems)
            {
                if (!i.Visible) continue;
                var it = i;
                menu.Items.Add(Markup.Strip(it.Text), null, (s, e) => it.RaiseClick()).Enabled = it.Enabled;
            }
            if (menu.Items.Count > 0) menu.Show(b, new Point(0, b.Height)); else menu.Dispose();
        }

        internal override void Update()
        {
            base.Update();
            if (View is ButtonBase b) b.Image = image;
        }
    }

    /// <summary>
    /// A plain ButtonItem here, not the round application button DotNetBar draws for the ribbon.
    /// </summary>
    public class Office2007StartButton : ButtonItem { }

    public class CheckBoxItem : BaseItem
    {
        bool isChecked;
        public bool Checked { get => isChecked; set { isChecked = value; Update(); } }

        internal override Control CreateView()
        {
            var c = new CheckBox { AutoSize = true };
            c.CheckedChanged += (s, e) => Checked = c.Checked;
            c.Click += (s, e) => RaiseClick();
            return c;
        }

        internal override void Update() { base.Update(); if (View is CheckBox c) c.Checked = isChecked; }
    }

    public class ProgressBarItem : BaseItem
    {
        int min, max = 100, value;
        public int Minimum { get => min; set { min = value; Update(); } }
        public int Maximum { get => max; set { max = value; Update(); } }
        public int Value { get => value; set { this.value = value; Update(); } }

        internal override Control CreateView() => new ProgressBar { Size = new Size(120, 16), Margin = new Padding(3, 2, 3, 0) };

        internal override void Update()
        {
            if (!(View is ProgressBar p)) return;
            p.Visible = Visible;
            p.Minimum = Math.Min(min, max);
            p.Maximum = max;
            p.Value = Math.Max(p.Minimum, Math.Min(max, value));
        }
    }

    public class ItemContainer : BaseItem
    {
        eOrientation orientation;
        public eOrientation LayoutOrientation { get => orientation; set { orientation = value; Update(); } }

        internal override Control CreateView() => new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };

        internal override void Update()
        {
            if (!(View is FlowLayoutPanel p)) return;
            p.Visible = Visible;
            p.Enabled = Enabled;
            p.FlowDirection = orientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            Markup.Fill(p, SubItems);
        }
    }

    public class RibbonTabItem : ButtonItem
    {
        internal bool IsChecked;
        RibbonPanel panel;

        public RibbonPanel Panel { get => panel; set { panel = value; (Owner as IItemOwner)?.Arrange(); } }

        public bool Checked
        {
            get => IsChecked;
            set
            {
                if (value && Owner is RibbonControl r)
                {
                    foreach (var i in r.Items) if (i is RibbonTabItem t) t.IsChecked = t == this;
                    r.Arrange();
                }
                else { IsChecked = value; Update(); }
            }
        }

        internal override Control CreateView()
        {
            var c = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, FlatStyle = FlatStyle.Flat };
            c.Click += (s, e) => ViewClicked(c);
            return c;
        }

        internal override void ViewClicked(Control b) { Checked = true; RaiseClick(); }

        internal override void Update()
        {
            base.Update();
            if (View is CheckBox v) { v.Checked = IsChecked; v.BackColor = IsChecked ? SystemColors.Window : SystemColors.Control; }
        }
    }

    // Status-bar-like strip; items aligned Far sit on the right.
    public class Bar : Control, ISupportInitialize, IItemOwner
    {
        readonly FlowLayoutPanel near = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly FlowLayoutPanel far = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false };

        public Bar()
        {
            Items = new SubItemsCollection(this, Arrange);
            Controls.Add(near);
            Controls.Add(far);
        }

        public SubItemsCollection Items { get; }
        /// <summary>
        /// AntiAlias, Stretch and Style are only stored; in DotNetBar they change how the bar is
        /// drawn and whether it fills its dock side.
        /// </summary>
        public bool AntiAlias { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }
        protected override Size DefaultSize => new Size(200, 22);

        void IItemOwner.Arrange() => Arrange();
        internal void Arrange()
        {
            var n = new List<BaseItem>();
            var f = new List<BaseItem>();
            foreach (var i in Items) (i.ItemAlignment == eItemAlignment.Far ? f : n).Add(i);
            Markup.Fill(near, n);
            Markup.Fill(far, f);
        }

        public void BeginInit() { }
        public void EndInit() { Arrange(); }
    }

    public class RibbonPanel : Panel { }

    // A group of ribbon buttons with its caption (Text) underneath.
    public class RibbonBar : Control, IItemOwner
    {
        readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly Label caption = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter };

        public RibbonBar()
        {
            Items = new SubItemsCollection(this, Arrange);
            Controls.Add(flow);
            Controls.Add(caption);
        }

        public SubItemsCollection Items { get; }
        /// <summary>
        /// Style is stored and ignored, while DotNetBar uses it to pick the drawing scheme.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
        protected override Size DefaultSize => new Size(100, 90);

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); caption.Text = Markup.Strip(Text); }

        void IItemOwner.Arrange() => Arrange();
        internal void Arrange()
        {
            Markup.Fill(flow, Items);
            int w = 8;
            foreach (var i in Items)
                if (i.Visible) w += i.View.GetPreferredSize(Size.Empty).Width + i.View.Margin.Horizontal;
            Width = Math.Max(Math.Max(w, TextRenderer.MeasureText(caption.Text, caption.Font).Width + 8), Width);
        }
    }

    // Tab headers (RibbonTabItem) on top; the checked tab's RibbonPanel fills the rest.
    public class RibbonControl : Control, IItemOwner
    {
        /// <summary>
        /// A header of flat toggle-button tabs over the selected panel; DotNetBar's RibbonControl
        /// also draws the application button and quick-access toolbar, which this one lacks.
        /// </summary>
        readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 28 };
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly Label title = new Label { Dock = DockStyle.Right, AutoSize = true, TextAlign = ContentAlignment.MiddleRight, Padding = new Padding(0, 6, 6, 0) };
        string titleText = "";

        public RibbonControl()
        {
            Items = new SubItemsCollection(this, Arrange);
            header.Controls.Add(strip);
            header.Controls.Add(title);
            Controls.Add(header);
        }

        public SubItemsCollection Items { get; }
        public eDotNetBarStyle Style { get; set; }
        public string TitleText { get => titleText; set { titleText = value ?? ""; Markup.Apply(title, titleText); } }
        protected override Size DefaultSize => new Size(600, 130);

        public RibbonTabItem SelectedRibbonTabItem
        {
            get { foreach (var i in Items) if (i is RibbonTabItem t && t.IsChecked) return t; return null; }
            set { if (value != null) value.Checked = true; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == header) return;
            header.SendToBack();
            if (e.Control is RibbonPanel) { e.Control.Dock = DockStyle.Fill; Arrange(); }
        }

        void IItemOwner.Arrange() => Arrange();
        internal void Arrange()
        {
            Markup.Fill(strip, Items);
            RibbonTabItem sel = null, first = null;
            foreach (var i in Items)
            {
                if (!(i is RibbonTabItem t) || !t.Visible) continue;
                if (first == null) first = t;
                if (sel == null && t.IsChecked) sel = t;
            }
            if (sel == null) sel = first;
            foreach (var i in Items)
            {
                if (!(i is RibbonTabItem t)) continue;
                t.IsChecked = t == sel;
                t.Update();
                if (t.Panel != null) t.Panel.Visible = t == sel;
            }
        }
    }
}
