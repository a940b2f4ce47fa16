// Stand-in for DevComponents DotNetBar's style values (the e* enumerations, ElementStyle, the panel style, StyleManager,
// Highlighter, the renderer's colour table and the Metro colour parameters): kept as plain values, nothing paints with them.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Gives the forms' style settings somewhere to live: enumerations, and classes whose
    /// properties only keep what is set. There are two exceptions. PanelStyle's four colours are
    /// fixed objects made with the style. The check box text colour, reached through
    /// GlobalManager.Renderer, starts as the system control-text colour.
    /// </summary>
    public enum eBarType { Toolbar, StatusBar }
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
    public enum eBorderType { None, SingleLine }
    public enum eButtonColor { Flat, BlueOrb, BlueWithBackground, Office2007WithBackground, Orange, OrangeWithBackground }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eCheckBoxPosition { Left, Top }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBorder, BarText, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eCornerType { Square, Rounded, Rectangular }
    public enum eDotNetBarStyle { Office2003 = 1, Office2007 = 2, Office2010 = 4, VS2010 = 8, Windows7 = 16, Metro = 32, StyleManagerControlled = 64 }
    public enum eGrabHandleStyle { None, ResizeHandle }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eHotTrackingStyle { Default, Image }
    public enum eImagePosition { Left, Top }
    public enum eMenuVisibility { VisibleIfRecentlyUsed, VisibleAlways }
    public enum eOrientation { Horizontal, Vertical }
    public enum eStyle { Office2007Blue }
    public enum eStyleBorderType { None, Solid }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eTabLayoutType { FixedWithNavigationBox, SingleLineFit, Tabloid }
    public enum eTabStripStyle { Flat, Metro, Office2007Dock, Office2007Document, SimulatedTheme, VS2005, VS2005Dock, VS2005Document }
    public enum eVerticalItemsAlignment { Top, Middle, Bottom }

    /// <summary>Keyboard shortcut of an item or button; each value is the key combination it stands for.</summary>
    public enum eShortcut
    {
        None = 0, F1 = Keys.F1, F2 = Keys.F2, F5 = Keys.F5, Ins = Keys.Insert, Del = Keys.Delete,
        CtrlA = Keys.Control | Keys.A, CtrlC = Keys.Control | Keys.C, CtrlI = Keys.Control | Keys.I, CtrlV = Keys.Control | Keys.V,
        CtrlX = Keys.Control | Keys.X, CtrlY = Keys.Control | Keys.Y, CtrlZ = Keys.Control | Keys.Z
    }

    /// <summary>Look of a control, item or tree node: stored values.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ElementStyle
    {
        public string Name { get; set; }
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public Color BackColor { get; set; }
        public Color TextColor { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }

    /// <summary>A colour given directly or by its part of the colour scheme.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SchemeColor
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Look of a PanelEx or a tab's panel: stored values.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PanelStyle
    {
        public SchemeColor BackColor1 { get; } = new SchemeColor();
        public SchemeColor BackColor2 { get; } = new SchemeColor();
        public SchemeColor BorderColor { get; } = new SchemeColor();
        public SchemeColor ForeColor { get; } = new SchemeColor();
        public int GradientAngle { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    /// <summary>The application-wide style choice of the Designer: stored values.</summary>
    public class StyleManager : Component
    {
        public StyleManager(IContainer container) { container?.Add(this); }
        public Color ManagerColorTint { get; set; }
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor) { CanvasColor = canvasColor; BaseColor = baseColor; }
        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>The renderer in use; its colours are the plain system colours.</summary>
    public static class GlobalManager
    {
        public static object Renderer { get; set; } = new Office2007Renderer();
    }

    public class Office2007Renderer
    {
        public Office2007ColorTable ColorTable { get; } = new Office2007ColorTable();
    }

    public class Office2007ColorTable
    {
        public CheckBoxColors CheckBoxItem { get; } = new CheckBoxColors();
    }

    public class CheckBoxColors
    {
        public StateColors Default { get; } = new StateColors { Text = SystemColors.ControlText };
    }

    public class StateColors
    {
        public Color Text { get; set; }
    }
}

namespace DevComponents.DotNetBar.Validator
{
    /// <summary>Marks controls that fail validation; the callers only give it its form.</summary>
    public class Highlighter : Component
    {
        public Control ContainerControl { get; set; }
    }
}
