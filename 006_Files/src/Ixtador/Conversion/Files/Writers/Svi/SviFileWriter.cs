/*
 * Writes shapes as a sequence of values through the inherited Writer, one record per shape.
 * Records keep the same order and type codes as the buffer writer: 1 line, 2 polyline, 3 arc, 4
 * elliptical arc, 5 Bezier, 6 dot. Type codes, counts and the closed flag are passed as ints.
 * Coordinates, lengths and angles are passed unrounded, as the shape holds them. Records carry no
 * length prefix apart from the vertex or point counts, so a reader must know each code's layout.
 */
using System;
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Writers.Svi
{
    /// <summary>
    /// Provides methods to write in SVI file format
    /// </summary>
    [FileConversionComponent(ConversionType.Write, typeof(SviFileWriter), "SVI")]
    public sealed class SviFileWriter : SviWriter
    {
        #region Methods
        /// <summary>
        /// Seven values: code 1, the start point, then the end point.
        /// </summary>
        protected override void WriteLineCommand(IxtadorLine line)
        {
            Writer.Write(1);
            Writer.Write(line.StartPoint.X);
            Writer.Write(line.StartPoint.Y);
            Writer.Write(line.StartPoint.Z);
            Writer.Write(line.EndPoint.X);
            Writer.Write(line.EndPoint.Y);
            Writer.Write(line.EndPoint.Z);
        }

        protected override void WritePolylineCommand(IxtadorPolyline polyline)
        {
            Writer.Write(2);
            // The vertex count comes before the closed flag so a reader knows how many X, Y, Z
            // triples follow.
            Writer.Write(polyline.Vertices.Count);

            if (polyline.Closed) Writer.Write(1);
            else Writer.Write(0);

            if (polyline.Vertices.Count > 0)
            {
                for (int i = 0; i < polyline.Vertices.Count; i++)
                {
                    Writer.Write(polyline.Vertices[i].X);
                    Writer.Write(polyline.Vertices[i].Y);
                    Writer.Write(polyline.Vertices[i].Z);
                }
            }
        }

        /// <summary>
        /// Writes only MajorLength with the angles; the ratio and AxisAngle are left out of code 3
        /// records.
        /// </summary>
        protected override void WriteArcCommand(IxtadorEllipticalArc arc)
        {
            Writer.Write(3);
            Writer.Write(arc.CenterPoint.X);
            Writer.Write(arc.CenterPoint.Y);
            Writer.Write(arc.CenterPoint.Z);
            Writer.Write(arc.MajorLength);
            Writer.Write(arc.StartAngle);
            Writer.Write(arc.SweepAngle);
        }

        protected override void WriteBezierCurveCommand(IxtadorBezierPath bezierCurve)
        {
            Writer.Write(5);
            Writer.Write(bezierCurve.ControlPoints.Count);
            for (int i = 0; i < bezierCurve.ControlPoints.Count; i++)
            {
                Writer.Write(bezierCurve.ControlPoints[i].X);
                Writer.Write(bezierCurve.ControlPoints[i].Y);
                Writer.Write(bezierCurve.ControlPoints[i].Z);
            }
        }

        protected override void WriteDotCommand(IxtadorDot dot)
        {
            Writer.Write(6);
            Writer.Write(dot.X);
            Writer.Write(dot.Y);
            Writer.Write(dot.Z);
        }

        protected override void WriteEllipticalArcCommand(IxtadorEllipticalArc ellipticalArc)
        {
            Writer.Write(4);
            Writer.Write(ellipticalArc.CenterPoint.X);
            Writer.Write(ellipticalArc.CenterPoint.Y);
            Writer.Write(ellipticalArc.CenterPoint.Z);
            Writer.Write(ellipticalArc.MajorLength);
            // Minor length is computed here and not read from the shape, e.g. major 8 with ratio
            // 0.75 writes 6.
            Writer.Write(ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor);
            Writer.Write(ellipticalArc.AxisAngle);
            Writer.Write(ellipticalArc.StartAngle);
            Writer.Write(ellipticalArc.SweepAngle);
        }
        #endregion
    }
}
