using System;
using Lorderia.Framework.Util;
using Lorderia.Framework.Native;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Manipulator to read/write attibutes of a text.
    /// </summary>
    [Serializable]
    public sealed class PathTextManipulator : IShapeManipulator
    {
        #region IShapeManipulator Members

        /// <summary>
        /// Get the type of manipulator.
        /// </summary>
        /// <returns>Manipulator type.</returns>
        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.PathText; }
        }

        /// <summary>
        /// Create an exact duplication of the shape.
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            LorderiaPathText pathText;
            // The factory builds an empty path text of the same kind; Copy then fills in every
            // attribute from the source.
            pathText = (LorderiaPathText)Factory.ShapeFactory.CreateShape(LorderiaShapeType.PathText);

            pathText.Copy(shape);
            return pathText;
        }

        /// <summary>
        /// Move the shape.
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;

            // A subassociative path text follows a path owned elsewhere, so its path is left as it
            // is here; only a free path text moves its own path.
            if (! pathText.Associativity)   // The path text is not subassociative; we can move the path.
            {
                pathText.Path.Move(dx, dy);
                // Cached glyph data is placed along the path and would be stale after the path
                // moves.
                pathText.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Rotate the shape counter clockwise.
        /// </summary>
        /// <param name="shape">The shape to be rotated.</param>
        /// <param name="angle">Rotate angle in degrees.</param>
        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;

            if (! pathText.Associativity)   // The path text is not subassociative; we can rotate the path.
            {
                pathText.Path.Rotate(angle);
                pathText.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Rotate the shape counter clockwise on a reference point.
        /// </summary>
        /// <param name="shape">The shape to be rotated.</param>
        /// <param name="angle">Rotate angle in degrees.</param>
        /// <param name="refPoint">Reference point.</param>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;

            if (! pathText.Associativity)   // The path text is not subassociative; we can rotate the path.
            {
                pathText.Path.Rotate(angle, refPoint);
                pathText.InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Scale the shape.
        /// </summary>
        /// <param name="shape">The shape to be scaled.</param>
        /// <param name="scaleFactor">Scaling factor.</param>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;

            // The path is only scaled when it belongs to this text; the text's angle, slant, size
            // and spacing below are updated in both cases.
            if (! pathText.Associativity)   // The path text is not subassociative; we can scale the path.
            {
                pathText.Path.Scale(scaleFactor);
            }

            LorderiaPoint ux;
            LorderiaPoint uy;

            // Unit probes of length 10000 along the text's x axis and its downward y axis; a long
            // probe keeps the float angle error small when the direction is measured back from the
            // scaled points.
            ux = new LorderiaPoint(10000.0f, 0.0f);
            uy = new LorderiaPoint(0.0f, -10000.0f);
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            // The text's own scale is stored as an integer multiple of
            // TextNativeMethods.IntegerScale, so it is divided back to a plain factor before
            // building the matrix; the rotation is appended after the scale, so the probes are
            // scaled first and then turned by the text angle.
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            ux.Transform(ctm);
            uy.Transform(ctm);

            // A negative scale factor flips both probes through the origin, which turns the
            // measured text angle by half a turn; the size changes below use the absolute value so
            // the glyphs never get a negative size.
            ux.Scale(scaleFactor);
            uy.Scale(scaleFactor);

            // The origin goes through the same scaling as the probes so that the directions are
            // taken between points that were moved alike.
            LorderiaPoint origin = new LorderiaPoint(0.0f, 0.0f);
            origin.Scale(scaleFactor);

            // The new text angle is the direction of the scaled x probe. With scaleFactor 1 and
            // TextAngle 0.3 the probe ends up at angle 0.3 and nothing changes; with -1 it comes
            // out at 0.3 plus pi, wrapped as DirectionAngleTo returns it.
            pathText.TextAngle = origin.DirectionAngleTo(ux);

            float yOrientation = origin.DirectionAngleTo(uy);
            // The slant is the gap between the x and y probe directions minus the right angle they
            // have when the text is upright. When uy lies exactly 3/2 pi from ux (for example
            // angle 0 and yOrientation 3/2 pi) the sum is 2 pi and is wrapped to 0, so upright
            // text keeps an italic angle of zero.
            float italicAngle = MathUtil.GetAngleInZeroTo2PI((float)(pathText.TextAngle + 1.5 * Math.PI - yOrientation));
            pathText.ItalicAngle = italicAngle;

            float k = Math.Abs(scaleFactor);

            // The font sizes inside the RTF text follow the same absolute factor, so the glyphs
            // grow with the path.
            pathText.Text = TextUtil.ScaleRtfText(pathText.Text, k);

            // The start offset and letter space are lengths along the path and scale with it;
            // UpdateStartOffset resets the offset to zero if the scaled value does not fit on the
            // path.
            UpdateStartOffset(pathText, pathText.StartOffset * k);
            pathText.PathTextSpace = pathText.PathTextSpace * k;

            // Dropping the loaded glyph data makes the next query rebuild it from the changed
            // angle, size and path.
            pathText.InvalidateLoadedData();
        }

        /// <summary>
        /// Scale the shape with different horizontal and vertical scale factors.
        /// </summary>
        /// <param name="shape">The shape to be scaled.</param>
        /// <param name="scaleX">Horizontal scaling factor.</param>
        /// <param name="scaleY">Vertical scaling factor.</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;

            #region Choose absolute maximum scale factor to scale space and start offset...

            // Only one factor can be applied to the glyphs, so the axis that departs most from 1
            // wins. For scaleX 1.5 and scaleY 0.9 the gaps are 0.5 and 0.1, so k is 1.5; on a tie
            // the y factor is used.
            float k = Math.Abs(scaleX);
            if (Math.Abs(scaleX - 1.0f) > Math.Abs(scaleY - 1.0f))
                k = Math.Abs(scaleX);
            else
                k = Math.Abs(scaleY);

            #endregion

            if (! pathText.Associativity)   // The path text is not subassociative; we can scale the path.
            {
                // The path is scaled uniformly by k rather than by scaleX and scaleY, so the path
                // and the text on it stay in the same proportion.
                pathText.Path.Scale(k);
            }

            LorderiaPoint ux;
            LorderiaPoint uy;

            ux = new LorderiaPoint(10000.0f, 0.0f);
            uy = new LorderiaPoint(0.0f, -10000.0f);
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            ux.Transform(ctm);
            uy.Transform(ctm);

            // Uniform scaling by k about the origin leaves directions unchanged when k is
            // positive; the angle and slant are still recomputed so all overloads keep the same
            // steps.
            ux.Scale(k);
            uy.Scale(k);

            LorderiaPoint origin = new LorderiaPoint(0.0f, 0.0f);
            origin.Scale(k);

            pathText.TextAngle = origin.DirectionAngleTo(ux);

            float yOrientation = origin.DirectionAngleTo(uy);
            float italicAngle = MathUtil.GetAngleInZeroTo2PI((float)(pathText.TextAngle + 1.5 * Math.PI - yOrientation));
            pathText.ItalicAngle = italicAngle;

            pathText.Text = TextUtil.ScaleRtfText(pathText.Text, k);

            UpdateStartOffset(pathText, pathText.StartOffset * k);
            pathText.PathTextSpace = pathText.PathTextSpace * k;

            pathText.InvalidateLoadedData();
        }

        /// <summary>
        /// Scale the shape with different horizontal and vertical scale factors
        /// on a reference point.
        /// </summary>
        /// <param name="shape">The shape to be scaled.</param>
        /// <param name="scaleX">Horizontal scaling factor.</param>
        /// <param name="scaleY">Vertical scaling factor.</param>
        /// <param name="refPoint">Reference point.</param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;

            #region Choose absolute maximum scale factor to scale space and start offset...

            // Same choice of factor as the two-factor overload: the axis farther from 1 decides k,
            // and a tie picks the y factor.
            float k = Math.Abs(scaleX);
            if (Math.Abs(scaleX - 1.0f) > Math.Abs(scaleY - 1.0f))
                k = Math.Abs(scaleX);
            else
                k = Math.Abs(scaleY);

            #endregion

            if (! pathText.Associativity)   // The path text is not subassociative; we can scale the path.
            {
                // The path is scaled uniformly by k about refPoint, not by the separate axis
                // factors.
                pathText.Path.Scale(k, k, refPoint);
            }

            LorderiaPoint ux;
            LorderiaPoint uy;

            ux = new LorderiaPoint(10000.0f, 0.0f);
            uy = new LorderiaPoint(0.0f, -10000.0f);
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            ux.Transform(ctm);
            uy.Transform(ctm);

            // The probes and the origin are scaled about the same refPoint, so the shift it adds
            // cancels when directions are measured between them.
            ux.Scale(k, k, refPoint);
            uy.Scale(k, k, refPoint);

            LorderiaPoint origin = new LorderiaPoint(0.0f, 0.0f);
            origin.Scale(k, k, refPoint);

            pathText.TextAngle = origin.DirectionAngleTo(ux);

            float yOrientation = origin.DirectionAngleTo(uy);
            float italicAngle = MathUtil.GetAngleInZeroTo2PI((float)(pathText.TextAngle + 1.5 * Math.PI - yOrientation));
            pathText.ItalicAngle = italicAngle;

            pathText.Text = TextUtil.ScaleRtfText(pathText.Text, k);

            UpdateStartOffset(pathText, pathText.StartOffset * k);
            pathText.PathTextSpace = pathText.PathTextSpace * k;

            pathText.InvalidateLoadedData();
        }

        /// <summary>
        /// Apply an affine transform to a shape and return a new created shape.
        /// </summary>
        /// <param name="shape">The shape to be transformed.</param>
        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d,
            float xShift, float yShift)
        {
            // Path Text cannot be transformed without shape decomposed.
            return null;
        }

        /// <summary>
        /// Tell whether a given point is on the shape.
        /// </summary>
        /// <param name="shape">The given shape.</param>
        /// <param name="point">The given point.</param>
        /// <returns>
        /// True if the point is on the shape; 
        /// otherwise it returns false.
        /// </returns>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            return false;
        }

        /// <summary>
        /// Tell whether a given point is on a shape's boundary, or 
        /// inside it or outside it. 
        /// </summary>
        /// <param name="shape">The given shape.</param>
        /// <param name="point">The given point.</param>
        /// <returns>
        /// 0 if the point is on the given shape's boundary;
        /// 1 if the point is inside the shape; 
        /// -1 if the point is outside the shape.
        /// </returns>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Tell whether the shape crosses a given rectangle.
        /// </summary>
        /// <param name="shape">The given shape.</param>
        /// <param name="rect">The given rectangle.</param>
        /// <returns>True if the shape crosses the rectangle; otherwise returns false.</returns>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            // The glyph outlines are stored in text units, so they get the text scale and rotation
            // before being compared with the rectangle. Unlike the bounding box this matrix has no
            // shear for the italic angle.
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            int[] cbn = pathText.GetLoadedData();
            System.Drawing.PointF[] remainPoints;
            // The converted outline comes back as start and end point pairs, two entries per
            // segment, plus single points that belong to no segment.
            System.Drawing.PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(cbn, ctm, out remainPoints);
            // The GDI+ matrix holds a native handle, so it is released as soon as the points are
            // built.
            ctm.Dispose();


            // Points are read two at a time, so the segment array must have an even length.
            for (int i = 0; i < segmentPoints.Length; i += 2)
            {
                System.Drawing.PointF p1 = segmentPoints[i];
                System.Drawing.PointF p2 = segmentPoints[i + 1];
                if (RectangleUtil.CrossesRectangle(p1.X, p1.Y, p2.X, p2.Y, rect))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Tell whether the shape is inside a given rectangle.
        /// </summary>
        /// <param name="shape">The given shape.</param>
        /// <param name="rect">The given rectangle.</param>
        /// <returns>True if the shape is inside the rectangle; otherwise returns false.</returns>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            int[] cbn = pathText.GetLoadedData();
            System.Drawing.PointF[] remainPoints;
            System.Drawing.PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(cbn, ctm, out remainPoints);
            ctm.Dispose();


            // Empty glyph data is never counted as inside, even though every test below would pass
            // on empty arrays.
            if ((segmentPoints.Length > 0) || (remainPoints.Length > 0))
            {
                for (int i = 0; i < segmentPoints.Length; i += 2)
                {
                    System.Drawing.PointF p1 = segmentPoints[i];
                    System.Drawing.PointF p2 = segmentPoints[i + 1];
                    if (!RectangleUtil.InsideRectangle(p1.X, p1.Y, p2.X, p2.Y, rect))
                        return false;
                }

                // Lone points have to be inside as well for the whole text to count as inside.
                for (int i = 0; i < remainPoints.Length; i++)
                {
                    if (!rect.PointIsInside(remainPoints[i].X, remainPoints[i].Y))
                        return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tell whether the shape crosses or inside a given rectangle.
        /// </summary>
        /// <param name="shape">The given shape.</param>
        /// <param name="rect">The given rectangle.</param>
        /// <returns>True if the shape crosses or inside the rectangle; otherwise returns false.</returns>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            int[] cbn = pathText.GetLoadedData();
            System.Drawing.PointF[] remainPoints;
            System.Drawing.PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(cbn, ctm, out remainPoints);
            ctm.Dispose();

            for (int i = 0; i < segmentPoints.Length; i += 2)
            {
                System.Drawing.PointF p1 = segmentPoints[i];
                System.Drawing.PointF p2 = segmentPoints[i + 1];
                if (RectangleUtil.CrossesRectangle(p1.X, p1.Y, p2.X, p2.Y, rect) ||
                    RectangleUtil.InsideRectangle(p1.X, p1.Y, p2.X, p2.Y, rect))
                    return true;
            }

            // A lone point inside the rectangle is enough to select the text, just like a crossing
            // or enclosed segment.
            for (int i = 0; i < remainPoints.Length; i++)
            {
                if (rect.PointIsInside(remainPoints[i].X, remainPoints[i].Y))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Calculate shortest distance between a shape and a given point.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="point">The given point.</param>
        /// <returns>The shortest ditance. If error occur, a negative value will be returned.</returns>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            // Starts at infinity so that the first measured distance always replaces it.
            float shortestDistanceSquare = float.PositiveInfinity;
            // Stays at -1 when there is no glyph data, which tells the caller nothing could be
            // measured.
            float d = -1.0f;
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            int[] cbn = pathText.GetLoadedData();
            System.Drawing.PointF[] remainPoints;
            System.Drawing.PointF[] segmentPoints = LogoUtil.ConvertCbnToPoints(cbn, ctm, out remainPoints);
            ctm.Dispose();

            if ((segmentPoints.Length > 0) || (remainPoints.Length > 0))
            {
                for (int i = 0; i < segmentPoints.Length; i += 2)
                {
                    float ax = segmentPoints[i].X;
                    float ay = segmentPoints[i].Y;
                    float segmentDivisionX = segmentPoints[i + 1].X - ax;
                    float segmentDivisionY = segmentPoints[i + 1].Y - ay;
                    float pointDivisionX = point.X - ax;
                    float pointDivisionY = point.Y - ay;
                    // This is the dot product of the segment direction with the vector from its
                    // start to the point, not a perpendicular length; zero or less means the point
                    // projects before the segment start.
                    float perpendicular = segmentDivisionX * pointDivisionX + segmentDivisionY * pointDivisionY;
                    float segmentDivisionRadiusSquare = segmentDivisionX * segmentDivisionX + segmentDivisionY * segmentDivisionY;
                    // factor is the position of the foot of the perpendicular along the segment,
                    // clamped to 0 before the start and to 1 at or past the end. For a segment from
                    // (0,0) to (10,0) and point (4,3) the dot product is 40, the squared length
                    // 100, factor 0.4, the foot (4,0) and the squared distance 9.
                    float factor = 0.0f;
                    if (perpendicular > 0.0f)
                        factor = perpendicular < segmentDivisionRadiusSquare ? perpendicular / segmentDivisionRadiusSquare : 1.0f;
                    float distanceSquare = (factor * segmentDivisionX + ax - point.X) * (factor * segmentDivisionX + ax - point.X) + (factor * segmentDivisionY + ay - point.Y) * (factor * segmentDivisionY + ay - point.Y);
                    if (shortestDistanceSquare > distanceSquare)
                        shortestDistanceSquare = distanceSquare;
                }

                for (int i = 0; i < remainPoints.Length; i++)
                {
                    float distanceSquare = (point.X - remainPoints[i].X) * (point.X - remainPoints[i].X) + (point.Y - remainPoints[i].Y) * (point.Y - remainPoints[i].Y);
                    if (shortestDistanceSquare > distanceSquare)
                        shortestDistanceSquare = distanceSquare;
                }

                d = (float)Math.Sqrt(shortestDistanceSquare);
            }

            return d;
        }

        /// <summary>
        /// calculate closest point on the shape from a given point.
        /// </summary>
        /// <param name="shape">The given shape.</param>
        /// <param name="point">The given point.</param>
        /// <returns>Closest point.</returns>
        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            return null;
        }

        /// <summary>
        /// Get minimim x of the shape's boundary.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="minimumX">Minimum x.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            // The boundary needs both corners of the glyph box; without them nothing is written
            // and false is returned.
            if ((pathText.CbnLowerLeft != null) && (pathText.CbnUpperRight != null))
            {
                LorderiaPoint[] points = new LorderiaPoint[4];
                System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
                ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                // Unlike the hit tests, the shear applies the italic slant to the box before it is
                // rotated, so the box leans with the glyphs.
                ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
                // All four corners are transformed because after shear and rotation any of them
                // may be the extreme one; the corners are cloned so the stored box is left
                // unchanged.
                points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
                points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
                points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
                points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
                PointUtil.TransformPoints(ctm, points);
                ctm.Dispose();

                float minX_ = Single.PositiveInfinity;
                foreach (LorderiaPoint p in points)
                {
                    if (minX_ > p.X)
                        minX_ = p.X;
                }

                // The result is written only on success; on failure the caller's value is left as
                // it was.
                minimumX = minX_;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get minimim y of the shape's boundary.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="minimumY">Minimum y.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft != null) && (pathText.CbnUpperRight != null))
            {
                LorderiaPoint[] points = new LorderiaPoint[4];
                System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
                ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
                points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
                points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
                points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
                points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
                PointUtil.TransformPoints(ctm, points);
                ctm.Dispose();

                float minY_ = Single.PositiveInfinity;
                foreach (LorderiaPoint p in points)
                {
                    if (minY_ > p.Y)
                        minY_ = p.Y;
                }

                minimumY = minY_;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get maximim x of the shape's boundary.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="maximumX">Maximum x.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft != null) && (pathText.CbnUpperRight != null))
            {
                LorderiaPoint[] points = new LorderiaPoint[4];
                System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
                ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
                points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
                points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
                points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
                points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
                PointUtil.TransformPoints(ctm, points);
                ctm.Dispose();

                float maxX_ = Single.NegativeInfinity;
                foreach (LorderiaPoint p in points)
                {
                    if (maxX_ < p.X)
                        maxX_ = p.X;
                }

                maximumX = maxX_;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get maximim y of the shape's boundary.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="maximumY">Maximum y.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft != null) && (pathText.CbnUpperRight != null))
            {
                LorderiaPoint[] points = new LorderiaPoint[4];
                System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
                ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
                points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
                points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
                points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
                points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
                PointUtil.TransformPoints(ctm, points);
                ctm.Dispose();

                float maxY_ = Single.NegativeInfinity;
                foreach (LorderiaPoint p in points)
                {
                    if (maxY_ < p.Y)
                        maxY_ = p.Y;
                }

                maximumY = maxY_;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get coordinates of shape's boundary lower left corner.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="lowerLeftCorner">Shape's boundary lower left corner.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft != null) && (pathText.CbnUpperRight != null))
            {
                LorderiaPoint[] points = new LorderiaPoint[4];
                System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
                ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
                points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
                points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
                points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
                points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
                PointUtil.TransformPoints(ctm, points);
                ctm.Dispose();

                float minX_ = Single.PositiveInfinity;
                float minY_ = Single.PositiveInfinity;
                foreach (LorderiaPoint p in points)
                {
                    if (minX_ > p.X)
                        minX_ = p.X;
                    if (minY_ > p.Y)
                        minY_ = p.Y;
                }

                // The corners of the axis-aligned box around the turned glyph box come from the
                // minimum and maximum of its four corners taken separately, so they need not be
                // corners of the text itself.
                lowerLeftCorner.X = minX_;
                lowerLeftCorner.Y = minY_;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get coordinates of shape's boundary upper right corner.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="upperRightCorner">Shape's boundary upper right corner.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft != null) && (pathText.CbnUpperRight != null))
            {
                LorderiaPoint[] points = new LorderiaPoint[4];
                System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
                ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
                points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
                points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
                points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
                points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
                PointUtil.TransformPoints(ctm, points);
                ctm.Dispose();

                float maxX_ = Single.NegativeInfinity;
                float maxY_ = Single.NegativeInfinity;
                foreach (LorderiaPoint p in points)
                {
                    if (maxX_ < p.X)
                        maxX_ = p.X;
                    if (maxY_ < p.Y)
                        maxY_ = p.Y;
                }

                upperRightCorner.X = maxX_;
                upperRightCorner.Y = maxY_;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get shape's boundary.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="shapeBoundary">Shape's boundary area stored in a rectangle.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft != null) && (pathText.CbnUpperRight != null))
            {
                LorderiaPoint[] points = new LorderiaPoint[4];
                System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
                ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
                points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
                points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
                points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
                points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
                PointUtil.TransformPoints(ctm, points);
                ctm.Dispose();

                float minX_ = Single.PositiveInfinity;
                float minY_ = Single.PositiveInfinity;
                float maxX_ = Single.NegativeInfinity;
                float maxY_ = Single.NegativeInfinity;
                foreach (LorderiaPoint p in points)
                {
                    if (minX_ > p.X)
                        minX_ = p.X;
                    if (minY_ > p.Y)
                        minY_ = p.Y;
                    if (maxX_ < p.X)
                        maxX_ = p.X;
                    if (maxY_ < p.Y)
                        maxY_ = p.Y;
                }

                // The passed rectangle's corner points are overwritten in place; the caller has to
                // supply a rectangle whose corner points exist.
                shapeBoundary.LowerLeftPoint.X = minX_;
                shapeBoundary.LowerLeftPoint.Y = minY_;
                shapeBoundary.UpperRightPoint.X = maxX_;
                shapeBoundary.UpperRightPoint.Y = maxY_;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Get shape's boundary width.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="width">Shape's boundary width.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft == null) || (pathText.CbnUpperRight == null))
                return false;
            LorderiaPoint[] points = new LorderiaPoint[4];
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
            points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
            points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
            points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
            PointUtil.TransformPoints(ctm, points);
            ctm.Dispose();

            float minX_ = Single.PositiveInfinity;
            float maxX_ = Single.NegativeInfinity;
            foreach (LorderiaPoint p in points)
            {
                if (minX_ > p.X)
                    minX_ = p.X;
                if (maxX_ < p.X)
                    maxX_ = p.X;
            }


            // The width is the spread of the turned corners along x. A box 10 wide and 2 high,
            // with no slant, turned by 90 degrees gives a width of about 2.
            width = maxX_ - minX_;

            return true;
        }

        /// <summary>
        /// Get shape's boundary height.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="height">Shape's boundary height.</param>
        /// <returns>True if operation is success; otherwise it returns false.</returns>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaPathText pathText = (LorderiaPathText)shape;
            if ((pathText.CbnLowerLeft == null) || (pathText.CbnUpperRight == null))
                return false;
            LorderiaPoint[] points = new LorderiaPoint[4];
            System.Drawing.Drawing2D.Matrix ctm = new System.Drawing.Drawing2D.Matrix();
            ctm.Scale(pathText.ScaleX / TextNativeMethods.IntegerScale, pathText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Shear((float)Math.Tan(pathText.ItalicAngle), 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
            ctm.Rotate(pathText.TextAngle * 180.0f / (float)(Math.PI), System.Drawing.Drawing2D.MatrixOrder.Append);
            points[0] = pathText.CbnLowerLeft.ToLorderiaPoint().Clone();
            points[1] = new LorderiaPoint(pathText.CbnUpperRight.X, pathText.CbnLowerLeft.Y);
            points[2] = pathText.CbnUpperRight.ToLorderiaPoint().Clone();
            points[3] = new LorderiaPoint(pathText.CbnLowerLeft.X, pathText.CbnUpperRight.Y);
            PointUtil.TransformPoints(ctm, points);
            ctm.Dispose();

            float minY_ = Single.PositiveInfinity;
            float maxY_ = Single.NegativeInfinity;
            foreach (LorderiaPoint p in points)
            {
                if (minY_ > p.Y)
                    minY_ = p.Y;
                if (maxY_ < p.Y)
                    maxY_ = p.Y;
            }

            // The height is the spread of the turned corners along y, so a rotated box reports the
            // height of its axis-aligned bounds.
            height = maxY_ - minY_;

            return true;
        }

        #endregion

        /// <summary>
        /// Set the start offset of a non-subassociative path text,
        /// falling back to zero when it does not fit on the path.
        /// </summary>
        /// <param name="pathText">The path text.</param>
        /// <param name="startOffset">The new start offset.</param>
        private static void UpdateStartOffset(LorderiaPathText pathText, float startOffset)
        {
            // Only a path text that owns its path keeps its own start offset; a subassociative one
            // is left unchanged.
            if (! pathText.Associativity)
            {
                float pathLength = PathTextUtil.FindLengthOfShape(pathText.Path);
                // An offset equal to or past the path length would start the text beyond the
                // path's end, so it falls back to the start of the path. On a path of length 50 an
                // offset of 60 becomes 0, and 49 is kept.
                if (startOffset < pathLength)
                    pathText.StartOffset = startOffset;
                else
                    pathText.StartOffset = 0.0f;
            }
        }
    }
}
