/*
 * Flattens shapes into one flat numeric buffer, one record per shape. Each Write*Command appends a
 * type code and then the shape's values to floatList or intList; the inherited IsFloatArray flag
 * picks which list. The lists only grow across calls. OnAfterWrittenShapes then copies the active
 * list into a new array and passes it on through SetFloatArray or SetIntArray. In integer mode
 * every value goes through Math.Round to zero decimals before the cast, so fractions are lost.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Writers.Svi
{
    /// <summary>
    /// Provides methods to write shapes in SVI format to a float or integer buffer
    /// </summary>
    [FileConversionComponent(ConversionType.Write, typeof(SviBufferWriter), "SVIBUFF")]
    public sealed class SviBufferWriter : SviWriter
    {
        /// <summary>
        /// Receives the records when IsFloatArray is true; type codes and counts are stored as
        /// floats, which is exact for whole numbers up to 2^24.
        /// </summary>
        private List<float> floatList; /// bagian array tipe 1
        /// <summary>
        /// Receives the same records when IsFloatArray is false, with every coordinate, length and
        /// angle rounded to a whole number.
        /// </summary>
        private List<int> intList; /// bagian array tipe 2

        /// <summary>
        /// Both lists start empty and the list is chosen anew on each call. IsFloatArray must not
        /// change between calls, or the records are split across the two lists and only one list is
        /// emitted.
        /// </summary>
        public SviBufferWriter()
        {
            this.floatList = new List<float>();
            this.intList = new List<int>();
        }

        #region Methods
        /// <summary>
        /// Line record of seven entries: code 1, then start X, Y, Z, then end X, Y, Z.
        /// </summary>
        protected override void WriteLineCommand(IxtadorLine line)
        {
            /// for float array
            if (this.IsFloatArray)
            {
                floatList.Add(1f);
                floatList.Add(line.StartPoint.X);
                floatList.Add(line.StartPoint.Y);
                floatList.Add(line.StartPoint.Z);
                floatList.Add(line.EndPoint.X);
                floatList.Add(line.EndPoint.Y);
                floatList.Add(line.EndPoint.Z);
            }
            /// for integer array
            else
            {
                intList.Add(1);
                // Math.Round with zero digits rounds half to even, so 2.5 becomes 2 and 3.5
                // becomes 4; the int cast after rounding drops only the zero fraction.
                intList.Add((int)Math.Round(line.StartPoint.X, 0));
                intList.Add((int)Math.Round(line.StartPoint.Y, 0));
                intList.Add((int)Math.Round(line.StartPoint.Z, 0));
                intList.Add((int)Math.Round(line.EndPoint.X, 0));
                intList.Add((int)Math.Round(line.EndPoint.Y, 0));
                intList.Add((int)Math.Round(line.EndPoint.Z, 0));
            }
        }
        
        /// <summary>
        /// Polyline record of 3 + 3n entries for n vertices: code 2, n, the closed flag, then X, Y,
        /// Z per vertex. For example, a closed polyline with two vertices gives 2, 2, 1 followed by
        /// six coordinates, nine entries in all. A reader needs n to find where the next record
        /// starts.
        /// </summary>
        protected override void WritePolylineCommand(IxtadorPolyline polyline)
        {
            // Closed flag encoded as 1 for closed and 0 for open, shared by both branches below.
            int temp;
            if (polyline.Closed) temp = 1;
            else temp = 0;

            // float array
            if (this.IsFloatArray)
            {
                floatList.Add(2f);
                floatList.Add((float)polyline.Vertices.Count);
                floatList.Add((float)temp);
                // With no vertices the record is only the three header entries 2, 0 and the flag.
                if (polyline.Vertices.Count > 0)
                {
                    for (int i = 0; i < polyline.Vertices.Count; i++)
                    {
                        floatList.Add(polyline.Vertices[i].X);
                        floatList.Add(polyline.Vertices[i].Y);
                        floatList.Add(polyline.Vertices[i].Z);
                    }
                }
            }
            // integer array
            else
            {
                intList.Add(2); 
                intList.Add(polyline.Vertices.Count);
                intList.Add(temp);
                if (polyline.Vertices.Count > 0)
                {
                    for (int i = 0; i < polyline.Vertices.Count; i++)
                    {
                        intList.Add((int)Math.Round(polyline.Vertices[i].X, 0));
                        intList.Add((int)Math.Round(polyline.Vertices[i].Y, 0));
                        intList.Add((int)Math.Round(polyline.Vertices[i].Z, 0));
                    }
                }
            }
        }
        
        /// <summary>
        /// Arc record of seven entries with code 3: center X, Y, Z, MajorLength, StartAngle and
        /// SweepAngle. Unlike the code 4 record, it writes no minor length and no AxisAngle.
        /// </summary>
        protected override void WriteArcCommand(IxtadorEllipticalArc arc)
        {
            /// for float array
            if (this.IsFloatArray)
            {
                floatList.Add(3f);
                floatList.Add(arc.CenterPoint.X);
                floatList.Add(arc.CenterPoint.Y);
                floatList.Add(arc.CenterPoint.Z);
                floatList.Add(arc.MajorLength);
                floatList.Add(arc.StartAngle);
                floatList.Add(arc.SweepAngle);
            }
            /// for integer array
            else
            {
                intList.Add(3);
                intList.Add((int)Math.Round(arc.CenterPoint.X, 0));
                intList.Add((int)Math.Round(arc.CenterPoint.Y, 0));
                intList.Add((int)Math.Round(arc.CenterPoint.Z, 0));
                intList.Add((int)Math.Round(arc.MajorLength, 0));
                intList.Add((int)Math.Round(arc.StartAngle, 0));
                intList.Add((int)Math.Round(arc.SweepAngle, 0));
            }
        }

        /// <summary>
        /// Bezier record of 2 + 3n entries: code 5, the control point count n, then X, Y, Z per
        /// point; unlike the polyline record it has no flag entry.
        /// </summary>
        protected override void WriteBezierCurveCommand(IxtadorBezierPath bezierCurve)
        {
            // float array
            if (this.IsFloatArray)
            {
                floatList.Add(5f);
                floatList.Add((float)bezierCurve.ControlPoints.Count);
                for (int i = 0; i < bezierCurve.ControlPoints.Count; i++)
                {
                    floatList.Add(bezierCurve.ControlPoints[i].X);
                    floatList.Add(bezierCurve.ControlPoints[i].Y);
                    floatList.Add(bezierCurve.ControlPoints[i].Z);
                }
            }
            // integer array
            else
            {
                intList.Add(5);
                intList.Add(bezierCurve.ControlPoints.Count);
                for (int i = 0; i < bezierCurve.ControlPoints.Count; i++)
                {
                    intList.Add((int)Math.Round(bezierCurve.ControlPoints[i].X, 0));
                    intList.Add((int)Math.Round(bezierCurve.ControlPoints[i].Y, 0));
                    intList.Add((int)Math.Round(bezierCurve.ControlPoints[i].Z, 0));
                }
            }
        }
        
        /// <summary>
        /// Dot record of four entries: code 6 and X, Y, Z.
        /// </summary>
        protected override void WriteDotCommand(IxtadorDot dot)
        {
            /// for float array
            if (this.IsFloatArray)
            {
                floatList.Add(6f);
                floatList.Add(dot.X);
                floatList.Add(dot.Y);
                floatList.Add(dot.Z);
            }
            /// for integer array
            else
            {
                intList.Add(6);
                intList.Add((int)Math.Round(dot.X, 0));
                intList.Add((int)Math.Round(dot.Y, 0));
                intList.Add((int)Math.Round(dot.Z, 0));
            }
        }
        
        /// <summary>
        /// Elliptical arc record of nine entries with code 4: center X, Y, Z, major length, minor
        /// length, AxisAngle, StartAngle, SweepAngle.
        /// </summary>
        protected override void WriteEllipticalArcCommand(IxtadorEllipticalArc ellipticalArc)
        {
            // Minor length is major times ratio, e.g. 10 * 0.5 = 5. In integer mode it is rounded
            // only after the product, so 10 * 0.25 = 2.5 is stored as 2 and not computed from an
            // already rounded major length.
            float tempMinorLength = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            /// for float array
            if (this.IsFloatArray)
            {
                floatList.Add(4f);
                floatList.Add(ellipticalArc.CenterPoint.X);
                floatList.Add(ellipticalArc.CenterPoint.Y);
                floatList.Add(ellipticalArc.CenterPoint.Z);
                floatList.Add(ellipticalArc.MajorLength);
                floatList.Add(tempMinorLength);
                floatList.Add(ellipticalArc.AxisAngle);
                floatList.Add(ellipticalArc.StartAngle);
                floatList.Add(ellipticalArc.SweepAngle);
            }
            /// for integer array
            else
            {
                intList.Add(4);
                intList.Add((int)Math.Round(ellipticalArc.CenterPoint.X, 0));
                intList.Add((int)Math.Round(ellipticalArc.CenterPoint.Y, 0));
                intList.Add((int)Math.Round(ellipticalArc.CenterPoint.Z, 0));
                intList.Add((int)Math.Round(ellipticalArc.MajorLength, 0));
                intList.Add((int)Math.Round(tempMinorLength, 0));
                intList.Add((int)Math.Round(ellipticalArc.AxisAngle, 0));
                intList.Add((int)Math.Round(ellipticalArc.StartAngle, 0));
                intList.Add((int)Math.Round(ellipticalArc.SweepAngle, 0));
            }
        }

        /// <summary>
        /// Runs the base handling first, then hands over a snapshot of whichever list IsFloatArray
        /// selects at this moment; any entries in the other list are not passed on.
        /// </summary>
        protected override void OnAfterWrittenShapes()
        {
            base.OnAfterWrittenShapes();

            // set to conversion area
            float[] floatArray;
            if (this.IsFloatArray)
            {
                // The array is sized to the list count so it holds exactly the appended entries,
                // e.g. one line plus one dot gives 7 + 4 = 11 values.
                floatArray = new float[floatList.Count];
                floatList.CopyTo(floatArray);
                this.SetFloatArray(floatArray);
            }
            else
            {
                int[] intArray = new int[intList.Count];
                intList.CopyTo(intArray);
                this.SetIntArray(intArray);
            }
        }
        #endregion
    }
}
