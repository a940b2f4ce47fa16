/*
 * Enumerations for DXF versions, DXF shape kinds and three curved shape forms; DxfVersion is
 * internal and the other two are public.
 */
namespace Ixtador.Conversion.Files.Readers.Dxf
{
    internal enum DxfVersion
    {
        R10,
        R11AndR12,
        R13,
        R14,
        AutoCad2000,
        AutoCad2004,
        AutoCad2007,
        AutoCad2010,
        /// <summary>
        /// Unknown is declared last, so it has ordinal 8, after the eight named versions.
        /// </summary>
        Unknown
    }

    public enum DxfShapeType
    {
        EllipticArc, Insert, Line, LwPolyline,
        Mline, Point, Polyline, Vertex,
        Ray, Xline, Image, Spline, Trace,
        Viewport, Hatch, Solid, ThreeDFace,
        Attdef, Attrib, Shape, OleFrame,
        Ole2Frame, Dimension, Tolerance,
        SeqEnd, Wipeout, Unknown, Mtext, Text, Helix
    }

    public enum ShapeManipulatingType 
    {
        CircularArc,
        Circle,
        Ellipse      
    }
}
