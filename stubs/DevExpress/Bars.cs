// Stand-in for DevExpress.XtraBars (bar manager, bars and bar items, tab pane, radial menu), which is not
// served. Each bar becomes a ToolStrip in its BarDockControl (or on the form); each item link becomes a
// tool strip item that raises the item's ItemClick; edit items host the editor of their repository item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, object link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public object Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) { Item = item; PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, bool beginGroup, BarItemPaintStyle paintStyle) { Item = item; BeginGroup = beginGroup; PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool edited, int width, Image glyph, BarItemPaintStyle paintStyle)
        { Item = item; BeginGroup = beginGroup; PaintStyle = paintStyle; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarItemPaintStyle PaintStyle { get; } = BarItemPaintStyle.Standard;
    }

    public class LinksInfo : List<LinkPersistInfo> { public void AddRange(LinkPersistInfo[] l) => base.AddRange(l); }

    /// <summary>A command of the bars; each link of it on a bar is a tool strip item kept in step with it.</summary>
    public class BarItem : Component
    {
        string caption = ""; bool enabled = true; Image glyph;
        internal readonly List<ToolStripItem> Links = new List<ToolStripItem>();
        public BarManager Manager { get; internal set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; Sync(); } }
        public bool Enabled { get => enabled; set { enabled = value; Sync(); } }
        public Image Glyph { get => glyph; set { glyph = value; Sync(); } }
        public Image LargeGlyph { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() { if (enabled) ItemClick?.Invoke((object)Manager ?? this, new ItemClickEventArgs(this, null)); }

        void Sync()
        {
            foreach (var t in Links)
            {
                if (!(t is ToolStripControlHost)) t.Text = caption;
                t.Enabled = enabled;
                if (!(t is ToolStripControlHost) && !(t is ToolStripLabel)) t.Image = ImageFor(t);
            }
        }

        protected virtual Image ImageFor(ToolStripItem t) => glyph;

        internal ToolStripItem CreateLink(BarItemPaintStyle style)
        {
            var t = Create(style);
            Links.Add(t);
            Sync();
            if (!(t is ToolStripControlHost) && !(t is ToolStripLabel))
                t.DisplayStyle = t.Image == null || style == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text : caption == "" ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            return t;
        }

        internal virtual ToolStripItem Create(BarItemPaintStyle style)
        {
            var b = new ToolStripButton(caption, glyph);
            b.Click += (s, e) => PerformClick();
            return b;
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
        protected override Image ImageFor(ToolStripItem t) => LargeGlyph ?? Glyph;
        internal override ToolStripItem Create(BarItemPaintStyle style)
        {
            var b = (ToolStripButton)base.Create(style);
            b.TextImageRelation = TextImageRelation.ImageAboveText;
            b.ImageScaling = ToolStripItemImageScaling.None;
            return b;
        }
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        internal override ToolStripItem Create(BarItemPaintStyle style)
        {
            var d = new ToolStripDropDownButton(Caption, Glyph);
            foreach (var l in LinksPersistInfo)
            {
                if (l.BeginGroup) d.DropDownItems.Add(new ToolStripSeparator());
                d.DropDownItems.Add(l.Item.CreateLink(BarItemPaintStyle.CaptionGlyph));
            }
            return d;
        }
    }

    /// <summary>A bar item holding an editor of its repository item (Edit); EditValue is the editor's value.</summary>
    public class BarEditItem : BarItem
    {
        object value; bool syncing;
        readonly List<IEditValue> editors = new List<IEditValue>();
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public bool AutoFillWidth { get; set; }
        public event EventHandler EditValueChanged;
        public object EditValue
        {
            get => value;
            set
            {
                this.value = value;
                syncing = true;
                try { foreach (var e in editors) e.EditValue = value; }
                finally { syncing = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem Create(BarItemPaintStyle style)
        {
            var c = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            c.Width = EditWidth;
            if (c is RadioGroup) c.Height = 24;
            var ed = (IEditValue)c;
            if (value != null) { syncing = true; try { ed.EditValue = value; } finally { syncing = false; } }
            ed.EditValueChanged += (s, e) =>
            {
                if (syncing) return;
                value = ed.EditValue;
                Edit?.RaiseEditValueChanged(c);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            };
            editors.Add(ed);
            var host = new ToolStripControlHost(c) { AutoSize = false, Width = EditWidth, Height = c.Height };
            if (string.IsNullOrEmpty(Caption)) return host;
            // The caption goes before the editor, as a label sharing the link's place.
            var label = new ToolStripLabel(Caption, Glyph);
            // Mono sets the owner before the host is in the owner's items: then the label goes last, just before it.
            host.OwnerChanged += (s, e) => { var o = host.Owner; if (o != null && !o.Items.Contains(label)) { int i = o.Items.IndexOf(host); o.Items.Insert(i < 0 ? o.Items.Count : i, label); } };
            return host;
        }
    }

    public class BarItems : List<BarItem>
    {
        readonly BarManager owner;
        internal BarItems(BarManager owner) { this.owner = owner; }
        public new void Add(BarItem i) { i.Manager = owner; base.Add(i); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class OptionsBar
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public bool Visible { get; set; } = true;
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        internal ToolStrip Strip;

        internal ToolStrip Build(bool statusBar)
        {
            var s = statusBar ? new StatusStrip() : new ToolStrip { GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden };
            s.Text = Text;
            s.Visible = Visible;
            if (OptionsBar.MultiLine) s.LayoutStyle = ToolStripLayoutStyle.Flow;
            s.ImageScalingSize = new Size(16, 16);
            foreach (var l in LinksPersistInfo)
            {
                if (l.BeginGroup && s.Items.Count > 0) s.Items.Add(new ToolStripSeparator());
                s.Items.Add(l.Item.CreateLink(l.PaintStyle == BarItemPaintStyle.Standard ? l.Item.PaintStyle : l.PaintStyle));
            }
            Strip = s;
            return s;
        }
    }

    public class Bars : List<Bar> { public void AddRange(Bar[] b) => base.AddRange(b); }

    /// <summary>A docking area on the form that holds the tool strips of the bars docked on its side.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
    }

    public class BarDockControls : List<BarDockControl> { }

    /// <summary>Builds the bars on Form when initialisation ends (or when Form is set after it).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        Control form; bool initializing, built;
        public BarManager() { Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public Control Form { get => form; set { form = value; if (!initializing) Build(); } }
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Build(); }

        void Build()
        {
            if (form == null || built) return;
            built = true;
            foreach (var bar in Bars.Where(b => b.DockStyle != BarDockStyle.None).OrderByDescending(b => b.DockRow))
            {
                var strip = bar.Build(bar == StatusBar);
                var dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                if (bar.DockStyle == BarDockStyle.Left || bar.DockStyle == BarDockStyle.Right) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                strip.Dock = dock;
                var host = (Control)DockControls.FirstOrDefault(d => d.Dock == dock) ?? form;
                host.Controls.Add(strip);
                if (host == form) strip.SendToBack();
            }
        }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPageBase : TabPage
    {
        bool pageVisible = true;
        public string Caption { get => Text; set => Text = value; }
        public bool PageVisible { get => pageVisible; set { pageVisible = value; (Tag as TabPane)?.Arrange(); } }
    }

    public class TabNavigationPage : NavigationPageBase { }

    public class NavigationPages : List<NavigationPageBase>
    {
        readonly TabPane owner;
        internal NavigationPages(TabPane owner) { this.owner = owner; }
        public new void Add(NavigationPageBase p) { p.Tag = owner; base.Add(p); owner.Arrange(); }
        public void AddRange(NavigationPageBase[] pages) { foreach (var p in pages) { p.Tag = owner; base.Add(p); } owner.Arrange(); }
    }

    /// <summary>A tab control whose pages can be hidden (PageVisible) without being lost.</summary>
    public class TabPane : TabControl, ISupportInitialize
    {
        public TabPane() { Pages = new NavigationPages(this); }
        public NavigationPages Pages { get; }
        public NavigationPageBase SelectedPage { get => SelectedTab as NavigationPageBase; set { if (value != null && TabPages.Contains(value)) SelectedTab = value; } }
        internal void Arrange()
        {
            var sel = SelectedTab;
            SuspendLayout();
            TabPages.Clear();
            foreach (var p in Pages.Where(p => p.PageVisible)) TabPages.Add(p);
            if (sel != null && TabPages.Contains(sel)) SelectedTab = sel;
            ResumeLayout();
        }
        public void BeginInit() { }
        public void EndInit() { Arrange(); }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>A pop-up menu of bar items, shown at a screen point.</summary>
    public class RadialMenu : Component
    {
        readonly List<BarItem> items = new List<BarItem>();
        public RadialMenu() { }
        public RadialMenu(IContainer container) { container?.Add(this); }
        public BarManager Manager { get; set; }
        public void AddItems(BarItem[] items) => this.items.AddRange(items);
        public void ShowPopup(Point screenPoint)
        {
            var m = new ContextMenuStrip();
            foreach (var i in items) m.Items.Add(MenuItem(i));
            m.Show(screenPoint);
        }

        // A sub item opens its own links as a sub-menu.
        static ToolStripMenuItem MenuItem(BarItem i)
        {
            var t = new ToolStripMenuItem(i.Caption, i.Glyph) { Enabled = i.Enabled };
            if (i is BarSubItem sub) foreach (var l in sub.LinksPersistInfo) t.DropDownItems.Add(MenuItem(l.Item));
            else t.Click += (s, e) => i.PerformClick();
            return t;
        }
    }
}
