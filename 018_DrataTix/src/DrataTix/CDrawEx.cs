/*
 * Static geometry and drawing helpers for a 2-D drawing view, plus routines that turn shapes and
 * hatch settings into fill point data. The measuring methods (angles, distances, point-to-segment
 * tests) and the mirror and rotate transforms work on plain coordinates, and the transforms
 * rewrite points in place through ref parameters. The drawing methods wrap Graphics calls for
 * lines, arcs, selection boxes and aligned strings. The hatch path starts at UpdateLoadedData,
 * which reads shape boundaries, turns them into segment-endpoint pairs through GetVertices and
 * GetPolyPoints, and hands them to the hatch algorithms. The older variants and GetTextHatchData
 * instead decode a flat float record stream of move and line steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using LORDERIA.ObjectLibrary;
using System.Drawing.Drawing2D;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Hatch;
using HatchLineBorderGapDirection = Lorderia.Framework.Hatch.HatchLineBorderGapDirection;
using System.Windows.Forms;

namespace DrataTix
{
    /// <summary>
    /// Declares no fields, so its own methods share no state between calls; the hatch methods do
    /// depend on parameters held by HatchAlgorithms, which are set just before each use.
    /// </summary>
    public class CDrawEx
    {

        /// <summary>
        /// Has nothing to initialise; every public member is static.
        /// </summary>
        public CDrawEx()
        { }
        #region "角度获取" //
        /// <summary>
        /// Returns the direction from ptBase to ptTarget in degrees, from 0 up to but not including
        /// 360 for distinct points. It takes the acute angle from asin(|dy| / length) and then
        /// places it in the quadrant given by the signs of dx and dy. Example: target minus base =
        /// (-1, 1) gives asin(0.707) = 45, and the second branch makes it 180 - 45 = 135; (1, -1)
        /// gives 360 - 45 = 315.
        /// </summary>
        public static double GetAngle(LORDERIAPointEx ptBase, LORDERIAPointEx ptTarget)
        {
            float dx = (float)(ptTarget.X - ptBase.X);
            float dy = (float)(ptTarget.Y - ptBase.Y);

            // The square root of dy squared is |dy|, so temp is the sine of the angle to the X
            // axis with its sign dropped; the branches below restore the quadrant.
            float temp = (float)Math.Sqrt(Math.Pow(dy, 2)) / (float)Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
            float angle = (float)Math.Asin(temp);
            // Axis cases land on fixed results: dx = 0 with dy < 0 takes the third branch, π +
            // π/2, so 270; dx < 0 with dy = 0 gives π - 0, so 180; dx > 0 with dy = 0 gives 0.
            if (dx >= 0 && dy >= 0)
                angle = (float)Math.Asin(temp);
            else if (dx < 0 && dy >= 0)
                angle = (float)Math.PI - angle;
            else if (dx <= 0 && dy < 0)
                angle = (float)Math.PI + angle;
            else if (dx > 0 && dy < 0)
                angle = (float)Math.PI * 2 - angle;
            // Converts radians to degrees in float arithmetic, so the result carries single
            // precision even though the method returns double.
            return (angle / (float)Math.PI * 180);
        }

        //--------------------------------------
        public static float GetAngle(LorderiaPoint ptBase, LorderiaPoint ptTarget)
        {
            float dx = (float)(ptTarget.X - ptBase.X);
            float dy = (float)(ptTarget.Y - ptBase.Y);
            // Coincident points return 360 instead of dividing by a zero length, while a target
            // straight along +X returns 0, so callers can tell the two cases apart. Otherwise the
            // quadrant logic matches the overload above.
            if (dx == 0 && dy == 0)
                return 360;

            float temp = (float)Math.Sqrt(Math.Pow(dy, 2)) / (float)Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
            float angle = (float)Math.Asin(temp);
            if (dx >= 0 && dy >= 0)
                angle = (float)Math.Asin(temp);
            else if (dx < 0 && dy >= 0)
                angle = (float)Math.PI - angle;
            else if (dx <= 0 && dy < 0)
                angle = (float)Math.PI + angle;
            else if (dx > 0 && dy < 0)
                angle = (float)Math.PI * 2 - angle;
            return (angle / (float)Math.PI * 180);
        }
        #endregion
        /// <summary>
        /// The centre of rect; for (10, 20, 30, 40) it is (10 + 15, 20 + 20) = (25, 40).
        /// </summary>
        public static PointF CenterPoint(RectangleF rect)
        {
            PointF CenterPoint = new PointF(
                   (rect.Left + rect.Width / 2),
                   (rect.Top + rect.Height / 2));
            return CenterPoint;
        }

        /// <summary>
        /// Returns a rectangle with rect1's size whose centre sits on rect2's centre; rect1's own
        /// position is ignored. Example: rect1 10 x 4 and rect2 (0, 0, 100, 50), whose centre is
        /// (50, 25), give (45, 23, 10, 4).
        /// </summary>
        public static RectangleF Center(RectangleF rect1, RectangleF rect2)
        {
            System.Drawing.PointF CenterPoint = new PointF(
                   (rect2.Left + rect2.Width / 2),
                   (rect2.Top + rect2.Height / 2));

            // 执行居中操作

            RectangleF rect = new RectangleF(CenterPoint.X - rect1.Width / 2,
                CenterPoint.Y - rect1.Height / 2, rect1.Width, rect1.Height);
            return rect;
        }
        /// <summary>
        /// Keeps rect's size and moves it so its centre lands on point; a 20 x 10 rect about (5, 5)
        /// becomes (-5, 0, 20, 10).
        /// </summary>
        public static RectangleF Center(RectangleF rect, PointF point)
        {

            // 执行居中操作

            return new RectangleF(point.X - rect.Width / 2, point.Y - rect.Height / 2, rect.Width, rect.Height);
        }

        public static PointF MidPoint(PointF pt1, PointF pt2)
        {
            // Averages the coordinates; (0, 0) and (10, 4) give (5, 2).
            return new PointF((pt1.X + pt2.X) / 2, (pt1.Y + pt2.Y) / 2);
        }


        #region "距离计算" //
        //功能：计算两点间距离
        //返回：两点间距离
        public static double Distance(double X1, double Y1, double X2, double Y2)
        {
            // Plain Euclidean distance; the overloads below differ only in point type and in
            // narrowing the result to float.
            return Math.Sqrt((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1));
        }

        //功能：计算两点间距离
        //返回：两点间距离
        public static float Distance(PointF pt1, PointF pt2)
        {
            return (float)Math.Sqrt((pt2.X - pt1.X) * (pt2.X - pt1.X) + (pt2.Y - pt1.Y) * (pt2.Y - pt1.Y));
        }

        //功能：计算两点间距离
        //返回：两点间距离
        public static float Distance(LORDERIAPointEx pt1, LORDERIAPointEx pt2)
        {
            return (float)Math.Sqrt((pt2.X - pt1.X) * (pt2.X - pt1.X) + (pt2.Y - pt1.Y) * (pt2.Y - pt1.Y));
        }

        public static float Distance(LorderiaPoint pt1, LorderiaPoint pt2)
        {
            return (float)Math.Sqrt((pt2.X - pt1.X) * (pt2.X - pt1.X) + (pt2.Y - pt1.Y) * (pt2.Y - pt1.Y));
        }

        #endregion

        /// <summary>
        /// Distance from (ex, ey) to the segment from (x1, y1) to (x2, y2). The perpendicular
        /// height a is twice the triangle area over the segment length m. b and dis are the legs
        /// from each endpoint to the foot of that perpendicular, found by Pythagoras. If either leg
        /// is longer than the segment, the foot lies beyond an end, and the nearer endpoint
        /// distance is returned instead.
        /// </summary>
        public static double dis_ptoline(double x1, double y1, double x2, double y2, double ex, double ey)
        {
            double dis;
            double a, b, c, l;
            double m = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            c = Math.Sqrt((x2 - ex) * (x2 - ex) + (y2 - ey) * (y2 - ey));
            l = Math.Sqrt((x1 - ex) * (x1 - ex) + (y1 - ey) * (y1 - ey));
            // Example: segment (0, 0)-(10, 0) and point (5, 3) give a cross product of 30 and an
            // area of 15, so a = 15 * 2 / 10 = 3.
            a = area_triangle(x1, y1, x2, y2, ex, ey) * 2 / m;
            b = Math.Sqrt(l * l - a * a);
            dis = Math.Sqrt(c * c - a * a);
            // Continuing the example, b = dis = sqrt(34 - 9) = 5, and neither exceeds 10, so 3 is
            // returned. For point (15, 3), b = sqrt(234 - 9) = 15 > 10, so the smaller of l ≈ 15.3
            // and c ≈ 5.83 is returned.
            if ((b > m) || (dis > m))
            {
                if (l > c) return c; else return l;
            }
            else return a;
        }

        /// <summary>
        /// Cross product of the vectors from (x0, y0) to the first and second points. Its sign
        /// gives the turning direction of the three points, and its magnitude is twice the area of
        /// their triangle.
        /// </summary>
        private static double xmult(double x1, double y1, double x2, double y2, double x0, double y0)
        {//<<<叉积
            return (x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0);
        }

        /// <summary>
        /// Halving the absolute cross product makes the area independent of the order of the three
        /// points.
        /// </summary>
        private static double area_triangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {//<<<面积公式
            return Math.Abs(xmult(x1, y1, x2, y2, x3, y3)) / 2;
        }

        //--------------------------------------
        public static double DistancePoint_Line(double x1, double y1, double x2, double y2, double targetx, double targety)
        {
            // Measures the distance to the infinite line through the two points, not to the
            // segment, so a point far beyond an end still gets only its perpendicular distance.
            double distance = 0;
            double n = 0;
            double m = 0;
            // A vertical line has no slope, so the distance is just the horizontal gap to it.
            if (x1 == x2)
            {
                distance = Math.Abs(targetx - x1);
                return distance;
            }
            else
            {
                // n is the slope and m the intercept of y = n x + m, and the distance is |n x - y
                // + m| / sqrt(n² + 1). Example: (0, 0)-(4, 2) gives n = 0.5 and m = 0, so target
                // (0, 5) is 5 / 1.118 ≈ 4.47 away.
                n = ((y2 - y1) / (x2 - x1));
                m = ((y1 * x2 - x1 * y2) / (x2 - x1));
                distance = Math.Abs(n * targetx - targety + m) / Math.Sqrt(n * n + 1);
                return distance;
            }
        }
        //--------------------------------------
        public static void DrawLine(Graphics g, Color crColor, int nWidth, PointF ptStart, PointF ptEnd)
        {
            // Builds a pen of crColor and nWidth for each call; the other overloads without a
            // colour use the shared blue system pen, one unit wide.
            g.DrawLine(new Pen(crColor, nWidth), ptStart, ptEnd);
        }

        public static void DrawLine(Graphics g, PointF ptStart, PointF ptEnd)
        {
            // Pens.Blue is shared, so these overloads always draw blue lines one unit wide.
            g.DrawLine(Pens.Blue, ptStart, ptEnd);
        }

        public static void DrawLine(Graphics g, Point_t ptStart, Point_t ptEnd)
        {
            g.DrawLine(Pens.Blue,
                ptStart.x,
                ptStart.y,
                ptEnd.x,
                (float)ptEnd.y);
        }


        public static void DrawLine(Graphics g, PointF_t ptStart, PointF_t ptEnd)
        {
            g.DrawLine(Pens.Blue,
                ptStart.x,
                ptStart.y,
                ptEnd.x,
                ptEnd.y);
        }

        public static void DrawLine(Graphics g, Color crColor, int nWidth, PointF_t ptStart, PointF_t ptEnd)
        {
            g.DrawLine(new Pen(crColor, nWidth),
                ptStart.x,
                ptStart.y,
                ptEnd.x,
                ptEnd.y);
        }
        //-------------------------------------------------------
        /// <summary>
        /// 画圆
        /// </summary>
        /// <param name="g"></param>
        /// <param name="crColor"></param>
        /// <param name="nWidth"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        public static void DrawCircle(Graphics g, Color crColor, int nWidth, float x, float y, float width, float heigth, int startAngle, int sweepAngle)
        {
            // Draws only the arc of the ellipse bounded by (x, y, width, heigth), starting at
            // startAngle and sweeping sweepAngle degrees as GDI+ measures them, clockwise from the
            // X axis. A full circle needs a sweep of 360 and equal width and heigth.
            g.DrawArc(new Pen(crColor, nWidth), x, y, width, heigth, startAngle, sweepAngle);
        }

        public static void DrawArc(Graphics g, Color crColor, int nWidth, float x, float y, float width, float heigth, float startAngle, float sweepAngle)
        {
            g.DrawArc(new Pen(crColor, nWidth), x, y, width, heigth, startAngle, sweepAngle);
        }

        public static void DrawEllipe(Graphics g, Color crColor, int nWidth, float x, float y, float width, float heigth)
        {
            g.DrawEllipse(new Pen(crColor, nWidth), x, y, width, heigth);
        }

        public static void DrawRegularPolygon(Graphics g, Color crColor, int nWidth, GraphicsPath graphicspath)
        {
            // Strokes whatever figures the path already holds; the polygon's shape must be built
            // into graphicspath beforehand.
            g.DrawPath(new Pen(crColor, nWidth), graphicspath);
        }

        public static void DrawBCurve(Graphics g, Color crColor, int nWidth, PointF[] point)
        {
            // DrawCurve draws a cardinal spline that passes through every point in order, unlike
            // the Bezier method below, where the inner points act as control points.
            g.DrawCurve(new Pen(crColor, nWidth), point);
        }

        public static void DrawBezierCurve(Graphics g, Color crColor, int nWidth, PointF[] point)
        {
            // DrawBeziers needs 1 + 3n points: a start point, then two control points and an end
            // point per segment, each end point starting the next segment; other counts make GDI+
            // throw.
            g.DrawBeziers(new Pen(crColor, nWidth), point);
        }

        //--------Draw Rect Window for mouse selection--------
        public static void DrawRectangle(Graphics g, LORDERIAPointEx pt1, LORDERIAPointEx pt2)
        {
            // Drawn as four separate edges between the two corners, so pt1 and pt2 may be either
            // pair of opposite corners in either order, as a drag in any direction produces.
            g.DrawLine(Pens.Blue, (float)pt1.X, (float)pt1.Y, (float)pt2.X, (float)pt1.Y);
            g.DrawLine(Pens.Blue, (float)pt1.X, (float)pt1.Y, (float)pt1.X, (float)pt2.Y);
            g.DrawLine(Pens.Blue, (float)pt2.X, (float)pt1.Y, (float)pt2.X, (float)pt2.Y);
            g.DrawLine(Pens.Blue, (float)pt1.X, (float)pt2.Y, (float)pt2.X, (float)pt2.Y);
        }
        public static void DrawRectangle(Graphics g, PointF_t pt1, PointF_t pt2)
        {
            // The same four-edge box for PointF_t corners.
            g.DrawLine(Pens.Blue, pt1.x, pt1.y, pt2.x, pt1.y);
            g.DrawLine(Pens.Blue, pt1.x, pt1.y, pt1.x, pt2.y);
            g.DrawLine(Pens.Blue, pt2.x, pt1.y, pt2.x, pt2.y);
            g.DrawLine(Pens.Blue, pt1.x, pt2.y, pt2.x, pt2.y);
        }

        public static void DrawSelectionBox(Graphics g, PointF_t pt1, PointF_t pt2)
        {
            // Red variant of the same four-edge box; the next two methods take the pen from the
            // caller, so colour, width and dash style are the caller's choice.
            g.DrawLine(Pens.Red, pt1.x, pt1.y, pt2.x, pt1.y);
            g.DrawLine(Pens.Red, pt1.x, pt1.y, pt1.x, pt2.y);
            g.DrawLine(Pens.Red, pt2.x, pt1.y, pt2.x, pt2.y);
            g.DrawLine(Pens.Red, pt1.x, pt2.y, pt2.x, pt2.y);
        }

        public static void DrawSelectionBox(Graphics g, Pen pen, PointF_t pt1, PointF_t pt2)
        {
            g.DrawLine(pen, pt1.x, pt1.y, pt2.x, pt1.y);
            g.DrawLine(pen, pt1.x, pt1.y, pt1.x, pt2.y);
            g.DrawLine(pen, pt2.x, pt1.y, pt2.x, pt2.y);
            g.DrawLine(pen, pt1.x, pt2.y, pt2.x, pt2.y);
        }
        public static void DrawSelectionBound(Graphics g, Pen apen, PointF_t pt1, PointF_t pt2)
        {
            g.DrawLine(apen, pt1.x, pt1.y, pt2.x, pt1.y);
            g.DrawLine(apen, pt1.x, pt1.y, pt1.x, pt2.y);
            g.DrawLine(apen, pt2.x, pt1.y, pt2.x, pt2.y);
            g.DrawLine(apen, pt1.x, pt2.y, pt2.x, pt2.y);
        }
        //------------------------------------------------------------
        #region "String for KeyWord Shape's KeyWord attribute "
        public static void DrawString_MidCenter(Graphics g, string str, Font font, Brush brush, RectangleF rt)
        {
            // Centres the text horizontally through the StringFormat and vertically by moving the
            // layout box down by half the box height minus half the measured text height, the
            // latter cut to a whole number.
            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Center;

            // 获取字符串总长度
            int nStrlen = str.Length;

            // Measured with the box size as the layout limit, so any wrapping is included in the
            // measured height.
            SizeF str_size = g.MeasureString(str, font, rt.Size, fm);

            //--------------------------------

            System.Drawing.PointF loc = rt.Location;
            // Example: a box 40 high and text 15 high moves down 20 - 7 = 13. The box keeps its
            // height, so it now reaches below the original box by the same amount. After the move,
            // boxes 2 units or less in either dimension are not drawn.
            rt.Offset(
                0,
                ((float)rt.Size.Height / 2 - (int)(str_size.Height / 2)));


            //--------------------------------

            if (rt.Height > 2 && rt.Width > 2)
                g.DrawString(str, font, brush, rt, fm);
        }

        public static void DrawString_MidLeft(Graphics g, string str, Font font, Brush brush, RectangleF rt)
        {
            // Moves the left edge in by 2 and narrows the box by 4 in total, leaving a small
            // margin on both sides for left-aligned text.
            rt.Inflate(-2, 0);
            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Near;


            // 获取字符串总长度
            int nStrlen = str.Length;

            SizeF str_size = g.MeasureString(str, font, rt.Size, fm);

            //--------------------------------

            System.Drawing.PointF loc = rt.Location;
            // The same vertical centring as the first DrawString_MidCenter.
            rt.Offset(
                0,
                ((float)rt.Size.Height / 2 - (int)(str_size.Height / 2)));


            //--------------------------------

            if (rt.Height > 2 && rt.Width > 2)
                g.DrawString(str, font, brush, rt, fm);
        }

        public static void DrawString_MidCenter(Graphics g, string str, Font font, Brush brush, RectangleF rt, float offset)
        {
            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Center;


            // 获取字符串总长度
            int nStrlen = str.Length;

            // Measures against a fixed 800-unit width rather than the box. It then forces the box
            // to 12 units high and widens it to the text width when it is narrower. The left edge
            // stays put, so a widened box grows only to the right.
            SizeF str_size = g.MeasureString(str, font, 800, fm);
            rt.Height = 12;
            if (rt.Width < str_size.Width)
                rt.Width = str_size.Width;

            //--------------------------------

            System.Drawing.PointF loc = rt.Location;
            // Moves the box up by offset. Example: offset 14 and rt.Y 100 put the 12-high box at Y
            // 86.
            rt.Offset(
                0,
                -offset);


            //--------------------------------

            if (rt.Height > 2 && rt.Width > 2)
                g.DrawString(str, font, brush, rt, fm);
        }

        public static void DrawString_BottomCenter(Graphics g, string str, Font font, Brush brush, RectangleF rt, float offset)
        {
            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Center;


            // 获取字符串总长度
            int nStrlen = str.Length;

            // Works like the offset overload of DrawString_MidCenter, except that the width limit
            // is 300 and the box moves down by offset instead of up.
            SizeF str_size = g.MeasureString(str, font, 300, fm);
            rt.Height = 12;
            if (rt.Width < str_size.Width)
                rt.Width = str_size.Width;

            //--------------------------------

            System.Drawing.PointF loc = rt.Location;
            rt.Offset(
                0,
                offset);


            //--------------------------------

            if (rt.Height > 2 && rt.Width > 2)
                g.DrawString(str, font, brush, rt, fm);
        }

        #endregion
        //------------------------------------------------------------
        private bool IsArcVisible(PointF pt)//判断点是否在整圆里
        {
            RectangleF rect = new RectangleF(0f, 0f, 100f, 100f);

            float startAngle = 0;
            float sweepAngle = 0;

            float r = rect.Width / 2;
            PointF ptc = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            float dis = (float)Math.Sqrt(Math.Pow(pt.X - ptc.X, 2) + Math.Pow(pt.Y - ptc.Y, 2));
            if (Math.Abs(dis - r) <= 3)
            {
                float endAngle = startAngle + sweepAngle;

                float a = (float)(Math.Atan2(pt.Y - ptc.Y, pt.X - ptc.X) * 180.0 / Math.PI);
                if (a < 0)
                    a += 360;

                if (endAngle > 360)
                {
                    endAngle -= 360;
                    if (a <= endAngle || a >= startAngle)
                        return true;
                }
                else
                {
                    if (a >= startAngle && a <= endAngle)
                        return true;
                }
            }

            return false;
        }

        private bool IsCircleVisible(PointF pt)//判断点是否在整圆里
        {
            RectangleF rect = new RectangleF(0, 0, 100f, 100f);

            float r = rect.Width / 2;
            PointF ptc = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            float dis = (float)Math.Sqrt(Math.Pow(pt.X - ptc.X, 2) + Math.Pow(pt.Y - ptc.Y, 2));
            if (Math.Abs(dis - r) <= 3)
                return true;

            return false;
        }

        private bool IsEllipseVisible(PointF pt)//判断点是否在整椭圆里
        {
            PointF ptc = new PointF(100, 100);
            float a = 100;
            float b = 50;

            double distc = Math.Pow(pt.X - ptc.X, 2) + Math.Pow(pt.Y - ptc.Y, 2);
            double costc = Math.Pow(pt.X - ptc.X, 2) / distc;
            float r = (float)(a * b / Math.Sqrt(a * a - (a * a - b * b) * costc));
            float dis = (float)Math.Sqrt(distc);
            if (Math.Abs(dis - r) <= 3)
            {
                return true;
            }
            return false;
        }


        private float dot(Vector u, Vector v)
        {
            // Dot product of two vectors; norm uses it on a vector with itself to get its length.
            return u.X * v.X + u.Y * v.Y;
        }

        private float norm(Vector v)
        {
            return (float)Math.Sqrt(dot(v, v));
        }

        //----------判断点到直线的最短距离
        private float dist(Vector u, Vector v)
        {
            // Distance between two points given as vectors, taken as the length of their
            // difference.
            return norm(u - v);
        }
        /// <summary>
        /// Distance from pt to the segment pt1-pt2, found by projecting pt onto the segment
        /// direction. c1 is the dot product of the segment vector with the vector from pt1 to pt;
        /// zero or below means the projection falls at or before pt1.
        /// </summary>
        public static float ShortestDistance(PointF pt, PointF pt1, PointF pt2)//外部调用传鼠标位置 起点 终点
        {
            PointF seg_v = new PointF(pt2.X - pt1.X, pt2.Y - pt1.Y);
            PointF pt_v = new PointF(pt.X - pt1.X, pt.Y - pt1.Y);

            float c1 = seg_v.X * pt_v.X + seg_v.Y * pt_v.Y;

            // Example: pt (-2, 1) against (0, 0)-(10, 0) gives c1 = -20, so the result is the
            // distance to pt1, √5 ≈ 2.24. A zero-length segment also has c1 = 0 and ends here, so
            // c2 is never zero when it is divided below.
            if (c1 <= 0)
                return Distance(pt, pt1);

            // c2 is the squared segment length; c1 at or above it means the projection reaches or
            // passes pt2.
            float c2 = seg_v.X * seg_v.X + seg_v.Y * seg_v.Y;
            if (c2 <= c1)
                return Distance(pt, pt2);

            // b is the projection's fraction along the segment, strictly between 0 and 1 here.
            // Example: pt (5, 3), pt1 (0, 0), pt2 (10, 0) give c1 = 50, c2 = 100 and b = 0.5, so
            // the foot is (5, 0) and the distance is 3.
            float b = c1 / c2;
            PointF ptb = new PointF(b * seg_v.X + pt1.X, b * seg_v.Y + pt1.Y);
            return Distance(pt, ptb);
        }

        private float dist2linesegment(PointF pt, PointF pt0, PointF pt1)//立即用
        {
            // Uses the same projection method as ShortestDistance, written with the Vector type; a
            // zero-length segment likewise ends at the first test with the distance to pt0.
            Vector v = new Vector(pt1) - new Vector(pt0);
            Vector w = new Vector(pt) - new Vector(pt0);
            float c1 = dot(w, v);           //点向量与线段两顶点向量做数量积
            //点在端点外侧附近
            if (c1 <= 0)
                return dist(new Vector(pt), new Vector(pt0));       //点到端点1的距离
            double c2 = dot(v, v);          //另外两个向量的数量积
            //点在另一个端点外侧附近
            if (c2 <= c1)
                return dist(new Vector(pt), new Vector(pt1));   //点到端点2的距离
            float b = (float)(c1 / c2);
            PointF Pb = new PointF(b * v.X, b * v.Y) + new Vector(pt0);
            return dist(new Vector(pt), new Vector(Pb));
        }

        private bool IsLineVisible(PointF pt, PointF pt1, PointF pt2)//判断点是否在线段附近
        {
            // Treats a point as on the segment when it lies within 3 units of it.
            return (dist2linesegment(pt, pt1, pt2) <= 3);//两点之间的距离小于3算在图形附近
        }

        /// <summary>
        /// Reflects pt across a vertical line (EMirror.X) or a horizontal line (EMirror.Y) through
        /// ptMirror, but only when direction is Horizontal; any other direction leaves pt
        /// unchanged.
        /// </summary>
        public static void MirrorCursorPoint(ref PointF pt, PointF ptMirror, EMirror mirror, ETextDirection direction)
        {
            if (direction == ETextDirection.Horizontal)
            {
                if (mirror == EMirror.X)
                {
                    // Matrix calls prepend by default, so a point is first moved by -ptMirror,
                    // then scaled, then moved back, and X becomes 2 * ptMirror.X - X. Example: X =
                    // 30 reflected about 50 gives 70. Only X is copied back, so Y stays exactly as
                    // it was.
                    Matrix a = new Matrix();
                    PointF[] pts = new PointF[1];
                    pts[0] = pt;
                    a.Translate(ptMirror.X, ptMirror.Y);
                    a.Scale(-1, 1);

                    a.Translate(-ptMirror.X, -ptMirror.Y);
                    a.TransformPoints(pts);
                    pt.X = pts[0].X;
                }
                else if (mirror == EMirror.Y)
                {
                    // The same reflection on Y alone: Y becomes 2 * ptMirror.Y - Y, and X is left
                    // untouched.
                    Matrix a = new Matrix();
                    PointF[] pts = new PointF[1];
                    pts[0] = pt;
                    a.Translate(ptMirror.X, ptMirror.Y);
                    a.Scale(1, -1);

                    a.Translate(-ptMirror.X, -ptMirror.Y);
                    a.TransformPoints(pts);
                    pt.Y = pts[0].Y;
                }
            }
        }

        /// <summary>
        /// For EMirror.X, reflects pt across the line through ptCenter that runs at angle start in
        /// degrees; other mirror values leave pt unchanged.
        /// </summary>
        public static void MirrorCursorPoint(ref PointF pt, PointF ptCenter, double start, EMirror mirror, bool ccw)
        {
            if (mirror == EMirror.X)
            {
                // With prepended operations, the point is moved to the origin, rotated by -(start
                // + 90), has its X negated, is rotated back and moved back. Negating X reflects
                // across the rotated frame's Y axis, which lies at start + 180 degrees, the same
                // line as start. Example: start = 0 with the centre at the origin turns (1, 2)
                // into (1, -2).
                Matrix p = new Matrix();
                PointF[] pts = new PointF[1];
                pts[0] = pt;
                p.Translate(ptCenter.X, ptCenter.Y);
                p.Rotate((float)(start + 90));
                p.Scale(-1, 1);

                p.Rotate(-(float)(start + 90));
                p.Translate(-ptCenter.X, -ptCenter.Y);
                p.TransformPoints(pts);
                pt.X = pts[0].X; pt.Y = pts[0].Y;
            }

        }
        //----------------
        public static void MirrorCursorPoint(ref PointF pt, PointF ptMirror, EMirror mirror)
        {

            // Applies the same reflections as the first MirrorCursorPoint whatever the text
            // direction: X about ptMirror.X for EMirror.X, and Y about ptMirror.Y for EMirror.Y.
            if (mirror == EMirror.X)
            {
                Matrix a = new Matrix();
                PointF[] pts = new PointF[1];
                pts[0] = pt;
                a.Translate(ptMirror.X, ptMirror.Y);
                a.Scale(-1, 1);
                a.Translate(-ptMirror.X, -ptMirror.Y);
                a.TransformPoints(pts);
                pt.X = pts[0].X;
            }
            else if (mirror == EMirror.Y)
            {
                Matrix a = new Matrix();
                PointF[] pts = new PointF[1];
                pts[0] = pt;
                a.Translate(ptMirror.X, ptMirror.Y);
                a.Scale(1, -1);
                a.Translate(-ptMirror.X, -ptMirror.Y);
                a.TransformPoints(pts);
                pt.Y = pts[0].Y;
            }
        }
        //----------
        public static void RotateCursorPoint(ref PointF pt, double dAngle, PointF ptRotate)
        {
            // The old coordinates are copied first because pt.X is replaced before pt.Y is
            // computed, and pt.Y still needs the old X.
            double x = pt.X;
            double y = pt.Y;//pt就是图形上的鼠标点

            // The angle is negated and converted to radians, then the standard rotation formulas
            // are applied about ptRotate. Example: pt (10, 0), ptRotate (0, 0) and dAngle 90 give
            // (0, -10), which on a surface whose Y grows downward looks counterclockwise.
            dAngle = -dAngle * Math.PI / 180;
            pt.X = (float)(Math.Cos(dAngle) * (x - ptRotate.X) - Math.Sin(dAngle) * (y - ptRotate.Y) + ptRotate.X);

            pt.Y = (float)(Math.Sin(dAngle) * (x - ptRotate.X) + Math.Cos(dAngle) * (y - ptRotate.Y) + ptRotate.Y);
        }

        public static void RotatePoint(ref PointF pt, double dAngle, PointF ptRotate)
        {
            double x = pt.X;
            double y = pt.Y;//pt就是图形上的鼠标点

            // Performs the same rotation as RotateCursorPoint, including the negated angle.
            dAngle = -dAngle * Math.PI / 180;
            pt.X = (float)(Math.Cos(dAngle) * (x - ptRotate.X) - Math.Sin(dAngle) * (y - ptRotate.Y) + ptRotate.X);
            pt.Y = (float)(Math.Sin(dAngle) * (x - ptRotate.X) + Math.Cos(dAngle) * (y - ptRotate.Y) + ptRotate.Y);
        }

        public static void RotatePoint(ref double dX, ref double dY, double dAngle, PointF ptRotate)
        {
            double x = dX;
            double y = dY;

            dAngle = -dAngle * Math.PI / 180;
            // The results pass through float before they are stored in the doubles, so they keep
            // only single precision; the overload below, with dRotX and dRotY, stays in double
            // throughout.
            dX = (float)(Math.Cos(dAngle) * (x - ptRotate.X) - Math.Sin(dAngle) * (y - ptRotate.Y) + ptRotate.X);
            dY = (float)(Math.Sin(dAngle) * (x - ptRotate.X) + Math.Cos(dAngle) * (y - ptRotate.Y) + ptRotate.Y);
        }

        public static void RotatePoint(ref double dX, ref double dY, double dAngle, double dRotX, double dRotY)
        {
            double x = dX;
            double y = dY;

            dAngle = -dAngle * Math.PI / 180;
            dX = Math.Cos(dAngle) * (x - dRotX) - Math.Sin(dAngle) * (y - dRotY) + dRotX;
            dY = Math.Sin(dAngle) * (x - dRotX) + Math.Cos(dAngle) * (y - dRotY) + dRotY;
        }

        /// <summary>
        /// 根据对象以及设置的填充参数更新填充数据点集
        /// </summary>
        /// <param name="ety">对象</param>
        /// <param name="m_HatchPatternList">设置的填充参数集</param>
        /// <param name="listPointF">填充数据集</param>
        public static void UpdateLoadedData(UserControl_ZoomView m_view, LorderiaShape ety, List<HatchPattern> m_HatchPatternList, List<PointF> listPointF)
        {
            // The output list is cleared first, so it ends with only this call's data, and each
            // pattern appends its points in the order of m_HatchPatternList.
            listPointF.Clear();
            // These are the shape's boundary contours, used by the non-line patterns, the offset
            // ring and the circle hatch.
            List<List<LorderiaPoint>> boundaryPointArray = ety.GetBoundaryPoints();

            //--------------------------------------------------------
            foreach (HatchPattern hatchPara in m_HatchPatternList)
            {
                // Patterns that are not line hatches produce their points straight from the
                // contours.
                if (hatchPara.Style != HatchingStyle.Line)//点状线型
                {
                    List<PointF> point = hatchPara.GenerateHatchData(boundaryPointArray);
                    listPointF.AddRange(point);
                }
                else
                {
                    // Line hatches without circle hatching go through HatchAlgorithms, using an
                    // outline built in this branch.
                    if (!((HatchPatternLine)hatchPara).CircleHatchEnable)
                    {
                        List<PointF> points = new List<PointF>();
                        // BorderGap and WithOffset are saved, then set to 0 and false on the
                        // pattern itself, so the pattern that SetHatchPara receives below carries
                        // no gap and no offset flag; both values are written back at the end of
                        // this branch.
                        float hatchObjectSpace = ((HatchPatternLine)hatchPara).BorderGap;//设置的对象间距
                        bool hatchOffset = ((HatchPatternLine)hatchPara).WithOffset;//设置的开关
                        ((HatchPatternLine)hatchPara).BorderGap = 0;
                        ((HatchPatternLine)hatchPara).WithOffset = false;
                        // A positive gap becomes one offset ring around the contours, placed
                        // inward or outward by the gap and shaped by the pattern's corner style,
                        // and that ring replaces the shape's own edges as the outline to hatch.
                        // Any direction other than Inward is treated as outward. Example: an
                        // outward gap of 0.5 sets OutsideOffsetCount 1, InsideOffsetCount 0 and
                        // both gaps to 0.5.
                        if (hatchObjectSpace > 0)
                        {
                            HatchPatternOffsetInOut hatchtheoffset = new HatchPatternOffsetInOut();

                            HatchLineBorderGapDirection type = ((HatchPatternLine)hatchPara).BorderGapDirection;//内偏或者外偏
                            if (type == HatchLineBorderGapDirection.Inward)
                            {
                                hatchtheoffset.OutsideOffsetCount = 0;
                                hatchtheoffset.InsideOffsetCount = 1;
                            }
                            else
                            {
                                hatchtheoffset.OutsideOffsetCount = 1;
                                hatchtheoffset.InsideOffsetCount = 0;

                            }
                            hatchtheoffset.InsideOffsetGap = hatchObjectSpace;
                            hatchtheoffset.OutsideOffsetGap = hatchObjectSpace;
                            hatchtheoffset.CornerStyle = ((HatchPatternLine)hatchPara).CornerStyle;

                            points = hatchtheoffset.GenerateHatchData(boundaryPointArray);

                            // With WithOffset on, the ring itself is also added to the output, so
                            // it is drawn along with the hatch lines.
                            if (hatchOffset)
                            {
                                listPointF.AddRange(points.ToArray());
                            }
                        }
                        else
                        {
                            // Without a gap, the outline is the shape's edges, given as endpoint
                            // pairs by GetVertices.
                            points = GetVertices(ety);
                        }
                        // HatchAlgorithms is called through the class, and GetHatchData takes only
                        // the outline, so the pattern reaches it only through this earlier
                        // SetHatchPara call; the two calls must stay in this order.
                        CalvaLio.Hatch.HatchAlgorithms.SetHatchPara(hatchPara);

                        // An empty outline, such as one from a shape type that GetVertices does
                        // not handle, skips the hatch call and adds nothing.
                        if (points.Count > 0)
                        {
                            List<PointF> pointDatas = CalvaLio.Hatch.HatchAlgorithms.GetHatchData(points);

                            foreach (PointF point in pointDatas)
                            {
                                listPointF.Add(point);
                            }
                        }
                        ((HatchPatternLine)hatchPara).BorderGap = hatchObjectSpace;
                        ((HatchPatternLine)hatchPara).WithOffset = hatchOffset;
                    }
                    else
                    {
                        // Circle hatching bypasses the gap handling and works on the raw contours.
                        List<PointF> points = circleHatch(((HatchPatternLine)hatchPara), boundaryPointArray);
                        listPointF.AddRange(points);
                    }
                }
            }
        }
        /// <summary>
        /// Configures a HatchPatternCircle from the line pattern's spacing, style and GlobalCal
        /// setting, runs it on the contours and returns its points; the retraction gap is fixed at
        /// 0.
        /// </summary>
        private static List<PointF> circleHatch(HatchPatternLine para, List<List<LorderiaPoint>> boundaryList)
        {
            HatchPatternCircle patternCircle = new HatchPatternCircle();
            patternCircle.SetLineSpacing(para.Spacing);
            int style = 0;
            // Line styles map to the circle hatch's integer codes: Unidirectional 0,
            // SerpentineConnected 1 and Serpentine 2; any other style stays at 0.
            switch (para.LineStyle)
            {
                case HatchLineStyle.Unidirectional:
                    style = 0;
                    break;
                case HatchLineStyle.SerpentineConnected:
                    style = 1;
                    break;
                case HatchLineStyle.Serpentine:
                    style = 2;
                    break;
            }
            patternCircle.SetHatchStyle(style);
            patternCircle.SetRetractionGap(0);
            patternCircle.SetGlobalCal(para.GlobalCal);
            patternCircle.SetOutline(boundaryList);
            List<PointF> points = patternCircle.Execute();

            return points;
        }

        /// <summary>
        /// 根据对象以及设置的填充参数更新填充数据点集
        /// </summary>
        /// <param name="boundaryShapes">指定区域对象</param>
        /// <param name="m_HatchPatternList">设置的填充参数集</param>
        /// <param name="listPointF">填充数据集</param>
        public static void UpdateLoadedData(UserControl_ZoomView m_view, List<LorderiaShape> boundaryShapes, List<HatchPattern> m_HatchPatternList, List<PointF> listPointF)
        {
            // Follows the same flow as the single-shape overload, but the contours of all shapes
            // are first gathered into one list, so each pattern runs once over the combined
            // boundaries rather than once per shape.
            listPointF.Clear();
            List<List<LorderiaPoint>> boundaryPointArray = new List<List<LorderiaPoint>>();
            foreach (LorderiaShape entity in boundaryShapes)
            {
                LorderiaShape ety = entity;
                List<List<LorderiaPoint>> boundaries = ety.GetBoundaryPoints();
                boundaryPointArray.AddRange(boundaries);
            }
            foreach (HatchPattern hatchPara in m_HatchPatternList)
            {
                if (hatchPara.Style != HatchingStyle.Line)//根据点拼句图案才移动
                {
                    List<PointF> pointfs = hatchPara.GenerateHatchData(boundaryPointArray);
                    listPointF.AddRange(pointfs);
                }
                else//数据需要进行修改
                {
                    if (!((HatchPatternLine)hatchPara).CircleHatchEnable)
                    {
                        List<PointF> points = new List<PointF>();
                        float hatchObjectSpace = ((HatchPatternLine)hatchPara).BorderGap;//设置的对象间距
                        bool hatchOffset = ((HatchPatternLine)hatchPara).WithOffset;//设置的开关
                        ((HatchPatternLine)hatchPara).BorderGap = 0;
                        ((HatchPatternLine)hatchPara).WithOffset = false;
                        // The direction is read before the gap test here, but it only matters when
                        // the gap is positive.
                        HatchLineBorderGapDirection type = ((HatchPatternLine)hatchPara).BorderGapDirection;//内偏或者外偏
                        if (hatchObjectSpace > 0)
                        {
                            HatchPatternOffsetInOut hatchtheoffset = new HatchPatternOffsetInOut();

                            if (type == HatchLineBorderGapDirection.Inward)
                            {
                                hatchtheoffset.OutsideOffsetCount = 0;
                                hatchtheoffset.InsideOffsetCount = 1;

                            }
                            else
                            {
                                hatchtheoffset.OutsideOffsetCount = 1;
                                hatchtheoffset.InsideOffsetCount = 0;
                            }
                            hatchtheoffset.InsideOffsetGap = hatchObjectSpace;
                            hatchtheoffset.OutsideOffsetGap = hatchObjectSpace;
                            hatchtheoffset.CornerStyle = ((HatchPatternLine)hatchPara).CornerStyle;

                            points = hatchtheoffset.GenerateHatchData(boundaryPointArray);

                            if (hatchOffset)
                            {
                                listPointF.AddRange(points.ToArray());
                            }
                        }
                        else
                        {
                            // Without a gap, the outline joins each shape's edge pairs in turn.
                            // Lists from GetPolyPoints always hold an even number of paired
                            // endpoints, so joining them adds no segment between shapes.
                            points = new List<PointF>();

                            foreach (LorderiaShape ety in boundaryShapes)
                            {
                                List<PointF> retPoints = GetVertices(ety);
                                foreach (PointF pt in retPoints)
                                {
                                    points.Add(pt);
                                }
                            }

                        }
                        // Keeps the same SetHatchPara-then-GetHatchData order as the single-shape
                        // overload.
                        CalvaLio.Hatch.HatchAlgorithms.SetHatchPara(hatchPara);
                        if (points.Count > 0)
                        {
                            List<PointF> pointDatas = CalvaLio.Hatch.HatchAlgorithms.GetHatchData(points);

                            foreach (PointF point in pointDatas)
                            {
                                listPointF.Add(point);
                            }
                        }
                        ((HatchPatternLine)hatchPara).BorderGap = hatchObjectSpace;
                        ((HatchPatternLine)hatchPara).WithOffset = hatchOffset;
                    }
                    else
                    {
                        List<PointF> points = circleHatch(((HatchPatternLine)hatchPara), boundaryPointArray);
                        listPointF.AddRange(points);
                    }
                }
            }
        }

        #region 函数已经不用
        //------------------对象选中数据获取---------------------
        private static List<PointF> getHatchData(List<List<LorderiaPoint>> boundaryPoint, List<HatchPattern> m_HatchPatternList)
        {
            List<PointF> hatchData = new List<PointF>();

            return hatchData;

        }
        #endregion
        //-------------------------------------------------------
        //------------更新填充图案从加载文件得到的数据集中------------------------------
        public static void UpdateLoadedDataOld(UserControl_ZoomView m_view, LorderiaShape ety, List<HatchPattern> m_HatchPatternList, List<PointF> listPointF)
        {
            // Older path for one shape: it wraps the shape in a list for HatchUtil.GetHatchedData
            // and decodes the returned float stream. Line patterns go straight to HatchAlgorithms
            // with the shape's edge pairs and get no gap or offset handling.
            listPointF.Clear();
            List<LorderiaShape> shapes = new List<LorderiaShape>();
            shapes.Add(ety);

            //--------------------------------------------------------
            foreach (HatchPattern hatchPara in m_HatchPatternList)
            {

                if (hatchPara.Style != HatchingStyle.Line)//点状线型
                {
                    List<HatchPattern> hatchThreadParas = new List<HatchPattern>();
                    hatchThreadParas.Add(hatchPara);
                    // The stream is a run of records whose first float is a code: 40 moves the pen
                    // by (dx, dy), 41 draws a line by (dx, dy), 42 is a five-float arc record, and
                    // a negative code ends the data.
                    float[] hatchData = Lorderia.Framework.Util.HatchUtil.GetHatchedData(shapes, hatchThreadParas);
                    double tx = 0;
                    double ty = 0;
                    PointF point = new PointF(0, 0);
                    int n = hatchData.Length;
                    float[] data = new float[5];
                    // index holds the length of the current record, 3 floats for moves and lines
                    // and 5 for arcs, and sets the step to the next record.
                    int index = 3;
                    for (int i = 0; i < n - 1; i += index)
                    {
                        data[0] = hatchData[i];
                        if (data[0] < 0)
                        {
                            break;
                        }
                        data[1] = hatchData[i + 1];
                        data[2] = hatchData[i + 2];
                        switch ((int)data[0])
                        {
                            // Moves are relative, so tx and ty accumulate from the origin.
                            // Example: records 40, 5, 5 and then 41, 10, 0 move the pen to (5, 5),
                            // add the pair (5, 5), (15, 5), and leave the pen at (15, 5).
                            case 40: //Move
                                tx += data[1];
                                ty += data[2];
                                index = 3;
                                break;
                            case 41://Line
                                point.X = (float)tx;
                                point.Y = (float)ty;
                                listPointF.Add(point);
                                point.X = (float)tx + data[1];
                                point.Y = (float)ty + data[2];
                                listPointF.Add(point);
                                tx += data[1];
                                ty += data[2];
                                index = 3;
                                break;
                            // Arc records are read but add no points and do not move the pen; only
                            // the step grows to 5.
                            case 42: //Arc
                                data[3] = hatchData[i + 3];
                                data[4] = hatchData[i + 4];
                                index = 5;
                                break;
                        }
                    }
                }
                else//直线填充
                {
                    // Line patterns use the shape's edge pairs directly, and the pattern's
                    // BorderGap and WithOffset are left as they are.
                    CalvaLio.Hatch.HatchAlgorithms.SetHatchPara(hatchPara);
                    List<PointF> points = GetVertices(ety);
                    if (points.Count > 0)
                    {
                        List<PointF> pointDatas = CalvaLio.Hatch.HatchAlgorithms.GetHatchData(points);

                        foreach (PointF point in pointDatas)
                        {
                            listPointF.Add(point);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 根据对象以及设置的填充参数更新填充数据点集
        /// </summary>
        /// <param name="boundaryShapes">指定区域对象</param>
        /// <param name="m_HatchPatternList">设置的填充参数集</param>
        /// <param name="listPointF">填充数据集</param>
        public static void UpdateLoadedDataOld(UserControl_ZoomView m_view, List<LorderiaShape> boundaryShapes, List<HatchPattern> m_HatchPatternList, List<PointF> listPointF)
        {
            // Decodes records the same way as the single-shape UpdateLoadedDataOld, with all
            // shapes passed together to GetHatchedData.
            listPointF.Clear();


            foreach (HatchPattern hatchPara in m_HatchPatternList)
            {

                if (hatchPara.Style != HatchingStyle.Line)//点状线型
                {
                    List<HatchPattern> hatchThreadParas = new List<HatchPattern>();
                    hatchThreadParas.Add(hatchPara);
                    float[] hatchData = Lorderia.Framework.Util.HatchUtil.GetHatchedData(boundaryShapes, hatchThreadParas);
                    double tx = 0;
                    double ty = 0;
                    PointF point = new PointF(0, 0);
                    int n = hatchData.Length;
                    float[] data = new float[5];
                    int index = 3;
                    for (int i = 0; i < n - 1; i += index)
                    {
                        data[0] = hatchData[i];
                        if (data[0] < 0)
                        {
                            break;
                        }
                        data[1] = hatchData[i + 1];
                        data[2] = hatchData[i + 2];
                        switch ((int)data[0])
                        {
                            case 40: //Move
                                tx += data[1];
                                ty += data[2];
                                index = 3;
                                break;
                            case 41://Line
                                point.X = (float)tx;
                                point.Y = (float)ty;
                                listPointF.Add(point);
                                point.X = (float)tx + data[1];
                                point.Y = (float)ty + data[2];
                                listPointF.Add(point);
                                tx += data[1];
                                ty += data[2];
                                index = 3;
                                break;
                            case 42: //Arc
                                data[3] = hatchData[i + 3];
                                data[4] = hatchData[i + 4];
                                index = 5;
                                break;
                        }
                    }
                }
                else//直线填充
                {
                    CalvaLio.Hatch.HatchAlgorithms.SetHatchPara(hatchPara);

                    // The edge pairs of all shapes are concatenated and hatched in one
                    // GetHatchData call.
                    List<PointF> points = new List<PointF>();

                    foreach (LorderiaShape ety in boundaryShapes)
                    {
                        List<PointF> retPoints = GetVertices(ety);
                        foreach (PointF pt in retPoints)
                        {
                            points.Add(pt);
                        }
                    }

                    List<PointF> pointDatas = CalvaLio.Hatch.HatchAlgorithms.GetHatchData(points);

                    foreach (PointF point in pointDatas)
                    {
                        listPointF.Add(point);
                    }
                }
            }
        }
        //-------------------------------------------------------
        public static int GetPointCount(int[] m_HatchData)
        {
            // Counts the points a line-record stream would produce, two for each record whose code
            // is 41, stepping 3 ints at a time. Example: {41, 1, 2, 40, 3, 4, 41, 5, 6} gives 4.
            int nCount = 0;

            // Any exception returns the count reached so far; a null array fails at Length and
            // yields 0.
            try
            {
                int n = m_HatchData.Length;

                for (int i = 0; i < n - 1; i += 3)
                {
                    // 根据记录绘图
                    if (m_HatchData[i] == 41)//Line
                    {
                        nCount += 2;
                    }
                }
                return nCount;
            }
            catch (Exception)
            {
                return nCount;
            }
        }
        //-----------------------------------------------
        /// <summary>
        /// 获取线条文字每个文字中空的点集
        /// </summary>
        /// <param name="text2d"></param>
        /// <param name="m_HatchPatternList"></param>
        /// <param name="allPointdata"></param>
        /// <param name="singleWordOutLinePoint"></param>
        public static void GetTextHatchData(HM_Text2D text2d, List<HatchPattern> m_HatchPatternList, List<PointF> allPointdata, List<PointF> singleWordOutLinePoint)
        {

            // An empty pattern list adds nothing. The output list is appended to and never
            // cleared, so points from earlier calls stay in front.
            if (m_HatchPatternList.Count <= 0)
                return;

            // Hatch data is built from the single character's outline, not from text2d, which is
            // read only for its marking direction.
            float[] hatchData = Lorderia.Framework.Util.HatchUtil.GetHatchedDataForText(singleWordOutLinePoint, m_HatchPatternList);

            double tx = 0;
            double ty = 0;
            PointF point = new PointF(0, 0);
            int n = hatchData.Length;
            float[] data = new float[5];
            // Decodes the same 40/41 record stream as UpdateLoadedDataOld, with the step fixed at
            // 3; codes other than 40 and 41 add nothing.
            if (text2d.bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
            {
                // For left-to-right marking, segments are gathered in a temporary list and then
                // appended in reverse. This reverses the segment order and also swaps the two ends
                // of every segment. Example: pairs (P1, P2), (P3, P4) come out as P4, P3, P2, P1.
                List<PointF> oData = new List<PointF>();
                // 让只要遇到Line,他一定出现成对点,所以要从大到小的添加,添加4次就够了
                int index = 3;
                for (int i = 0; i < n - 1; i += index)
                {
                    data[0] = hatchData[i];
                    if (data[0] < 0)
                    {
                        break;
                    }
                    data[1] = hatchData[i + 1];
                    data[2] = hatchData[i + 2];
                    switch ((int)data[0])
                    {
                        case 40: //Move
                            tx += data[1];
                            ty += data[2];
                            break;
                        case 41://Line
                            point.X = (float)tx;
                            point.Y = (float)ty;
                            //基本是为了方便索引把它分解成点对
                            oData.Add(point);
                            point.X = (float)tx + data[1];
                            point.Y = (float)ty + data[2];
                            oData.Add(point);
                            tx += data[1];
                            ty += data[2];
                            break;
                    }
                }
                for (int i = oData.Count - 1; i >= 0; i--)
                {
                    allPointdata.Add(oData[i]);
                }
            }
            else
            {//水平方向标记信息，需要转换为反文

                // 让只要遇到Line,他一定出现成对点,所以要从大到小的添加,添加4次就够了
                int index = 3;
                // Every other direction appends the pairs directly, in the order they are
                // generated.
                for (int i = 0; i < n - 1; i += index)
                {
                    data[0] = hatchData[i];
                    if (data[0] < 0)
                    {
                        break;
                    }
                    data[1] = hatchData[i + 1];
                    data[2] = hatchData[i + 2];
                    switch ((int)data[0])
                    {
                        case 40: //Move
                            tx += data[1];
                            ty += data[2];
                            break;
                        case 41://Line
                            point.X = (float)tx;
                            point.Y = (float)ty;
                            //基本是为了方便索引把它分解成点对
                            allPointdata.Add(point);
                            point.X = (float)tx + data[1];
                            point.Y = (float)ty + data[2];
                            allPointdata.Add(point);
                            tx += data[1];
                            ty += data[2];
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Turns a shape into a flat point list for hatching. Closed and open outlines, arcs and
        /// Bezier paths go through GetPolyPoints, which yields pairs of segment endpoints, while
        /// text and barcode points are copied one-for-one by GetLogoPoints. Any other shape type
        /// returns an empty list.
        /// </summary>
        public static List<PointF> GetVertices(LorderiaShape ety)
        {
            List<PointF> retVertices = new List<PointF>();

            switch (ety.ShapeType)
            {
                case LorderiaShapeType.Line:
                case LorderiaShapeType.Polyline:
                case LorderiaShapeType.TalsaRa_PolyGon2D:
                case LorderiaShapeType.TalsaRa_Rectangle2D:
                case LorderiaShapeType.TalsaRa_RegularPolyGon2D:
                case LorderiaShapeType.CIRCLE:
                case LorderiaShapeType.ELLIPSE:
                    {
                        // Each contour is converted separately, so no segment joins the end of one
                        // contour to the start of the next; contours that are null or hold fewer
                        // than two points are skipped.
                        List<List<LorderiaPoint>> exPtsList = ety.GetBoundaryPoints();
                        if (exPtsList != null && exPtsList.Count > 0)
                        {
                            foreach (List<LorderiaPoint> exPts in exPtsList)
                            {
                                if (exPts != null && exPts.Count > 1)
                                {
                                    retVertices.AddRange(GetPolyPoints(exPts));
                                }
                            }
                        }
                    }
                    break;

                case LorderiaShapeType.Logo:
                    {
                        // Logo shapes take the same contour path through LorderiaLogo's
                        // GetBoundaryPoints.
                        List<List<LorderiaPoint>> exPtsList = ((LorderiaLogo)ety).GetBoundaryPoints();
                        if (exPtsList != null && exPtsList.Count > 0)
                        {
                            foreach (List<LorderiaPoint> exPts in exPtsList)
                            {
                                if (exPts != null && exPts.Count > 1)
                                {
                                    retVertices.AddRange(GetPolyPoints(exPts));
                                }
                            }
                        }
                    }
                    break;
                case LorderiaShapeType.ARC:
                    // Arcs are flattened into a polyline first and then paired.
                    retVertices = GetPolyPoints(((LorderiaEllipticalArc)ety).ArcToPolyLine());
                    break;
                case LorderiaShapeType.Text:
                    retVertices = GetLogoPoints(((LorderiaSimpleText)ety).Vertices);
                    break;

                case LorderiaShapeType.BCurvePath:
                    // Bezier-type paths are sampled as PointF and converted to LorderiaPoint so
                    // they can be paired by GetPolyPoints, hence the round trip through
                    // PointfToLorderia.
                    retVertices = GetPolyPoints(PointfToLorderia(((CalvaLio.Shapes.LorderiaBCurvePath)ety).bezierConventToPoints()));
                    break;
                case LorderiaShapeType.BezierPath:
                    retVertices = GetPolyPoints(PointfToLorderia(((HM_BezierCurve2D)ety).bezierConventToPoints()));
                    break;
                case LorderiaShapeType.Barcode:
                    retVertices = GetLogoPoints(PointfToLorderia(((HM_Barcode)ety).m_PointFList));
                    break;
                default:
                    break;
            }
            return retVertices;
        }

        /// <summary>
        /// Turns a polyline into endpoint pairs for its segments by writing every point twice and
        /// dropping the first and last copy. Example: A, B, C becomes A A B B C C, then A B B C,
        /// which are the pairs (A, B) and (B, C). No closing segment from the last point back to
        /// the first is added.
        /// </summary>
        public static List<PointF> GetPolyPoints(List<LorderiaPoint> points)
        {
            List<PointF> retPoints = new List<PointF>();
            // An empty list returns at once, since RemoveAt(0) would otherwise throw; a single
            // point becomes A A and then nothing.
            if (points.Count == 0)
            {
                return retPoints;
            }
            foreach (LorderiaPoint pt in points)
            {
                PointF pf = new PointF(pt.X, pt.Y);
                retPoints.Add(pf);//首先确定来回信息
                retPoints.Add(pf);
            }
            retPoints.RemoveAt(0);
            retPoints.RemoveAt(retPoints.Count - 1);

            return retPoints;
        }
        /// <summary>
        /// Copies the points as they are, without doubling, so the caller's order and any pairing
        /// are kept.
        /// </summary>
        public static List<PointF> GetLogoPoints(List<LorderiaPoint> points)
        {
            List<PointF> retPoints = new List<PointF>();

            foreach (LorderiaPoint pt in points)
            {
                PointF pf = new PointF(pt.X, pt.Y);
                retPoints.Add(pf);
            }

            return retPoints;
        }
        /// <summary>
        /// Converts PointF back to LorderiaPoint one-for-one, so sampled curve points can reuse
        /// GetPolyPoints.
        /// </summary>
        public static List<LorderiaPoint> PointfToLorderia(List<PointF> points)  //PointF
        {
            List<LorderiaPoint> retPoints = new List<LorderiaPoint>();

            foreach (PointF pt in points)
            {
                LorderiaPoint pf = new LorderiaPoint(pt.X, pt.Y);
                retPoints.Add(pf);
            }
            return retPoints;
        }
    }
}
