/*
 * Edits and queries one text shape whose placement is held as a location, a TextAngle in radians,
 * an ItalicAngle and two scale factors stored multiplied by TextNativeMethods.IntegerScale. Move
 * and both Rotate overloads only shift the anchor and add to TextAngle. The geometry queries each
 * build the same scale, shear, rotate and translate matrix from those fields. They pass it with
 * GetLoadedData to LogoUtil.ConvertCbnToPoints and work on the returned world-space segment
 * endpoints and marker polygon. The Scale overloads map two reference vectors through that matrix,
 * scale them, and read new angle, italic and scale fields back from where they land. Methods that
 * read text fields cast the shape to IxtadorSimpleText, so any other shape type throws
 * InvalidCastException there.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using Ixtador.Framework.Factory;
using Ixtador.Framework.Native;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Keeps no fields, so one instance can serve any number of text shapes; all state read or
    /// changed lives on the IxtadorSimpleText passed to each call.
    /// </summary>
    public class SimpleTextManipulator : IShapeManipulator
    {
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.SimpleText;}
        }

        /// <summary>
        /// Builds a new text shape through ShapeFactory and lets IxtadorSimpleText.Copy bring the
        /// source's data into it; the cast relies on the factory returning an IxtadorSimpleText for
        /// IxtadorShapeType.SimpleText.
        /// </summary>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText) ShapeFactory.CreateShape(IxtadorShapeType.SimpleText);
            simpleText.Copy(shape);
            return simpleText;   
        }

        /// <summary>
        /// Only the anchor changes; angle, italic and scale fields stay put, so the outline shifts
        /// rigidly by (dx, dy) the next time a query rebuilds its matrix from Location.
        /// </summary>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText) shape;
            IxtadorPoint location = simpleText.Location.ToIxtadorPoint();
            location.Move(dx, dy);
            simpleText.SetLocation(location);
        }

        /// <summary>
        /// The text angle and the anchor point turn together, so the glyph stays in the same place
        /// relative to its anchor. The anchor's pivot is whatever the no-argument
        /// IxtadorPoint.Rotate uses.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText) shape;
            // TextAngle is in radians, as every matrix below converts it with 180/π before
            // Matrix.Rotate, so angle is added in that unit here.
            simpleText.TextAngle += angle;
            IxtadorPoint location = simpleText.Location.ToIxtadorPoint();
            location.Rotate(angle);
            simpleText.SetLocation(location);
        }

        /// <summary>
        /// Same steps as the single-argument overload, but the anchor turns about refPoint;
        /// TextAngle still grows by the full angle because the text's own orientation does not
        /// depend on where the pivot is.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;
            simpleText.TextAngle += angle;
            IxtadorPoint location = simpleText.Location.ToIxtadorPoint();
            location.Rotate(angle, refPoint);
            simpleText.SetLocation(location);
        }

        /// <summary>
        /// Instead of scaling the fields directly, it rebuilds where the text's axes lie in world
        /// space, scales those points, and derives every field again from the result, so location,
        /// angle, italic and both scale factors are all rewritten.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            // pR is the local x axis and pA the local negative y axis, each 10000 units long; the
            // later division by 10000 cancels that length, so only the ratio of mapped length to
            // local length survives.
            IxtadorPoint pR = new IxtadorPoint(10000, 0);
            IxtadorPoint pA = new IxtadorPoint(0, -10000);
            IxtadorPoint p0 = simpleText.Location.ToIxtadorPoint();

            // histMatrix is the current local-to-world placement, built in the same order as the
            // query matrices: scale, then shear, then rotate, then translate, each appended so it
            // applies after the step before.
            Matrix histMatrix = new Matrix();
            histMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            // Shear(tan(ItalicAngle), 0) moves x by tan(ItalicAngle)·y, slanting the local y axis
            // while leaving the x axis alone; ItalicAngle is in radians because Math.Tan takes
            // radians.
            histMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            histMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            histMatrix.Translate(
                simpleText.Location.X,
                simpleText.Location.Y,
                MatrixOrder.Append);
            // After this, pR and pA are the world tips of the text's mapped x and y axes, while p0
            // is the anchor, where the translation puts the local origin.
            pR.Transform(histMatrix);
            pA.Transform(histMatrix);

            // All three points go through the same scaling call, so the vectors from p0 to pR and
            // pA now describe the text's axes after the edit.
            pR.Scale(scaleFactor);
            pA.Scale(scaleFactor);
            p0.Scale(scaleFactor);
            simpleText.SetLocation(p0);

            // The new orientation is the direction of the mapped x axis as seen from the anchor.
            simpleText.TextAngle = p0.DirectionAngleTo(pR);
            float pa = p0.DirectionAngleTo(pA);
            // Worked case, with DirectionAngleTo measuring angles the way Matrix.Rotate turns
            // points: no shear and no rotation put pR at 0 and pA at −π/2, so iAfterMap is π/2,
            // plus 3π/2 gives 2π, and MathUtil.GetAngleInZeroTo2PI wraps that to an italic angle
            // of 0.
            float iAfterMap = simpleText.TextAngle - pa;
            simpleText.ItalicAngle = 
                MathUtil.GetAngleInZeroTo2PI((float)(iAfterMap + 3.0 / 2.0 * System.Math.PI));
            // Example: a stored ScaleX of 2·IntegerScale puts pR 20000 units from p0; a factor of
            // 1.5 makes that 30000, and 30000 / 10000 · IntegerScale stores 3·IntegerScale.
            simpleText.ScaleX = p0.DistanceTo(pR) / 10000.0f * TextNativeMethods.IntegerScale;
            // Shear lengthens the y axis: the local vector (0, −10000·s) becomes (−10000·s·tan i,
            // −10000·s), whose length is 10000·s / cos i, so multiplying by cos(ItalicAngle) gets
            // s back; at i = 0 the factor is 1.
            simpleText.ScaleY = p0.DistanceTo(pA) / 10000.0f * TextNativeMethods.IntegerScale *
                (float)System.Math.Cos(simpleText.ItalicAngle);
        }

        /// <summary>
        /// Same reconstruction as the uniform overload. Separate factors matter here: stretching
        /// rotated text unevenly leaves its axes no longer perpendicular, and that skew is carried
        /// into a new ItalicAngle.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            IxtadorPoint pR = new IxtadorPoint(10000, 0);
            IxtadorPoint pA = new IxtadorPoint(0, -10000);
            IxtadorPoint p0 = simpleText.Location.ToIxtadorPoint();

            Matrix histMatrix = new Matrix();
            histMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            histMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            histMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            histMatrix.Translate(
                simpleText.Location.X,
                simpleText.Location.Y,
                MatrixOrder.Append);
            pR.Transform(histMatrix);
            pA.Transform(histMatrix);

            // Example: text at 45° scaled by (2, 1) has pR's direction move from 45° to about
            // 26.6° and pA's from −45° to about −26.6°, so the axes meet at about 53° instead of
            // 90°.
            pR.Scale(scaleX, scaleY);
            pA.Scale(scaleX, scaleY);
            p0.Scale(scaleX, scaleY);
            simpleText.SetLocation(p0);

            simpleText.TextAngle = p0.DirectionAngleTo(pR);
            float pa = p0.DirectionAngleTo(pA);
            // With uneven factors the gap between the pR and pA directions no longer matches the
            // unsheared quarter turn, so ItalicAngle can become nonzero here even when it was 0
            // before.
            float iAfterMap = simpleText.TextAngle - pa;
            simpleText.ItalicAngle =
                MathUtil.GetAngleInZeroTo2PI((float)(iAfterMap + 3.0 / 2.0 * System.Math.PI));
            simpleText.ScaleX = p0.DistanceTo(pR) / 10000.0f * TextNativeMethods.IntegerScale;
            simpleText.ScaleY = p0.DistanceTo(pA) / 10000.0f * TextNativeMethods.IntegerScale *
                (float)System.Math.Cos(simpleText.ItalicAngle);
        }

        /// <summary>
        /// Identical to the two-factor overload except that the anchor and both axis tips scale
        /// about refPoint, so the anchor's new position depends on refPoint while the axes are
        /// still read from the three scaled points.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            IxtadorPoint pR = new IxtadorPoint(10000, 0);
            IxtadorPoint pA = new IxtadorPoint(0, -10000);
            IxtadorPoint p0 = simpleText.Location.ToIxtadorPoint();

            Matrix histMatrix = new Matrix();
            histMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            histMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            histMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            histMatrix.Translate(
                simpleText.Location.X,
                simpleText.Location.Y,
                MatrixOrder.Append);
            pR.Transform(histMatrix);
            pA.Transform(histMatrix);

            pR.Scale(scaleX, scaleY, refPoint);
            pA.Scale(scaleX, scaleY, refPoint);
            p0.Scale(scaleX, scaleY, refPoint);
            simpleText.SetLocation(p0);

            simpleText.TextAngle = p0.DirectionAngleTo(pR);
            float pa = p0.DirectionAngleTo(pA);
            float iAfterMap = simpleText.TextAngle - pa;
            simpleText.ItalicAngle =
                MathUtil.GetAngleInZeroTo2PI((float)(iAfterMap + 3.0 / 2.0 * System.Math.PI));
            simpleText.ScaleX = p0.DistanceTo(pR) / 10000.0f * TextNativeMethods.IntegerScale;
            simpleText.ScaleY = p0.DistanceTo(pA) / 10000.0f * TextNativeMethods.IntegerScale *
                (float)System.Math.Cos(simpleText.ItalicAngle);       
        }

        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            return null;
        }

        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            return false;
        }

        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Maps the outline into world space and returns true at the first segment
        /// RectangleUtil.CrossesRectangle accepts; an empty outline falls through to false.
        /// </summary>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            // Local glyph coordinates are scaled by ScaleX and ScaleY divided back by
            // IntegerScale, slanted by the italic shear, and turned by TextAngle converted from
            // radians to degrees. They are then moved to Location, and MatrixOrder.Append makes
            // each step apply after the previous one.
            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                simpleText.Location.X,
                simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            // Fills lines with segment endpoints already in world space and hands back the marker
            // polygon through qMarkPolygon.
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            // Disposing releases the native GDI+ matrix; it has to come after the conversion,
            // which uses it.
            convMatrix.Dispose();

            // lines holds each segment as two consecutive entries, so i steps by 2 and the array
            // length has to be even for lines[i + 1] to exist.
            for (int i = 0; i < lines.Length; i += 2)
            {
                PointF p1 = lines[i];
                PointF p2 = lines[i + 1];
                if (RectangleUtil.CrossesRectangle(p1.X, p1.Y, p2.X, p2.Y, rect))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts as inside only when every segment and every marker polygon vertex lies in the
        /// rectangle, so the whole text is enclosed.
        /// </summary>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                simpleText.Location.X,
                simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            // Returns false as soon as any one segment or point lies outside, so the whole text
            // has to be inside; empty text is not inside.
            for (int i = 0; i < lines.Length; i += 2)
            {
                PointF p1 = lines[i];
                PointF p2 = lines[i + 1];
                if (!RectangleUtil.InsideRectangle(p1.X, p1.Y, p2.X, p2.Y, rect))
                {
                    return false;
                }
            }

            // The marker polygon is tested by its vertices alone, each one required to lie inside.
            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (!rect.PointIsInside(qMarkPolygon[i].X, qMarkPolygon[i].Y))
                {
                    return false;
                }
            }

            return lines.Length > 0 || qMarkPolygon.Length > 0;
        }

        /// <summary>
        /// Returns true as soon as any segment passes either RectangleUtil test, so text partly
        /// over the rectangle and text lying within it are both found by the first loop.
        /// </summary>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;
            
            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                simpleText.Location.X,
                simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            for (int i = 0; i < lines.Length; i += 2)
            {
                PointF p1 = lines[i];
                PointF p2 = lines[i + 1];
                if (RectangleUtil.CrossesRectangle(p1.X, p1.Y, p2.X, p2.Y, rect) ||
                    RectangleUtil.InsideRectangle(p1.X, p1.Y, p2.X, p2.Y, rect))
                {
                    return true;
                }
            }

            // In case the mark is completely enclosed inside the polygon, none of the lines will get deleted
            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (rect.PointIsInside(qMarkPolygon[i].X, qMarkPolygon[i].Y))
                {
                    return true;
                }
            }

            // Reached only when no segment and no marker vertex qualified, which also covers empty
            // text.
            return false;
        }

        /// <summary>
        /// Returns -1 when the outline and marker polygon are both empty. Otherwise it returns the
        /// smallest distance found. When a projection falls outside its segment, the nearer
        /// segment endpoint is measured instead.
        /// </summary>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            // Squared distances are compared so the square root is taken once at the end; the
            // +infinity seed means the first candidate always replaces it.
            float minSquareDist = float.PositiveInfinity;
            float distance = -1;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            // Skipping this block on empty input keeps the -1 result, rather than the square root
            // of the +infinity seed.
            if (lines.Length > 0 || qMarkPolygon.Length > 0)
            {
                for (int i = 0; i < lines.Length; i += 2)
                {
                    float x1 = lines[i].X;
                    float y1 = lines[i].Y;
                    float vecX = lines[i + 1].X - x1;
                    float vecY = lines[i + 1].Y - y1;
                    // (vecX, vecY) is the segment vector u from its first endpoint; (qpVecX,
                    // qpVecY) is the vector v from that endpoint to the query point.
                    float qpVecX = point.X - x1;
                    float qpVecY = point.Y - y1;
                    float dotProd = vecX * qpVecX + vecY * qpVecY;
                    // Calculates the projection of v along u
                    float vecULen = vecX * vecX + vecY * vecY;
                    // k is the projection parameter along the segment, held to [0, 1]: a dot
                    // product of 0 or less keeps k at 0, the first endpoint, and one of |u|² or
                    // more sets 1, the second endpoint. A zero-length segment has dot product 0,
                    // so the division never runs with vecULen equal to 0.
                    float k = 0;
                    if (dotProd > 0)
                    {
                        k = vecULen > dotProd ? (float)dotProd / vecULen : 1;
                    }
                    // Example: segment (0,0)–(4,0) and point (2,3) give dot 8, |u|² 16, k 0.5,
                    // nearest point (2,0) and squared distance 9. For point (6,1) the dot product
                    // is 24, at least 16, so k is 1 and the squared distance to (4,0) is 5.
                    float dist = (k * vecX + x1 - point.X) * (k * vecX + x1 - point.X) +
                           (k * vecY + y1 - point.Y) * (k * vecY + y1 - point.Y);
                    if (minSquareDist > dist)
                    {
                        minSquareDist = dist;
                    }
                }

                // The marker polygon contributes its vertices only, measured as plain
                // point-to-point distances.
                for (int i = 0; i < qMarkPolygon.Length; ++i)
                {
                    float dist = (point.X - qMarkPolygon[i].X) * (point.X - qMarkPolygon[i].X) +
                                 (point.Y - qMarkPolygon[i].Y) * (point.Y - qMarkPolygon[i].Y);
                    if (minSquareDist > dist)
                    {
                        minSquareDist = dist;
                    }
                }

                // Example: a best squared distance of 9 returns 3.
                distance = (float)System.Math.Sqrt(minSquareDist);
            }

            return distance;
        }

        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            return null;
        }

        /// <summary>
        /// Writes the smallest world X over every segment endpoint and marker vertex; returns false
        /// and leaves minimumX untouched when there is nothing to measure.
        /// </summary>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            // The empty check comes first so the infinite seed below can never be handed back to
            // the caller.
            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float minX = float.PositiveInfinity;
            // Each entry of lines is a single endpoint, so this scan steps by 1, unlike the
            // segment loops that step by 2.
            for (int i = 0; i < lines.Length; ++i)
            {
                if (minX > lines[i].X)
                {
                    minX = lines[i].X;
                }
            }

            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (minX > qMarkPolygon[i].X)
                {
                    minX = qMarkPolygon[i].X;
                }
            }

            minimumX = minX;
            return true;
        }

        /// <summary>
        /// Same scan as BoundaryMinimumX, on Y; minimumY is left untouched when the text has no
        /// points.
        /// </summary>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float minY = float.PositiveInfinity;
            for (int i = 0; i < lines.Length; ++i)
            {
                if (minY > lines[i].Y)
                {
                    minY = lines[i].Y;
                }
            }

            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (minY > qMarkPolygon[i].Y)
                {
                    minY = qMarkPolygon[i].Y;
                }
            }

            minimumY = minY;
            return true;
        }

        /// <summary>
        /// Largest world X over all endpoints and marker vertices; false with maximumX untouched on
        /// empty input.
        /// </summary>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            // Seeded with −infinity so the first point always raises it; the empty check above
            // guarantees at least one point is seen.
            float maxX = float.NegativeInfinity;
            for (int i = 0; i < lines.Length; ++i)
            {
                if (maxX < lines[i].X)
                {
                    maxX = lines[i].X;
                }
            }

            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (maxX < qMarkPolygon[i].X)
                {
                    maxX = qMarkPolygon[i].X;
                }
            }

            maximumX = maxX;
            return true;
        }

        /// <summary>
        /// Largest world Y over all endpoints and marker vertices; false with maximumY untouched on
        /// empty input.
        /// </summary>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float maxY = float.NegativeInfinity;
            for (int i = 0; i < lines.Length; ++i)
            {
                if (maxY < lines[i].Y)
                {
                    maxY = lines[i].Y;
                }
            }

            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (maxY < qMarkPolygon[i].Y)
                {
                    maxY = qMarkPolygon[i].Y;
                }
            }

            maximumY = maxY;
            return true;
        }

        /// <summary>
        /// Writes into the caller's point object, so it must be non-null whenever the text has
        /// points. The corner pairs the minimum X with the minimum Y, which may come from different
        /// points.
        /// </summary>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float minX = float.PositiveInfinity;
            float minY = float.PositiveInfinity;
            for (int i = 0; i < lines.Length; ++i)
            {
                if (minX > lines[i].X)
                {
                    minX = lines[i].X;
                }
                if (minY > lines[i].Y)
                {
                    minY = lines[i].Y;
                }
            }

            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (minX > qMarkPolygon[i].X)
                {
                    minX = qMarkPolygon[i].X;
                }
                if (minY > qMarkPolygon[i].Y)
                {
                    minY = qMarkPolygon[i].Y;
                }
            }

            lowerLeftCorner.X = minX;
            lowerLeftCorner.Y = minY;
            return true;
        }

        /// <summary>
        /// Pairs the maximum X with the maximum Y, possibly from different points, and writes them
        /// into the caller's point; on empty input it returns false and the point is left as it
        /// was.
        /// </summary>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float maxX = float.NegativeInfinity;
            float maxY = float.NegativeInfinity;
            for (int i = 0; i < lines.Length; ++i)
            {
                if (maxX < lines[i].X)
                {
                    maxX = lines[i].X;
                }
                if (maxY < lines[i].Y)
                {
                    maxY = lines[i].Y;
                }
            }

            for (int i = 0; i < qMarkPolygon.Length; ++i)
            {
                if (maxX < qMarkPolygon[i].X)
                {
                    maxX = qMarkPolygon[i].X;
                }
                if (maxY < qMarkPolygon[i].Y)
                {
                    maxY = qMarkPolygon[i].Y;
                }
            }

            upperRightCorner.X = maxX;
            upperRightCorner.Y = maxY;
            return true;
        }

        /// <summary>
        /// One pass finds all four extremes and writes them into shapeBoundary's two corner points;
        /// on empty input it returns false and the rectangle is left as it was.
        /// </summary>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float minX = float.PositiveInfinity;
            float minY = float.PositiveInfinity;
            float maxX = float.NegativeInfinity;
            float maxY = float.NegativeInfinity;

            foreach (PointF point in lines)
            {
                if (minX > point.X)
                    minX = point.X;
                if (minY > point.Y)
                    minY = point.Y;
                if (maxX < point.X)
                    maxX = point.X;
                if (maxY < point.Y)
                    maxY = point.Y;
            }

            foreach (PointF point in qMarkPolygon)
            {
                if (minX > point.X)
                    minX = point.X;
                if (minY > point.Y)
                    minY = point.Y;
                if (maxX < point.X)
                    maxX = point.X;
                if (maxY < point.Y)
                    maxY = point.Y;
            }

            shapeBoundary.LowerLeftPoint.X = minX;
            shapeBoundary.LowerLeftPoint.Y = minY;
            shapeBoundary.UpperRightPoint.X = maxX;
            shapeBoundary.UpperRightPoint.Y = maxY;

            return true;
        }

        /// <summary>
        /// Example: points at x = 3, 7 and 12 give width 9. Marker vertices take part too, so they
        /// can widen the result beyond the outline.
        /// </summary>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float minX = float.PositiveInfinity;
            float maxX = float.NegativeInfinity;

            foreach (PointF point in lines)
            {
                if (minX > point.X)
                    minX = point.X;
                if (maxX < point.X)
                    maxX = point.X;
            }

            foreach (PointF point in qMarkPolygon)
            {
                if (minX > point.X)
                    minX = point.X;
                if (maxX < point.X)
                    maxX = point.X;
            }

            width = maxX - minX;

            return true;
        }

        /// <summary>
        /// Same as BoundaryWidth on Y; a single point, or points all on one horizontal line, give a
        /// height of 0 with a true return.
        /// </summary>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorSimpleText simpleText = (IxtadorSimpleText)shape;

            Matrix convMatrix = new Matrix();
            convMatrix.Scale(
                simpleText.ScaleX / TextNativeMethods.IntegerScale,
                simpleText.ScaleY / TextNativeMethods.IntegerScale,
                MatrixOrder.Append);
            convMatrix.Shear((float)System.Math.Tan(simpleText.ItalicAngle), 0, MatrixOrder.Append);
            convMatrix.Rotate(simpleText.TextAngle * 180.0f / (float)System.Math.PI, MatrixOrder.Append);
            convMatrix.Translate(
                (float)simpleText.Location.X,
                (float)simpleText.Location.Y,
                MatrixOrder.Append);
            int[] dataBuffer = simpleText.GetLoadedData();
            PointF[] qMarkPolygon;
            PointF[] lines = LogoUtil.ConvertCbnToPoints(dataBuffer, convMatrix, out qMarkPolygon);
            convMatrix.Dispose();

            if (lines.Length == 0 && qMarkPolygon.Length == 0)
            {
                return false;
            }

            float minY = float.PositiveInfinity;
            float maxY = float.NegativeInfinity;

            foreach (PointF point in lines)
            {
                if (minY > point.Y)
                    minY = point.Y;
                if (maxY < point.Y)
                    maxY = point.Y;
            }

            foreach (PointF point in qMarkPolygon)
            {
                if (minY > point.Y)
                    minY = point.Y;
                if (maxY < point.Y)
                    maxY = point.Y;
            }

            height = maxY - minY;

            return true;
        }
    }
}
