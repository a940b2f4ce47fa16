/*
 * Static numeric helpers for fitting cubic Bezier curves to polyline points. A curve is an
 * IxtadorPolyline whose Vertices are its control points, and most methods expect exactly four.
 * ChordLengthParameterize gives each point a parameter from the cumulative distance along the
 * points. ComputeMaxError measures the worst deviation of points from a curve and picks a split
 * index. Reparameterize refines the parameters with one Newton-Raphson step each. Parameter lists
 * are indexed relative to first, so entry p - first belongs to vertex p.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixtador.Framework.Shapes
{
    sealed class BezierFitting
    {
        /// <summary>
        /// De Casteljau evaluation for any number of control points: adjacent pairs are blended
        /// repeatedly until xs[0] and ys[0] hold the point. It needs at least one vertex. Example:
        /// (0,0), (2,0), (2,2) at t = 0.5 gives (1,0) and (2,1), then (1.5,0.5).
        /// </summary>
        private static IxtadorPoint EvaluateBezier(float t, IxtadorPolyline curve)
        {
            float x = 0.0f;
            float y = 0.0f;

            float[] xs = new float[curve.Vertices.Count];
            float[] ys = new float[curve.Vertices.Count];

            IxtadorPoint vertex;
            for (int index = 0; index < curve.Vertices.Count; index++)
            {
                vertex = curve.Vertices[index];
                xs[index] = vertex.X;
                ys[index] = vertex.Y;
            }

            int count = curve.Vertices.Count;

            for (int level = 1; level < count; ++level)
            {
                for (int index = 0; index < count - level; ++index)
                {
                    xs[index] = (1.0f - t) * xs[index] + t * xs[index + 1];
                    ys[index] = (1.0f - t) * ys[index] + t * ys[index + 1];
                }
            }

            x = xs[0];
            y = ys[0];

            return new IxtadorPoint(x, y);
        }

        private static IxtadorPoint BezierPoint(IxtadorPolyline curve, float t)
        {
            // Only cubic curves are evaluated; any other vertex count yields the origin.
            if (curve.Vertices.Count != 4)
            {
                return new IxtadorPoint(0.0f, 0.0f);
            }

            float x;
            float y;

            float b0 = Bernstein0(t);
            float b1 = Bernstein1(t);
            float b2 = Bernstein2(t);
            float b3 = Bernstein3(t);

            // Weighted sum of the four control points. At t = 0 only b0 is 1, so the result is the
            // first vertex; at t = 1 it is the last.
            x = b0 * curve.Vertices[0].X +
                b1 * curve.Vertices[1].X +
                b2 * curve.Vertices[2].X +
                b3 * curve.Vertices[3].X;

            y = b0 * curve.Vertices[0].Y +
                b1 * curve.Vertices[1].Y +
                b2 * curve.Vertices[2].Y +
                b3 * curve.Vertices[3].Y;

            return new IxtadorPoint(x, y);
        }

        /// <summary>
        /// Writes the cubic as a t^3 + b t^2 + c t + P0 and differentiates it to 3a t^2 + 2b t + c.
        /// It indexes vertices 0 to 3 without checking the count. Example: (0,0), (1,0), (2,0),
        /// (3,0) gives a = b = 0 and c = 3, so the derivative is (3,0) for every t.
        /// </summary>
        private static IxtadorPoint FirstDerivative(IxtadorPolyline curve, float t)
        {
            float x;
            float y;

            float ax = -curve.Vertices[0].X +
                3.0f * curve.Vertices[1].X -
                3.0f * curve.Vertices[2].X +
                curve.Vertices[3].X;

            float ay = -curve.Vertices[0].Y +
                3.0f * curve.Vertices[1].Y -
                3.0f * curve.Vertices[2].Y +
                curve.Vertices[3].Y;

            float bx = 3.0f * curve.Vertices[0].X -
                6.0f * curve.Vertices[1].X +
                3.0f * curve.Vertices[2].X;

            float by = 3.0f * curve.Vertices[0].Y -
                6.0f * curve.Vertices[1].Y +
                3.0f * curve.Vertices[2].Y;

            float cx = -3.0f * curve.Vertices[0].X +
                3.0f * curve.Vertices[1].X;

            float cy = -3.0f * curve.Vertices[0].Y +
                3.0f * curve.Vertices[1].Y;

            x = 3.0f * ax * t * t + 2.0f * bx * t + cx;
            y = 3.0f * ay * t * t + 2.0f * by * t + cy;

            return new IxtadorPoint(x, y);
        }

        /// <summary>
        /// The second derivative of the same polynomial form, 6a t + 2b, built from the same a and
        /// b coefficients as FirstDerivative.
        /// </summary>
        private static IxtadorPoint SecondDerivative(IxtadorPolyline curve, float t)
        {

            float x;
            float y;

            float ax = -curve.Vertices[0].X + 
                3.0f * curve.Vertices[1].X - 
                3.0f * curve.Vertices[2].X + 
                curve.Vertices[3].X;

            float ay = -curve.Vertices[0].Y + 
                3.0f * curve.Vertices[1].Y - 
                3.0f * curve.Vertices[2].Y + 
                curve.Vertices[3].Y;

            float bx = 3.0f * curve.Vertices[0].X - 
                6.0f * curve.Vertices[1].X + 
                3.0f * curve.Vertices[2].X;

            float by = 3.0f * curve.Vertices[0].Y - 
                6.0f * curve.Vertices[1].Y + 
                3.0f * curve.Vertices[2].Y;

            x = 6.0f * ax * t + 2.0f * bx;
            y = 6.0f * ay * t + 2.0f * by;

            return new IxtadorPoint(x, y);
        }

        /// <summary>
        /// A single Newton step on f(u) = (Q(u) - P) · Q'(u), which is zero where Q(u) is nearest
        /// P. The derivative is f'(u) = Q''·(Q - P) + Q'·Q'. A zero denominator leaves u unchanged.
        /// </summary>
        private static float NewtonRaphsonRootFind(IxtadorPolyline curve, IxtadorPoint point, float u)
        {
            IxtadorPoint q = BezierPoint(curve, u);
            IxtadorPoint q1 = FirstDerivative(curve, u);
            IxtadorPoint q2 = SecondDerivative(curve, u);
            float numerator = (q.X - point.X) * q1.X + (q.Y - point.Y) * q1.Y;
            float denominator = (q2.X) * (q.X - point.X) + q1.X * q1.X + (q2.Y) * (q.Y - point.Y) + q1.Y * q1.Y;
            if (denominator != 0.0f)
            {
                u -= numerator / denominator;
            }

            return u;
        }

        /// <summary>
        /// The four cubic Bernstein basis weights, which sum to 1 for any t. At t = 0.5 they are
        /// 0.125, 0.375, 0.375 and 0.125.
        /// </summary>
        public static float Bernstein0(float t)
        {
            float d = 1.0f - t;

            return (float)(d * d * d);
        }

        public static float Bernstein1(float t)
        {
            float d = 1.0f - t;

            return (float)(3.0f * t * (d * d));
        }

        public static float Bernstein2(float t)
        {
            float d = 1.0f - t;

            return (float)(3.0f * t * t * d);
        }

        public static float Bernstein3(float t)
        {
            return (float)(t * t * t);
        }

        /// <summary>
        /// Euclidean distance; a null point on either side gives 0.
        /// </summary>
        public static float Distance(IxtadorPoint first, IxtadorPoint second)
        {
            if (first == null)
            {
                return 0.0f;
            }

            if (second == null)
            {
                return 0.0f;
            }

            if (first != null && second != null)
            {
                float distance = (float)Math.Sqrt(Math.Pow(first.X - second.X, 2) + Math.Pow(first.Y - second.Y, 2));
                return distance;
            }

            return 0.0f;
        }

        /// <summary>
        /// Gives each vertex from first to last a parameter in [0,1] in proportion to its chord
        /// length so far. When first &lt; last the list has last - first + 1 entries; otherwise it
        /// is just [0, 1].
        /// </summary>
        public static IList<float> ChordLengthParameterize(IxtadorPolyline points, int first, int last)
        {
            List<float> parameters = new List<float>();
            float totalLength = 0.0f;
            int i;

            // The total is only summed for a non-empty, non-negative range. If it stays zero, as
            // with coincident points, every middle parameter becomes 0.
            if (first + 1 <= last)
            {
                if (first >= 0)
                {
                    for (i = first + 1; i <= last; i++)
                    {
                        totalLength += Distance(points.Vertices[i - 1], points.Vertices[i]);
                    }
                }
            }

            parameters.Add(0.0f);
            float length = 0.0f;
            // Example: vertices at x = 0, 1, 3 with first = 0 and last = 2 give a total of 3 and
            // parameters [0, 1/3, 1].
            for (int index = first + 1; index < last; index++)
            {
                length += Distance(points.Vertices[index - 1], points.Vertices[index]);
                if (totalLength != 0.0f)
                {
                    parameters.Add(length / totalLength);
                }
                else
                {
                    parameters.Add(0.0f);
                }
            }
            parameters.Add(1.0f);

            return parameters;
        }

        /// <summary>
        /// Turns a two-point segment into a straight cubic, with inner control points one third and
        /// two thirds along it. Example: (0,0) to (3,0) gives (0,0), (1,0), (2,0), (3,0).
        /// </summary>
        public static IxtadorPolyline LineToBezier(IxtadorPolyline line)
        {
            float length = Distance(line.Vertices[0], line.Vertices[1]);
            IxtadorPolyline curve = new IxtadorPolyline();
            IxtadorPoint direction = new IxtadorPoint(
                (line.Vertices[1].X - line.Vertices[0].X) / length,
                (line.Vertices[1].Y - line.Vertices[0].Y) / length
                );

            curve.Vertices.Add(line.Vertices[0]);
            length = length / 3f;
            IxtadorPoint p1 = new IxtadorPoint(line.Vertices[0].X + direction.X * length,
                line.Vertices[0].Y + direction.Y * length);
            curve.Vertices.Add(p1);
            p1 = new IxtadorPoint(line.Vertices[0].X + 2.0f * direction.X * length,
                line.Vertices[0].Y + 2.0f * direction.Y * length);
            curve.Vertices.Add(p1);
            curve.Vertices.Add(line.Vertices[1].Clone());

            return curve;
        }

        /// <summary>
        /// Finds the interior vertex farthest from the curve at its parameter. Using &lt;= means
        /// ties choose the later index.
        /// </summary>
        public static void ComputeMaxError(IxtadorPolyline points, int first, int last, IxtadorPolyline curve, IList<float> parameters, ref float maxError, ref int splitPoint)
        {
            maxError = 0.0f;
            splitPoint = (last + first) / 2;
            if (first >= 0 && first + 1 <= last)
            {
                for (int p = first + 1; p < last; p++)
                {
                    IxtadorPoint a = EvaluateBezier(parameters[p - first], curve);
                    float error = Distance(points.Vertices[p], a);
                    if (maxError <= error)
                    {
                        maxError = error;
                        splitPoint = p;
                    }
                }
            }

            // A split within 4 vertices of either end is replaced by the midpoint. Example: first
            // = 0, last = 20 with the worst error at 2 gives a split of 10.
            if (splitPoint - first < 4 || last - splitPoint < 4)
            {
                splitPoint = (last + first) / 2;
            }
        }

        /// <summary>
        /// Refines the parameter of every vertex from first to last, endpoints included, with one
        /// Newton-Raphson step each.
        /// </summary>
        public static IList<float> Reparameterize(IxtadorPolyline points, int first, int last, IList<float> parameters, IxtadorPolyline curve)
        {
            List<float> result = new List<float>();

            float maxValue = float.MinValue;
            float minValue = float.MaxValue;
            for (int w = first; w <= last; w++)
            {
                float u = NewtonRaphsonRootFind(curve, points.Vertices[w], parameters[w - first]);

                if (maxValue < u)
                {
                    maxValue = u;
                }
                if (minValue > u)
                {
                    minValue = u;
                }

                // Results are clamped to the curve's range [0,1], so 1.07 becomes 1.
                if (u < 0.0f)
                {
                    u = 0.0f;
                }

                if (u > 1.0f)
                {
                    u = 1.0f;
                }

                result.Add(u);
            }
            return result;
        }
    }
}
