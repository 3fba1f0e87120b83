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

    public class SuperTabControl : Control, IItemOwner
    {
        readonly TabPageSync sync = new TabPageSync();

        public SuperTabControl()
        {
            Tabs = new SubItemsCollection(this, Arrange);
            Controls.Add(sync.Strip);
        }

        public SubItemsCollection Tabs { get; }
        public SuperTabItem SelectedTab
        {
            get => sync.ItemOf(sync.Strip.SelectedTab) as SuperTabItem;
            set { var p = sync.PageOf(value); if (p != null) sync.Strip.SelectedTab = p; }
        }

        void IItemOwner.Arrange() => Arrange();
        internal void Arrange() => sync.Arrange(Tabs, t => (t as SuperTabItem)?.AttachedControl);

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Panel) { e.Control.Visible = false; Arrange(); }
        }
    }

    public class SuperTabItem : BaseItem
    {
        Control attached;
        public Control AttachedControl { get => attached; set { attached = value; Update(); } }
        internal override void Update() { base.Update(); (Owner as IItemOwner)?.Arrange(); }
    }

    public class SuperTabControlPanel : Panel
    {
        SuperTabItem item;
        public SuperTabItem TabItem { get => item; set { item = value; if (value != null && value.AttachedControl == null) value.AttachedControl = this; } }
    }

    public class TabControl : Control, IItemOwner
    {
        readonly TabPageSync sync = new TabPageSync();

        public TabControl()
        {
            Tabs = new SubItemsCollection(this, Arrange);
            Controls.Add(sync.Strip);
        }

        public SubItemsCollection Tabs { get; }
        public TabItem SelectedTab
        {
            get => sync.ItemOf(sync.Strip.SelectedTab) as TabItem;
            set { var p = sync.PageOf(value); if (p != null) sync.Strip.SelectedTab = p; }
        }

        void IItemOwner.Arrange() => Arrange();
        internal void Arrange() => sync.Arrange(Tabs, t => (t as TabItem)?.AttachedControl);

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Panel) { e.Control.Visible = false; Arrange(); }
        }
    }

    public class TabItem : BaseItem
    {
        Control attached;
        public Control AttachedControl { get => attached; set { attached = value; Update(); } }
        internal override void Update() { base.Update(); (Owner as IItemOwner)?.Arrange(); }
    }

    public class TabControlPanel : Panel
    {
        TabItem item;
        public TabItem TabItem { get => item; set { item = value; if (value != null && value.AttachedControl == null) value.AttachedControl = this; } }
    }
}
