// Stand-in for DevComponents DotNetBar's controls (Office2007Form, Office2007RibbonForm, LabelX, ButtonX, PanelEx,
// CheckBoxX, TextBoxX, TextBoxDropDown, RichTextBoxEx, ComboBoxEx, GroupPanel, ProgressBarX, ListViewEx, DataGridViewX,
// DataGridViewDoubleInputColumn, Slider) and Editors (ComboItem, IntegerInput, IpAddressInput): each derives from the
// nearest Windows Forms control, which does the work; style members are plain stored values.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// These are DotNetBar's control types built as thin subclasses of Windows Forms controls, with
    /// a few behaviours of their own: ButtonX opens its sub-items as a drop-down, CheckBoxX keeps
    /// radio-style boxes exclusive among their siblings and lets CheckedChanging cancel a click,
    /// and ComboBoxEx draws item text itself. Office2007Form and Office2007RibbonForm are empty
    /// Form subclasses, so they show the system window frame, unlike DotNetBar's forms, which draw
    /// their own Office-styled frame.
    /// </summary>
    public class Office2007Form : Form { }

    public class Office2007RibbonForm : Form { }

    public class LabelX : Label
    {
        private StringAlignment alignment, lineAlignment;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool WordWrap { get; set; }
        public StringAlignment TextAlignment { get => alignment; set { alignment = value; Align(); } }
        public StringAlignment TextLineAlignment { get => lineAlignment; set { lineAlignment = value; Align(); } }
        public int PaddingTop { get => Padding.Top; set => Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); }
        public int PaddingBottom { get => Padding.Bottom; set => Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); }
        public int PaddingRight { get => Padding.Right; set => Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); }

        // ContentAlignment has one bit per cell, three per row, rows four bits apart.
        private void Align() => TextAlign = (ContentAlignment)((1 << (int)alignment) << (4 * (int)lineAlignment));
    }

    /// <summary>A button; with sub-items, its click shows them as a drop-down menu.</summary>
    public class ButtonX : Button
    {
        private readonly ContextMenuStrip dropDown = new ContextMenuStrip();
        private readonly ItemHost subItems;

        public ButtonX()
        {
            subItems = new ItemHost(() => ItemHost.Fill(dropDown, SubItems));
            Shortcuts = new ShortcutCollection(() => this, () => Visible && Enabled, PerformClick);
        }

        public SubItemsCollection SubItems => subItems.SubItems;
        public ShortcutCollection Shortcuts { get; }
        public bool Checked { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Image DisabledImage { get; set; }
        public bool DisabledImagesGrayScale { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (SubItems.Count > 0) dropDown.Show(this, new Point(0, Height));
            else base.OnClick(e);
        }
    }

    public class PanelEx : Panel
    {
        public PanelStyle Style { get; } = new PanelStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    /// <summary>The settings of one of the buttons an input control can show at its side.</summary>
    public class InputButton
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public int DisplayPosition { get; set; }
        public eShortcut Shortcut { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);

    /// <summary>Tells of a coming change of a check box; setting Cancel keeps it as it is.</summary>
    public class CheckBoxXChangeEventArgs : CancelEventArgs { }

    /// <summary>A check box; with the radio-button style, checking it unchecks the others of that style beside it.</summary>
    public class CheckBoxX : CheckBox
    {
        private eCheckBoxStyle checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public eCheckBoxStyle CheckBoxStyle
        {
            get => checkBoxStyle;
            set { checkBoxStyle = value; AutoCheck = value == eCheckBoxStyle.CheckBox; }
        }

        /// <summary>The checked state as a value: "Y" when checked, "N" when not.</summary>
        public object CheckValue
        {
            get => Checked ? "Y" : "N";
            set => Checked = "Y".Equals(value) || true.Equals(value);
        }

        public event CheckBoxXChangeEventHandler CheckedChanging;

        protected override void OnClick(EventArgs e)
        {
            if (checkBoxStyle == eCheckBoxStyle.RadioButton && Checked) { base.OnClick(e); return; }
            var changing = new CheckBoxXChangeEventArgs();
            CheckedChanging?.Invoke(this, changing);
            if (changing.Cancel) return;
            if (checkBoxStyle == eCheckBoxStyle.RadioButton) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && checkBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (CheckBoxX other in Parent.Controls.OfType<CheckBoxX>().Where(c => c != this && c.checkBoxStyle == eCheckBoxStyle.RadioButton))
                    other.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public InputButton ButtonCustom { get; } = new InputButton();
        public InputButton ButtonCustom2 { get; } = new InputButton();
    }

    public class TextBoxDropDown : TextBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButton ButtonClear { get; } = new InputButton();
        public InputButton ButtonCustom { get; } = new InputButton();
        public InputButton ButtonCustom2 { get; } = new InputButton();
        public InputButton ButtonDropDown { get; } = new InputButton();
        public eDotNetBarStyle Style { get; set; }
    }

    public class RichTextBoxEx : RichTextBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>A combo box; owner-drawn, it draws each item's text itself unless the code handles DrawItem.</summary>
    public class ComboBoxEx : ComboBox
    {
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public new event DrawItemEventHandler DrawItem;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (DrawItem != null) { DrawItem(this, e); return; }
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    public class GroupPanel : Panel
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool TextVisible { get; set; }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public class DataGridViewX : DataGridView { }

    /// <summary>A grid column of numbers.</summary>
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewDoubleInputColumn() { ValueType = typeof(double); }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public double Increment { get; set; }
        public eHorizontalAlignment InputHorizontalAlignment { get; set; }
    }

    public class Slider : TrackBar
    {
        public Slider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool LabelVisible { get; set; }
        public eDotNetBarStyle Style { get; set; }

        /// <summary>A value outside Minimum..Maximum is brought to the nearest end (the slice
        /// preview sets 0 after a minimum of 1).</summary>
        public new int Value { get => base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
    }
}

namespace DevComponents.Editors
{
    public enum eHorizontalAlignment { Left, Center, Right }

    /// <summary>An entry of a ComboBoxEx; the list shows its Text.</summary>
    public class ComboItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public HorizontalAlignment ImagePosition { get; set; }
        public float FontSize { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public override string ToString() => Text;
    }

    /// <summary>A whole-number box.</summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }
        public new int Value { get => (int)base.Value; set => base.Value = value; }
    }

    /// <summary>An IP address box; Value is its text, or null when empty.</summary>
    public class IpAddressInput : TextBox, ISupportInitialize
    {
        /// <summary>
        /// Value holds whatever text the box contains, with no check that it forms an address,
        /// unlike DotNetBar's IpAddressInput, which edits the address one part at a time; only an
        /// empty box gives null, and setting null empties the box.
        /// </summary>
        public string Value { get => Text.Length == 0 ? null : Text; set => Text = value ?? ""; }
        public bool AutoOverwrite { get; set; }
        public DotNetBar.ElementStyle BackgroundStyle { get; } = new DotNetBar.ElementStyle();
        public DotNetBar.InputButton ButtonClear { get; } = new DotNetBar.InputButton();
        public DotNetBar.InputButton ButtonCustom { get; } = new DotNetBar.InputButton();
        public DotNetBar.InputButton ButtonCustom2 { get; } = new DotNetBar.InputButton();
        public DotNetBar.InputButton ButtonDropDown { get; } = new DotNetBar.InputButton();
        public DotNetBar.InputButton ButtonFreeText { get; } = new DotNetBar.InputButton();
        public DotNetBar.eDotNetBarStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
