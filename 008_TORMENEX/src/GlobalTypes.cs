/*
 * Holds the enumerations shared across the editor and job model. They cover menu commands, object
 * and pass kinds, message box buttons and icons, serial, data source and vision settings, and
 * text, sorting and unit choices. Most members take implicit values counting up from the first, so
 * inserting a member in the middle changes the number of every member after it. Several enums fix
 * their numbers explicitly instead. EPassType and EValueType carry Description attributes that
 * give display text for each member.
 */
using System;

namespace TORMENEX
{
    /// <summary>
    /// Editor commands numbered in declaration order from None at 0. Measurement_Tool's number
    /// therefore depends on every member above it.
    /// </summary>
    public enum EMenuItem
    {
        None,
        InsertLayer,
        Insert_Text,
        Insert_TextRing,
        Insert_Line,
        Insert_Polyline,
        Insert_Polygon,
        Insert_ArcCW,
        Insert_ArcCCW,
        Insert_EllipticArcCW,
        Insert_EllipticArcCCW,
        Insert_Rectangle,
        Insert_Circle,
        Insert_Ellipse,
        Insert_Logo,
        Insert_Graphics,
        Insert_Barcode,
        Insert_GSLogo,
        Project_VariableManager,
        Element_Visible,
        Element_Override,
        Element_Mark,
        Element_Move,
        Element_Resize,
        Element_Rotate,
        Element_Select,
        Element_Shear,
        Grid_Lines,
        Grid_Dots,
        Grid_None,
        SnaptoGrid,
        SnaptoAngle,
        SnaptoObject,
        Zoom_in,
        Zoom_out,
        Zoom_All,
        Delete,
        Copy,
        Cut,
        Paste,
        Pan,
        Zoom_Window,
        Zoom_Previous,
        Left,
        Right,
        Center,
        Top,
        Bottom,
        Middle,

        Distribute_Horizontally,
        Distribute_Vertically,
        Distribute_Even_Horizontally,
        Distribute_Even_Vertically,
        ShowAllLayers,
        Ortho,
        InsertRegularPolygon,
        MoveTo_Origin_X,
        MoveTo_Origin_Y,
        MoveTo_Origin_XY,
        Mirror_X,
        Mirror_Y,
        Mirror_None,
        Measurement_Tool
    }

    /// <summary>
    /// Backed by short, with numbers fixed from 0 to 7 so they do not depend on member order.
    /// </summary>
    public enum EMessageBoxButtons : short
    {
        None = 0,
        OK = 1,
        OKCancel = 2,
        AbortRetryIgnore = 3,
        YesNoCancel = 4,
        YesNo = 5,
        RetryCancel = 6,
        ContinueAbort = 7
    }

    /// <summary>
    /// Also short-backed with fixed numbers. None is 0 and so is the default value.
    /// </summary>
    public enum EMessageBoxIcons : short
    {
        None = 0,
        Error = 1,
        Question = 2,
        Warning = 3,
        Information = 4
    }

    /// <summary>
    /// None is declared last but set to 0, so it is still the default value. The other members are
    /// fixed at 3 through 9, and the values 1 and 2 name no member.
    /// </summary>
    public enum EMethod
    {
        Select = 3,
        Change = 4,
        Cut = 5,
        Paste = 6,
        Save = 7,
        Update = 8,
        EditQuality = 9,
        None = 0   
    }

    public enum EMirror
    {
        None = 0,
        X = 1,
        Y = 2
    }

    public enum EModes
    {
        Default = 0,
        Line,
        Ring
    }

    /// <summary>
    /// None is declared last and gets 7, so the default value is Main, not None.
    /// </summary>
    public enum EModule { 
        Main, 
        ProjectWindow,
        PropertyWindow,
        DrawingWindow,
        ObjectLibrary,
        Help,
        ToolWindow,
        None
    }

    public enum EMoveToOrigin
    {
        X,
        Y,
        XY
    }
    
    /// <summary>
    /// Kind tag held by each CBase item, where it starts at None (0). It mixes value kinds (Integer
    /// to Color) with drawing items, containers and barcodes, all numbered in declaration order.
    /// </summary>
    public enum EObjectType
    { 
        None = 0,
        Integer,
        String,
        Boolean,
        Double,
        Float,
        Color,
        CText,
        CTextRing,
        CLine,
        CRectangle,
        CArc,
        CCircle,
        CEllipse,
        CLogo,
        CPolyline,
        CPolygon,
        CRPolygon,
        CEllipticArc,
        CSpline,
        Elements,
        CLayer,
        CProject,
        EMenuItem,
        EProperty,
        CBarCode_2of5,
        CBarCode_3of9,
        CBarCode_128,
        CBarCode_PosiB,
        CBarCode_UPC_A,
        CBarCode_EAN13,
        TwoDBarcode_ID,
        TwoDBarcode_PDF417,
        CBarcodePlus,
        CGrayScaleLogo,
        CMeasurement,
        RectangularPolyMesh,
        VitragePolyMesh
    }

    public enum EOFFSETCORNERSTYLE
    {
        Sharp,
        Smooth_With_Lines
    }

    public enum EParity
    {
        None,
        Odd,
        Even,
        Mark,
        Space
    }

    /// <summary>
    /// Order of border and fill work for a pass, as taken by CBase.AddPass. Each Description gives
    /// the display label, for example "Border-Fill" for Border_Fill (2).
    /// </summary>
    public enum EPassType
    {
        [System.ComponentModel.Description("Border")]
        Border = 0,
        [System.ComponentModel.Description("Fill")]
        Fill = 1,
        [System.ComponentModel.Description("Border-Fill")]
        Border_Fill = 2,
        [System.ComponentModel.Description("Fill-Border")]
        Fill_Border = 3
    }

    /// <summary>
    /// COM1 to COM6 take the values 0 to 5. None is declared last and gets 6, so the default value
    /// is COM1, not None.
    /// </summary>
    public enum EPort
    {
        COM1,
        COM2,
        COM3,
        COM4,
        COM5,
        COM6,
        None
    }

    public enum EPowerCheckStatus
    {
        StoppedByUser,
        NormalCompletion,
        StoppedWithError,
        InProgress,
        ErrorWhileReading
    }

    public enum EProParaItemType
    {
        None = 0,
        Primary = 1,
        Secondary = 2
    }

    public enum EProParaObjType
    {
        None = 0,
        Border = 1,
        Fill = 2,
    }

    public enum EProperty
    {
        None,
        Any,
        GST0 = 1,
        GST1,
        GST2,
        GST3,
        GST4,
        GST5,
        GST6,
        GST7,
        GST8,
        Current,
        Speed,
        QSwitch,
        Angle,
        LineWidth,
        Mode,
        Color,
        BackColor
    }

    public enum ERPolygonType
    {
        Inscribed,
        Circumscribed
    }

    public enum EScope
    {
        Local,
        Global
    }

    public enum EScreen
    {
        ControlCenter,
        VisualEditor,
        CommandEditor
    }

    public enum ESectioningRotaryMovingDirection
    {
        CW,
        CCW
    }

    public enum ESectioningRotorDirection
    {
        PARALLEL_TO_X_AXIS,
        PARALLEL_TO_Y_AXIS
    }

    public enum ESeedReadType
    {
        Literal,
        Variable,
        File
    }

    public enum ESimIOStatus
    {
        None,
        Hardware,
        Simulate
    }

    public enum ESortOrder
    {
        ByTopPosition,
        ByBottomPosition,
        ByLeftPosition,
        ByRightPosition
    }

    /// <summary>
    /// Fixed numbers 0 to 6, with None at 0 as the default.
    /// </summary>
    public enum ESourceTypes
    {
        None = 0,
        Serial = 1,
        TCPIP = 2,
        File = 3,
        Database_MSSQL = 4,
        Database_Oracle = 5,
        Database_MSAccess = 6
    }

    /// <summary>
    /// Fixed numbers 0 to 6; an unset status reads as Default.
    /// </summary>
    public enum EStatusLase
    {
        Default = 0,
        Compiled = 1,
        Loaded = 2,
        Started = 3,
        Paused = 4,
        Stopped = 5,
        Linked = 6
    }

    public enum EStatusMessageType
    {
        Error,
        Warning,
        Info
    }

    /// <summary>
    /// The Descriptions supply the labels "Absolute value" and "Percentage value".
    /// </summary>
    public enum EValueType
    {
        [System.ComponentModel.Description("Absolute value")]
        Absolute = 0,
        [System.ComponentModel.Description("Percentage value")]
        Percentage = 1
    }

    public enum EVariableAccessibility {
        Internal = 0,
        External = 1
    }

    /// <summary>
    /// None is -1 and MathFormula is 0, so an unset field of this type reads as MathFormula. From
    /// TextFormula (1) the values count up in order: DateTime is 2, and so on up to
    /// Project_SystemEvent at 27.
    /// </summary>
    public enum ESupportedEvents
    {
        None = -1,
        MathFormula = 0,
        TextFormula = 1,
        DateTime,
        SerialIO,
        DigitalIO,
        ReadFile,
        ExcelFile,
        AxisControl,
        CommandBlock,
        UserIO,
        Database,
        DLLFunctions,
        FlowControl,
        Lase,
        LaserParamChange,
        LoadToVariable,
        Print,
        LoadFromVariable,
        WriteToFile,
        WriteToSerialPort,
        ClearControl,
        JumptoLabel,
        ExecuteOtherObject,
        Async_SetSystemVariable,
        Async_SetDimVariable,
        Async_ExecuteFunction,
        Excel_Worksheet,
        Project_SystemEvent
    }

    public enum ETextDirection
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum ETextJustification
    {
        Left = 0,
        Center,
        Right
    }

    public enum ETextRingDirection
    {
        CW,
        CCW
    }

    /// <summary>
    /// Fixed numbers 0 to 12 in declaration order; Fixed is 0 and so is the default.
    /// </summary>
    public enum ETextType
    {
        Fixed = 0,
        Variable = 1,
        IncNumeric = 2,
        IncAlpha = 3,
        IncAlphaNumeric = 4,
        IncHex = 5,
        IncMask = 6,
        DateCode = 7,
        TimeCode = 8,
        LotCode = 9,
        Serial = 10,
        DateTimeCode = 11,
        DatabaseField = 12
    }

    /// <summary>
    /// Inch is 0, the default, which matches the starting value of CBase.Units.
    /// </summary>
    public enum EUnits
    {
        Inch = 0,
        mm = 1
    }

    /// <summary>
    /// Starts at 1, so the default value 0 names no member.
    /// </summary>
    public enum EVisionInterfaceType
    {
        FIREWIRE_INTERFACE = 1,
        IFC_INTERFACE = 2,
        GIGE_INTERFACE = 3,
    }
}
