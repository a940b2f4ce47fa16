/*
 * Moves, rotates, scales, hit-tests and measures simple text shapes, casting each incoming
 * LorderiaShape to LorderiaSimpleText. Moving, rotating and scaling never touch the glyph data;
 * they only rewrite the text's Location, TextAngle, ItalicAngle, ScaleX and ScaleY. Each
 * rectangle, distance and boundary query rebuilds a matrix from those same fields: scale, italic
 * shear, rotation, then translation. It passes the shape's loaded data through
 * LogoUtil.ConvertCbnToPoints to get world-space segment endpoint pairs plus a separate array of
 * single points, and tests or measures those. Nothing is cached, so every query sees the text as
 * it is at that moment. A text that yields no points is reported as empty, with false from the
 * tests and boundaries or -1 from the distance.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;

using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Native;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of text shapes. Each method casts its
    /// shape argument to LorderiaSimpleText, so passing a shape of another type throws
    /// InvalidCastException.
    /// </summary>
    [Serializable()]
    public class SimpleTextManipulator : IShapeManipulator
    {
        /// <summary>
        /// Manipulator type
        /// </summary>
        public LorderiaManipulatorType ManipulatorType
        {
            get
            {
                // The same value for every instance, since the manipulator carries no state of its
                // own.
                return LorderiaManipulatorType.SimpleText;
            }
        }

        /// <summary>
        /// Clone a shape 
        /// </summary>
        /// <param name="shape">shape</param>
        /// <returns>clonded shape</returns>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            // The result is a new SimpleText shape from the factory, filled from the source
            // afterwards, so it is a separate object whatever the source is; which fields carry
            // over is decided by the shape's Copy.
            LorderiaShape simpleString = ShapeFactory.CreateShape(LorderiaShapeType.SimpleText);
            simpleString.Copy(shape);
            
            return simpleString;
        }

        /// <summary>
        /// Move
        /// </summary>
        /// <param name="shape">shape to be moved</param>
        /// <param name="dx">distance along X movement</param>
        /// <param name="dy">distance along Y movement</param>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            // Only the anchor Location changes. Angles and scales stay as they are, and because
            // every query recomputes the outline from Location, the whole text follows. The
            // shifted point is written back through SetLocation.
            LorderiaSimpleText simpleString = (LorderiaSimpleText)shape;
            LorderiaPoint point = simpleString.Location.ToLorderiaPoint();
            point.Move(dx, dy);
            simpleString.SetLocation(point);
        }

        /// <summary>
        /// Rotate
        /// </summary>
        /// <param name="shape">shape to be rotated</param>
        /// <param name="angle">angle to rotate (>0 : counterclockwise, <0 : clockwise)</param>
        public void Rotate(LorderiaShape shape, float angle)
        {
            // The text turns by the same angle as its anchor, so the glyphs keep their heading
            // relative to the rotated position. TextAngle is in radians, as the degree conversion
            // in the query matrices shows. The sum is not wrapped, so repeated calls can take it
            // past 2π.
            LorderiaSimpleText simpleString = (LorderiaSimpleText)shape;
            simpleString.TextAngle += angle;
            LorderiaPoint point = simpleString.Location.ToLorderiaPoint();
            point.Rotate(angle);
            simpleString.SetLocation(point);
        }

        /// <summary>
        /// Rotate
        /// </summary>
        /// <param name="shape">shape to be rotated</param>
        /// <param name="angle">angle to rotate (>0 : counterclockwise, <0 : clockwise)</param>
        /// <param name="refPoint">reference point of rotation</param>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            // Same as the one-argument Rotate, except that Location turns about refPoint.
            // TextAngle gains the same angle either way, because a rotation changes heading by its
            // angle whatever its center.
            LorderiaSimpleText simpleString = (LorderiaSimpleText)shape;
            simpleString.TextAngle += angle;
            LorderiaPoint point = simpleString.Location.ToLorderiaPoint();
            point.Rotate(angle, refPoint);
            simpleString.SetLocation(point);
        }

        /// <summary>
        /// Scale
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="scaleFactor">scale factor</param>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            LorderiaSimpleText simpleString = (LorderiaSimpleText)shape;
            // Two probes in the text's local frame: one 10000 units along the baseline and one
            // 10000 units along negative local Y. Their measured lengths are divided by 10000
            // again below, so that length cancels out.
            LorderiaPoint point1 = new LorderiaPoint(10000, 0);
            LorderiaPoint point2 = new LorderiaPoint(0, -10000);
            // Local-to-world matrix, the same one every query builds. It scales by the stored
            // scale divided by IntegerScale, shears X by tan(ItalicAngle) so upright strokes lean,
            // rotates by TextAngle converted from radians to degrees, then translates to Location.
            // Append applies each step after the previous one.
            Matrix matrix = new Matrix();
            matrix.Scale(simpleString.ScaleX / TextNativeMethods.IntegerScale, simpleString.ScaleY / TextNativeMethods.IntegerScale);
            matrix.Shear((float)Math.Tan(simpleString.ItalicAngle), 0, MatrixOrder.Append);
            matrix.Rotate(simpleString.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            matrix.Translate(simpleString.Location.X, simpleString.Location.Y, MatrixOrder.Append);
            // After this, point1 lies on the current baseline and point2 on the current slanted
            // upright, both in world space and measured from Location.
            point1.Transform(matrix);
            point2.Transform(matrix);
            // Probes and Location go through the same scaling call, so the vectors from the new
            // Location to the probes are the old local axes after scaling. A non-uniform scale can
            // change both their directions and their lengths.
            point1.Scale(scaleFactor);
            point2.Scale(scaleFactor);
            LorderiaPoint location = simpleString.Location.ToLorderiaPoint();
            location.Scale(scaleFactor);
            simpleString.SetLocation(location);
            // The new baseline direction, read from the scaled probe, becomes TextAngle.
            simpleString.TextAngle = location.DirectionAngleTo(point1);
            float angle1 = location.DirectionAngleTo(point2);
            // The italic angle is how far point2's direction deviates from the perpendicular at
            // TextAngle + 3π/2. With no slant, point2 sits exactly there and the expression gives
            // 0. The result is wrapped into 0..2π.
            simpleString.ItalicAngle = MathUtil.GetAngleInZeroTo2PI(
                simpleString.TextAngle + (float)(3 * Math.PI / 2) - angle1);
            // Lengths go back to stored units. With ScaleX equal to IntegerScale and a scaling
            // that doubles distances, point1 ends 20000 from Location and ScaleX becomes 2 ×
            // IntegerScale.
            simpleString.ScaleX = location.DistanceTo(point1) / 10000f * TextNativeMethods.IntegerScale;
            // The slanted upright is longer than the true height by 1/cos(ItalicAngle), since the
            // shear pushes point2 sideways by tan(ItalicAngle) of its height; multiplying by cos
            // recovers the vertical scale. For a 45° slant and unit height, point2 is about 14142
            // away, and 14142 × cos 45° ≈ 10000.
            simpleString.ScaleY = location.DistanceTo(point2) / 10000f * TextNativeMethods.IntegerScale * (float)Math.Cos(simpleString.ItalicAngle);
        }

        /// <summary>
        /// Scale
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="scaleX">scale factor in X direction</param>
        /// <param name="scaleY">scale factor in Y direction</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            // Same derivation as the uniform Scale, with separate X and Y factors. Because the
            // factors can differ, the baseline can turn and the slant can change, and re-measuring
            // the probes carries both into TextAngle and ItalicAngle.
            LorderiaSimpleText simpleString = (LorderiaSimpleText)shape;
            LorderiaPoint point1 = new LorderiaPoint(10000, 0);
            LorderiaPoint point2 = new LorderiaPoint(0, -10000);
            Matrix matrix = new Matrix();
            matrix.Scale(simpleString.ScaleX / TextNativeMethods.IntegerScale, simpleString.ScaleY / TextNativeMethods.IntegerScale);
            matrix.Shear((float)Math.Tan(simpleString.ItalicAngle), 0, MatrixOrder.Append);
            matrix.Rotate(simpleString.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            matrix.Translate(simpleString.Location.X, simpleString.Location.Y, MatrixOrder.Append);
            point1.Transform(matrix);
            point2.Transform(matrix);
            point1.Scale(scaleX, scaleY);
            point2.Scale(scaleX, scaleY);
            LorderiaPoint location = simpleString.Location.ToLorderiaPoint();
            location.Scale(scaleX, scaleY);
            simpleString.SetLocation(location);
            simpleString.TextAngle = location.DirectionAngleTo(point1);
            float angle1 = location.DirectionAngleTo(point2);
            simpleString.ItalicAngle = MathUtil.GetAngleInZeroTo2PI(
                simpleString.TextAngle + (float)(3 * Math.PI / 2) - angle1);
            simpleString.ScaleX = location.DistanceTo(point1) / 10000f * TextNativeMethods.IntegerScale;
            simpleString.ScaleY = location.DistanceTo(point2) / 10000f * TextNativeMethods.IntegerScale * (float)Math.Cos(simpleString.ItalicAngle);
        }

        /// <summary>
        /// Scale
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="scaleX">scale factor in X direction</param>
        /// <param name="scaleY">scale factor in Y direction</param>
        /// <param name="refPoint">reference point</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            // Same derivation again, scaling about refPoint. The probes and Location share that
            // center, so their offsets stay consistent, and refPoint only decides where the text
            // ends up.
            LorderiaSimpleText simpleString = (LorderiaSimpleText)shape;
            LorderiaPoint point1 = new LorderiaPoint(10000, 0);
            LorderiaPoint point2 = new LorderiaPoint(0, -10000);
            Matrix matrix = new Matrix();
            matrix.Scale(simpleString.ScaleX / TextNativeMethods.IntegerScale, simpleString.ScaleY / TextNativeMethods.IntegerScale);
            matrix.Shear((float)Math.Tan(simpleString.ItalicAngle), 0, MatrixOrder.Append);
            matrix.Rotate(simpleString.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            matrix.Translate(simpleString.Location.X, simpleString.Location.Y, MatrixOrder.Append);
            point1.Transform(matrix);
            point2.Transform(matrix);
            point1.Scale(scaleX, scaleY, refPoint);
            point2.Scale(scaleX, scaleY, refPoint);
            LorderiaPoint location = simpleString.Location.ToLorderiaPoint();
            location.Scale(scaleX, scaleY, refPoint);
            simpleString.SetLocation(location);
            simpleString.TextAngle = location.DirectionAngleTo(point1);
            float angle1 = location.DirectionAngleTo(point2);
            simpleString.ItalicAngle = MathUtil.GetAngleInZeroTo2PI(
                simpleString.TextAngle + (float)(3 * Math.PI / 2) - angle1);
            simpleString.ScaleX = location.DistanceTo(point1) / 10000f * TextNativeMethods.IntegerScale;
            simpleString.ScaleY = location.DistanceTo(point2) / 10000f * TextNativeMethods.IntegerScale * (float)Math.Cos(simpleString.ItalicAngle);
        }

        /// <summary>
        /// Transform
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="a">1st element of matrix</param>
        /// <param name="b">2nd element of matrix</param>
        /// <param name="c">3rd element of matrix</param>
        /// <param name="d">4th element of matrix</param>
        /// <param name="xShift">X-shift after the transformation</param>
        /// <param name="yShift">Y-shift after the transformation</param>
        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // Returns null for any input, so callers get no transformed shape back from this
            // manipulator.
            return null;
        }
        /// <summary>
        /// Determine if a point is on a shape.
        /// The shape could be open or closed.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="point">point</param>
        /// <returns>true if a point is on the shape or false if not</returns>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            // Returns false for every shape and point.
            return false;
        }

        /// <summary>
        /// Determine the loacation of the point with respect to the shape.
        /// The shape should be closed.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="point">point</param>
        /// <returns>point location</returns>
        /// <remarks>The definitions for point locations.
        /// 
        ///   interior            : a point inside of the shape
        ///   exterior            : a point outside of the shape
        ///   edge multi-points   : two or more points on the boundary
        ///         a----b                          a----b
        ///         |     \      points a, e, d    |     \     points a, b
        ///         |      c     on boundary       |      c    on boundaries
        ///         e---d                          e-- --d
        /// </remarks>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            // Returns Nondeterministic for every input; no containment test is done for text.
            return PointLocation.Nondeterministic;
        }
        /// <summary>
        /// Determine if a shape crosses or ovelaps with a rectangle
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="rect">rectangle</param>
        /// <returns>true if shape crosses rectangle or false if not</returns>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            // Rebuilds the local-to-world matrix from the shape's current fields, in the same
            // order as the editing methods use.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            // GetLoadedData yields the encoded outline. ConvertCbnToPoints returns consecutive
            // endpoint pairs, each pair one segment, and hands back single points separately in
            // reserved.
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            // The matrix wraps a native GDI+ object and is not needed once the points exist, so it
            // is released here.
            transform.Dispose();
            // Walks the pairs two at a time and stops at the first segment that crosses rect. If
            // no segments come back, the result is false.
            for (int i = 0; i < points.Length; i += 2)
            {
                PointF p1 = (PointF) points[i];
                PointF p2 = (PointF) points[i+1];
                float x1 = p1.X;
                float y1 = p1.Y;
                float x2 = p2.X;
                float y2 = p2.Y;
                // RectangleUtil.CrossesRectangle judges one segment from its two endpoints. The
                // text counts as crossing as soon as any single segment does.
                if (RectangleUtil.CrossesRectangle(x1, y1, x2, y2, rect))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine if a shape is inside a rectangle
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="rect">rectangle</param>
        /// <returns>true if shape is inside rectangle or false if not</returns>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            // Builds the same matrix and point arrays as CrossesRectangle, then requires every
            // segment and every single point to pass.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            // Returns false as soon as any one segment or point lies outside, so the whole text
            // has to be inside; empty text is not inside.
            for (int i = 0; i < points.Length; i += 2)
            {
                PointF p1 = (PointF)points[i];
                PointF p2 = (PointF)points[i+1];
                float x1 = p1.X;
                float y1 = p1.Y;
                float x2 = p2.X;
                float y2 = p2.Y;
                if (!RectangleUtil.InsideRectangle(x1, y1, x2, y2, rect))
                {
                    return false;
                }
            }
            // Single points from reserved must each lie inside as well, checked with the
            // rectangle's own point test.
            for (int i = 0; i < reserved.Length; ++i)
            {
                if (!rect.PointIsInside(reserved[i].X, reserved[i].Y))
                {
                    return false;
                }
            }
            // Both loops pass trivially on empty arrays, which is why this length check is needed
            // to reach false for an outline with no points.
            return points.Length > 0 || reserved.Length > 0;
        }

        /// <summary>
        /// Determine if a shape is crossed or inside of a rectangle
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="rect">rectangle</param>
        /// <returns>true if shape is crossed with or inside rectangle or false if not</returns>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            // Same matrix and point arrays as the other rectangle tests, but here any one hit is
            // enough.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            for (int i = 0; i < points.Length; i += 2)
            {
                PointF p1 = (PointF)points[i];
                PointF p2 = (PointF)points[i+1];
                float x1 = p1.X;
                float y1 = p1.Y;
                float x2 = p2.X;
                float y2 = p2.Y;
                // A segment counts if it either crosses the boundary or lies wholly within, so any
                // touch or containment returns true at once.
                if (RectangleUtil.CrossesRectangle(x1, y1, x2, y2, rect) || RectangleUtil.InsideRectangle(x1, y1, x2, y2, rect))
                {
                    return true;
                }
            }
            // Unlike CrossesRectangle, single points are considered here: any one inside the
            // rectangle is enough.
            for (int i = 0; i < reserved.Length; ++i)
            {
                if (rect.PointIsInside(reserved[i].X, reserved[i].Y))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine shortest distance from a point to shape
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="point">point</param>
        /// <returns>shortest distance, or -1 if text is empty</returns>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            // Casts the shape and prepares the running minimum before the outline is converted.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            // timesMin keeps the smallest squared distance seen, so the square root is taken only
            // once at the end. shortestDistance stays -1 when there is nothing to measure.
            float timesMin = Single.PositiveInfinity;
            float shortestDistance = -1;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length > 0 || reserved.Length > 0)
            {
                for (int i = 0; i < points.Length; i += 2)
                {
                    PointF p1 = (PointF)points[i];
                    PointF p2 = (PointF)points[i + 1];
                    float x1 = p1.X;
                    float y1 = p1.Y;
                    float vecX = p2.X - x1;
                    float vecY = p2.Y - y1;
                    float pointX = point.X - x1;
                    float pointY = point.Y - y1;
                    // innerProduct is the point's offset from the segment start projected onto the
                    // segment direction, still multiplied by the segment length.
                    float innerProduct = vecX * pointX + vecY * pointY;
                    // The perpendicular foot is clamped to the segment: t = innerProduct / |vec|²,
                    // 0 before the start and 1 past the end. For example, the segment
                    // (0,0)-(10,0) with the point (4,3) gives innerProduct 40 and norm 100, so t =
                    // 0.4. The foot is then (4,0), the squared distance 9, and the distance 3.
                    float normVec = vecX * vecX + vecY * vecY;
                    // t starts at 0, which puts the foot at the segment start when the point lies
                    // behind it or level with it (innerProduct ≤ 0). A zero-length segment also
                    // lands here, because its innerProduct is 0, so the division below never sees
                    // a zero normVec.
                    float timesMin1 = 0;
                    if (innerProduct > 0)
                    {
                        // Past the end the foot is clamped to 1. The segment (0,0)-(10,0) with the
                        // point (15,2) gives innerProduct 150, not below normVec 100, so t = 1,
                        // the foot is (10,0) and the squared distance is 29.
                        timesMin1 = normVec > innerProduct ? innerProduct / normVec : 1;
                    }
                    float vecMinX = timesMin1 * vecX + x1;
                    float vecMinY = timesMin1 * vecY + y1;
                    // Squared distance from the clamped foot to the point. Comparing squares
                    // avoids a square root per segment.
                    float squaredDistance = (float)((vecMinX - point.X) * (vecMinX - point.X) + (vecMinY - point.Y) * (vecMinY - point.Y));
                    if (timesMin > squaredDistance)
                    {
                        timesMin = squaredDistance;
                    }
                }
                // Single points compete directly with the segment distances, by squared distance.
                for (int i = 0; i < reserved.Length; ++i)
                {
                    float squaredDistance = (point.X - reserved[i].X) * (point.X - reserved[i].X) + (point.Y - reserved[i].Y) * (point.Y - reserved[i].Y);
                    if (timesMin > squaredDistance)
                    {
                        timesMin = squaredDistance;
                    }
                }
                // At least one array is non-empty here, so timesMin has taken a computed value
                // before the square root.
                shortestDistance = (float)Math.Sqrt(timesMin);
            }
            return shortestDistance;
        }

        /// <summary>
        /// closest point to the point to the shape
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="point">point</param>
        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            return null;
        }

        /// <summary>
        /// Boundary minimum X.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="minimumX">Out: minimum X value</param>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            // Scans every segment endpoint and every reserved point for the smallest world-space
            // X, so rotation and slant are included.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            // An empty text returns false and leaves minimumX as the caller set it. This check
            // also guarantees that the infinite start value below gets replaced.
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            // Starting at positive infinity lets the first coordinate always win the comparison.
            float minX = Single.PositiveInfinity;
            foreach (PointF p in points)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
            }
            foreach (PointF p in reserved)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
            }
            // minimumX is written only on success.
            minimumX = minX;
            return true;
        }

        /// <summary>
        /// Boundary minimum Y.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="minimumY">Out: minimum Y value</param>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            // Same scan as BoundaryMinimumX, on Y.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float minY = Single.PositiveInfinity;
            foreach (PointF p in points)
            {
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
            }
            foreach (PointF p in reserved)
            {
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
            }
            minimumY = minY;
            return true;
        }

        /// <summary>
        /// Boundary maximum X.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="maximumX">Out: maximum X value</param>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            // Mirror of BoundaryMinimumX: it starts at negative infinity and keeps the largest X;
            // maximumX is written only when the text is not empty.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float maxX = Single.NegativeInfinity;
            foreach (PointF p in points)
            {
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
            }
            foreach (PointF p in reserved)
            {
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
            }
            maximumX = maxX;
            return true;
        }

        /// <summary>
        /// Boundary maximum Y.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="maximumY">Out: maximum Y value</param>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            // Same scan as BoundaryMaximumX, on Y.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float maxY = Single.NegativeInfinity;
            foreach (PointF p in points)
            {
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            foreach (PointF p in reserved)
            {
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            maximumY = maxY;
            return true;
        }

        /// <summary>
        /// Boundary lower left corner.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="lowerLeftCorner">Out: lower left corner</param>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            // Finds the smallest X and the smallest Y in one pass. The two minima can come from
            // different points, so the corner need not lie on the text itself.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float minX = Single.PositiveInfinity;
            float minY = Single.PositiveInfinity;
            foreach (PointF p in points)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
            }
            foreach (PointF p in reserved)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
            }
            // The result goes into the caller's LorderiaPoint object, which is left as it was when
            // the method returns false.
            lowerLeftCorner.X = minX;
            lowerLeftCorner.Y = minY;
            return true;
        }

        /// <summary>
        /// Boundary upper right corner.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="upperRightCorner">Out: upper right corner</param>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            // Upper-right counterpart: the largest X and the largest Y, possibly from different
            // points, written into the caller's object.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float maxX = Single.NegativeInfinity;
            float maxY = Single.NegativeInfinity;
            foreach (PointF p in points)
            {
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            foreach (PointF p in reserved)
            {
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            upperRightCorner.X = maxX;
            upperRightCorner.Y = maxY;
            return true;
        }

        /// <summary>
        /// Boundary rectangle.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="shapeBoundary">Out: boundary rectangle</param>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            // Axis-aligned box of the transformed text; one pass over both arrays tracks all four
            // extremes at once.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);

            // Released before the empty check, so the early return below does not leave it
            // undisposed.
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float minX = Single.PositiveInfinity;
            float minY = Single.PositiveInfinity;
            float maxX = Single.NegativeInfinity;
            float maxY = Single.NegativeInfinity;
            foreach (PointF p in points)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            foreach (PointF p in reserved)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            // The caller's rectangle corners are overwritten in place; nothing is written when the
            // text is empty.
            shapeBoundary.LowerLeftPoint.X = minX;
            shapeBoundary.LowerLeftPoint.Y = minY;
            shapeBoundary.UpperRightPoint.X = maxX;
            shapeBoundary.UpperRightPoint.Y = maxY;
            return true;
        }

        /// <summary>
        /// Boundary width.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="width">Out: string width</param>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            // Width is the X extent of the transformed outline, so a rotated text reports its
            // horizontal span, not its length along the baseline.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float minX = Single.PositiveInfinity;
            float maxX = Single.NegativeInfinity;
            foreach (PointF p in points)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
            }
            foreach (PointF p in reserved)
            {
                if (minX > p.X)
                {
                    minX = p.X;
                }
                if (maxX < p.X)
                {
                    maxX = p.X;
                }
            }
            // For X values 2, 7 and 5 the width is 7 − 2 = 5, and a single point gives 0.
            width = maxX - minX;
            return true;
        }

        /// <summary>
        /// Boundary height.  Return false if text is empty.
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="height">Out: string height</param>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            // Y-extent counterpart of BoundaryWidth, measured on the rotated and slanted outline.
            LorderiaSimpleText simpleText = (LorderiaSimpleText)shape;

            Matrix transform = new Matrix();
            transform.Scale(simpleText.ScaleX / TextNativeMethods.IntegerScale, simpleText.ScaleY / TextNativeMethods.IntegerScale);
            transform.Shear((float)Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            transform.Rotate(simpleText.TextAngle * 180 / (float)Math.PI, MatrixOrder.Append);
            transform.Translate(simpleText.Location.X, simpleText.Location.Y, MatrixOrder.Append);
            int[] cbns = simpleText.GetLoadedData();
            PointF[] reserved;
            PointF[] points = LogoUtil.ConvertCbnToPoints(cbns, transform, out reserved);
            transform.Dispose();
            if (points.Length == 0 && reserved.Length == 0)
            {
                return false;
            }
            float minY = Single.PositiveInfinity;
            float maxY = Single.NegativeInfinity;
            foreach (PointF p in points)
            {
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            foreach (PointF p in reserved)
            {
                if (minY > p.Y)
                {
                    minY = p.Y;
                }
                if (maxY < p.Y)
                {
                    maxY = p.Y;
                }
            }
            // Never negative once at least one point exists, since maxY and minY are taken from
            // the same set of points.
            height = maxY - minY;
            return true;
        }
    }
}
