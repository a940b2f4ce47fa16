/*
 * Replaces each cubic Bezier path in a shape list with circular arcs, or lines where no circle
 * fits, and passes every other shape through unchanged. ConvertToArcs cuts a path into four-point
 * segments and hands each to ConvertSegment. ConvertSegment asks FitArcs for one or two arcs
 * through the segment's start, midpoint and end, plus the largest radial gap between curve and
 * circle. If that gap is small enough, or the split depth reaches 4, the arcs are emitted;
 * otherwise the segment is halved by de Casteljau subdivision and each half is retried. Output
 * order follows input order and curve direction.
 */
using System;
using System.Collections.Generic;

using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Manipulator;
using System.Collections;

namespace Lorderia.Framework.Algorithms

{
    /// <summary>
    /// 将贝塞尔转化为弧线类
    /// </summary>
    public sealed class BezierToArcConverter
    {
        /// <summary>
        /// BezierToArcConvertor构造函数
        /// </summary>
        private BezierToArcConverter()
        { }//end BezierToArcConvertor构造函数

        /// <summary>
        /// 将贝塞尔转化为弧线函数
        /// </summary>
        public static void ConvertToArcs(List<LorderiaShape> inputShapeList, System.Collections.Generic.IList<LorderiaShape> outputShapeList, float minimumSegmentSize)
        {
            // Shapes are appended to outputShapeList in input order, and the list is never
            // cleared, so anything already in it stays ahead of the new shapes.
            foreach (LorderiaShape shape in inputShapeList)
            {

                // A Bezier path is never copied to the output itself; only the arcs and lines
                // built from its segments are added.
                if (shape.ShapeType == LorderiaShapeType.BezierPath)
                {
                    //得到bezier的坐标点数组
                    LorderiaBezierPath myBezierPath = (LorderiaBezierPath)shape;

                    //得到path中存在几个bezier
                    int bZ_Num = (myBezierPath.ControlPoints.Count - 1) / 3;

                    // Neighbouring segments share an end point, so n control points give (n-1)/3
                    // segments; for 7 points that is 2 segments using indices 0-3 and 3-6. Points
                    // that do not complete a group of three after the first, such as the 8th of 8,
                    // are not converted.
                    for (int i = 0; i < bZ_Num; i++)
                    {
                        // 拿到bezier的四个控制点
                        LorderiaPoint point0 = new LorderiaPoint(myBezierPath.ControlPoints[3 * i].X, myBezierPath.ControlPoints[3 * i].Y);
                        LorderiaPoint point1 = new LorderiaPoint(myBezierPath.ControlPoints[3 * i + 1].X, myBezierPath.ControlPoints[3 * i + 1].Y);
                        LorderiaPoint point2 = new LorderiaPoint(myBezierPath.ControlPoints[3 * i + 2].X, myBezierPath.ControlPoints[3 * i + 2].Y);
                        LorderiaPoint point3 = new LorderiaPoint(myBezierPath.ControlPoints[3 * i + 3].X, myBezierPath.ControlPoints[3 * i + 3].Y);

                        // Each segment starts at depth 0 over the full parameter span 0 to 1, with
                        // minimumSegmentSize used as the largest allowed gap between arc and
                        // curve.
                        ConvertSegment(0, 0.0, 1.0, point0, point1, point2, point3, outputShapeList, minimumSegmentSize);

                    }


                }
                else
                {
                    //不是bezier的图形直接加到listShape中
                    outputShapeList.Add(shape);
                }
            }
        }

        /// <summary>
        /// 将贝塞尔转化为弧线函数元
        /// </summary>
        private static void ConvertSegment(int depth, double startParam, double endParam, LorderiaPoint startPoint, LorderiaPoint control1, LorderiaPoint control2, LorderiaPoint endPoint, IList<LorderiaShape> shapeList, float maxDistance)
        {
            float maxMinorAxis = maxDistance;
            LorderiaEllipticalArc LorderiaTempEllipticalArc1;
            LorderiaEllipticalArc LorderiaTempEllipticalArc2;
            // FitArcs always creates the first arc; the second is non-null only when the midpoint
            // lies more than 90 degrees from an end point as seen from the fitted centre.
            double maxMinorAxisDist = FitArcs(startParam, endParam, startPoint, control1, control2, endPoint, out LorderiaTempEllipticalArc1, out LorderiaTempEllipticalArc2);

            //判断是否满足条件直接进行转换，不满足则分割为两段再进行判断
            if (maxMinorAxisDist < maxMinorAxis || depth == 4)
            {
                //弧线不存在则转换为直线
                if (LorderiaTempEllipticalArc1.MajorLength != 0)
                {
                    // MajorLength is the fitted radius, which is 0 when CalculateCircleCenter
                    // falls back to the start point for collinear points. In that case a straight
                    // line from startPoint to endPoint replaces the arc.
                    shapeList.Add(LorderiaTempEllipticalArc1);
                }
                else
                {
                    LorderiaLine tempLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                    tempLine.StartPoint = startPoint;
                    tempLine.EndPoint = endPoint;
                    shapeList.Add(tempLine);

                }
                // The second arc runs from the midpoint to the end, so it is added after the first
                // to keep the curve's direction.
                if (LorderiaTempEllipticalArc2 != null)
                {
                    shapeList.Add(LorderiaTempEllipticalArc2);
                }
                return;

            }
            else
            {
                //利用贝塞尔曲线的算法分割为两段曲线
                float tempX = (startPoint.X + control1.X) / 2;
                float tempY = (startPoint.Y + control1.Y) / 2;
                LorderiaPoint p12 = new LorderiaPoint(tempX, tempY);

                tempX = (startPoint.X + 2 * control1.X + control2.X) / 4;
                tempY = (startPoint.Y + 2 * control1.Y + control2.Y) / 4;
                LorderiaPoint p123 = new LorderiaPoint(tempX, tempY);

                // The five new points are the de Casteljau split at t = 0.5, and p1234 is the
                // curve point at t = 0.5. For start (0,0), controls (0,4) and (4,4), and end
                // (4,0), this gives p12 (0,2), p123 (1,3), p1234 (2,3), p234 (3,3) and p34 (4,2).
                tempX = (startPoint.X + 3 * (control1.X + control2.X) + endPoint.X) / 8;
                tempY = (startPoint.Y + 3 * (control1.Y + control2.Y) + endPoint.Y) / 8;
                LorderiaPoint p1234 = new LorderiaPoint(tempX, tempY);

                tempX = (control1.X + 2 * control2.X + endPoint.X) / 4;
                tempY = (control1.Y + 2 * control2.Y + endPoint.Y) / 4;
                LorderiaPoint p234 = new LorderiaPoint(tempX, tempY);

                tempX = (control2.X + endPoint.X) / 2;
                tempY = (control2.Y + endPoint.Y) / 2;
                LorderiaPoint p34 = new LorderiaPoint(tempX, tempY);

                //depth增加1一直递归直到递归出口
                double midParam = (startParam + endParam) / 2;
                // The left half is converted before the right half, so output keeps curve order.
                // Because the recursion stops at depth 4, one segment yields at most 16 pieces,
                // each covering 1/16 of the original parameter span.
                ConvertSegment(depth + 1, startParam, midParam, startPoint, p12, p123, p1234, shapeList, maxDistance);
                ConvertSegment(depth + 1, midParam, endParam, p1234, p234, p34, endPoint, shapeList, maxDistance);


            }

        }
        //Fit a circular arc through the start, middle and end points of the Bezier segment and
        //return the maximum distance between the arc and the Bezier curve.
        //算出贝塞尔曲线与过首、中、尾三点的圆弧之间的最大距离，将该距离数据返回
        private static double FitArcs(double startParam, double endParam, LorderiaPoint startPoint, LorderiaPoint control1, LorderiaPoint control2, LorderiaPoint endPoint, out LorderiaEllipticalArc t_EllipticalArc, out LorderiaEllipticalArc t_EllipticalArc2)
        {
            t_EllipticalArc = null;
            t_EllipticalArc2 = null;

            //half param to fit both ends
            float tempX = (startPoint.X + 3 * (control1.X + control2.X) + endPoint.X) / 8;
            // This midpoint uses the same formula as p1234 in ConvertSegment, which is the Bezier
            // point at t = 0.5.
            float tempY = (startPoint.Y + 3 * (control1.Y + control2.Y) + endPoint.Y) / 8;
            LorderiaPoint pointHalf = new LorderiaPoint(tempX, tempY);

            //find out the center of the circle through the three points
            LorderiaPoint pointCenter = CalculateCircleCenter(startPoint, pointHalf, endPoint);
            // The radius is measured to the start point only, and the deviation loop below
            // compares every sample against it.
            float confirmR = (float)Math.Sqrt((startPoint.X - pointCenter.X) * (startPoint.X - pointCenter.X) + (startPoint.Y - pointCenter.Y) * (startPoint.Y - pointCenter.Y));

            double myParam = 0;
            double result = 0;

            //if the middle point lies more than 90 degrees away from either end point,
            //we should set two arcs seperately
            if (DotProduct(startPoint, pointHalf, pointCenter) < 0 || DotProduct(pointHalf, endPoint, pointCenter) < 0)
            {
                // Splitting at the midpoint keeps each arc close to its own half of the curve when
                // one of the two angles from the centre exceeds 90 degrees. Both arcs share the
                // centre and radius, and the circular-arc manipulator and a RatioMinorMajor of 1
                // make them circles rather than ellipses.
                t_EllipticalArc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
                t_EllipticalArc2 = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
                t_EllipticalArc.Manipulator = ShapeFactory.GetManipulator(Lorderia.Framework.Shapes.Manipulator.LorderiaManipulatorType.CircularArc);
                t_EllipticalArc2.Manipulator = ShapeFactory.GetManipulator(Lorderia.Framework.Shapes.Manipulator.LorderiaManipulatorType.CircularArc);

                t_EllipticalArc.CenterPoint = pointCenter;
                t_EllipticalArc.MajorLength = confirmR;
                t_EllipticalArc.StartAngle = pointCenter.DirectionAngleTo(startPoint);
                t_EllipticalArc.SweepAngle = pointCenter.DirectionAngleTo(pointHalf) - t_EllipticalArc.StartAngle;
                t_EllipticalArc.RatioMinorMajor = 1;
                // The raw difference of two direction angles can exceed half a turn. Folding it
                // into [-π, π] makes the sweep take the shorter way round from start to end, so
                // its sign gives the turning direction.
                if (t_EllipticalArc.SweepAngle > Math.PI)
                {
                    t_EllipticalArc.SweepAngle = t_EllipticalArc.SweepAngle - 2 * (float)Math.PI;
                }
                else if (t_EllipticalArc.SweepAngle < -Math.PI)
                {
                    t_EllipticalArc.SweepAngle = t_EllipticalArc.SweepAngle + 2 * (float)Math.PI;
                }

                t_EllipticalArc2.CenterPoint = pointCenter;
                t_EllipticalArc2.MajorLength = confirmR;
                t_EllipticalArc2.StartAngle = pointCenter.DirectionAngleTo(pointHalf);
                t_EllipticalArc2.SweepAngle = pointCenter.DirectionAngleTo(endPoint) - t_EllipticalArc2.StartAngle;
                t_EllipticalArc2.RatioMinorMajor = 1;
                if (t_EllipticalArc2.SweepAngle > Math.PI)
                {
                    t_EllipticalArc2.SweepAngle = t_EllipticalArc2.SweepAngle - 2 * (float)Math.PI;
                }
                else if (t_EllipticalArc2.SweepAngle < -Math.PI)
                {
                    t_EllipticalArc2.SweepAngle = t_EllipticalArc2.SweepAngle + 2 * (float)Math.PI;
                }


            }
            else
            {
                // When both angles are within 90 degrees, one arc from the start straight to the
                // end point covers the whole segment.
                t_EllipticalArc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
                t_EllipticalArc.Manipulator = ShapeFactory.GetManipulator(Lorderia.Framework.Shapes.Manipulator.LorderiaManipulatorType.CircularArc);
                t_EllipticalArc.CenterPoint = pointCenter;
                t_EllipticalArc.MajorLength = confirmR;
                t_EllipticalArc.StartAngle = pointCenter.DirectionAngleTo(startPoint);
                t_EllipticalArc.SweepAngle = pointCenter.DirectionAngleTo(endPoint) - t_EllipticalArc.StartAngle;
                t_EllipticalArc.RatioMinorMajor = 1;
                if (t_EllipticalArc.SweepAngle > Math.PI)
                {
                    t_EllipticalArc.SweepAngle = t_EllipticalArc.SweepAngle - 2 * (float)Math.PI;
                }
                else if (t_EllipticalArc.SweepAngle < -Math.PI)
                {
                    t_EllipticalArc.SweepAngle = t_EllipticalArc.SweepAngle + 2 * (float)Math.PI;
                }
                t_EllipticalArc2 = null;
            }

            // The centre equals the start point only in the collinear fallback. Returning 0 makes
            // ConvertSegment accept the segment at once, and because the radius there is 0 it
            // emits a straight line.
            if (t_EllipticalArc.CenterPoint.EqualXY(startPoint) == true)
            {
                return 0;

            }

            //Calculate max distance
            double intern = (endParam - startParam) / 100;
            // Accumulated floating-point steps can add one extra sample just past 1.
            while (myParam < 1)
            {
                // Sampling starts at t = intern, not 0, and uses the segment's local control
                // points over 0 to 1. The step is (endParam-startParam)/100, so depth 0 uses steps
                // of 0.01 (about 100 samples) and depth 4 uses steps of 1/1600 (about 1600
                // samples).
                myParam = myParam + intern;
                LorderiaPoint pointTemp = EvaluateBezier(myParam, startPoint, control1, control2, endPoint);
                double tempRedius = Math.Sqrt((pointTemp.X - pointCenter.X) * (pointTemp.X - pointCenter.X) + (pointTemp.Y - pointCenter.Y) * (pointTemp.Y - pointCenter.Y));
                // The deviation is the largest absolute difference between a sample's distance to
                // the centre and the fitted radius, in the points' own units.
                result = Math.Max(result, Math.Abs(tempRedius - confirmR));
            }
            return result;

        }

        //calculate the center of circle
        private static LorderiaPoint CalculateCircleCenter(LorderiaPoint firstPoint, LorderiaPoint secondPoint, LorderiaPoint thirdPoint)
        {
            // The centre is where the perpendicular bisectors of the first-second and second-third
            // chords meet, solved by Cramer's rule. For points (0,0), (1,1) and (2,0), the
            // determinant temp is -2 and the centre comes out as (1,0), with radius 1.
            float a = secondPoint.Y - firstPoint.Y;
            float b = firstPoint.X - secondPoint.X;
            float c = thirdPoint.Y - secondPoint.Y;
            float d = secondPoint.X - thirdPoint.X;
            float e = a * (firstPoint.Y + secondPoint.Y) / 2 - b * (firstPoint.X + secondPoint.X) / 2;
            float f = c * (secondPoint.Y + thirdPoint.Y) / 2 - d * (secondPoint.X + thirdPoint.X) / 2;

            float temp = a * d - c * b;
            float fx = firstPoint.X;
            float fy = firstPoint.Y;
            // A near-zero determinant means the three points are collinear or coincide. The first
            // point is then returned as the centre, which FitArcs detects through EqualXY.
            if (Math.Abs(temp) > 1e-6f)
            {
                fx = (c * e - a * f) / temp;
                fy = (d * e - f * b) / temp;
            }
            LorderiaPoint result = new LorderiaPoint(fx, fy);
            return result;
        }

        //计算三次贝塞尔曲线在参数param处的点
        private static LorderiaPoint EvaluateBezier(double param, LorderiaPoint startPoint, LorderiaPoint control1, LorderiaPoint control2, LorderiaPoint endPoint)
        {
            // This is the Bernstein form of a cubic Bezier, computed in double and then narrowed
            // to float. At param 0.5 it gives the same point as the midpoint formula in FitArcs.
            double tempx = Math.Pow(1 - param, 3) * startPoint.X + 3 * Math.Pow(1 - param, 2) * param * control1.X + 3 * param * param * (1 - param) * control2.X + param * param * param * endPoint.X;
            double tempy = Math.Pow(1 - param, 3) * startPoint.Y + 3 * Math.Pow(1 - param, 2) * param * control1.Y + 3 * param * param * (1 - param) * control2.Y + param * param * param * endPoint.Y;
            LorderiaPoint resultPoint = new LorderiaPoint((float)tempx, (float)tempy);
            return resultPoint;

        }

        //计算两点相对于原点的向量点积
        private static double DotProduct(LorderiaPoint firstPoint, LorderiaPoint secondPoint, LorderiaPoint origin)
        {
            double tempx1 = firstPoint.X - origin.X;
            double tempx2 = secondPoint.X - origin.X;
            double tempy1 = firstPoint.Y - origin.Y;
            double tempy2 = secondPoint.Y - origin.Y;
            // A negative result means the two points lie more than 90 degrees apart as seen from
            // the origin point. A zero result means they are perpendicular, or one of them
            // coincides with the origin.
            double finalT = (tempx1 * tempx2 + tempy1 * tempy2);

            return finalT;
        }
    }//end BezierToArcConvertor
}
