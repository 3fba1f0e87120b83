// Stand-in for DevComponents DotNetBar (not the vendor's code): SuperTabControl and TabControl with their tab items and panels, over a WinForms TabControl
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    // Keeps a WinForms TabControl's pages in step with a list of tab items: one page per visible item, in list order.
    internal sealed class TabPageSync
    {
        internal readonly System.Windows.Forms.TabControl Strip = new System.Windows.Forms.TabControl { Dock = DockStyle.Fill };
        readonly Dictionary<BaseItem, TabPage> pages = new Dictionary<BaseItem, TabPage>();

        internal void Arrange(IEnumerable<BaseItem> tabs, Func<BaseItem, Control> attached)
        {
            var want = new List<TabPage>();
            foreach (var t in tabs)
            {
                if (!pages.TryGetValue(t, out var p)) pages[t] = p = new TabPage { BindingContext = new BindingContext() };
                p.Text = Markup.Strip(t.Text);
                var c = attached(t);
                if (c != null && c.Parent != p) { p.Controls.Add(c); c.Dock = DockStyle.Fill; c.Visible = true; }
                if (t.Visible) want.Add(p);
            }
            var tp = Strip.TabPages;
            bool same = tp.Count == want.Count;
            for (int i = 0; same && i < want.Count; i++) same = tp[i] == want[i];
            if (same) return;
            var sel = Strip.SelectedTab;
            tp.Clear();
            tp.AddRange(want.ToArray());
            if (sel != null && want.Contains(sel)) Strip.SelectedTab = sel;
        }

        internal TabPage PageOf(BaseItem t) => t != null && pages.TryGetValue(t, out var p) && Strip.TabPages.Contains(p) ? p : null;

        internal BaseItem ItemOf(TabPage p)
        {
            foreach (var kv in pages) if (kv.Value == p) return kv.Key;
            return null;
        }
    }

    // The body SuperTabControl and TabControl share: a strip with one page per visible item.
    public class TabHost<TItem> : Control, IItemOwner where TItem : AttachedTabItem
    {
        readonly TabPageSync sync = new TabPageSync();

        public TabHost()
        {
            Tabs = new SubItemsCollection(this, Arrange);
            Controls.Add(sync.Strip);
        }

        public SubItemsCollection Tabs { get; }
        public TItem SelectedTab
        {
            get => sync.ItemOf(sync.Strip.SelectedTab) as TItem;
            set { var p = sync.PageOf(value); if (p != null) sync.Strip.SelectedTab = p; }
        }

        void IItemOwner.Arrange() => Arrange();
        internal void Arrange() => sync.Arrange(Tabs, t => (t as AttachedTabItem)?.AttachedControl);

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Panel) { e.Control.Visible = false; Arrange(); }
        }
    }

    // A tab item whose page shows its attached control.
    public class AttachedTabItem : BaseItem
    {
        Control attached;
        public Control AttachedControl { get => attached; set { attached = value; Update(); } }
        internal override void Update() { base.Update(); (Owner as IItemOwner)?.Arrange(); }
    }

    /// <summary>
    /// Backed by a standard WinForms TabControl, so the tabs get the system look, while DotNetBar's
    /// SuperTabControl draws its own styled strip.
    /// </summary>
    public class SuperTabControl : TabHost<SuperTabItem> { }

    public class SuperTabItem : AttachedTabItem { }

    public class SuperTabControlPanel : Panel
    {
        SuperTabItem item;
        public SuperTabItem TabItem { get => item; set { item = value; if (value != null && value.AttachedControl == null) value.AttachedControl = this; } }
    }

    /// <summary>
    /// Also a system tab strip, unlike DotNetBar's custom-drawn TabControl.
    /// </summary>
    public class TabControl : TabHost<TabItem> { }

    public class TabItem : AttachedTabItem { }

    public class TabControlPanel : Panel
    {
        TabItem item;
        public TabItem TabItem { get => item; set { item = value; if (value != null && value.AttachedControl == null) value.AttachedControl = this; } }
    }
}
