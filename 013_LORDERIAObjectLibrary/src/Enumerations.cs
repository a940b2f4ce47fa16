/*
 * Shared enumerations and two small types for alignment, bounds, hatching, text, units and entity
 * drawing. System is imported for the Serializable attribute, which lets BorderFillingStyles and
 * BoundData be stored with serialized objects. Members without explicit values number from zero in
 * declaration order, so inserting or reordering them changes any stored integer value.
 */
using System;

namespace LORDERIA.ObjectLibrary
{

    public enum AlignDirection
    {
        ToLeft,
        ToRight,
        ToTop,
        ToBottom,
        ToCenter
    }
    public enum AnchorPoint
    {
        TopLeft,
        BottomLeft,
        TopRight,
        BottomRight,
        Center,
        NoAnchor
    }
    public enum ApplyTo
    {
        All,
        Current
    }
    [Serializable()]
    public enum BorderFillingStyles
    {
        BORDER_ONLY,
        FILL_ONLY,
        BORDER_THEN_FILL,
        FILL_THEN_BORDER
    }

    /// <summary>
    /// A plain value type holding four bounds as separate doubles. Being a struct, it is copied on
    /// assignment, so changing a copy leaves the original unchanged.
    /// </summary>
    [Serializable()]
    public struct BoundData
    {
        public double _fRightBound;
        public double _fLeftBound;
        public double _fButtomBound;
        public double _fTopBound;
    }

    public enum CloseGapsTypes
    {
        ADD_LINE,
        EXTENSION
    }
    /// <summary>
    /// LORDERIA_FALSE is 0 and LORDERIA_TRUE is 1, following the implicit numbering.
    /// </summary>
    public enum EN_Bool
    {
        LORDERIA_FALSE,
        LORDERIA_TRUE
    }
    public enum EN_BorderGapDirection
    {
        INWARD,
        OUTWARD
    }
    /// <summary>
    /// Names the four boolean polygon operations, and their member order sets their numbers from 0
    /// to 3.
    /// </summary>
    public enum EN_ClipperOperation
    {
        Difference,
        Intersection,
        XOr,
        Union
    }
    public enum EN_EdgeDirection
    {
        INCREASING,
        DECREASING,
        PARALLELDOWN,
        PARALLELUP
    }
    public enum EN_EllipseDirection
    {
        CCW,
        CW
    }

    public enum EN_ExportFileType
    {
        LOGO,
        CMD
    }
    public enum EN_FileExportSettings
    {
        LOGO_PopHatchDialogForText,
        PopHatchDialogForFilledObjects,
        GcodeAbsoluteMode
    }

    public enum EN_ListType
    {
        ENTITY,
        LAYER,
        BLOCK,
        STYLE,
        FONT
    }

    public enum EN_LogType
    {
        FATAL,
        ERROR,
        WARN,
        INFO
    }

    public enum EN_OtherObjectType
    {
        LAYER,
        BLOCK,
        STYLE,
        HEADER
    }

    /// <summary>
    /// Every member has an explicit value, so declaration order does not matter here. None is 0,
    /// and gaps such as 5 to 9 have no name.
    /// </summary>
    public enum EN_PLTFillType
    {
        CROSS = 4,
        HPGL_USER = 11,
        None = 0,
        PARALLEL = 3,
        PCL_CROSS = 21,
        PCL_USER = 22,
        SHADING = 10,
        SOLID1 = 1,
        SOLID2 = 2
    }

    public enum EN_PathEntityDrawMode
    {
        ACTIVE_PATH_ENTITY,
        LOWER_ACTIVE_PATH_ENTITY,
        UPPER_ACTIVE_PATH_ENTITY,
        SELECTED_ENTITY,
        NORMAL_ENTITY
    }
    public enum EN_PointType
    {
        POINT,
        LINETO,
        OFFCURVE_QSPLINETO,
        ONCURVE_QSPLINETO
    }
    public enum EN_PolyLineFlag
    {
        OPEN,
        CLOSED
    }
    /// <summary>
    /// OUTLINE_HATCH, value 2, is the default that BorderFill gives its BorderFillType field.
    /// </summary>
    public enum EN_ReturnType
    {
        OUTLINE_ONLY,
        HATCH_ONLY,
        OUTLINE_HATCH,
        HATCH_OUTLINE,
        OFFSET_ONLY,
        OUTLINE_OFFSET_HATCH
    }
    public enum EN_SectioningRotorDirection
    {
        PARALLEL_TO_X_AXIS,
        PARALLEL_TO_Y_AXIS
    }
    public enum EN_SectioningType
    {
        PARALLEL_TO_X_AXIS,
        PARALLEL_TO_Y_AXIS
    }
    public enum EN_TTFFontStyle
    {
        TTF_REGULAR,
        TTF_BOLD,
        TTF_ITALIC,
        TTF_BOLD_ITALIC
    }
    public enum EN_TTFScript
    {
        TTF_NO_SCRIPT,
        TTF_SUBSCRIPT,
        TTF_SUPERSCRIPT
    }
    public enum EN_TTFTextDirection
    {
        TTF_HORIZONTAL,
        TTF_VERTICAL,
        TTF_NURB_PATH
    }
    public enum EN_TTFTextTypes
    {
        TTF,
        STANDARD,
        ALT
    }
    /// <summary>
    /// UNITLESS is 0 and DECAMETERS is 14. The numbering follows declaration order, so new units
    /// belong at the end to keep existing values.
    /// </summary>
    public enum EN_UnitType
    {
        UNITLESS,
        INCHES,
        FEET,
        MILES,
        MILIMETERS,
        CENTIMETERS,
        METERS,
        MICROINCHES,
        MILS,
        YARDS,
        ANGSTROMS,
        NANOMETERS,
        MICRONS,
        DECIMETERS,
        DECAMETERS
    }
    public enum Extreme
    {
        START,
        END
    }

    public enum HatchLineBorderGapDirection
    {
        INWARD,
        OUTWARD
    }
    public enum HatchLineStyleType
    {
        Uni_Directional,
        Double_Fill,
        Serpentine,
        Serpentine_Connected,
        Hatch_2_Times,
        Hatch_3_Times
    }
    public enum HatchOffsetStyle
    {
        OutToInward,
        InwardToOut
    }
    public enum HatchPatternType
    {
        None,
        Line,
        OffsetFill,
        OffsetInOut,
        Helix
    }
 
    /// <summary>
    /// Internal, so only code in this assembly can use it. UNKNOWN follows START and END as value
    /// 2.
    /// </summary>
    internal enum AppendDirection
    {
        START,
        END,
        UNKNOWN
    }
}
