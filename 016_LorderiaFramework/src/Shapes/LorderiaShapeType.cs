/*
 * Numbers every shape kind. Values 0 to 24 are the core kinds, and UNKNOWN starts the added kinds
 * at 25. These numbers don't match LorderiaManipulatorType's, so a value of one can't be read as
 * the other.
 */
namespace Lorderia.Framework.Shapes
{
    public enum LorderiaShapeType
    {
        None = 0,
        Dot = 1,
        Polyline = 2,
        EllipticalArc = 3,
        Line = 4,
        Image = 5,
        Path = 6,
        BezierPath = 7,
        BCurvePath = 8,
        Spline = 9,
        Group = 10,
        Combina = 11,
        Text = 12,
        PathText = 13,
        Spiral = 14,
        ConstructionLine = 15,
        Logo = 16,
        Barcode = 17,
        Hatch = 18,
        RectangularArray = 19,
        PolarArray = 20,
        SimpleText = 21,
        ThreeDFace = 22,
        HeightMap = 23,
        Block = 24,

        // additional shape defines
        UNKNOWN = 25,
        /// <summary>
        /// CIRCLE, ARC and ELLIPSE come after the core list, so a circle is 26 here but Circle is 5
        /// among the manipulator types.
        /// </summary>
        CIRCLE = 26,
        ARC = 27,
        ELLIPSE = 28,
        /// <summary>
        /// The TalsaRa_ kinds run from 29 to 41 without gaps, and include their own Group and
        /// Combina apart from the core ones at 10 and 11.
        /// </summary>
        TalsaRa_Rectangle2D = 29,
        TalsaRa_PolyGon2D = 30,
        TalsaRa_BezierCurve = 31,
        TalsaRa_BCurve = 32,
        TalsaRa_clockwiseArc2D = 33,
        TalsaRa_Text2D = 34,
        TalsaRa_GridShape = 35,
        TalsaRa_RegularPolyGon2D = 36,
        TalsaRa_IO_Input = 37,
        TalsaRa_IO_Output = 38,
        TalsaRa_Timer = 39,
        TalsaRa_Group = 40,
        TalsaRa_Combina = 41

    }
}
