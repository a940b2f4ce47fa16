// Stand-in for DevComponents DotNetBar's TabControl, TabItem and TabControlPanel: a strip of tab buttons over the tabs'
// panels; the selected tab's panel is shown.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Keeps a ToolStrip of tab buttons in step with the visible tabs, and shows only the selected
    /// tab's panel, filled and brought to the front. Arrange runs again after any change to the tab
    /// list, a tab's panel or visibility, the selection, an added child control, or EndInit. A
    /// button click selects its tab through the owner that the collection sets on insertion.
    /// </summary>
    public class TabControl : Control, ISupportInitialize
    {
        private readonly ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private int selectedTabIndex;

        public TabControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Tabs = new TabsCollection(this);
            Controls.Add(strip);
        }

        public TabsCollection Tabs { get; }

        public int SelectedTabIndex { get => selectedTabIndex; set { selectedTabIndex = value; Arrange(); } }

        public TabItem SelectedTab
        {
            get => selectedTabIndex >= 0 && selectedTabIndex < Tabs.Count ? Tabs[selectedTabIndex] : null;
            set => SelectedTabIndex = Tabs.IndexOf(value);
        }

        public bool TabsVisible { get => strip.Visible; set => strip.Visible = value; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public bool TabStripTabStop { get; set; }

        /// <summary>Shows the buttons of the visible tabs and the selected tab's panel; a hidden selected tab gives way to the first visible one.</summary>
        internal void Arrange()
        {
            if (SelectedTab?.Visible == false && Tabs.Any(t => t.Visible)) selectedTabIndex = Tabs.IndexOf(Tabs.First(t => t.Visible));
            ToolStripItem[] buttons = Tabs.Where(t => t.Visible).Select(t => t.Button).ToArray();
            if (!strip.Items.Cast<ToolStripItem>().SequenceEqual(buttons))
            {
                strip.Items.Clear();
                strip.Items.AddRange(buttons);
            }
            foreach (TabItem tab in Tabs)
            {
                bool selected = tab == SelectedTab;
                tab.Button.Checked = selected;
                if (tab.AttachedControl == null) continue;
                tab.AttachedControl.Dock = DockStyle.Fill;
                tab.AttachedControl.Visible = selected;
                if (selected) tab.AttachedControl.BringToFront();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            strip.SendToBack();
            Arrange();
        }

        public void BeginInit() { }
        public void EndInit() => Arrange();
    }

    public class TabsCollection : Collection<TabItem>
    {
        private readonly TabControl owner;
        internal TabsCollection(TabControl owner) { this.owner = owner; }

        protected override void InsertItem(int index, TabItem item) { item.Owner = owner; base.InsertItem(index, item); owner.Arrange(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Arrange(); }
        protected override void ClearItems() { base.ClearItems(); owner.Arrange(); }
    }

    /// <summary>A tab: its button selects it, which shows its attached panel.</summary>
    public class TabItem : Component
    {
        internal readonly ToolStripButton Button = new ToolStripButton();
        private Control attachedControl;
        private bool visible = true;

        public TabItem() { Button.Click += (s, e) => { if (Owner != null) Owner.SelectedTab = this; }; }
        public TabItem(IContainer container) : this() { container?.Add(this); }

        internal TabControl Owner { get; set; }
        public string Name { get; set; }
        public string Text { get => Button.Text; set => Button.Text = value; }
        public Control AttachedControl { get => attachedControl; set { attachedControl = value; Owner?.Arrange(); } }
        public bool Visible { get => visible; set { visible = value; Owner?.Arrange(); } }
    }

    /// <summary>The panel of a tab; it fills its TabControl's page area, or the control that holds it.</summary>
    public class TabControlPanel : Panel
    {
        public TabControlPanel() { Dock = DockStyle.Fill; }
        public TabItem TabItem { get; set; }
        public PanelStyle Style { get; } = new PanelStyle();
    }
}
