/// <summary>
/// Helpers for fitting cubic Bézier curves to a run of polyline vertices; parameters are floats
/// expected in the range 0 to 1.
/// </summary>
internal sealed class BezierCurveFitter
{
    private BezierCurveFitter()
    {
    }

    /// <summary>
    /// Evaluates a Bézier curve of any degree at t by repeated linear interpolation of the control
    /// vertices. Pass j shortens the live part of the arrays by one, so after Count-1 passes index
    /// 0 holds the point. With no vertices the read at index 0 throws.
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint(float t, Lorderia.Framework.Shapes.LorderiaPolyline controlPolyline)
    {
        float[] numArray = new float[controlPolyline.Vertices.Count];
        float[] numArray2 = new float[controlPolyline.Vertices.Count];
        for (int i = 0; i < controlPolyline.Vertices.Count; i++)
        {
            Lorderia.Framework.Shapes.LorderiaPoint point = controlPolyline.Vertices[i];
            numArray[i] = point.X;
            numArray2[i] = point.Y;
        }
        int num2 = controlPolyline.Vertices.Count;
        for (int j = 1; j < num2; j++)
        {
            for (int k = 0; k < (num2 - j); k++)
            {
                // Overwriting numArray[k] is fine because index k+1 is read before it is
                // overwritten on the next step of the same pass.
                numArray[k] = ((1f - t) * numArray[k]) + (t * numArray[k + 1]);
                numArray2[k] = ((1f - t) * numArray2[k]) + (t * numArray2[k + 1]);
            }
        }
        float x = numArray[0];
        float y = numArray2[0];
        return new Lorderia.Framework.Shapes.LorderiaPoint(x, y);
    }

    /// <summary>
    /// Evaluates a cubic at t with the Bernstein basis. Any polyline without exactly four vertices
    /// yields the origin rather than an error.
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint2(Lorderia.Framework.Shapes.LorderiaPolyline bezier, float t)
    {
        if (bezier.Vertices.Count != 4)
        {
            return new Lorderia.Framework.Shapes.LorderiaPoint(0f, 0f);
        }
        float num = Bernstein0(t);
        float num2 = Bernstein1(t);
        float num3 = Bernstein2(t);
        float num4 = Bernstein3(t);
        float x = (((num * bezier.Vertices[0].X) + (num2 * bezier.Vertices[1].X)) + (num3 * bezier.Vertices[2].X)) + (num4 * bezier.Vertices[3].X);
        float y = (((num * bezier.Vertices[0].Y) + (num2 * bezier.Vertices[1].Y)) + (num3 * bezier.Vertices[2].Y)) + (num4 * bezier.Vertices[3].Y);
        return new Lorderia.Framework.Shapes.LorderiaPoint(x, y);
    }

    /// <summary>
    /// First derivative of the cubic at t, written as 3a t^2 + 2b t + c. Here a = -P0+3P1-3P2+P3, b
    /// = 3P0-6P1+3P2 and c = -3P0+3P1. Example: P0=0, P1=1, P2=2, P3=3 gives a=0, b=0, c=3, so the
    /// derivative is 3 at every t. Needs at least four vertices.
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint4(Lorderia.Framework.Shapes.LorderiaPolyline bezier, float t)
    {
        float num = -bezier.Vertices[0].X;
        float num2 = 3f * bezier.Vertices[1].X;
        float num3 = -3f * bezier.Vertices[2].X;
        float x = ((num + num2) + num3) + bezier.Vertices[3].X;
        float num5 = -bezier.Vertices[0].Y;
        float num6 = 3f * bezier.Vertices[1].Y;
        float num7 = -3f * bezier.Vertices[2].Y;
        float y = ((num5 + num6) + num7) + bezier.Vertices[3].Y;
        float num9 = 3f * bezier.Vertices[0].X;
        float num10 = -6f * bezier.Vertices[1].X;
        float num11 = 3f * bezier.Vertices[2].X;
        float num12 = (num9 + num10) + num11;
        float num13 = 3f * bezier.Vertices[0].Y;
        float num14 = -6f * bezier.Vertices[1].Y;
        float num15 = 3f * bezier.Vertices[2].Y;
        float num16 = (num13 + num14) + num15;
        float num17 = -3f * bezier.Vertices[0].X;
        float num18 = 3f * bezier.Vertices[1].X;
        float num19 = num17 + num18;
        float num20 = -3f * bezier.Vertices[0].Y;
        float num21 = 3f * bezier.Vertices[1].Y;
        float num22 = num20 + num21;
        float num23 = ((((3f * x) * t) * t) + ((2f * num12) * t)) + num19;
        float num24 = ((((3f * y) * t) * t) + ((2f * num16) * t)) + num22;
        return new Lorderia.Framework.Shapes.LorderiaPoint(num23, num24);
    }

    /// <summary>
    /// Second derivative 6a t + 2b, reusing the same a and b coefficients as the first derivative.
    /// </summary>
    private static Lorderia.Framework.Shapes.LorderiaPoint CalLorderiaPoint3(Lorderia.Framework.Shapes.LorderiaPolyline bezier, float t)
    {
        float num = -bezier.Vertices[0].X;
        float num2 = 3f * bezier.Vertices[1].X;
        float num3 = -3f * bezier.Vertices[2].X;
        float x = ((num + num2) + num3) + bezier.Vertices[3].X;
        float num5 = -bezier.Vertices[0].Y;
        float num6 = 3f * bezier.Vertices[1].Y;
        float num7 = -3f * bezier.Vertices[2].Y;
        float y = ((num5 + num6) + num7) + bezier.Vertices[3].Y;
        float num9 = 3f * bezier.Vertices[0].X;
        float num10 = -6f * bezier.Vertices[1].X;
        float num11 = 3f * bezier.Vertices[2].X;
        float num12 = (num9 + num10) + num11;
        float num13 = 3f * bezier.Vertices[0].Y;
        float num14 = -6f * bezier.Vertices[1].Y;
        float num15 = 3f * bezier.Vertices[2].Y;
        float num16 = (num13 + num14) + num15;
        float num17 = (6f * x) * t;
        float num18 = 2f * num12;
        float num19 = num17 + num18;
        float num20 = (6f * y) * t;
        float num21 = 2f * num16;
        float num22 = num20 + num21;
        return new Lorderia.Framework.Shapes.LorderiaPoint(num19, num22);
    }

    /// <summary>
    /// One Newton step toward the t where the curve point is closest to target. The numerator is
    /// (Q(t)-P)·Q'(t) and the denominator is its derivative, Q''·(Q-P) + Q'·Q'. A zero denominator
    /// leaves t unchanged; the result is not clamped here.
    /// </summary>
    private static float NewtonRaphsonRootFind(Lorderia.Framework.Shapes.LorderiaPolyline bezier, Lorderia.Framework.Shapes.LorderiaPoint target, float t)
    {
        Lorderia.Framework.Shapes.LorderiaPoint point = CalLorderiaPoint2(bezier, t);
        Lorderia.Framework.Shapes.LorderiaPoint point2 = CalLorderiaPoint4(bezier, t);
        Lorderia.Framework.Shapes.LorderiaPoint point3 = CalLorderiaPoint3(bezier, t);
        float num = ((point.X - target.X) * point2.X) + ((point.Y - target.Y) * point2.Y);
        float num2 = (((point3.X * (point.X - target.X)) + (point2.X * point2.X)) + (point3.Y * (point.Y - target.Y))) + (point2.Y * point2.Y);
        if (num2 != 0f)
        {
            t -= num / num2;
        }
        return t;
    }

    /// <summary>
    /// Cubic Bernstein weights; for any t the four sum to 1. Example: at t=0.5 they are 0.125,
    /// 0.375, 0.375, 0.125.
    /// </summary>
    public static float Bernstein0(float t)
    {
        float num = 1f - t;
        return ((num * num) * num);
    }

    public static float Bernstein1(float t)
    {
        float num = 1f - t;
        return ((3f * t) * (num * num));
    }

    public static float Bernstein2(float t)
    {
        float num = 1f - t;
        return (((3f * t) * t) * num);
    }

    public static float Bernstein3(float t)
    {
        return ((t * t) * t);
    }

    /// <summary>
    /// Euclidean distance. A null on either side gives 0 instead of throwing, so callers cannot
    /// tell a null from coincident points.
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
            return (float) System.Math.Sqrt(System.Math.Pow((double) (point1.X - point2.X), 2.0) + System.Math.Pow((double) (point1.Y - point2.Y), 2.0));
        }
        return 0f;
    }

    /// <summary>
    /// Assigns each vertex from first to last a parameter equal to its share of the total chord
    /// length. The first is always 0 and the last always 1. Example: segment lengths 1, 1, 2 give
    /// 0, 0.25, 0.5, 1. The list has last-first+1 entries, and at least two even when first equals
    /// last.
    /// </summary>
    public static System.Collections.Generic.IList<float> ChordLengthParameterize(Lorderia.Framework.Shapes.LorderiaPolyline polyline, int first, int last)
    {
        System.Collections.Generic.IList<float> list = new System.Collections.Generic.List<float>();
        float num = 0f;
        // A negative first or an empty range leaves the total at 0, and then every inner parameter
        // falls back to 0.
        if ((first + 1) <= last)
        {
            if (first >= 0)
            {
                int num2 = first + 1;
                while (num2 <= last)
                {
                    num += Distance(polyline.Vertices[num2 - 1], polyline.Vertices[num2]);
                    num2++;
                }
            }
        }
        list.Add(0f);
        float num3 = 0f;
        for (int i = first + 1; i < last; i++)
        {
            num3 += Distance(polyline.Vertices[i - 1], polyline.Vertices[i]);
            if (num != 0f)
            {
                list.Add(num3 / num);
            }
            else
            {
                list.Add(0f);
            }
        }
        list.Add(1f);
        return list;
    }

    /// <summary>
    /// Builds a straight-line cubic from the first two vertices. The inner controls lie at one
    /// third and two thirds of the chord. Identical vertices make the length 0, and the unit
    /// direction becomes NaN.
    /// </summary>
    public static Lorderia.Framework.Shapes.LorderiaPolyline CalLorderiaPolyline1(Lorderia.Framework.Shapes.LorderiaPolyline t_lorderiaPolyline)
    {
        float num = Distance(t_lorderiaPolyline.Vertices[0], t_lorderiaPolyline.Vertices[1]);
        Lorderia.Framework.Shapes.LorderiaPolyline line = new Lorderia.Framework.Shapes.LorderiaPolyline();
        Lorderia.Framework.Shapes.LorderiaPoint item = new Lorderia.Framework.Shapes.LorderiaPoint((t_lorderiaPolyline.Vertices[1].X - t_lorderiaPolyline.Vertices[0].X) / num, (t_lorderiaPolyline.Vertices[1].Y - t_lorderiaPolyline.Vertices[0].Y) / num);
        line.Vertices.Add(t_lorderiaPolyline.Vertices[0]);
        num /= 3f;
        Lorderia.Framework.Shapes.LorderiaPoint item2 = new Lorderia.Framework.Shapes.LorderiaPoint(t_lorderiaPolyline.Vertices[0].X + (item.X * num), t_lorderiaPolyline.Vertices[0].Y + (item.Y * num));
        line.Vertices.Add(item2);
        Lorderia.Framework.Shapes.LorderiaPoint point2 = new Lorderia.Framework.Shapes.LorderiaPoint(t_lorderiaPolyline.Vertices[0].X + ((2f * item.X) * num), t_lorderiaPolyline.Vertices[0].Y + ((2f * item.Y) * num));
        line.Vertices.Add(point2);
        // The end vertex is cloned but the start vertex is shared, so changing the start of the
        // result also changes the input.
        line.Vertices.Add(t_lorderiaPolyline.Vertices[1].Clone());
        return line;
    }

    /// <summary>
    /// Finds the inner vertex farthest from the curve at its parameter and reports it as the split
    /// point. parameters is indexed from first, so it must hold at least last-first+1 values. Using
    /// &lt;= means that among equal errors the later index wins.
    /// </summary>
    public static void ComputeMaxError(Lorderia.Framework.Shapes.LorderiaPolyline points, int first, int last, Lorderia.Framework.Shapes.LorderiaPolyline bezier, System.Collections.Generic.IList<float> parameters, ref float maxError, ref int splitPoint)
    {
        maxError = 0f;
        splitPoint = (last + first) / 2;
        if ((first >= 0) && ((first + 1) <= last))
        {
            int index = first + 1;
            while (index < last)
            {
                Lorderia.Framework.Shapes.LorderiaPoint point = CalLorderiaPoint(parameters[index - first], bezier);
                float num2 = Distance(points.Vertices[index], point);
                if (maxError <= num2)
                {
                    maxError = num2;
                    splitPoint = index;
                }
                index++;
            }
        }
        // A split closer than four vertices to either end falls back to the midpoint. Example:
        // first=0, last=10, worst at 2 gives split 5.
        if (((splitPoint - first) < 4) || ((last - splitPoint) < 4))
        {
            splitPoint = (last + first) / 2;
        }
    }

    /// <summary>
    /// Applies one Newton step to every parameter and clamps the result to 0 to 1. The returned
    /// list is aligned with first just like the input.
    /// </summary>
    public static System.Collections.Generic.IList<float> Reparameterize(Lorderia.Framework.Shapes.LorderiaPolyline points, int first, int last, System.Collections.Generic.IList<float> parameters, Lorderia.Framework.Shapes.LorderiaPolyline bezier)
    {
        System.Collections.Generic.List<float> list = new System.Collections.Generic.List<float>();
        for (int i = first; i <= last; i++)
        {
            float num3 = NewtonRaphsonRootFind(bezier, points.Vertices[i], parameters[i - first]);
            if (num3 < 0f)
            {
                num3 = 0f;
            }
            if (num3 > 1f)
            {
                num3 = 1f;
            }
            list.Add(num3);
        }
        return list;
    }
}
