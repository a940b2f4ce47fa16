// Stand-in for DevComponents DotNetBar's items (BaseItem and its SubItems, ButtonItem, LabelItem, ItemContainer,
// ControlContainerItem, CheckBoxItem, SliderItem, ProgressBarItem, ColorPickerDropDown) and item shortcuts: each item is
// shown through a Windows Forms ToolStrip item, so it can be seen and clicked and raises its Click; a ButtonItem's
// sub-items show as its drop-down.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>An item of a bar, ribbon or menu. SubItems are its children; View is what shows it.</summary>
    public class BaseItem : Component
    {
        private bool visible = true;
        private string text;

        public BaseItem() { SubItems = new SubItemsCollection(this); }

        public string Name { get; set; }
        public bool ThemeAware { get; set; }
        public bool CanCustomize { get; set; }
        public bool BeginGroup { get; set; }
        public bool Stretch { get; set; }
        public bool GlobalItem { get; set; }
        public BaseItem Parent { get; internal set; }
        public SubItemsCollection SubItems { get; }

        public virtual string Text { get => text; set { text = value; if (View != null) View.Text = value; } }

        /// <summary>
        /// A container item has no View, so setting Enabled on it is ignored here and reading it
        /// always gives true. The library keeps this value for every item.
        /// </summary>
        public bool Enabled { get => View?.Enabled ?? true; set { if (View != null) View.Enabled = value; } }

        public bool Visible
        {
            get => visible;
            set { visible = value; if (View != null) View.Available = value; else Parent?.OnSubItemsChanged(); }
        }

        public event EventHandler Click;

        /// <summary>The ToolStrip item that shows this item; null for a container, whose sub-items show in its place.</summary>
        protected internal ToolStripItem View { get; protected set; }

        /// <summary>The ToolStrip items that show this item in its parent's strip.</summary>
        internal virtual IEnumerable<ToolStripItem> Views => View == null ? Enumerable.Empty<ToolStripItem>() : new[] { View };

        protected void Show(ToolStripItem view)
        {
            View = view;
            view.Click += (s, e) => OnClick(e);
        }

        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);

        /// <summary>The item's text, which the code compares with names when an item is clicked.</summary>
        public override string ToString() => Text;

        /// <summary>Called when SubItems change, or a sub-item is shown or hidden.</summary>
        protected internal virtual void OnSubItemsChanged() => Parent?.OnSubItemsChanged();
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly BaseItem owner;
        internal SubItemsCollection(BaseItem owner) { this.owner = owner; }

        public void AddRange(BaseItem[] items) { foreach (BaseItem item in items) Items.Add(Adopt(item)); owner.OnSubItemsChanged(); }
        private BaseItem Adopt(BaseItem item) { item.Parent = owner; return item; }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, Adopt(item)); owner.OnSubItemsChanged(); }
        protected override void SetItem(int index, BaseItem item) { base.SetItem(index, Adopt(item)); owner.OnSubItemsChanged(); }
        protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); owner.OnSubItemsChanged(); }
        protected override void ClearItems() { foreach (BaseItem item in this) item.Parent = null; base.ClearItems(); owner.OnSubItemsChanged(); }
    }

    /// <summary>A button; its sub-items show as its drop-down.</summary>
    public class ButtonItem : BaseItem
    {
        private Image image;
        private Icon icon;

        public ButtonItem() : this(new ToolStripMenuItem()) { }

        protected ButtonItem(ToolStripItem view)
        {
            Show(view);
            Shortcuts = new ShortcutCollection(ShownOn, () => Enabled && Visible, View.PerformClick);
        }

        private ToolStripMenuItem Menu => View as ToolStripMenuItem;

        public Image Image { get => image; set { image = value; View.Image = image ?? icon?.ToBitmap(); } }
        public Icon Icon { get => icon; set { icon = value; View.Image = image ?? icon?.ToBitmap(); } }
        public Color ForeColor { get => View.ForeColor; set => View.ForeColor = value; }
        public ShortcutCollection Shortcuts { get; }

        public virtual bool Checked
        {
            get => (View as ToolStripButton)?.Checked ?? Menu?.Checked ?? false;
            set { if (View is ToolStripButton b) b.Checked = value; else if (Menu != null) Menu.Checked = value; }
        }

        public eImagePosition ImagePosition
        {
            get => View.TextImageRelation == TextImageRelation.ImageAboveText ? eImagePosition.Top : eImagePosition.Left;
            set => View.TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }

        /// <summary>
        /// This and the style, width and padding values below are only stored and never reach the
        /// view, whereas in the library they change how the button draws.
        /// </summary>
        public eButtonStyle ButtonStyle { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public int PopupWidth { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public bool AutoExpandOnClick { get; set; }
        /// <summary>
        /// ShowSubItems is only stored: false still leaves the sub-items in the drop-down, whereas
        /// the library then shows no sub-items.
        /// </summary>
        public bool ShowSubItems { get; set; } = true;

        /// <summary>The strip on a form that shows this item, through the drop-downs that hold it.</summary>
        private Control ShownOn()
        {
            ToolStripItem item = View;
            while (item.Owner is ToolStripDropDown dropDown && dropDown.OwnerItem != null) item = dropDown.OwnerItem;
            return item.Owner;
        }

        protected internal override void OnSubItemsChanged()
        {
            if (Menu == null) return;
            Menu.DropDownItems.Clear();
            foreach (BaseItem item in SubItems) Menu.DropDownItems.AddRange(item.Views.ToArray());
        }
    }

    /// <summary>The button that opens the application menu.</summary>
    public class Office2007StartButton : ButtonItem { }

    /// <summary>A colour button: its click lets the user pick a colour.</summary>
    public class ColorPickerDropDown : ButtonItem
    {
        public Color SelectedColor { get; set; }
        public event EventHandler SelectedColorChanged;

        /// <summary>
        /// Every click opens the standard Windows colour dialog here, whereas the library's item
        /// drops down a palette of colours.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = SelectedColor })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                SelectedColor = dialog.Color;
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A check box item.</summary>
    public class CheckBoxItem : ButtonItem
    {
        /// <summary>
        /// The check shows as a menu item's check mark that toggles on click, where the library
        /// draws a check box beside the text.
        /// </summary>
        public CheckBoxItem() { ((ToolStripMenuItem)View).CheckOnClick = true; }
    }

    /// <summary>A text label item.</summary>
    public class LabelItem : BaseItem
    {
        public LabelItem() { Show(new ToolStripLabel()); }
        public Color BackColor { get => View.BackColor; set => View.BackColor = value; }
        public Color ForeColor { get => View.ForeColor; set => View.ForeColor = value; }
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingTop { get; set; }
    }

    /// <summary>Groups items; its sub-items show in its place in the parent's strip.</summary>
    public class ItemContainer : BaseItem
    {
        internal override IEnumerable<ToolStripItem> Views => Visible ? SubItems.SelectMany(i => i.Views) : Enumerable.Empty<ToolStripItem>();

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// These layout values are only stored: sub-items always show one after another in the
        /// parent's strip, where the library's container lays them out by these values.
        /// </summary>
        public eOrientation LayoutOrientation { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public bool MultiLine { get; set; }
        public int ItemSpacing { get; set; }
        public Size FixedSize { get; set; }
        public Size MinimumSize { get; set; }
    }

    public class GalleryContainer : ItemContainer
    {
        public bool EnableGalleryPopup { get; set; }
        public bool PopupUsesStandardScrollbars { get; set; }
    }

    /// <summary>A place for a control among the items; the callers give it none, so it shows nothing.</summary>
    public class ControlContainerItem : BaseItem
    {
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
    }

    /// <summary>A progress bar item.</summary>
    public class ProgressBarItem : BaseItem
    {
        public ProgressBarItem() { Show(new ToolStripProgressBar()); }
        public int Width { get => View.Width; set => View.Width = value; }
        public ElementStyle BackStyle { get; } = new ElementStyle();
        public float ChunkGradientAngle { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public bool RecentlyUsed { get; set; }
    }

    public delegate void CancelIntValueEventHandler(object sender, CancelIntValueEventArgs e);

    public class CancelIntValueEventArgs : CancelEventArgs
    {
        public CancelIntValueEventArgs(int newValue) { NewValue = newValue; }
        public int NewValue { get; set; }
    }

    /// <summary>A slider item with decrease and increase buttons.</summary>
    public class SliderItem : BaseItem
    {
        /// <summary>
        /// The track is fixed from 0 to 100, and this stub has no Minimum or Maximum to change
        /// that, so ChangeTo clamps Value to that range.
        /// </summary>
        private readonly TrackBar track = new TrackBar { AutoSize = false, Height = 22, TickStyle = TickStyle.None, Maximum = 100 };
        private readonly ToolStripButton decrease = new ToolStripButton("-"), increase = new ToolStripButton("+");
        private readonly ToolStripLabel label = new ToolStripLabel();
        private int value;

        public SliderItem()
        {
            Show(new ToolStripControlHost(track));
            // The - and + buttons only raise their events here and leave Value unchanged, while in
            // the library they also move Value by Step.
            decrease.Click += (s, e) => DecreaseButtonClick?.Invoke(this, e);
            increase.Click += (s, e) => IncreaseButtonClick?.Invoke(this, e);
            track.Scroll += (s, e) => { if (!ChangeTo(track.Value)) track.Value = value; };
        }

        internal override IEnumerable<ToolStripItem> Views => new ToolStripItem[] { label, decrease, View, increase };

        public override string Text { get => label.Text; set => label.Text = value; }
        public int LabelWidth { get => label.Width; set { label.AutoSize = false; label.Width = value; } }
        public int Width { get => View.Width; set => View.Width = value; }
        public int Step { get => track.SmallChange; set => track.SmallChange = value; }
        public int Value { get => value; set => ChangeTo(value); }

        public event CancelIntValueEventHandler ValueChanging;
        public event EventHandler DecreaseButtonClick;
        public event EventHandler IncreaseButtonClick;

        private bool ChangeTo(int newValue)
        {
            var e = new CancelIntValueEventArgs(newValue);
            ValueChanging?.Invoke(this, e);
            if (e.Cancel) return false;
            value = Math.Max(track.Minimum, Math.Min(track.Maximum, e.NewValue));
            track.Value = value;
            return true;
        }
    }

    /// <summary>The key combinations that click an enabled, visible item or button of the active form.</summary>
    public class ShortcutCollection : Collection<eShortcut>
    {
        private static readonly List<ShortcutCollection> registered = new List<ShortcutCollection>();
        private readonly Func<Control> anchor;
        private readonly Func<bool> clickable;
        private readonly Action click;

        internal ShortcutCollection(Func<Control> anchor, Func<bool> clickable, Action click)
        {
            this.anchor = anchor;
            this.clickable = clickable;
            this.click = click;
        }

        protected override void InsertItem(int index, eShortcut item)
        {
            base.InsertItem(index, item);
            if (registered.Contains(this)) return;
            if (registered.Count == 0) Application.AddMessageFilter(new KeyFilter());
            registered.Add(this);
        }

        private bool IsOnActiveForm()
        {
            Form form = anchor()?.FindForm(), active = Form.ActiveForm;
            return form != null && (form == active || form == active?.ActiveMdiChild);
        }

        private class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100 && m.Msg != 0x104) return false; // WM_KEYDOWN, WM_SYSKEYDOWN
                var shortcut = (eShortcut)((Keys)(int)m.WParam | Control.ModifierKeys);
                registered.RemoveAll(s => s.anchor()?.IsDisposed == true);
                ShortcutCollection target = registered.FirstOrDefault(s => s.Contains(shortcut) && s.IsOnActiveForm() && s.clickable());
                target?.click();
                return target != null;
            }
        }
    }
}
