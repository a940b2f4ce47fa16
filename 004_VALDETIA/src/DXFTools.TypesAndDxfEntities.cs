/*
 * Declares GDI-style font and glyph-outline structures, flag and code enums for DXF entities,
 * units, line styles and intersections, and mutable data holders that allObjec groups into one
 * list per entity kind. It also adds Vector3 arithmetic and a NURBS sampler. NurbsEvaluator
 * validates its inputs and fills in default weights or a CreateKnotVector result. For periodic
 * curves it wraps the control points, then samples the parameter range, evaluating each sample
 * through C, which sums rational weights over the recursive basis N. All spline helpers are static
 * and share no state; the entity classes hold values without validating them.
 */
namespace VALDETIA
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class DXFTools
    {
        /// <summary>
        /// Unicode marshalling makes lfFaceName a UTF-16 buffer, and sequential layout keeps the
        /// declared field order, which fixes the offset of every member when the struct crosses to
        /// native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            /// <summary>
            /// ByValTStr with SizeConst 0x20 embeds the face name inline as 32 characters rather
            /// than as a pointer; a longer managed string is cut to fit the buffer when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x20)]
            public string lfFaceName;
        }

        /// <summary>
        /// Embeds TEXTMETRIC, PANOSE, RECT and POINT by value, so the sizes and order of those
        /// nested structs decide where every later member lands.
        /// </summary>
        public struct OUTLINETEXTMETRIC
        {
            public uint otmSize;
            public TEXTMETRIC otmTextMetrics;
            public byte otmFiller;
            public PANOSE otmPanoseNumber;
            public uint otmfsSelection;
            public uint otmfsType;
            public int otmsCharSlopeRise;
            public int otmsCharSlopeRun;
            public int otmItalicAngle;
            public uint otmEMSquare;
            public int otmAscent;
            public int otmDescent;
            public uint otmLineGap;
            public uint otmsCapEmHeight;
            public uint otmsXHeight;
            public RECT otmrcFontBox;
            public int otmMacAscent;
            public int otmMacDescent;
            public uint otmMacLineGap;
            public uint otmusMinimumPPEM;
            public POINT otmptSubscriptSize;
            public POINT otmptSubscriptOffset;
            public POINT otmptSuperscriptSize;
            public POINT otmptSuperscriptOffset;
            public uint otmsStrikeoutSize;
            public int otmsStrikeoutPosition;
            public int otmsUnderscoreSize;
            public int otmsUnderscorePosition;
            /// <summary>
            /// The four name members are raw IntPtr values, not strings, so no text is marshalled
            /// with this struct; reading a name needs separate handling of that pointer value.
            /// </summary>
            public IntPtr otmpFamilyName;
            public IntPtr otmpFaceName;
            public IntPtr otmpStyleName;
            public IntPtr otmpFullName;
        }

        /// <summary>
        /// Ten one-byte classification values in a fixed order; the struct is exactly ten bytes
        /// with no padding between members.
        /// </summary>
        public struct PANOSE
        {
            public byte bFamilyType;
            public byte bSerifStyle;
            public byte bWeight;
            public byte bProportion;
            public byte bContrast;
            public byte bStrokeVariation;
            public byte bArmStyle;
            public byte bLetterform;
            public byte bMidline;
            public byte bXHeight;
        }

        /// <summary>
        /// All int members come before the byte members, which keeps the 4-byte fields aligned
        /// ahead of the trailing byte block.
        /// </summary>
        public struct TEXTMETRIC
        {
            public int tmHeight;
            public int tmAscent;
            public int tmDescent;
            public int tmInternalLeading;
            public int tmExternalLeading;
            public int tmAveCharWidth;
            public int tmMaxCharWidth;
            public int tmWeight;
            public int tmOverhang;
            public int tmDigitizedAspectX;
            public int tmDigitizedAspectY;
            public byte tmFirstChar;
            public byte tmLastChar;
            public byte tmDefaultChar;
            public byte tmBreakChar;
            public byte tmItalic;
            public byte tmUnderlined;
            public byte tmStruckOut;
            public byte tmPitchAndFamily;
            public byte tmCharSet;
        }

        /// <summary>
        /// A 16.16 fixed-point number with the fractional half first; read as val + fract / 65536,
        /// val = 1 with fract = 16384 gives 1.25.
        /// </summary>
        public struct FIXED
        {
            public short fract;
            public short val;
        }

        /// <summary>
        /// The black-box size is in whole units, the glyph origin is a fixed-point POINTFX, and the
        /// cell increments are shorts.
        /// </summary>
        public struct GLYPHMETRICS
        {
            public int gmBlackBoxX;
            public int gmBlackBoxY;
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.POINTFX gmptGlyphOrigin;
            public short gmCellIncX;
            public short gmCellIncY;
        }

        /// <summary>
        /// A contract for attaching named values at run time; each mutator reports success as a
        /// bool, and GetProperty returns object, so callers must cast the result themselves.
        /// </summary>
        public interface IDynamicProperties
        {
            bool AddProperty(string propertyName);
            bool AddProperty(string propertyName, object val);
            object GetProperty(string propertyName);
            bool IsPropertyAdded(string propertyName);
            bool RemoveProperty(string propertyName);
            bool SetProperty(string propertyName, object val);
        }

        /// <summary>
        /// Gives access to object lists selected by EN_ListType and to an LORDERIAHeader; the lists
        /// are untyped ArrayList, so every element must be cast by the caller.
        /// </summary>
        public interface IEntityDocumentAccess
        {
            ArrayList GetObjectList(DXFTools.EN_ListType listType);
            LORDERIAHeader GetHeader();
        }

        /// <summary>
        /// Single bits: InnerA 1, InnerB 2, OnStartA 4, OnEndA 8, OnStartB 0x10, OnEndB 0x20,
        /// OuterStartA 0x40, OuterEndA 0x80, OuterStartB 0x100, OuterEndB 0x200; the other members
        /// are unions of these, so test them with HasFlag or a mask rather than equality.
        /// </summary>
        [Flags]
        public enum IntersectionTypes
        {
            /// <summary>
            /// 3 is InnerA | InnerB, so an Inner test passes only when both bits are set.
            /// </summary>
            Inner = 3,
            InnerA = 1,
            /// <summary>
            /// 0x201 is OuterEndB | InnerA.
            /// </summary>
            InnerAOuterEndB = 0x201,
            InnerB = 2,
            /// <summary>
            /// 130 is 0x80 | 0x02, that is OuterEndA | InnerB.
            /// </summary>
            InnerBOuterEndA = 130,
            None = 0,
            OnEndA = 8,
            OnEndB = 0x20,
            OnStartA = 4,
            OnStartB = 0x10,
            /// <summary>
            /// 640 is 0x80 | 0x200, combining OuterEndA and OuterEndB.
            /// </summary>
            OuterEnd = 640,
            OuterEndA = 0x80,
            OuterEndB = 0x200,
            /// <summary>
            /// 320 is 0x40 | 0x100, combining OuterStartA and OuterStartB.
            /// </summary>
            OuterStart = 320,
            OuterStartA = 0x40,
            OuterStartB = 0x100
        }

        /// <summary>
        /// Two 16-bit character codes followed by a 32-bit adjustment for that pair.
        /// </summary>
        public struct KerningPair
        {
            public short wFirst;
            public short wSecond;
            public int iKernAmount;
        }

        /// <summary>
        /// A 2x2 transform whose entries are FIXED values; the identity is eM11 = eM22 = 1 (val 1,
        /// fract 0) with eM12 and eM21 zero.
        /// </summary>
        public struct MAT2
        {
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.FIXED eM11;
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.FIXED eM12;
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.FIXED eM21;
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.FIXED eM22;
        }

        /// <summary>
        /// Two ints named x and z; when marshalled, members bind by position, not by name.
        /// </summary>
        public struct POINT
        {
            public int x;
            public int z;
        }

        /// <summary>
        /// A point whose two coordinates are each a 16.16 FIXED.
        /// </summary>
        public struct POINTFX
        {
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.FIXED x;
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.FIXED y;
        }

        /// <summary>
        /// Edges are stored as ints in the order left, top, right, bottom.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// In the GDI glyph outline format, cpfx counts the POINTFX entries that follow this header
        /// and wType gives their curve kind.
        /// </summary>
        public struct TTPOLYCURVEHEADER
        {
            public short wType;
            public short cpfx;
        }

        /// <summary>
        /// In the GDI glyph outline format, cb is the byte size of the whole contour including this
        /// header, and pfxStart is where the contour begins.
        /// </summary>
        public struct TTPOLYGONHEADER
        {
            public int cb;
            public int dwType;
            [MarshalAs(UnmanagedType.Struct)]
            public DXFTools.POINTFX pfxStart;
        }

        /// <summary>
        /// A character's advance is abcA + abcB + abcC; for example 1 + 10 + 2 gives 13. A and C
        /// may be negative.
        /// </summary>
        public struct ABC
        {
            public int abcA;
            public int abcB;
            public int abcC;
        }

        /// <summary>
        /// No explicit values, so ADD_LINE is 0 and EXTENSION is 1.
        /// </summary>
        public enum CloseGapsTypes
        {
            ADD_LINE,
            EXTENSION
        }

        /// <summary>
        /// Values run 0 to 3 in declaration order.
        /// </summary>
        public enum EN_EdgeDirection
        {
            INCREASING,
            DECREASING,
            PARALLELDOWN,
            PARALLELUP
        }

        /// <summary>
        /// CCW is 0 and CW is 1.
        /// </summary>
        public enum EN_EllipseDirection
        {
            CCW,
            CW
        }

        /// <summary>
        /// Explicit codes mixing hex and decimal; checked one by one, they cover each integer from
        /// 0 to 40 exactly once across the 41 members. Casting to int therefore yields a unique
        /// code per kind.
        /// </summary>
        public enum EN_EntityType
        {
            /// <summary>
            /// A C# identifier cannot begin with a digit, hence the leading underscore.
            /// </summary>
            _3DFACE = 0x19,
            ARC = 3,
            ATTDEF = 0x1c,
            ATTRIB = 0x1d,
            BLOCK = 8,
            CIRCLE = 2,
            COMMENT = 0x27,
            DEG3BEZIER = 0x25,
            DIMENSION = 0x22,
            DUALIMAGE = 0x12,
            ELLIPSE = 4,
            ELLIPTICALARC = 5,
            GCMTEXT = 0x21,
            HATCH = 0x16,
            HATCHEX = 0x17,
            IMAGE = 40,
            IMAGEEX = 0x11,
            INSERT = 6,
            LAYER = 7,
            LINE = 1,
            LWPOLYLINE = 10,
            MLINE = 13,
            MTEXT = 0x1f,
            OLE2FRAME = 0x1b,
            OLEFRAME = 0x1a,
            POINT = 0,
            POLYDRAW = 0x26,
            POLYLINE = 12,
            RAY = 14,
            SEQEND = 0x24,
            SHAPE = 30,
            SOLID = 0x18,
            SPLINE = 0x15,
            TEXT = 0x20,
            TOLERANCE = 0x23,
            TRACE = 0x10,
            UNKNOWN = 9,
            VERTEX = 11,
            VIEWPORT = 20,
            WIPEOUT = 0x13,
            XLINE = 15
        }

        /// <summary>
        /// Declaration order gives INNER 0, ONEND 1, OUTER 2 and NONE 3, so NONE is not the default
        /// value of the enum.
        /// </summary>
        public enum EN_IntersectionPoint
        {
            INNER,
            ONEND,
            OUTER,
            NONE
        }

        /// <summary>
        /// The join values 0, 0x10 and 0x20 use bits that do not overlap EN_LineEndType's 0 to 2,
        /// so one join and one cap can be OR-ed into a single int and separated again.
        /// </summary>
        public enum EN_LineBendType
        {
            BEVEL = 0x10,
            MITER = 0,
            ROUND = 0x20
        }

        /// <summary>
        /// PROJECTING, not BUTT, is the zero value, so an uninitialised field of this type reads as
        /// PROJECTING.
        /// </summary>
        public enum EN_LineEndType
        {
            BUTT = 1,
            PROJECTING = 0,
            ROUND = 2
        }

        /// <summary>
        /// Selects which list IEntityDocumentAccess.GetObjectList returns.
        /// </summary>
        public enum EN_ListType
        {
            BLOCK = 2,
            ENTITY = 0,
            FONT = 4,
            LAYER = 1,
            STYLE = 3
        }

        /// <summary>
        /// Shares names with EN_ListType but not values (LAYER 0 here vs 1 there, BLOCK 1 vs 2), so
        /// casting one enum to the other does not keep the name.
        /// </summary>
        public enum EN_OtherObjectType
        {
            BLOCK = 1,
            HEADER = 3,
            LAYER = 0,
            STYLE = 2
        }

        /// <summary>
        /// POINT 0, LINETO 1, OFFCURVE_QSPLINETO 2 and ONCURVE_QSPLINETO 3.
        /// </summary>
        public enum EN_PointType
        {
            LINETO = 1,
            ONCURVE_QSPLINETO = 3,
            OFFCURVE_QSPLINETO = 2,
            POINT = 0
        }

        /// <summary>
        /// Each code from 0 to 14 is used exactly once, with UNITLESS as 0.
        /// </summary>
        public enum EN_UnitType
        {
            ANGSTROMS = 10,
            CENTIMETERS = 5,
            DECAMETERS = 14,
            DECIMETERS = 13,
            FEET = 2,
            INCHES = 1,
            METERS = 6,
            MICROINCHES = 7,
            MICRONS = 12,
            MILES = 3,
            MILIMETERS = 4,
            MILS = 8,
            NANOMETERS = 11,
            UNITLESS = 0,
            YARDS = 9
        }

        /// <summary>
        /// START is 0 and END is 1.
        /// </summary>
        public enum Extreme
        {
            START,
            END
        }
    }
}

namespace VALDETIA
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Holds one list per entity kind. The constructor creates every list empty, so none is null
    /// unless a setter assigns null. Each setter stores the given list reference, so later changes
    /// made through the caller's list show up here.
    /// </summary>
    internal class allObjec
    {
        /// <summary>
        /// Exposed through Polylines1, which is internal while the other accessors are public.
        /// </summary>
        private List<Polyline> Polylines;
        /// <summary>
        /// System.Drawing.PointF stores single-precision coordinates, so double values lose
        /// precision when stored here.
        /// </summary>
        private List<PointF> PointFs;
        private List<Circle> Circles;
        private List<Arc> Arcs;
        private List<Line> Lines;
        private List<LWPolyline> LWPolylines;
        /// <summary>
        /// Ellipse declares no members, so this list can only record instances.
        /// </summary>
        private List<Ellipse> Ellipses;
        private List<TextDXF> Texts;
        private List<Spline> Splines;
        private List<MText> Mtexts;

        internal List<Polyline> Polylines1
        {
            get
            {
                return Polylines;
            }

            set
            {
                Polylines = value;
            }
        }

        public List<PointF> PointFs1
        {
            get
            {
                return PointFs;
            }

            set
            {
                PointFs = value;
            }
        }

        public List<Circle> Circles1
        {
            get
            {
                return Circles;
            }

            set
            {
                Circles = value;
            }
        }

        public List<Arc> Arcs1
        {
            get
            {
                return Arcs;
            }

            set
            {
                Arcs = value;
            }
        }

        public List<Line> Lines1
        {
            get
            {
                return Lines;
            }

            set
            {
                Lines = value;
            }
        }

        public List<LWPolyline> LWPolylines1
        {
            get
            {
                return LWPolylines;
            }

            set
            {
                LWPolylines = value;
            }
        }

        public List<Ellipse> Ellipses1
        {
            get
            {
                return Ellipses;
            }

            set
            {
                Ellipses = value;
            }
        }

        public List<TextDXF> Text1
        {
            get
            {
                return Texts;
            }

            set
            {
                Texts = value;
            }
        }

        public List<Spline> Splines1
        {
            get
            {
                return Splines;
            }

            set
            {
                Splines = value;
            }
        }

        public List<MText> Mtexts1
        {
            get
            {
                return Mtexts;
            }

            set
            {
                Mtexts = value;
            }
        }

        /// <summary>
        /// All ten lists are allocated here. Code that adds to a property without assigning it
        /// first relies on this.
        /// </summary>
        public allObjec()
        {
            PointFs = new List<PointF>();
            Circles = new List<Circle>();
            Arcs = new List<Arc>();
            Lines = new List<Line>();
            LWPolylines = new List<LWPolyline>();
            Polylines = new List<Polyline>();
            Ellipses = new List<Ellipse>();
            Texts = new List<TextDXF>();
            Splines = new List<Spline>();
            Mtexts = new List<MText>();
        }
    }

    /// <summary>
    /// The centre is a float PointF while the radius is a double.
    /// </summary>
    internal class Circle
    {
        private string layerName;
        private PointF center;

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public double R
        {
            get
            {
                return r;
            }

            set
            {
                r = value;
            }
        }

        public PointF Center
        {
            get
            {
                return center;
            }

            set
            {
                center = value;
            }
        }

        /// <summary>
        /// Field initialisers run before any constructor body wherever they are declared, so a new
        /// Circle starts with radius 0.
        /// </summary>
        private double r = 0;
    }

    /// <summary>
    /// Start and End are plain doubles; nothing here fixes their angle unit or requires Start to be
    /// less than End.
    /// </summary>
    internal class Arc
    {
        private string layerName;
        private double start;
        private double end;
        private PointF center;

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public double Start
        {
            get
            {
                return start;
            }

            set
            {
                start = value;
            }
        }

        public double End
        {
            get
            {
                return end;
            }

            set
            {
                end = value;
            }
        }

        public double R
        {
            get
            {
                return r;
            }

            set
            {
                r = value;
            }
        }

        public PointF Center
        {
            get
            {
                return center;
            }

            set
            {
                center = value;
            }
        }

        /// <summary>
        /// A new Arc starts with radius 0 and both angles at 0.
        /// </summary>
        private double r = 0;
    }

    /// <summary>
    /// Both endpoints are PointF values, so an unset endpoint reads as (0, 0), not null.
    /// </summary>
    internal class Line
    {
        private string layerName;
        private PointF frist;
        private PointF second;

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public PointF Frist
        {
            get
            {
                return frist;
            }

            set
            {
                frist = value;
            }
        }

        public PointF Second
        {
            get
            {
                return second;
            }

            set
            {
                second = value;
            }
        }
    }

    /// <summary>
    /// The point list is not created here and stays null until PointFs1 is assigned; adding to it
    /// before then throws NullReferenceException.
    /// </summary>
    internal class LWPolyline
    {
        private string layerName;
        private List<PointF> PointFs;

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public List<PointF> PointFs1
        {
            get
            {
                return PointFs;
            }

            set
            {
                PointFs = value;
            }
        }
    }

    /// <summary>
    /// Holds the same inputs NurbsEvaluator takes (control points, knots, weights, degree and both
    /// closed flags), but as List&lt;PointF&gt; and List&lt;double&gt;. All three lists start null.
    /// </summary>
    internal class Spline
    {
        private string layerName;
        private int flag;
        private List<PointF> controllist;
        private List<double> knotslist;
        private List<double> weightlist;
        private bool isClosed;
        private bool isClosedPeriodic;
        private short degree;

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public int Flag
        {
            get
            {
                return flag;
            }

            set
            {
                flag = value;
            }
        }

        public List<PointF> Controllist
        {
            get
            {
                return controllist;
            }

            set
            {
                controllist = value;
            }
        }

        public List<double> Knotslist
        {
            get
            {
                return knotslist;
            }

            set
            {
                knotslist = value;
            }
        }

        public List<double> Weightlist
        {
            get
            {
                return weightlist;
            }

            set
            {
                weightlist = value;
            }
        }

        public bool IsClosed
        {
            get
            {
                return isClosed;
            }

            set
            {
                isClosed = value;
            }
        }

        public bool IsClosedPeriodic1
        {
            get
            {
                return isClosedPeriodic;
            }

            set
            {
                isClosedPeriodic = value;
            }
        }

        /// <summary>
        /// IsClosedPeriodic forwards to IsClosedPeriodic1, so both names read and write the one
        /// isClosedPeriodic field.
        /// </summary>
        public bool IsClosedPeriodic
        {
            get
            {
                return IsClosedPeriodic1;
            }

            set
            {
                IsClosedPeriodic1 = value;
            }
        }

        public short Degree
        {
            get
            {
                return degree;
            }

            set
            {
                degree = value;
            }
        }
    }

    /// <summary>
    /// Same shape as LWPolyline: a layer name and a point list that starts null.
    /// </summary>
    internal class Polyline
    {
        private string layerName;
        private List<PointF> PointFs;

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public List<PointF> PointFs1
        {
            get
            {
                return PointFs;
            }

            set
            {
                PointFs = value;
            }
        }
    }

    internal class Ellipse { }

    /// <summary>
    /// Text settings are stored as given; nothing here fixes the unit of Angle1 or checks that
    /// Height1 or WidthScal are positive.
    /// </summary>
    internal class MText
    {
        private string layerName;
        private float widthScal;
        private string message;
        private PointF onePoint;
        private float height;
        private float angle;
        private float interlin;
        private string styleName;

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public float WidthScal
        {
            get
            {
                return widthScal;
            }

            set
            {
                widthScal = value;
            }
        }

        public string Message1
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }

        public PointF OnePoint
        {
            get
            {
                return onePoint;
            }

            set
            {
                onePoint = value;
            }
        }

        public float Height1
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        public float Angle1
        {
            get
            {
                return angle;
            }

            set
            {
                angle = value;
            }
        }

        public float Interlin
        {
            get
            {
                return interlin;
            }

            set
            {
                interlin = value;
            }
        }

        public string StyleName
        {
            get
            {
                return styleName;
            }

            set
            {
                styleName = value;
            }
        }
    }

    /// <summary>
    /// OnePoint holds a float position while X1 and Y1 are separate ints. Neither is derived from
    /// the other, so they can disagree.
    /// </summary>
    internal class TextDXF
    {
        private string layerName;
        private float widthScal;
        private string message;
        private PointF onePoint;
        private float height;
        private int textgen;
        private string name;
        private float angle;
        private float angleAndroll;
        private int X;
        private int Y;

        private enum position
        {
            Left,
            Mid,
            Right
        }

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }

        public float WidthScal
        {
            get
            {
                return widthScal;
            }

            set
            {
                widthScal = value;
            }
        }

        public string Message1
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }

        public PointF OnePoint
        {
            get
            {
                return onePoint;
            }

            set
            {
                onePoint = value;
            }
        }

        public float Height1
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        public int Textgen1
        {
            get
            {
                return textgen;
            }

            set
            {
                textgen = value;
            }
        }

        /// <summary>
        /// Textgen forwards to Textgen1, so both names share the textgen field.
        /// </summary>
        public int Textgen
        {
            get
            {
                return Textgen1;
            }

            set
            {
                Textgen1 = value;
            }
        }

        public string Name1
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public float Angle1
        {
            get
            {
                return angle;
            }

            set
            {
                angle = value;
            }
        }

        public float AngleAndroll
        {
            get
            {
                return angleAndroll;
            }

            set
            {
                angleAndroll = value;
            }
        }

        public int X1
        {
            get
            {
                return X;
            }

            set
            {
                X = value;
            }
        }

        public int Y1
        {
            get
            {
                return Y;
            }

            set
            {
                Y = value;
            }
        }
    }

    /// <summary>
    /// A float point carrying a layer name; X and Y default to 0.
    /// </summary>
    internal class DXPoint
    {
        private float x;
        private float y;
        private string layerName;

        public float X
        {
            get
            {
                return x;
            }

            set
            {
                x = value;
            }
        }

        public float Y
        {
            get
            {
                return y;
            }

            set
            {
                y = value;
            }
        }

        public string LayerName
        {
            get
            {
                return layerName;
            }

            set
            {
                layerName = value;
            }
        }
    }

    internal partial class DXFTools
    {
        private partial class netDxfGet
        {
            public partial struct Vector3
            {
                /// <summary>
                /// Takes the square root of SquareDistance; from (0,0,0) to (3,4,0) that is sqrt(9
                /// + 16) = 5.
                /// </summary>
                public static double Distance(Vector3 u, Vector3 v)
                {
                    return Math.Sqrt(Vector3.SquareDistance(u, v));
                }

                /// <summary>
                /// Skips the square root, so it is cheaper when only comparing distances; ordering
                /// by it matches ordering by Distance.
                /// </summary>
                public static double SquareDistance(Vector3 u, Vector3 v)
                {
                    double du = u.X - v.X;
                    double dv = u.Y - v.Y;
                    double dw = u.Z - v.Z;
                    return du * du + dv * dv + dw * dw;
                }

                /// <summary>
                /// Halves each summed component; (0,0,0) and (2,4,6) give (1,2,3).
                /// </summary>
                public static Vector3 MidPoint(Vector3 u, Vector3 v)
                {
                    return new Vector3((v.X + u.X) * 0.5, (v.Y + u.Y) * 0.5, (v.Z + u.Z) * 0.5);
                }

                /// <summary>
                /// Math.Round(double, int) rounds midpoints to even, so 2.5 at 0 digits gives 2 and
                /// 3.5 gives 4.
                /// </summary>
                public static Vector3 Round(Vector3 u, int numDigits)
                {
                    return new Vector3(Math.Round(u.X, numDigits), Math.Round(u.Y, numDigits), Math.Round(u.Z, numDigits));
                }

                /// <summary>
                /// object.Equals boxes both structs and then calls Equals on the boxed u, so the
                /// result is whatever Vector3's Equals decides for the two copies.
                /// </summary>
                public static bool operator ==(Vector3 u, Vector3 v)
                {
                    return object.Equals(u, v);
                }

                public static bool operator !=(Vector3 u, Vector3 v)
                {
                    return !object.Equals(u, v);
                }

                public static Vector3 operator +(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X + v.X, u.Y + v.Y, u.Z + v.Z);
                }

                public static Vector3 Add(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X + v.X, u.Y + v.Y, u.Z + v.Z);
                }

                public static Vector3 operator -(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X - v.X, u.Y - v.Y, u.Z - v.Z);
                }

                public static Vector3 Subtract(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X - v.X, u.Y - v.Y, u.Z - v.Z);
                }

                /// <summary>
                /// Negation keeps the length unchanged, so the isNormalized flag is carried over
                /// instead of being recomputed.
                /// </summary>
                public static Vector3 operator -(Vector3 u)
                {
                    return new Vector3(-u.X, -u.Y, -u.Z) {isNormalized = u.IsNormalized,};
                }

                public static Vector3 Negate(Vector3 u)
                {
                    return new Vector3(-u.X, -u.Y, -u.Z) {isNormalized = u.IsNormalized,};
                }

                /// <summary>
                /// Scales every component by the scalar; the scalar-first overloads below give the
                /// same result.
                /// </summary>
                public static Vector3 operator *(Vector3 u, Double a)
                {
                    return new Vector3(u.X * a, u.Y * a, u.Z * a);
                }

                public static Vector3 Multiply(Vector3 u, Double a)
                {
                    return new Vector3(u.X * a, u.Y * a, u.Z * a);
                }

                public static Vector3 operator *(Double a, Vector3 u)
                {
                    return new Vector3(u.X * a, u.Y * a, u.Z * a);
                }

                public static Vector3 Multiply(Double a, Vector3 u)
                {
                    return new Vector3(u.X * a, u.Y * a, u.Z * a);
                }

                /// <summary>
                /// Component-wise product, not a dot or cross product; (1,2,3) * (4,5,6) gives
                /// (4,10,18).
                /// </summary>
                public static Vector3 operator *(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X * v.X, u.Y * v.Y, u.Z * v.Z);
                }

                public static Vector3 Multiply(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X * v.X, u.Y * v.Y, u.Z * v.Z);
                }

                /// <summary>
                /// Computes one reciprocal and multiplies three times; (2,4,6) / 2 uses 0.5 and
                /// gives (1,2,3). Dividing by 0 makes the reciprocal +Infinity, so zero components
                /// become NaN and positive ones Infinity, with no exception.
                /// </summary>
                public static Vector3 operator /(Vector3 u, Double a)
                {
                    double fDiv = 1 / a;
                    return new Vector3(u.X * fDiv, u.Y * fDiv, u.Z * fDiv);
                }

                public static Vector3 Divide(Vector3 u, Double a)
                {
                    double fDiv = 1 / a;
                    return new Vector3(u.X * fDiv, u.Y * fDiv, u.Z * fDiv);
                }

                /// <summary>
                /// Component-wise quotient; a zero component in v gives Infinity or NaN in that
                /// slot instead of throwing.
                /// </summary>
                public static Vector3 operator /(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X / v.X, u.Y / v.Y, u.Z / v.Z);
                }

                public static Vector3 Divide(Vector3 u, Vector3 v)
                {
                    return new Vector3(u.X / v.X, u.Y / v.Y, u.Z / v.Z);
                }
            }

            public class dxfSpline
            {
                /// <summary>
                /// Returns sampled curve points. For an open curve the count equals precision, with
                /// the final point taken from the last control point. For closed or periodic curves
                /// it is precision samples that do not repeat the start. Knot and weight arrays
                /// given by the caller are only read.
                /// </summary>
                public static List<Vector3> NurbsEvaluator(Vector3[] controls, double[] weights, double[] knots, int degree, bool isClosed,
                                                           bool isClosedPeriodic, int precision)
                {
                    // Open curves use precision - 1 intervals, so 2 is the smallest value that
                    // still yields a start and an end point.
                    if (precision < 2)
                    {
                        throw new ArgumentOutOfRangeException("nameof(precision)", precision, "The precision must be equal or greater than two.");
                    }

                    if (controls == null)
                    {
                        throw new ArgumentNullException("nameof(controls)", "A spline entity with control points is required.");
                    }

                    int numControlPoints = controls.Length;
                    if (numControlPoints == 0)
                    {
                        throw new ArgumentException("A spline entity with control points is required.", "nameof(controls)");
                    }

                    // With no weights, every weight is 1, so the result is an ordinary
                    // non-rational B-spline.
                    if (weights == null)
                    {
                        weights = new double[numControlPoints];
                        for (int i = 0; i < numControlPoints; i++)
                        {
                            weights[i] = 1;
                        }
                    }
                    else if (weights.Length != numControlPoints)
                    {
                        throw new ArgumentException("The number of control points must be the same as the number of weights.", "nameof(weights)");
                    }

                    // A caller's knot count must match: open curves need n + degree + 1 and
                    // periodic ones n + 2*degree + 1. For n = 4 and degree 3 that is 8 or 11.
                    if (knots == null)
                    {
                        knots = CreateKnotVector(numControlPoints, degree, isClosedPeriodic);
                    }
                    else
                    {
                        int numKnots;
                        if (isClosedPeriodic)
                        {
                            numKnots = numControlPoints + 2 * degree + 1;
                        }
                        else
                        {
                            numKnots = numControlPoints + degree + 1;
                        }

                        if (knots.Length != numKnots)
                        {
                            throw new ArgumentException("Invalid number of knots.");
                        }
                    }

                    Vector3[] cp;
                    double[] w;
                    // Periodic curves get the last degree control points prepended. For n = 5 and
                    // degree 2, cp is [c3, c4, c0, c1, c2, c3, c4], seven entries, which the
                    // 10-knot vector covers since N reads up to knots[6 + 2 + 1].
                    if (isClosedPeriodic)
                    {
                        cp = new Vector3[numControlPoints + degree];
                        w = new double[numControlPoints + degree];
                        for (int i = 0; i < degree; i++)
                        {
                            // With n smaller than degree, k starts negative and indexing controls
                            // throws IndexOutOfRangeException.
                            int k = numControlPoints - degree + i;
                            cp[i] = controls[k];
                            w[i] = weights[k];
                        }

                        // The original points fill the slots after the wrapped prefix, starting at
                        // index degree.
                        controls.CopyTo(cp, degree);
                        weights.CopyTo(w, degree);
                    }
                    else
                    {
                        // Open curves use the caller's arrays directly; nothing below writes to
                        // them.
                        cp = controls;
                        w = weights;
                    }

                    List<Vector3> points = new List<Vector3>();
                    double t0;
                    double t1;
                    // isClosed is tested first, so when both flags are set, the full knot range is
                    // sampled even though cp was wrapped for the periodic case.
                    if (isClosed)
                    {
                        t0 = knots[0];
                        t1 = knots[knots.Length - 1];
                    }
                    else if (isClosedPeriodic)
                    {
                        // The periodic range skips degree knots at each end, where fewer than
                        // degree + 1 basis functions overlap.
                        t0 = knots[degree];
                        t1 = knots[knots.Length - degree - 1];
                    }
                    else
                    {
                        // N uses half-open spans, so at u equal to the last knot every basis is 0
                        // and C returns Zero. Sampling stops one interval short and the end point
                        // is appended afterwards; for a clamped vector like CreateKnotVector's,
                        // the curve ends at the last control point.
                        --precision;
                        t0 = knots[0];
                        t1 = knots[knots.Length - 1];
                    }

                    // Open example: precision 5 becomes 4; with knots from 0 to 2, delta is 0.5
                    // and u takes 0, 0.5, 1 and 1.5, then the last control point makes the fifth
                    // point.
                    double delta = (t1 - t0) / precision;
                    for (int i = 0; i < precision; i++)
                    {
                        double u = t0 + delta * i;
                        // Each sample calls C, which evaluates N for every control point; N's
                        // recursion branches twice per degree level, so cost grows as about
                        // 2^degree per basis.
                        points.Add(C(cp, w, knots, degree, u));
                    }

                    if (!isClosed && !isClosedPeriodic)
                    {
                        points.Add(cp[cp.Length - 1]);
                    }

                    return points;
                }

                /// <summary>
                /// Computes the rational point sum(w_i N_i P_i) / sum(w_i N_i) over all control
                /// points at parameter u.
                /// </summary>
                private static Vector3 C(Vector3[] ctrlPoints, double[] weights, double[] knots, int degree, double u)
                {
                    Vector3 v = Vector3.Zero;
                    double w = 0;
                    for (int i = 0; i < ctrlPoints.Length; i++)
                    {
                        double basis = N(knots, i, degree, u);
                        w += basis * weights[i];
                        // weights[i] * basis is a plain double, which then uses the scalar-first
                        // Vector3 multiply.
                        v += weights[i] * basis * ctrlPoints[i];
                    }

                    // A zero denominator happens when u lies outside every non-empty knot span,
                    // for example exactly at the last knot; Zero is returned then instead of
                    // dividing by zero.
                    if (Math.Abs(w) < Double.Epsilon)
                    {
                        return Vector3.Zero;
                    }

                    return 1 / w * v;
                }

                /// <summary>
                /// Cox–de Boor recursion for the degree-p basis function i. With knots
                /// [0,0,0,1,1,1] and u = 0.5, the three quadratic bases come out as 0.25, 0.5 and
                /// 0.25.
                /// </summary>
                private static double N(double[] knots, int i, int p, double u)
                {
                    if (p <= 0)
                    {
                        // Degree 0 is 1 only on the half-open span [knots[i], knots[i+1]), so
                        // zero-width spans always give 0.
                        return knots[i] <= u && u < knots[i + 1] ? 1 : 0;
                    }

                    double a = 0;
                    // Double.Epsilon is the smallest positive double, so this test only fails for
                    // exactly equal knots. The 0/0 term is then taken as 0, which repeated clamped
                    // knots need.
                    if (Math.Abs(knots[i + p] - knots[i]) >= Double.Epsilon)
                    {
                        a = (u - knots[i]) / (knots[i + p] - knots[i]);
                    }

                    double b = 0;
                    if (Math.Abs(knots[i + p + 1] - knots[i + 1]) >= Double.Epsilon)
                    {
                        b = (knots[i + p + 1] - u) / (knots[i + p + 1] - knots[i + 1]);
                    }

                    return a * N(knots, i, p - 1, u) + b * N(knots, i + 1, p - 1, u);
                }

                /// <summary>
                /// Builds a uniform knot vector. Open curves are clamped: degree + 1 zeros, then i
                /// - degree, then degree + 1 copies of n - degree. For n = 5 and degree 2 that
                /// gives [0,0,0,1,2,3,3,3].
                /// </summary>
                private static double[] CreateKnotVector(int numControlPoints, int degree, bool isPeriodic)
                {
                    int numKnots;
                    double[] knotVector;
                    if (!isPeriodic)
                    {
                        numKnots = numControlPoints + degree + 1;
                        knotVector = new double[numKnots];
                        int i;
                        for (i = 0; i <= degree; i++)
                        {
                            knotVector[i] = 0;
                        }

                        // When numControlPoints is no greater than degree + 1, this interior loop
                        // does not run and only the clamped ends are filled.
                        for (; i < numControlPoints; i++)
                        {
                            knotVector[i] = i - degree;
                        }

                        for (; i < numKnots; i++)
                        {
                            knotVector[i] = numControlPoints - degree;
                        }
                    }
                    else
                    {
                        numKnots = numControlPoints + 2 * degree + 1;
                        knotVector = new double[numKnots];
                        // Periodic knots are spaced 1 / (n - degree) apart and start at -degree *
                        // interval. For n = 5 and degree 2 they run -2/3 to 7/3, and
                        // NurbsEvaluator samples from knots[2] = 0 to knots[7] = 5/3. If n equals
                        // degree, the division gives +Infinity.
                        double interval = 1.0 / (numControlPoints - degree);
                        for (int i = 0; i < numKnots; i++)
                        {
                            knotVector[i] = (i - degree) * interval;
                        }
                    }
                    return knotVector;
                }
            }
        }
    }
}
