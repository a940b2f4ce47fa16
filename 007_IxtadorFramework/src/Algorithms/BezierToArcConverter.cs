/*
 * Replaces each cubic bezier path in a shape list with a chain of circular arcs, and adds each
 * shape of any other type to the output unchanged. ConvertToArcs cuts a path into cubic pieces and
 * hands each piece to ConvertToArc. ConvertToArc asks computeTestArc for a circle through the
 * piece's start, midpoint and end, and for how far the curve strays from that circle. When the
 * error is below minimumSegmentSize, or after four halvings, the arc or arcs are appended.
 * Otherwise the piece is split at its midpoint and both halves recurse, left first, so the output
 * follows the curve in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Provides an immutable utility to convert shapes containing
    /// bezier curves to perfectly tangent circular arcs.
    /// </summary>
    public sealed class BezierToArcConverter
    {
        /// <summary>
        /// Converts bezier paths in the specified shape list into
        /// perfectly tangent circular arcs.
        /// </summary>
        /// <param name="inputShapeList">An input shape list.</param>
        /// <param name="outputShapeList">An output shape list
        /// containing the converted shapes.</param>
        /// <param name="minimumSegmentSize">The minimum segment size to consider for this computation.</param>
        public static void ConvertToArcs(
            IList<IxtadorShape> inputShapeList, 
            IList<IxtadorShape> outputShapeList,
            float minimumSegmentSize)
        {
            // Output keeps input order: a non-path shape is added as the same instance, and a path
            // is replaced at its position by its converted pieces.
            foreach (IxtadorShape shape in inputShapeList)
            {
                if (shape.ShapeType == IxtadorShapeType.BezierPath)
                {
                    IxtadorBezierPath path = (IxtadorBezierPath)shape;
                    // Consecutive segments share an end point, so segment j reads points 3j to
                    // 3j+3. This needs 3*segmentCount+1 points, e.g. 7 points for 2 segments; any
                    // points left over beyond that are not read.
                    int segmentCount = (path.ControlPoints.Count - 1) / (3 * 1);
                    // A path with fewer than four points gives zero segments and adds nothing: for
                    // example (3-1)/3 is 0, and with no points (0-1)/3 truncates to 0.
                    for (int j = 0; j < segmentCount; j++)
                    {
                        IxtadorPoint a = new IxtadorPoint(
                            path.ControlPoints[(3 * j) + 0].X,
                            path.ControlPoints[(3 * j) + 0].Y);
                        IxtadorPoint b = new IxtadorPoint(
                            path.ControlPoints[(3 * j) + 1].X,
                            path.ControlPoints[(3 * j) + 1].Y);
                        IxtadorPoint c = new IxtadorPoint(
                            path.ControlPoints[(3 * j) + 2].X,
                            path.ControlPoints[(3 * j) + 2].Y);
                        IxtadorPoint d = new IxtadorPoint(
                            path.ControlPoints[(3 * j) + 3].X,
                            path.ControlPoints[(3 * j) + 3].Y);
                        ConvertToArc(0, 0, 1, a, b, c, d, outputShapeList, minimumSegmentSize);
                    }
                }
                else
                {
                    outputShapeList.Add(shape);
                }
            }
        }
        /// <summary>
        /// Halving stops at depth 4, so one segment yields at most 16 pieces. Since each fit may
        /// give two arcs, that is at most 32 shapes.
        /// </summary>
        private static void ConvertToArc(
            int currentIteration,
            double t0,
            double t1,
            IxtadorPoint a,
            IxtadorPoint b,
            IxtadorPoint c,
            IxtadorPoint d,
            IList<IxtadorShape> shapes,
            float minimumSegmentSize)
        {
            IxtadorEllipticalArc arc1, arc2;
            float tolerance = minimumSegmentSize;
            double maxError = computeTestArc(t0, t1, a, b, c, d, out arc1, out arc2);
            // Depth 4 forces output whatever the error, which bounds the recursion even for a zero
            // or negative tolerance.
            if (maxError < tolerance ||
                currentIteration == 4)
			{
				// A zero radius comes from the fallback in getOrigin, which puts the center on a
				// when start, midpoint and end are nearly collinear. A straight line from a to d
				// then stands in for the arc.
				if (arc1.MajorLength != 0.0f)
				{
					shapes.Add(arc1);
				}
				else
				{
					IxtadorLine l = (IxtadorLine)
						ShapeFactory.CreateShape(IxtadorShapeType.Line);
					l.StartPoint = a;
					l.EndPoint = d;
					shapes.Add(l);
				}
				if (arc2!=null)
					shapes.Add(arc2);
			}
            else
            {
                // These are the de Casteljau points at t = 0.5, with m02 on the curve. The halves
                // a, m01, m12, m02 and m02, m23, m34, d trace exactly the same curve as a, b, c,
                // d.
                IxtadorPoint m01 = new IxtadorPoint((a.X + b.X) / 2f, (a.Y + b.Y) / 2f);
                IxtadorPoint m12 = new IxtadorPoint((a.X + (2f * b.X) + c.X) / 4f, (a.Y + (2f * b.Y) + c.Y) / 4f);
                IxtadorPoint m02 = new IxtadorPoint((a.X + (3f * (b.X + c.X)) + d.X) / 8f, (a.Y + (3f * (b.Y + c.Y)) + d.Y) / 8f);
                IxtadorPoint m23 = new IxtadorPoint((b.X + (2f * c.X) + d.X) / 4f, (b.Y + (2f * c.Y) + d.Y) / 4f);
                IxtadorPoint m34 = new IxtadorPoint((c.X + d.X) / 2f, (c.Y + d.Y) / 2f);
                double tm = (t0 + t1) / 2.0;
                ConvertToArc(currentIteration + 1, t0, tm, a, m01, m12, m02, shapes, minimumSegmentSize);
                ConvertToArc(currentIteration + 1, tm, t1, m02, m23, m34, d, shapes, minimumSegmentSize);
            }
        }
        /// <summary>
        /// Fits a circle through a, the curve midpoint m02 and d, and builds one or two arcs on it.
        /// It returns the largest gap between the radius and the distance from the center to
        /// sampled curve points.
        /// </summary>
        private static double computeTestArc(
            double t0, 
            double t1,
            IxtadorPoint a,
            IxtadorPoint b,
            IxtadorPoint c,
            IxtadorPoint d,
            out IxtadorEllipticalArc arc1,
            out IxtadorEllipticalArc arc2)
        {
            arc1 = null;
            arc2 = null;
            // This is the cubic at t = 0.5, (a + 3b + 3c + d) / 8. For a=(0,0), b=(0,8), c=(8,8),
            // d=(8,0) it gives (4,6).
            float xCenter = (a.X + (3f * (b.X + c.X)) + d.X) / 8f;
            float yCenter = (a.Y + (3f * (b.Y + c.Y)) + d.Y) / 8f;
            IxtadorPoint m02 = new IxtadorPoint(xCenter,yCenter);
            IxtadorPoint pc = getOrigin(a, m02, d);
            float pr = (float)Math.Sqrt(((a.X - pc.X) * (a.X - pc.X)) + ((a.Y - pc.Y) * (a.Y - pc.Y)));
			double maxError = 0;
            double tm = 0.0;
			// Angle returns a dot product, so a negative value means a and m02, or m02 and d, lie
			// more than 90 degrees apart around the center. The arc is then split at m02.
			if (Angle(a, m02, pc) < 0.0 ||
				Angle(m02, d, pc) < 0.0)
			{
				arc1 = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
				arc2 = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
				arc1.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
				arc2.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
				arc1.CenterPoint = pc;
				arc1.MajorLength = pr;
				arc1.StartAngle = pc.DirectionAngleTo(a);
				arc1.SweepAngle = pc.DirectionAngleTo(m02) - arc1.StartAngle;
				arc1.RatioMinorMajor = 1.0f;
				// Sweeps are wrapped into -π..π, taking the shorter turn. For example, a start of
				// 3.0 and an end of -3.0 give -6.0, which becomes about 0.28.
				if (arc1.SweepAngle > Math.PI)
					arc1.SweepAngle -= 2.0f * (float)Math.PI;
				else if (arc1.SweepAngle < -Math.PI)
					arc1.SweepAngle += 2.0f * (float)Math.PI;
				arc2.CenterPoint = pc;
				arc2.MajorLength = pr;
				arc2.StartAngle = pc.DirectionAngleTo(m02);
				arc2.SweepAngle = pc.DirectionAngleTo(d) - arc2.StartAngle;
				arc2.RatioMinorMajor = 1.0f;
				if (arc2.SweepAngle > Math.PI)
					arc2.SweepAngle -= 2.0f * (float)Math.PI;
				else if (arc2.SweepAngle < -Math.PI)
					arc2.SweepAngle += 2.0f * (float)Math.PI;
			}
			else
			{
				// Here each half spans at most 90 degrees, so a to d spans at most 180 degrees.
				// Apart from the exact 180 degree case, the shorter-turn wrap then matches the
				// turn through m02.
				arc1 = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
				arc1.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
				arc1.CenterPoint = pc;
				arc1.MajorLength = pr;
				arc1.StartAngle = pc.DirectionAngleTo(a);
				arc1.SweepAngle = pc.DirectionAngleTo(d) - arc1.StartAngle;
				arc1.RatioMinorMajor = 1.0f;
				if (arc1.SweepAngle > Math.PI)
					arc1.SweepAngle -= 2.0f * (float)Math.PI;
				else if (arc1.SweepAngle < -Math.PI)
					arc1.SweepAngle += 2.0f * (float)Math.PI;
				arc2 = null;
			}
			// A center on a means the radius is zero, so no sampling is done. ConvertToArc accepts
			// the piece at once and, seeing the zero radius, emits a line.
			if (arc1.CenterPoint.EqualXY(a))
				return 0.0;
            // The parameter runs only from 0 to 1 for the local control points; t0 and t1 just set
            // the step count. Floating drift can add one extra sample slightly past 1.
            double dtm = (t1 - t0) / 100.0;
            // About 100 * 2^depth samples are taken: 100 at depth 0 and 1600 at depth 4.
            while (tm < 1.0)
            {
                tm += dtm;
                IxtadorPoint pm = deCasteljau(tm, a, b, c, d);
                double dx = Math.Sqrt(((pm.X - pc.X) * (pm.X - pc.X)) + ((pm.Y - pc.Y) * (pm.Y - pc.Y)));
                maxError = Math.Max(maxError, Math.Abs(dx - pr));
            }
            return maxError;
        }
        /// <summary>
        /// Finds the circumcenter as the crossing of the perpendicular bisectors of ab and bc, with
        /// det1 and det2 as the right-hand sides. For example, (0,0), (1,1), (2,0) give a
        /// denominator of -2 and a center of (1,0). Collinear or coincident points make the
        /// denominator near zero, and a is returned.
        /// </summary>
        private static IxtadorPoint getOrigin(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c)
        {
            float deltaBAY = b.Y - a.Y;
            float deltaABX = a.X - b.X;
            float deltaCBY = c.Y - b.Y;
            float deltaBCX = b.X - c.X;
            float det1 = (deltaBAY * (a.Y + b.Y) / 2.0f) - (deltaABX * (a.X + b.X) / 2.0f);
            float det2 = (deltaCBY * (b.Y + c.Y) / 2.0f) - (deltaBCX * (b.X + c.X) / 2.0f);
            float denominator = (deltaBAY * deltaBCX) - (deltaCBY * deltaABX);
            float x = a.X;
            float y = a.Y;
            float tolerance = 0.000001f;
            if (Math.Abs(denominator) > tolerance)
            {
                x = ((deltaCBY * det1) - (deltaBAY * det2)) / denominator;
                y = ((deltaBCX * det1) - (det2 * deltaABX)) / denominator;
            }
            return new IxtadorPoint(x,y);
        }
        /// <summary>
        /// Evaluates the cubic directly from its Bernstein form in double precision, then rounds to
        /// float. A u of 0 gives a and a u of 1 gives d.
        /// </summary>
        private static IxtadorPoint deCasteljau(
            double u, 
            IxtadorPoint a, 
            IxtadorPoint b, 
            IxtadorPoint c, 
            IxtadorPoint d)
        {
            double x =
                Math.Pow(1.0 - u, 3.0) * a.X +
                3.0 * Math.Pow(1.0 - u, 2.0) * u * b.X +
                3.0 * u * u * (1.0 - u) * c.X +
                u * u * u * d.X;
            double y =
                Math.Pow(1.0 - u, 3.0) * a.Y +
                3.0 * Math.Pow(1.0 - u, 2.0) * u * b.Y +
                3.0 * u * u * (1.0 - u) * c.Y +
                u * u * u * d.Y;
            return new IxtadorPoint(
                (float)x,
                (float)y);
        }
        /// <summary>
        /// Returns the dot product of p1 − p0 and p2 − p0, not an angle. A positive value means the
        /// two directions are less than 90 degrees apart and a negative one more.
        /// </summary>
        private static double Angle(IxtadorPoint p1, IxtadorPoint p2, IxtadorPoint p0)
        {
            double dx1 = p1.X - p0.X;
            double dx2 = p2.X - p0.X;

            double dy1 = p1.Y - p0.Y;
            double dy2 = p2.Y - p0.Y;

            return (double)(dx1 * dx2 + dy1 * dy2);
        }
    }
}
