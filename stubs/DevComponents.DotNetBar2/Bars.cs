// Stand-in for DevComponents DotNetBar's ribbon, bars and docking (RibbonControl, RibbonTabItem, RibbonPanel, RibbonBar,
// Bar, DockContainerItem, PanelDockContainer, DockSite, DocumentDockContainer, DotNetBarManager): Windows Forms controls
// that lay the items out in ToolStrips. The ribbon is a strip of tab buttons over the panels, each tab showing its panel;
// a bar holding dock items is a strip of tab buttons over the items' panels.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>The root item of a control that shows items; it tells the control when they change.</summary>
    internal class ItemHost : BaseItem
    {
        private readonly Action changed;
        internal ItemHost(Action changed) { this.changed = changed; }
        protected internal override void OnSubItemsChanged() => changed();

        /// <summary>Puts the views of the items into the strip, in order.</summary>
        internal static void Fill(ToolStrip strip, IEnumerable<BaseItem> items)
        {
            strip.SuspendLayout();
            strip.Items.Clear();
            foreach (BaseItem item in items) strip.Items.AddRange(item.Views.ToArray());
            strip.ResumeLayout();
        }
    }

    /// <summary>A control showing items in a ToolStrip that fills it, behind the other controls it holds.</summary>
    public class ItemControl : Control
    {
        internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill };
        private readonly ItemHost host;

        public ItemControl()
        {
            host = new ItemHost(() => ItemHost.Fill(Strip, ShownItems));
            Controls.Add(Strip);
        }

        public SubItemsCollection Items => host.SubItems;
        internal virtual IEnumerable<BaseItem> ShownItems => Items;
        internal void Rebuild() => host.OnSubItemsChanged();

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public bool ThemeAware { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Strip.SendToBack();
        }
    }

    /// <summary>The ribbon: a strip of tab buttons (and other items) over the tabs' panels.</summary>
    public class RibbonControl : ItemControl
    {
        private readonly ItemHost quickToolbar;

        public RibbonControl()
        {
            Strip.Dock = DockStyle.Top;
            quickToolbar = new ItemHost(Rebuild);
        }

        public SubItemsCollection QuickToolbarItems => quickToolbar.SubItems;
        internal override IEnumerable<BaseItem> ShownItems => QuickToolbarItems.Concat(Items);

        public RibbonSystemText SystemText { get; } = new RibbonSystemText();
        public bool CanCustomize { get; set; }
        public bool CaptionVisible { get; set; }
        public Font KeyTipsFont { get; set; }
        public int TabGroupHeight { get; set; }
    }

    /// <summary>The ribbon's own texts, as the Designer gives them.</summary>
    public class RibbonSystemText
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
    }

    /// <summary>A ribbon tab: a checked button; checking it shows its panel and unchecks the other tabs.</summary>
    public class RibbonTabItem : ButtonItem
    {
        private RibbonPanel panel;

        public RibbonTabItem() : base(new ToolStripButton()) { }

        public RibbonPanel Panel
        {
            get => panel;
            set { panel = value; if (panel != null) panel.Visible = Checked; }
        }

        public override bool Checked
        {
            get => base.Checked;
            set
            {
                base.Checked = value;
                if (panel != null) panel.Visible = value;
                if (value && Parent != null)
                    foreach (RibbonTabItem tab in Parent.SubItems.OfType<RibbonTabItem>().Where(t => t != this)) tab.Checked = false;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = true;
            base.OnClick(e);
        }
    }

    /// <summary>The page of a ribbon tab, holding its ribbon bars side by side; it scrolls sideways when they are wider than it.</summary>
    public class RibbonPanel : Panel
    {
        public RibbonPanel() { Dock = DockStyle.Fill; AutoScroll = true; }

        /// <summary>Gives each bar the width its items need at the panel's height, before the bars are docked.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            SuspendLayout();
            foreach (RibbonBar bar in Controls.OfType<RibbonBar>()) bar.Width = bar.WidthAt(DisplayRectangle.Height);
            AutoScrollMinSize = new Size(Controls.OfType<RibbonBar>().Where(b => b.Visible).Sum(b => b.Width), 0);
            ResumeLayout(false);
            base.OnLayout(e);
        }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }

    /// <summary>A group of items on a ribbon panel, with its title underneath. The items stand in columns as high as the
    /// bar; the panel gives the bar the width that its columns and title need.</summary>
    public class RibbonBar : ItemControl
    {
        private readonly Label title = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter };

        public RibbonBar()
        {
            Controls.Add(title);
            Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            ((FlowLayoutSettings)Strip.LayoutSettings).FlowDirection = FlowDirection.TopDown;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            title.SendToBack();
        }

        /// <summary>The width that the items need, in columns as high as the bar's strip when the bar is this high, and its title.</summary>
        internal int WidthAt(int height)
        {
            int width = Strip.Padding.Horizontal, columnWidth = 0, columnHeight = 0;
            foreach (ToolStripItem item in Strip.Items.Cast<ToolStripItem>().Where(i => i.Available))
            {
                Size size = item.GetPreferredSize(Size.Empty) + item.Margin.Size;
                if (columnHeight > 0 && columnHeight + size.Height > height - title.Height - Strip.Padding.Vertical)
                {
                    width += columnWidth;
                    columnWidth = columnHeight = 0;
                }
                columnWidth = Math.Max(columnWidth, size.Width);
                columnHeight += size.Height;
            }
            return Math.Max(width + columnWidth, TextRenderer.MeasureText(Text, title.Font).Width + 8);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); title.Text = Text; }

        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public int MaximumOverflowTextLength { get; set; }
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
    }

    /// <summary>A tool bar, status bar or dock window. Dock items show as tab buttons, the selected one's panel filling the bar.</summary>
    public class Bar : ItemControl, ISupportInitialize
    {
        private int selectedDockTab = -1;

        internal IList<DockContainerItem> DockItems => Items.OfType<DockContainerItem>().ToList();

        public int SelectedDockTab
        {
            get => selectedDockTab;
            set
            {
                IList<DockContainerItem> tabs = DockItems;
                selectedDockTab = value;
                for (int i = 0; i < tabs.Count; i++) tabs[i].Select(i == value);
                if (value >= 0 && value < tabs.Count) (Parent as DockSite)?.Manager?.OnDockTabChange(this, tabs[value]);
            }
        }

        internal override IEnumerable<BaseItem> ShownItems
        {
            get
            {
                Strip.Dock = DockItems.Count > 0 ? DockStyle.Top : DockStyle.Fill;
                return Items;
            }
        }

        public bool AntiAlias { get; set; }
        public eBarType BarType { get; set; }
        public eOrientation DockOrientation
        {
            get => Strip.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? eOrientation.Vertical : eOrientation.Horizontal;
            set => Strip.LayoutStyle = value == eOrientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
        }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public bool Stretch { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }

        public void BeginInit() { }
        public void EndInit() { if (selectedDockTab < 0 && DockItems.Count > 0) SelectedDockTab = 0; }
    }

    /// <summary>A dock window's tab: its button selects it in its bar, which shows its control.</summary>
    public class DockContainerItem : BaseItem
    {
        private readonly ToolStripButton button = new ToolStripButton();

        public DockContainerItem() { Show(button); }

        public Control Control { get; set; }
        public bool Displayed => button.Checked && Control != null && Control.Visible;

        internal void Select(bool selected)
        {
            button.Checked = selected;
            if (Control == null) return;
            Control.Dock = DockStyle.Fill;
            Control.Visible = selected;
            if (selected) Control.BringToFront();
        }

        protected override void OnClick(EventArgs e)
        {
            if (Control?.Parent is Bar bar) bar.SelectedDockTab = bar.DockItems.IndexOf(this);
            base.OnClick(e);
        }
    }

    /// <summary>The panel of a dock window's tab.</summary>
    public class PanelDockContainer : Panel { }

    /// <summary>The arrangement the Designer gives a dock site; the site arranges its bars itself (DockSite).</summary>
    public class DocumentDockContainer { }

    /// <summary>An edge or the middle of a form, holding bars.</summary>
    public class DockSite : Panel
    {
        internal DotNetBarManager Manager { get; set; }
        public DocumentDockContainer DocumentDockContainer { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            List<Bar> bars = Controls.OfType<Bar>().ToList();
            DockStyle stack = Dock == DockStyle.Top || Dock == DockStyle.Bottom ? DockStyle.Left : DockStyle.Top;
            for (int i = 0; i < bars.Count; i++) bars[i].Dock = i == 0 ? DockStyle.Fill : stack;
        }
    }

    public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);

    public class DockTabChangeEventArgs : EventArgs
    {
        public DockTabChangeEventArgs(DockContainerItem newTab) { NewTab = newTab; }
        public DockContainerItem NewTab { get; }
    }

    /// <summary>Holds a form's dock sites, and tells of tab changes in their bars.</summary>
    public class DotNetBarManager : Component
    {
        private DockSite top, bottom, left, right, fill;

        public DotNetBarManager(IContainer container) { container?.Add(this); }

        public DockSite TopDockSite { get => top; set => top = Managed(value); }
        public DockSite BottomDockSite { get => bottom; set => bottom = Managed(value); }
        public DockSite LeftDockSite { get => left; set => left = Managed(value); }
        public DockSite RightDockSite { get => right; set => right = Managed(value); }
        public DockSite FillDockSite { get => fill; set => fill = Managed(value); }
        public DockSite ToolbarTopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();

        public event DockTabChangeEventHandler DockTabChange;

        private DockSite Managed(DockSite site) { if (site != null) site.Manager = this; return site; }

        internal void OnDockTabChange(Bar bar, DockContainerItem tab) => DockTabChange?.Invoke(bar, new DockTabChangeEventArgs(tab));
    }
}
