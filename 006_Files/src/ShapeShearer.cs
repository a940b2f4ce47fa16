/*
 * Applies a horizontal shear of del degrees to shapes, so each point (x, y) becomes (x +
 * y·tan(del), y). ShearShape dispatches on shape type: polylines and lines are changed point by
 * point in place, and dots are sheared through a matrix on a copy whose coordinates are then
 * written back. Circular arcs are rebuilt as ellipses by doGiaEllipticalArcCorrect and copied back
 * field by field. Elliptical arcs that are not circles, and any other shape type, throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using System.Drawing.Drawing2D;

/// <summary>
/// 図形の傾きをせん断により戻す
/// </summary>
internal static class ShapeShearer
{
    /// <summary>
    /// 図形の傾きを戻す
    /// </summary>
    /// <param name="father"></param>
    /// <param name="del"></param>
    public static void ShearShapes(List<IxtadorShape> father, float del)
    {
        IxtadorShape prev = null;
        // Shapes are changed in list order, so an unsupported shape stops the loop after the
        // earlier ones have already been sheared.
        foreach (IxtadorShape child in father)
        {
            prev = child;
            ShearShape(prev, del);
        }
    }
    public static void ShearShape(IxtadorShape shape, float del)
    {
        switch (shape.ShapeType)
        {
            case IxtadorShapeType.IxtadorPolylineType:
                IxtadorPolyline polyline = (IxtadorPolyline)shape;
                doIxtadorPolylineCorrect(polyline, del);
                break;
            case IxtadorShapeType.IxtadorLineType:
                IxtadorLine line = (IxtadorLine)shape; 
                doIxtadorLineCorrect(line, del);
                break;
            case IxtadorShapeType.IxtadorDotType:
                IxtadorDot dot = (IxtadorDot)shape;
                IxtadorDot d_dot = doIxtadorDotCorrect(dot, del);
                dot.X = d_dot.X;
                dot.Y = d_dot.Y;
                break;
            case IxtadorShapeType.EllipticalArcType:
                IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
                // Only a circle (ratio exactly 1.0) is handled, because the ellipse formulas below
                // assume its equation is x² + y² = r².
                if (arc.RatioMinorMajor == 1.0)
                {
                    IxtadorEllipticalArc d_arc = doGiaEllipticalArcCorrect(arc, del);
                    arc.CenterPoint.X = d_arc.CenterPoint.X;
                    arc.CenterPoint.Y = d_arc.CenterPoint.Y;
                    arc.MajorLength = d_arc.MajorLength;
                    arc.RatioMinorMajor = d_arc.RatioMinorMajor;
                    arc.AxisAngle = d_arc.AxisAngle;
                    arc.StartAngle = d_arc.StartAngle;
                    arc.SweepAngle = d_arc.SweepAngle;
                    arc.Manipulator = d_arc.Manipulator;
                }
                else
                {
                    throw new NotImplementedException("Invalid ShapeType Error" + shape.ShapeType.ToString());
                }
                break;
            default:
                throw new NotImplementedException("Invalid ShapeType Error" + shape.ShapeType.ToString());
        }
    }
    /// <summary>
    /// ポリラーラインタイプの図形の傾きを戻す
    /// </summary>
    /// <param name="polyline"></param>
    /// <param name="del"></param>
    private static void doIxtadorPolylineCorrect(IxtadorPolyline polyline, float del)
    {
        IxtadorPoint prev = null;
        foreach (IxtadorPoint child in polyline.Vertices)
        {
            prev = child;
            doIxtadorPointCorrect(prev, del);
        }
    }
    /// <summary>
    /// ラインタイプの図形の傾きを戻す
    /// </summary>
    /// <param name="line"></param>
    /// <param name="del"></param>
    private static void doIxtadorLineCorrect(IxtadorLine line, float del)
    {
        IxtadorLine shadow = line;
        doIxtadorPointCorrect(shadow.StartPoint, del);
        doIxtadorPointCorrect(line.EndPoint, del); 
    }
    /// <summary>
    /// ポイントタイプの図形の傾きを戻す
    /// </summary>
    /// <param name="point"></param>
    /// <param name="del"></param>
    private static void doIxtadorPointCorrect(IxtadorPoint point, float del)
    {
        IxtadorPoint shadow = point;
        // Points keep their y and shift x in proportion to y. For del = 45, the point (2, 3)
        // becomes (5, 3).
        shadow.X += (float)(shadow.Y * Math.Tan(del * Math.PI / 180.0));
    }
    /// <summary>
    /// 真円タイプの図形の傾きを戻す
    /// </summary>
    /// <param name="arc"></param>
    /// <param name="del"></param>
    /// <returns></returns>
    private static IxtadorEllipticalArc doGiaEllipticalArcCorrect(IxtadorEllipticalArc arc, float del)
    {
        IxtadorEllipticalArc d_arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArcType);
        IxtadorEllipticalArc s_arc = (IxtadorEllipticalArc)arc.Clone();

        double EPS = 6.0;
        // Converts the degree angle del to radians before taking its tangent.
        double coef = Math.Tan(del * Math.PI / 180.0); // del radian法
        double a, b, c, f;
        double angle, root, major, minor;
        double n, p, x, y;
        double start, end;

        // EPS becomes 10⁻⁶ and, after squaring, 10⁻¹², which is the threshold for a sweep that has
        // collapsed to zero.
        EPS = 1.0 / Math.Pow(10.0, EPS);
        EPS *= EPS;

        if (s_arc.AxisAngle != 0.0f)
        {
            // Adding AxisAngle makes the start angle absolute, so the sheared start point is
            // computed in unrotated coordinates.
            s_arc.StartAngle += s_arc.AxisAngle;
        }

        // a, b, c and f are the coefficients of the sheared circle's quadratic equation, with f =
        // -r².
        a = 1.0;
        b = coef;
        c = 1.0 + b * b;
        f = -s_arc.MajorLength * s_arc.MajorLength;

        // 長軸の角度と長軸・短軸半径を計算する
        angle = Math.Atan(2.0 * b / (c - a)) / 2.0;
        root = Math.Sqrt(1.0 + 4.0 * b * b / ((a - c) * (a - c)));
        major = Math.Sqrt(2.0 * (f * b * b - a * c * f) / ((b * b - a * c) * ((c - a) * root - c - a)));
        minor = Math.Sqrt(2.0 * (f * b * b - a * c * f) / ((b * b - a * c) * ((a - c) * root - c - a)));

        n = Math.Pow(major * Math.Cos(angle), 2.0);
        p = Math.Pow(major * Math.Sin(angle), 2.0);
        // minor/majior比
        d_arc.MajorLength = (float)Math.Sqrt(n + p);
        d_arc.RatioMinorMajor = (float)(minor / major);

        // The start point (r·cos t, r·sin t) is sheared to (r·cos t + coef·r·sin t, r·sin t), and
        // Atan2 gives its polar angle.
        p = s_arc.MajorLength * Math.Sin(s_arc.StartAngle);
        x = p * coef;
        y = s_arc.MajorLength * Math.Cos(s_arc.StartAngle) + x;

        start = Math.Atan2(p, y);

        p = s_arc.MajorLength * Math.Sin(s_arc.StartAngle + s_arc.SweepAngle);
        x = p * coef;
        y = s_arc.MajorLength * Math.Cos(s_arc.StartAngle + s_arc.SweepAngle) + x;

        end = Math.Atan2(p, y);

        // Angles are moved into [0, 2π) so that subtracting the axis angle measures from the
        // ellipse's major axis.
        start = (start < 0) ? 2 * Math.PI + start : start;
        end = (end < 0) ? 2 * Math.PI + end : end;
        angle = (angle < 0) ? 2 * Math.PI + angle : angle;

        // Difference between major radius angle and the start/end angles
        start -= angle;
        end -= angle;

        d_arc.CenterPoint.X = 0.0F;
        d_arc.CenterPoint.Y = 0.0F;

        d_arc.AxisAngle = (float)angle;
        // Polar angles are turned into the ellipse's parametric angles, and the sweep is taken as
        // end minus start.
        d_arc.StartAngle = (float)SweepAngleConvertion(start, d_arc);
        d_arc.SweepAngle = (float)SweepAngleConvertion(end, d_arc) - d_arc.StartAngle;

        // The sweep sign is forced to match the original arc. A sweep whose square is at most
        // 10⁻¹² becomes a full 2π ellipse with the full-ellipse manipulator.
        if ((s_arc.SweepAngle > 0) && (d_arc.SweepAngle < 0))
            d_arc.SweepAngle += (float)(Math.PI * 2);
        else if ((s_arc.SweepAngle < 0) && (d_arc.SweepAngle > 0))
            d_arc.SweepAngle -= (float)(Math.PI * 2);
        else if ((d_arc.SweepAngle * d_arc.SweepAngle) <= EPS)
        {
            //delta is too small, gea cut the arc
            d_arc.SweepAngle = (float)(Math.PI * 2);
            d_arc.Manipulator = ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.EllipticalArcFullManipulatorType);
        }

        // The ellipse is built at the origin, then Move receives the sheared centre (x + y·coef,
        // y).
        d_arc.Move((float)(s_arc.CenterPoint.X + s_arc.CenterPoint.Y * coef), s_arc.CenterPoint.Y);
        return d_arc;

    }
    /// <summary>
    /// 変更された座標に合わせてSweepAngleを計算する
    /// </summary>
    /// <param name="radian"></param>
    /// <param name="arc"></param>
    /// <returns></returns>
    private static double SweepAngleConvertion(double radian, IxtadorEllipticalArc arc)
    {
        // Angles at or below -π are raised by 2π first.
        if (radian <= -Math.PI)
        {
            radian += Math.PI * 2.0;
        }
        // tan(param) = tan(polar)/ratio, and the branches restore the quadrant that Atan loses.
        // For example, 3π/4 with ratio 0.5 gives atan(-2) + π ≈ 2.034 rad.
        if ((radian >= 0.0) && (radian <= Math.PI / 2.0))
        {
            return Math.Atan(Math.Tan(radian) / arc.RatioMinorMajor);   
        }
        else if ((radian > Math.PI / 2.0) && (radian <= Math.PI))
        {
            return Math.Atan(Math.Tan(radian) / arc.RatioMinorMajor) + Math.PI; 
        }
        else if (((radian > Math.PI) && (radian <= Math.PI * 3.0 / 2.0)) || ((radian > -Math.PI) && (radian <= -Math.PI / 2.0)))
        {
            return Math.Atan(Math.Tan(radian) / arc.RatioMinorMajor) + Math.PI;
        }
        else
        {
            return Math.Atan(Math.Tan(radian) / arc.RatioMinorMajor) + Math.PI * 2.0;
        }
    }
    
    /// <summary>
    /// ドットタイプの図形の傾きを戻す
    /// </summary>
    /// <param name="dot"></param>
    /// <param name="del"></param>
    /// <returns></returns>
    private static IxtadorDot doIxtadorDotCorrect(IxtadorDot dot, float del)
    {
        double coef = Math.Tan(del * Math.PI / 180.0);
        IxtadorDot d_dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorDotType);
        IxtadorPoint point = new IxtadorPoint(dot.X, dot.Y);

        Matrix matrix = null;
        try
        {
            matrix = new Matrix();
            // Shears along x by coef with no y shear, the same tangent used by the point method.
            matrix.Shear((float)coef, 0.0f);
            point.Transform(matrix);
            d_dot.X = point.X;
            d_dot.Y = point.Y;
        }
        finally
        {
            if (matrix != null)
            {
                matrix.Dispose();
            }
        }

        return d_dot;
    }

}
