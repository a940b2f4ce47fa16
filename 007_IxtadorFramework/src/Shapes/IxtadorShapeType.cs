/*
 * Assigns each shape kind a fixed integer code, from None 0 to HeightMap 21.
 * IxtadorManipulatorType is a separate enum and includes kinds such as Circle and Rectangle that
 * are not listed here.
 */
namespace Ixtador.Framework.Shapes
{
    public enum IxtadorShapeType
    {
        None = 0,
        Dot = 1,
        Polyline = 2,
        EllipticalArc = 3,
        Line = 4,
        Image = 5,
        Path = 6,
        BezierPath = 7,
        Spline = 8,
        Group = 9,
        Text = 10,
        PathText = 11,
        Spiral = 12,
        ConstructionLine = 13,
        Logo = 14,
        Barcode = 15,
        Hatch = 16,
        RectangularArray = 17,
        PolarArray = 18,
        SimpleText = 19,
        ThreeDFace = 20,
        HeightMap = 21
    }
}
