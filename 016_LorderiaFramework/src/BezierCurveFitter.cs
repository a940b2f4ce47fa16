/// <summary>
/// Evaluates cubic Bezier curves and refines curve parameters for a run of polyline vertices, all
/// through static members. ChordLengthParameterize gives each vertex in [first, last] a starting
/// parameter from cumulative segment length. That list is indexed relative to first, and
/// ComputeMaxError and Reparameterize read it the same way. ComputeMaxError evaluates the curve at
/// those parameters with de Casteljau's scheme and reports the worst distance and a split index.
/// Reparameterize moves each parameter by one Newton step built from the cubic's point, first
/// derivative and second derivative.
/// </summary>
internal sealed class BezierCurveFitter
{
    /// <summary>
    /// Private and empty, so the type cannot be instantiated and its members are reached
    /// statically.
    /// </summary>
    private BezierCurveFitter()
    {
    }

    /// <summary>
    /// Evaluates a Bezier curve of any degree at t by repeated linear interpolation on copied
    /// coordinate arrays, so the polyline is not modified. At least one vertex is required because
    /// xs[0] is read, and a single vertex comes back for every t. Example with (0,0),(2,0),(2,2) at
    /// t = 0.5: the first pass gives (1,0),(2,1), and the second gives (1.5,0.5).
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint(float t, Lorderia.Framework.Shapes.LorderiaPolyline controlPolyline)
    {
        float[] xs = new float[controlPolyline.Vertices.Count];
        float[] ys = new float[controlPolyline.Vertices.Count];
        for (int i = 0; i < controlPolyline.Vertices.Count; i++)
        {
            Lorderia.Framework.Shapes.LorderiaPoint point = controlPolyline.Vertices[i];
            xs[i] = point.X;
            ys[i] = point.Y;
        }
        int vertexCount = controlPolyline.Vertices.Count;
        // Pass j combines vertexCount - j adjacent pairs, so after vertexCount - 1 passes only
        // index 0 is still live, and it holds the curve point.
        for (int j = 1; j < vertexCount; j++)
        {
            for (int k = 0; k < (vertexCount - j); k++)
            {
                // Overwriting xs[k] is fine because index k+1 is read before it is
                // overwritten on the next step of the same pass.
                xs[k] = ((1f - t) * xs[k]) + (t * xs[k + 1]);
                ys[k] = ((1f - t) * ys[k]) + (t * ys[k + 1]);
            }
        }
        float x = xs[0];
        float y = ys[0];
        return new Lorderia.Framework.Shapes.LorderiaPoint(x, y);
    }

    /// <summary>
    /// Evaluates a cubic as the Bernstein-weighted sum of its four control points. Any other vertex
    /// count yields (0,0), and NewtonRaphsonRootFind then uses that value as the curve point.
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint2(Lorderia.Framework.Shapes.LorderiaPolyline bezier, float t)
    {
        if (bezier.Vertices.Count != 4)
        {
            return new Lorderia.Framework.Shapes.LorderiaPoint(0f, 0f);
        }
        // At t = 0.5 the weights are 0.125, 0.375, 0.375 and 0.125, so t = 0 gives vertex 0 and t
        // = 1 gives vertex 3.
        float weight0 = Bernstein0(t);
        float weight1 = Bernstein1(t);
        float weight2 = Bernstein2(t);
        float weight3 = Bernstein3(t);
        float x = (((weight0 * bezier.Vertices[0].X) + (weight1 * bezier.Vertices[1].X)) + (weight2 * bezier.Vertices[2].X)) + (weight3 * bezier.Vertices[3].X);
        float y = (((weight0 * bezier.Vertices[0].Y) + (weight1 * bezier.Vertices[1].Y)) + (weight2 * bezier.Vertices[2].Y)) + (weight3 * bezier.Vertices[3].Y);
        return new Lorderia.Framework.Shapes.LorderiaPoint(x, y);
    }

    /// <summary>
    /// Returns the first derivative as a vector, 3at² + 2bt + c, with a = -P0 + 3P1 - 3P2 + P3, b =
    /// 3P0 - 6P1 + 3P2 and c = -3P0 + 3P1. Unlike CalLorderiaPoint2, it does not check the vertex
    /// count.
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint4(Lorderia.Framework.Shapes.LorderiaPolyline bezier, float t)
    {
        float ax0 = -bezier.Vertices[0].X;
        float ax1 = 3f * bezier.Vertices[1].X;
        float ax2 = -3f * bezier.Vertices[2].X;
        float ax = ((ax0 + ax1) + ax2) + bezier.Vertices[3].X;
        float ay0 = -bezier.Vertices[0].Y;
        float ay1 = 3f * bezier.Vertices[1].Y;
        float ay2 = -3f * bezier.Vertices[2].Y;
        float ay = ((ay0 + ay1) + ay2) + bezier.Vertices[3].Y;
        float bx0 = 3f * bezier.Vertices[0].X;
        float bx1 = -6f * bezier.Vertices[1].X;
        float bx2 = 3f * bezier.Vertices[2].X;
        float bx = (bx0 + bx1) + bx2;
        float by0 = 3f * bezier.Vertices[0].Y;
        float by1 = -6f * bezier.Vertices[1].Y;
        float by2 = 3f * bezier.Vertices[2].Y;
        float by = (by0 + by1) + by2;
        float cx0 = -3f * bezier.Vertices[0].X;
        float cx1 = 3f * bezier.Vertices[1].X;
        float cx = cx0 + cx1;
        float cy0 = -3f * bezier.Vertices[0].Y;
        float cy1 = 3f * bezier.Vertices[1].Y;
        float cy = cy0 + cy1;
        // Example: control points (0,0),(1,0),(2,0),(3,0) give a = 0, b = 0 and c = 3, so dx is 3
        // for every t.
        float dx = ((((3f * ax) * t) * t) + ((2f * bx) * t)) + cx;
        float dy = ((((3f * ay) * t) * t) + ((2f * by) * t)) + cy;
        return new Lorderia.Framework.Shapes.LorderiaPoint(dx, dy);
    }

    /// <summary>
    /// Returns the second derivative 6at + 2b, using the same a and b as CalLorderiaPoint4.
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint3(Lorderia.Framework.Shapes.LorderiaPolyline bezier, float t)
    {
        float ax0 = -bezier.Vertices[0].X;
        float ax1 = 3f * bezier.Vertices[1].X;
        float ax2 = -3f * bezier.Vertices[2].X;
        float ax = ((ax0 + ax1) + ax2) + bezier.Vertices[3].X;
        float ay0 = -bezier.Vertices[0].Y;
        float ay1 = 3f * bezier.Vertices[1].Y;
        float ay2 = -3f * bezier.Vertices[2].Y;
        float ay = ((ay0 + ay1) + ay2) + bezier.Vertices[3].Y;
        float bx0 = 3f * bezier.Vertices[0].X;
        float bx1 = -6f * bezier.Vertices[1].X;
        float bx2 = 3f * bezier.Vertices[2].X;
        float bx = (bx0 + bx1) + bx2;
        float by0 = 3f * bezier.Vertices[0].Y;
        float by1 = -6f * bezier.Vertices[1].Y;
        float by2 = 3f * bezier.Vertices[2].Y;
        float by = (by0 + by1) + by2;
        float ddxLinear = (6f * ax) * t;
        float ddxConstant = 2f * bx;
        float ddx = ddxLinear + ddxConstant;
        float ddyLinear = (6f * ay) * t;
        float ddyConstant = 2f * by;
        float ddy = ddyLinear + ddyConstant;
        return new Lorderia.Framework.Shapes.LorderiaPoint(ddx, ddy);
    }

    /// <summary>
    /// Takes one Newton-Raphson step toward the parameter where the curve comes closest to target.
    /// It uses f = (Q - target)·Q' as the function driven to zero and f' = Q'·Q' + (Q - target)·Q''
    /// as its slope. A zero denominator returns t unchanged, and the result is not clamped here.
    /// </summary>
    private static float NewtonRaphsonRootFind(Lorderia.Framework.Shapes.LorderiaPolyline bezier, Lorderia.Framework.Shapes.LorderiaPoint target, float t)
    {
        Lorderia.Framework.Shapes.LorderiaPoint curvePoint = CalLorderiaPoint2(bezier, t);
        Lorderia.Framework.Shapes.LorderiaPoint firstDerivative = CalLorderiaPoint4(bezier, t);
        Lorderia.Framework.Shapes.LorderiaPoint secondDerivative = CalLorderiaPoint3(bezier, t);
        float numerator = ((curvePoint.X - target.X) * firstDerivative.X) + ((curvePoint.Y - target.Y) * firstDerivative.Y);
        float denominator = (((secondDerivative.X * (curvePoint.X - target.X)) + (firstDerivative.X * firstDerivative.X)) + (secondDerivative.Y * (curvePoint.Y - target.Y))) + (firstDerivative.Y * firstDerivative.Y);
        if (denominator != 0f)
        {
            t -= numerator / denominator;
        }
        return t;
    }

    /// <summary>
    /// Bernstein0 to Bernstein3 are the cubic basis weights (1-t)³, 3t(1-t)², 3t²(1-t) and t³,
    /// applied to control points 0 to 3.
    /// </summary>
    public static float Bernstein0(float t)
    {
        float oneMinusT = 1f - t;
        return ((oneMinusT * oneMinusT) * oneMinusT);
    }

    public static float Bernstein1(float t)
    {
        float oneMinusT = 1f - t;
        return ((3f * t) * (oneMinusT * oneMinusT));
    }

    public static float Bernstein2(float t)
    {
        float oneMinusT = 1f - t;
        return (((3f * t) * t) * oneMinusT);
    }

    public static float Bernstein3(float t)
    {
        return ((t * t) * t);
    }

    /// <summary>
    /// Euclidean distance, computed in double and narrowed to float. A null point on either side
    /// gives 0.
    /// </summary>
    public static float Distance(Lorderia.Framework.Shapes.LorderiaPoint point1, Lorderia.Framework.Shapes.LorderiaPoint point2)
    {
        if (point1 == null)
        {
            return 0f;
        }
        if (point2 == null)
        {
            return 0f;
        }
        if ((point1 != null) && (point2 != null))
        {
            return (float) System.Math.Sqrt(System.Math.Pow(point1.X - point2.X, 2.0) + System.Math.Pow(point1.Y - point2.Y, 2.0));
        }
        return 0f;
    }

    /// <summary>
    /// Gives each vertex its cumulative path length divided by the total length, so the list starts
    /// at 0 and ends at 1. When first &lt; last it has last - first + 1 entries. Example:
    /// (0,0),(3,0),(3,4) with first 0 and last 2 have a total of 7 and give 0, 3/7, 1.
    /// </summary>
    public static System.Collections.Generic.IList<float> ChordLengthParameterize(Lorderia.Framework.Shapes.LorderiaPolyline polyline, int first, int last)
    {
        System.Collections.Generic.IList<float> parameters = new System.Collections.Generic.List<float>();
        float totalLength = 0f;
        if ((first + 1) <= last)
        {
            if (first >= 0)
            {
                int vertexIndex = first + 1;
                while (vertexIndex <= last)
                {
                    totalLength += Distance(polyline.Vertices[vertexIndex - 1], polyline.Vertices[vertexIndex]);
                    vertexIndex++;
                }
            }
        }
        parameters.Add(0f);
        float runningLength = 0f;
        for (int i = first + 1; i < last; i++)
        {
            runningLength += Distance(polyline.Vertices[i - 1], polyline.Vertices[i]);
            // Coincident vertices make the total 0, and interior parameters then become 0 rather
            // than 0/0.
            if (totalLength != 0f)
            {
                parameters.Add(runningLength / totalLength);
            }
            else
            {
                parameters.Add(0f);
            }
        }
        parameters.Add(1f);
        return parameters;
    }

    /// <summary>
    /// Builds a straight cubic from input vertex 0 to vertex 1, with inner control points one third
    /// and two thirds along the segment. Example: (0,0) to (3,0) gives (0,0),(1,0),(2,0),(3,0). The
    /// start vertex object is added itself, while the end is added through Clone(). Equal end
    /// points give length 0 and a NaN direction.
    /// </summary>
    public static Lorderia.Framework.Shapes.LorderiaPolyline CalLorderiaPolyline1(Lorderia.Framework.Shapes.LorderiaPolyline t_lorderiaPolyline)
    {
        float num = Distance(t_lorderiaPolyline.Vertices[0], t_lorderiaPolyline.Vertices[1]);
        Lorderia.Framework.Shapes.LorderiaPolyline line = new Lorderia.Framework.Shapes.LorderiaPolyline();
        Lorderia.Framework.Shapes.LorderiaPoint direction = new Lorderia.Framework.Shapes.LorderiaPoint((t_lorderiaPolyline.Vertices[1].X - t_lorderiaPolyline.Vertices[0].X) / num, (t_lorderiaPolyline.Vertices[1].Y - t_lorderiaPolyline.Vertices[0].Y) / num);
        line.Vertices.Add(t_lorderiaPolyline.Vertices[0]);
        num /= 3f;
        Lorderia.Framework.Shapes.LorderiaPoint oneThird = new Lorderia.Framework.Shapes.LorderiaPoint(t_lorderiaPolyline.Vertices[0].X + (direction.X * num), t_lorderiaPolyline.Vertices[0].Y + (direction.Y * num));
        line.Vertices.Add(oneThird);
        Lorderia.Framework.Shapes.LorderiaPoint twoThirds = new Lorderia.Framework.Shapes.LorderiaPoint(t_lorderiaPolyline.Vertices[0].X + ((2f * direction.X) * num), t_lorderiaPolyline.Vertices[0].Y + ((2f * direction.Y) * num));
        line.Vertices.Add(twoThirds);
        line.Vertices.Add(t_lorderiaPolyline.Vertices[1].Clone());
        return line;
    }

    public static void ComputeMaxError(Lorderia.Framework.Shapes.LorderiaPolyline points, int first, int last, Lorderia.Framework.Shapes.LorderiaPolyline bezier, System.Collections.Generic.IList<float> parameters, ref float maxError, ref int splitPoint)
    {
        // The incoming values of both ref outputs are ignored, and the split defaults to the
        // midpoint of the range.
        maxError = 0f;
        splitPoint = (last + first) / 2;
        if ((first >= 0) && ((first + 1) <= last))
        {
            int index = first + 1;
            while (index < last)
            {
                // Only interior vertices are measured, and parameters is read at index - first. A
                // tie under <= moves the split to the later index.
                Lorderia.Framework.Shapes.LorderiaPoint point = CalLorderiaPoint(parameters[index - first], bezier);
                float error = Distance(points.Vertices[index], point);
                if (maxError <= error)
                {
                    maxError = error;
                    splitPoint = index;
                }
                index++;
            }
        }
        // A split within 4 vertices of either end falls back to the midpoint. Example: first 0,
        // last 10 and worst error at 2 give split 5, while maxError still holds the worst
        // distance.
        if (((splitPoint - first) < 4) || ((last - splitPoint) < 4))
        {
            splitPoint = (last + first) / 2;
        }
    }

    /// <summary>
    /// Applies one Newton step to every parameter in [first, last] and clamps it to [0, 1]. It
    /// returns a new list of the same length and order and leaves the input list as it was.
    /// </summary>
    public static System.Collections.Generic.IList<float> Reparameterize(Lorderia.Framework.Shapes.LorderiaPolyline points, int first, int last, System.Collections.Generic.IList<float> parameters, Lorderia.Framework.Shapes.LorderiaPolyline bezier)
    {
        System.Collections.Generic.List<float> reparameterized = new System.Collections.Generic.List<float>();
        for (int i = first; i <= last; i++)
        {
            float parameter = NewtonRaphsonRootFind(bezier, points.Vertices[i], parameters[i - first]);
            if (parameter < 0f)
            {
                parameter = 0f;
            }
            if (parameter > 1f)
            {
                parameter = 1f;
            }
            reparameterized.Add(parameter);
        }
        return reparameterized;
    }
}
