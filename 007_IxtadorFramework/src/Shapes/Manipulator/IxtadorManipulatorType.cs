/*
 * Lists manipulator kinds with implicit values counted from None 0 in declaration order, so
 * inserting or reordering a member shifts every later number; for example, Dot is 1 and HeightMap
 * is 25.
 */
namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>Enumeration of IxtadorManipulator types.</summary>
    public enum IxtadorManipulatorType
    {
        None,
        Dot,
        Barcode,
        BezierPath,
        Circle,
        CircularArc,
        ConstructionLine,
        Ellipse,
        EllipticalArc,
        SymmetricPolygon,
        Group,
        Hatch,
        Image,
        Line,
        Logo,
        Path,
        PathText,
        Polyline,
        Rectangle,
        Text,
        SimpleText,
        RectangularArray,
        PolarArray,
        Spiral,
        TreeDFace,
        HeightMap
    }
}
